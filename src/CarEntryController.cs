/*
 * Runs the player's enter and exit car cycle and the level's win, lose and time-over outcomes
 * through static flags that other scripts also read. OnGUI's enter button sets GetCar and
 * PendingEnterAnim, and Update then swaps the walking character for the driving objects and plays
 * "In". The exit button sets OutAn, so Update plays "Out" until OutCar clears it two seconds
 * later. Win is raised once WinInt equals WinP after GameStart.StartCanGo2, which shows the win
 * screen, plays sounds and unlocks the next stage through LevelGo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class CarEntryController : MonoBehaviour
{
	public float WalkAnimSpeed = 1f;

	public float RunAnimSpeed = 1f;

	public float JumpAnimSpeed = 1f;

	public float JumpBlendSpeed = 1f;

	public float WinAnimSpeed = 1f;

	public float WinBlendTime = 0.05f;

	public float AttackBlendTime = 0.05f;

	/// <summary>
	/// Button centre and size in the 800x480 reference space; centre (400,240) and size (100,50)
	/// give a rect starting at (350,215).
	/// </summary>
	public Vector2 Button1Pos = new Vector2(0.5f, 0.5f);

	public Vector2 Button1Size = new Vector2(0.5f, 0.5f);

	public GUISkin StartSkin;

	public GUISkin StartSkin2;

	private Joystick MoveTouchPad;

	/// <summary>
	/// Statics keep their values across scene reloads, so Start resets every one of them when the
	/// level begins.
	/// </summary>
	[NonSerialized]
	public static bool OutOk;

	[NonSerialized]
	public static bool CanEnterCar;

	[NonSerialized]
	public static bool PendingEnterAnim;

	[NonSerialized]
	public static bool GetCar;

	[NonSerialized]
	public static bool GetCarOk;

	[NonSerialized]
	public static bool OpenD;

	[NonSerialized]
	public static bool OutAn;

	public bool ExitOk;

	public GameObject FowardGui;

	public GameObject Street;

	public GameObject Gear;

	public GameObject ManC;

	/// <summary>
	/// Update raises Win as soon as these two are equal while GameStart.StartCanGo2 is true.
	/// </summary>
	[NonSerialized]
	public static int WinInt;

	[NonSerialized]
	public static int WinP;

	public bool Outt;

	[NonSerialized]
	public static bool Win;

	public bool WinOut;

	/// <summary>
	/// Reference resolution; Awake divides the screen size by it, e.g. 1600x960 gives scale (2,2).
	/// </summary>
	private float baseW = 800f;

	private float baseH = 480f;

	private Vector2 scale;

	/// <summary>
	/// Latch shared by the win branch and Lose, so whichever runs first plays its sounds and the
	/// other stays silent.
	/// </summary>
	public bool SoundOk;

	public AudioClip WoSound;

	public AudioClip BoSound;

	public AudioClip NoSound;

	public GameObject WinScreen;

	public GameObject LoseScreen;

	public GameObject TimeOverScreen;

	public bool TimeOverOk;

	[NonSerialized]
	public static bool DoorUnlocked;

	/// <summary>
	/// Keeps the win path to a single interstitial ad request.
	/// </summary>
	public bool CanAD;

	public virtual void Start()
	{
		CanEnterCar = false;
		WinInt = 0;
		WinP = 0;
		DoorUnlocked = false;
		PendingEnterAnim = false;
		GetCar = false;
		GetCarOk = false;
		OpenD = false;
		OutOk = false;
		animation.wrapMode = WrapMode.Loop;
		animation.CrossFade("IDLE");
		// Enter and exit clips play once, while other clips loop.
		animation["In"].wrapMode = WrapMode.Once;
		animation["Out"].wrapMode = WrapMode.Once;
		OutAn = false;
		Win = false;
	}

	public virtual void Awake()
	{
		MoveTouchPad = (Joystick)GameObject.Find("LeftJoystick").GetComponent(typeof(Joystick));
		// Awake runs before Start, so the joystick and GUI scale are ready for the first Update
		// and OnGUI.
		scale = new Vector2(UnityBuiltins.parseFloat(Screen.width) / baseW, UnityBuiltins.parseFloat(Screen.height) / baseH);
	}

	public virtual void Update()
	{
		if (Win && !CanAD)
		{
			StartCoroutine(ShowInterstitialAd());
			CanAD = true;
		}
		if (Crack.CrackOver)
		{
			StartCoroutine(Lose());
		}
		if (Hbar.TimeOver)
		{
			TimeOverScreen.SetActiveRecursively(true);
		}
		// Time-over sounds and ad fire once, and only if the level was neither won nor lost first.
		if (Hbar.TimeOver && !Crack.CrackOver && !Win && !TimeOverOk)
		{
			StartCoroutine(ShowInterstitialAd());
			TimeOverOk = true;
			audio.PlayOneShot(BoSound);
			audio.PlayOneShot(NoSound);
		}
		if (Win && !SoundOk)
		{
			LevelGo();
			SoundOk = true;
			audio.PlayOneShot(WoSound);
			audio.PlayOneShot(BoSound);
		}
		if (WinInt == WinP && GameStart.StartCanGo2)
		{
			Win = true;
		}
		if (Win && GameStart.StartCanGo2)
		{
			WinScreen.SetActiveRecursively(true);
			animation.CrossFade("Win", WinBlendTime);
			animation["Win"].speed = WinAnimSpeed;
			// WinOut makes this reset run once: the player is pulled out of the car and WinGo
			// repositions them later.
			if (!WinOut)
			{
				CanEnterCar = false;
				StartCoroutine(WinGo());
				OutAn = true;
				OpenD = false;
				WinOut = true;
				OutOk = false;
				GetCar = false;
				GetCarOk = false;
			}
		}
		// Driving controls and street are shown while in the car, and the walking character only
		// while outside it.
		if (GetCar)
		{
			FowardGui.SetActiveRecursively(true);
			Street.SetActiveRecursively(true);
			Gear.SetActiveRecursively(true);
			ManC.SetActiveRecursively(false);
		}
		else
		{
			FowardGui.SetActiveRecursively(false);
			Street.SetActiveRecursively(false);
			Gear.SetActiveRecursively(false);
			ManC.SetActiveRecursively(true);
		}
		// Cleared right after playing so "In" starts once per entry.
		if (PendingEnterAnim)
		{
			animation.Play("In");
			PendingEnterAnim = false;
		}
		// Stays set for two seconds until OutCar clears it, and Update suppresses walking
		// animation meanwhile.
		if (OutAn)
		{
			animation.Play("Out");
			StartCoroutine(OutCar());
		}
		if (GameStart.StartCanGo2 && !GameButton.PauseOk && !GetCar && !OutAn && !Win)
		{
			// Moves if either axis leaves the ±0.2 dead zone: (0.1, 0.3) runs, (0.1, -0.15) idles.
			if (Mathf.Abs(MoveTouchPad.position.y) > 0.2f || !(Mathf.Abs(MoveTouchPad.position.x) <= 0.2f))
			{
				if (Input.GetButton("Run"))
				{
					animation.CrossFade("RUN");
					animation["RUN"].speed = RunAnimSpeed;
					// Pulling down past -0.2 plays RUN backwards, e.g. y = -0.5.
					if (!(MoveTouchPad.position.y >= -0.2f))
					{
						animation["RUN"].speed = -RunAnimSpeed;
					}
				}
				else
				{
					animation.CrossFade("RUN");
					// Walking reuses the RUN clip at WalkAnimSpeed.
					animation["RUN"].speed = WalkAnimSpeed;
					if (!(MoveTouchPad.position.y >= -0.2f))
					{
						animation["RUN"].speed = -WalkAnimSpeed;
					}
				}
			}
			else
			{
				animation.CrossFade("IDLE");
			}
		}
	}

	public virtual IEnumerator ShowInterstitialAd()
	{
		// The one-second delay puts the ad after the result screen appears.
		yield return new WaitForSeconds(1f);
		AdmobAdAndroid.Instance().LoadInterstitialAd(false, null, 0);
	}

	public virtual IEnumerator Lose()
	{
		yield return new WaitForSeconds(3f);
		LoseScreen.SetActiveRecursively(true);
		if (!SoundOk)
		{
			SoundOk = true;
			StartCoroutine(ShowInterstitialAd());
			audio.PlayOneShot(BoSound);
		}
	}

	public virtual void OnGUI()
	{
		// Scales all following GUI rects from the top-left corner, so button coordinates stay in
		// 800x480 units.
		GUIUtility.ScaleAroundPivot(scale, Vector2.zero);
		// Outt hides the enter button until CanOut clears it two seconds after exiting.
		if (CanEnterCar && !OutOk && !Outt && !Win && !Hbar.TimeOver && !Crack.CrackOver)
		{
			GUI.skin = StartSkin;
			if (GUI.Button(new Rect(Button1Pos.x - Button1Size.x / 2f, Button1Pos.y - Button1Size.y / 2f, Button1Size.x, Button1Size.y), string.Empty))
			{
				DoorUnlocked = true;
				OpenD = true;
				CanEnterCar = false;
				PendingEnterAnim = true;
				GetCar = true;
				OutOk = true;
				Outt = true;
				// The exit button only becomes usable two seconds later, after the "In" clip.
				StartCoroutine(EnableExitButton());
			}
		}
		// The skin differs from the enter button's while the rect is the same.
		if (OutOk && ExitOk && !Win && !Hbar.TimeOver && !Crack.CrackOver)
		{
			GUI.skin = StartSkin2;
			if (GUI.Button(new Rect(Button1Pos.x - Button1Size.x / 2f, Button1Pos.y - Button1Size.y / 2f, Button1Size.x, Button1Size.y), string.Empty))
			{
				DoorUnlocked = false;
				CanEnterCar = false;
				OutOk = false;
				GetCar = false;
				GetCarOk = false;
				OutAn = true;
				OpenD = false;
				ExitOk = false;
				StartCoroutine(CanOut());
			}
		}
	}

	public virtual IEnumerator WinGo()
	{
		yield return new WaitForSeconds(2f);
		Vector3 position = transform.position;
		// Only the height changes; x and z are kept.
		position.y = 0.1f;
		transform.position = position;
	}

	public virtual IEnumerator CanOut()
	{
		yield return new WaitForSeconds(2f);
		Outt = false;
	}

	public virtual IEnumerator OutCar()
	{
		yield return new WaitForSeconds(2f);
		OutAn = false;
		Open.OutS = false;
	}

	public virtual IEnumerator EnableExitButton()
	{
		yield return new WaitForSeconds(2f);
		ExitOk = true;
	}

	public virtual void LevelGo()
	{
		// Unlocks the next stage by setting LoadStage.level{n+1}go to 1, e.g. level 7 sets
		// level8go; a level outside 1–39 unlocks nothing.
		if (Level1.level == 1)
		{
			LoadStage.level2go = 1;
		}
		if (Level1.level == 2)
		{
			LoadStage.level3go = 1;
		}
		if (Level1.level == 3)
		{
			LoadStage.level4go = 1;
		}
		if (Level1.level == 4)
		{
			LoadStage.level5go = 1;
		}
		if (Level1.level == 5)
		{
			LoadStage.level6go = 1;
		}
		if (Level1.level == 6)
		{
			LoadStage.level7go = 1;
		}
		if (Level1.level == 7)
		{
			LoadStage.level8go = 1;
		}
		if (Level1.level == 8)
		{
			LoadStage.level9go = 1;
		}
		if (Level1.level == 9)
		{
			LoadStage.level10go = 1;
		}
		if (Level1.level == 10)
		{
			LoadStage.level11go = 1;
		}
		if (Level1.level == 11)
		{
			LoadStage.level12go = 1;
		}
		if (Level1.level == 12)
		{
			LoadStage.level13go = 1;
		}
		if (Level1.level == 13)
		{
			LoadStage.level14go = 1;
		}
		if (Level1.level == 14)
		{
			LoadStage.level15go = 1;
		}
		if (Level1.level == 15)
		{
			LoadStage.level16go = 1;
		}
		if (Level1.level == 16)
		{
			LoadStage.level17go = 1;
		}
		if (Level1.level == 17)
		{
			LoadStage.level18go = 1;
		}
		if (Level1.level == 18)
		{
			LoadStage.level19go = 1;
		}
		if (Level1.level == 19)
		{
			LoadStage.level20go = 1;
		}
		if (Level1.level == 20)
		{
			LoadStage.level21go = 1;
		}
		if (Level1.level == 21)
		{
			LoadStage.level22go = 1;
		}
		if (Level1.level == 22)
		{
			LoadStage.level23go = 1;
		}
		if (Level1.level == 23)
		{
			LoadStage.level24go = 1;
		}
		if (Level1.level == 24)
		{
			LoadStage.level25go = 1;
		}
		if (Level1.level == 25)
		{
			LoadStage.level26go = 1;
		}
		if (Level1.level == 26)
		{
			LoadStage.level27go = 1;
		}
		if (Level1.level == 27)
		{
			LoadStage.level28go = 1;
		}
		if (Level1.level == 28)
		{
			LoadStage.level29go = 1;
		}
		if (Level1.level == 29)
		{
			LoadStage.level30go = 1;
		}
		if (Level1.level == 30)
		{
			LoadStage.level31go = 1;
		}
		if (Level1.level == 31)
		{
			LoadStage.level32go = 1;
		}
		if (Level1.level == 32)
		{
			LoadStage.level33go = 1;
		}
		if (Level1.level == 33)
		{
			LoadStage.level34go = 1;
		}
		if (Level1.level == 34)
		{
			LoadStage.level35go = 1;
		}
		if (Level1.level == 35)
		{
			LoadStage.level36go = 1;
		}
		if (Level1.level == 36)
		{
			LoadStage.level37go = 1;
		}
		if (Level1.level == 37)
		{
			LoadStage.level38go = 1;
		}
		if (Level1.level == 38)
		{
			LoadStage.level39go = 1;
		}
		if (Level1.level == 39)
		{
			LoadStage.level40go = 1;
		}
	}
}
