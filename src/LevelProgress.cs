/*
 * Drives the character's animation and the end-of-level outcome from static flags that other
 * components set: S3 steering, GearChange, Crack, Hbar time-over and the ParkCoundown count. Start
 * resets this class's own statics and the clip wrap modes. Each Update then picks a clip from
 * those flags: idle, steer left or right, back, lose or win. It also shows the win, lose or
 * time-over objects and plays sounds. Win is raised here once the park count reaches 4, and the
 * first win triggers LevelGo to unlock the next level. SoundOk is shared between Update and the
 * Lose coroutine, so whichever runs first claims the one result sound.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class LevelProgress : MonoBehaviour
{
    public float IdleAnimSpeed;

    public float IdleBlendTime;

    public float TurnAnimSpeed;

    public float TurnBlendTime;

    public float CrackAnimSpeed;

    public float CrackBlendTime;

    public float WinAnimSpeed;

    public float WinBlendTime;

    public float WinDAnimSpeed;

    public float WinDBlendTime;

    public float LoseDAnimSpeed;

    public float LoseDBlendTime;

    public float DownAnimSpeed;

    public float DownBlendTime;

    public float Idle1BlendTime;

    public float Idle1AnimSpeed;

    [NonSerialized]
    public static bool BodyStop2;

    [NonSerialized]
    public static bool WinO;

    [NonSerialized]
    public static bool GoalFail;

    public float AngryAnimSpeed;

    public float AngryBlendTime;

    [NonSerialized]
    public static bool HeadStop2;

    [NonSerialized]
    public static bool HandStop2;

    [NonSerialized]
    public static bool LegStop2;

    [NonSerialized]
    public static bool Win;

    [NonSerialized]
    public static int LeftAn;

    public int speed;

    public GameObject BodyRoot;

    public bool SoundOk;

    public bool CrackAnOk;

    public bool TimeOverOk;

    [NonSerialized]
    public static bool LoseOk;

    public AudioClip WoSound;

    public AudioClip BoSound;

    public AudioClip NoSound;

    public GameObject WinObject;

    public GameObject LoseObject;

    public GameObject TimeOverObject;

    /// <summary>
    /// Inspector defaults only; values saved on the component in the scene replace them.
    /// </summary>
    public LevelProgress()
    {
        this.IdleAnimSpeed = 1f;
        this.IdleBlendTime = 0.05f;
        this.TurnAnimSpeed = 1f;
        this.TurnBlendTime = 0.05f;
        this.CrackAnimSpeed = 1f;
        this.CrackBlendTime = 0.05f;
        this.WinAnimSpeed = 1f;
        this.WinBlendTime = 0.05f;
        this.WinDAnimSpeed = 1f;
        this.WinDBlendTime = 0.05f;
        this.LoseDAnimSpeed = 1f;
        this.LoseDBlendTime = 0.05f;
        this.DownAnimSpeed = 0.05f;
        this.DownBlendTime = 0.05f;
        this.Idle1BlendTime = 1f;
        this.Idle1AnimSpeed = 0.05f;
        this.AngryAnimSpeed = 0.05f;
        this.AngryBlendTime = 0.05f;
    }

    /// <summary>
    /// Statics survive scene reloads, so they are cleared here on every level start. Otherwise a
    /// retry would begin already won or lost.
    /// </summary>
    public virtual void Start()
    {
        LevelProgress.HeadStop2 = false;
        LevelProgress.BodyStop2 = false;
        LevelProgress.LegStop2 = false;
        LevelProgress.HandStop2 = false;
        LevelProgress.Win = false;
        LevelProgress.LoseOk = false;
        // Idle-style clips loop by default; the steering, lose and win clips are set to play once
        // instead.
        this.animation.wrapMode = WrapMode.Loop;
        this.animation["Left"].wrapMode = WrapMode.Once;
        this.animation["Right"].wrapMode = WrapMode.Once;
        this.animation["Lose"].wrapMode = WrapMode.Once;
        this.animation["Winnew"].wrapMode = WrapMode.Once;
    }

    public virtual void Update()
    {
        bool mutable_true = true;
        // Idle plays only while no steering, gear change, crash, win or time-over flag is set.
        if (!(S3.S3Ok || GearChange.ChangeOk || Crack.CrackOver || LevelProgress.Win || Hbar.TimeOver))
        {
            this.animation.CrossFade("Idle", this.IdleBlendTime);
            this.animation["Idle"].speed = this.IdleAnimSpeed;
        }
        if (((S3.S3Ok == mutable_true) && !(S3.wheelAngle <= 0)) && !(GearChange.ChangeOk || Crack.CrackOver || LevelProgress.Win || Hbar.TimeOver))
        {
            // The pose follows the wheel: normalizedTime is overwritten every frame. An angle of
            // 75 gives 0.5, halfway through Left; 150 reaches the clip's end.
            this.animation["Left"].normalizedTime = S3.wheelAngle / 150;
            this.animation.CrossFade("Left", this.TurnBlendTime);
            this.animation["Left"].speed = this.TurnAnimSpeed;
        }
        if (((S3.S3Ok == mutable_true) && !(S3.wheelAngle >= 0)) && !(GearChange.ChangeOk || Crack.CrackOver || LevelProgress.Win || Hbar.TimeOver))
        {
            // Negative angles use Right with the sign flipped, so -30 gives 0.2.
            this.animation["Right"].normalizedTime = -S3.wheelAngle / 150;
            this.animation.CrossFade("Right", this.TurnBlendTime);
            this.animation["Right"].speed = this.TurnAnimSpeed;
        }
        // Gear change outranks steering, because both turn branches exclude ChangeOk; crash, win
        // and time-over still block it.
        if (((GearChange.ChangeOk == mutable_true) && !(Crack.CrackOver || LevelProgress.Win || Hbar.TimeOver)))
        {
            this.animation.CrossFade("Back", this.TurnBlendTime);
            this.animation["Back"].speed = this.TurnAnimSpeed;
        }
        // CrackAnOk makes the crash cross-fade and log happen only on the first frame of a crash.
        if (((Crack.CrackOver == mutable_true) && (!this.CrackAnOk && (!Hbar.TimeOver && !LevelProgress.Win))))
        {
            this.animation.CrossFade("Lose", this.CrackBlendTime);
            this.animation["Lose"].speed = this.CrackAnimSpeed;
            print("Dead");
            this.CrackAnOk = true;
        }
        // Time-over gets the same lose clip, guarded by TimeOverOk so its clip and two sounds fire
        // once. It is skipped if a crash or win came first.
        if (((Hbar.TimeOver == mutable_true) && (!(Crack.CrackOver || LevelProgress.Win) && !this.TimeOverOk)))
        {
            this.animation.CrossFade("Lose", this.CrackBlendTime);
            this.animation["Lose"].speed = this.CrackAnimSpeed;
            print("Dead");
            this.TimeOverOk = true;
            this.audio.PlayOneShot(this.BoSound);
            this.audio.PlayOneShot(this.NoSound);
        }
        // Four or more counted seconds in the park area mean a win. Win stays set from then on,
        // which keeps the idle, steering and back branches out on later frames.
        if (ParkCoundown.CoundownOk2 >= 4)
        {
            LevelProgress.Win = true;
            this.animation.CrossFade("Winnew", this.WinBlendTime);
            this.animation["Winnew"].speed = this.WinAnimSpeed;
        }
        // A new Lose coroutine starts on every frame the crash flag is set. Each one activates
        // LoseObject after its 3 second wait.
        if (Crack.CrackOver == mutable_true) StartCoroutine_Auto(Lose());
        if (LevelProgress.Win == mutable_true) this.WinObject.SetActiveRecursively(true);
        if (Hbar.TimeOver == mutable_true) this.TimeOverObject.SetActiveRecursively(true);
        // SoundOk makes this run once per level: the unlock and the win sounds. If a Lose
        // coroutine has already set SoundOk, LevelGo and these sounds do not happen.
        if (((LevelProgress.Win == mutable_true) && !this.SoundOk))
        {
            this.LevelGo();
            this.SoundOk = true;
            this.audio.PlayOneShot(this.WoSound);
            this.audio.PlayOneShot(this.BoSound);
        }
    }

    /// <summary>
    /// Waits 3 seconds before showing the lose screen. It plays BoSound only if no result sound has
    /// played yet.
    /// </summary>
    public virtual IEnumerator Lose()
    {
        yield return new WaitForSeconds(3f);
        this.LoseObject.SetActiveRecursively(true);
        if (!this.SoundOk)
        {
            this.SoundOk = true;
            this.audio.PlayOneShot(this.BoSound);
        }
    }

    /// <summary>
    /// Unlocks the level after the current one by setting LoadStage's flag for level N+1; level 7,
    /// for example, sets level8go. Only levels 1 to 39 are mapped, so any other value changes
    /// nothing.
    /// </summary>
    public virtual void LevelGo()
    {
        if ((Level1.level == 1)) LoadStage.level2go = 1;
        if ((Level1.level == 2)) LoadStage.level3go = 1;
        if ((Level1.level == 3)) LoadStage.level4go = 1;
        if ((Level1.level == 4)) LoadStage.level5go = 1;
        if ((Level1.level == 5)) LoadStage.level6go = 1;
        if ((Level1.level == 6)) LoadStage.level7go = 1;
        if ((Level1.level == 7)) LoadStage.level8go = 1;
        if ((Level1.level == 8)) LoadStage.level9go = 1;
        if ((Level1.level == 9)) LoadStage.level10go = 1;
        if ((Level1.level == 10)) LoadStage.level11go = 1;
        if ((Level1.level == 11)) LoadStage.level12go = 1;
        if ((Level1.level == 12)) LoadStage.level13go = 1;
        if ((Level1.level == 13)) LoadStage.level14go = 1;
        if ((Level1.level == 14)) LoadStage.level15go = 1;
        if ((Level1.level == 15)) LoadStage.level16go = 1;
        if ((Level1.level == 16)) LoadStage.level17go = 1;
        if ((Level1.level == 17)) LoadStage.level18go = 1;
        if ((Level1.level == 18)) LoadStage.level19go = 1;
        if ((Level1.level == 19)) LoadStage.level20go = 1;
        if ((Level1.level == 20)) LoadStage.level21go = 1;
        if ((Level1.level == 21)) LoadStage.level22go = 1;
        if ((Level1.level == 22)) LoadStage.level23go = 1;
        if ((Level1.level == 23)) LoadStage.level24go = 1;
        if ((Level1.level == 24)) LoadStage.level25go = 1;
        if ((Level1.level == 25)) LoadStage.level26go = 1;
        if ((Level1.level == 26)) LoadStage.level27go = 1;
        if ((Level1.level == 27)) LoadStage.level28go = 1;
        if ((Level1.level == 28)) LoadStage.level29go = 1;
        if ((Level1.level == 29)) LoadStage.level30go = 1;
        if ((Level1.level == 30)) LoadStage.level31go = 1;
        if ((Level1.level == 31)) LoadStage.level32go = 1;
        if ((Level1.level == 32)) LoadStage.level33go = 1;
        if ((Level1.level == 33)) LoadStage.level34go = 1;
        if ((Level1.level == 34)) LoadStage.level35go = 1;
        if ((Level1.level == 35)) LoadStage.level36go = 1;
        if ((Level1.level == 36)) LoadStage.level37go = 1;
        if ((Level1.level == 37)) LoadStage.level38go = 1;
        if ((Level1.level == 38)) LoadStage.level39go = 1;
        if ((Level1.level == 39)) LoadStage.level40go = 1;
    }

    public virtual void Main()
    {
    }
}
