/*
 * Runs a start countdown. On the first frame, or whenever GameCanGo is set to true, Update
 * launches the getReady coroutine. That coroutine steps through two countdown images and then
 * raises the static StartCanGo2 flag. Hbar waits on StartCanGo2 before its timer runs. OnGUI draws
 * the current image while showCountdown is on.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[Serializable]
public class GameStart : MonoBehaviour
{
 private float baseW = 800;
 private float baseH = 480;
 public bool CountdownArmed;
 public bool CountdownStarted;
 private Vector3 scale;
 public Texture2D countdown3;
 public Texture2D countdown2;
 public Vector2 pos = new Vector2 (20,40);
 public Vector2 size = new Vector2 (60,20);
 public Texture2D progressBarEmpty;
 public Vector2 Button1Pos = new Vector2 (0.5f,0.5f);
 public Vector2 Button1Size = new Vector2 (0.5f,0.5f);
 private Texture2D countdown;
 private bool showCountdown ;
 [NonSerialized]public static bool StartCanGo2;
 public AudioClip CollectSound;
 [NonSerialized]public static bool GameCanGo;
 public  void  Awake (){scale = new Vector3 ( UnityBuiltins.parseFloat( Screen.width) /  baseW, UnityBuiltins.parseFloat(Screen.height) /  baseH, 1);}
 public  void  Start (){
StartCanGo2=false;
GameCanGo=false;	
}
 public  void  Update (){
	bool GO=true;
	// CountdownStarted is serialized, so with it ticked in the Inspector only GameCanGo starts a
	// countdown. Clearing GameCanGo first keeps one request from starting a coroutine every frame.
	if(!CountdownStarted || GameCanGo==GO)
	{
		GameCanGo=false;
		CountdownStarted=true;
		StartCoroutine(getReady());
	}
}
 public System.Collections.IEnumerator getReady (){
// Timeline: blank for 1 s, countdown3 with the sound at 1 s, countdown2 at 2 s, and StartCanGo2
// true with the image hidden at 3 s.
yield return new WaitForSeconds  (1);
showCountdown = true;
audio.PlayOneShot(CollectSound);
countdown = countdown3;
yield return  new WaitForSeconds (1);
countdown = countdown2;
yield return new WaitForSeconds  (1);
StartCanGo2=true;
showCountdown = false;
}
 public  void  OnGUI (){
// The z factor of 1 leaves depth unchanged, so rects are laid out at 800x480 and stretched to the
// screen.
GUI.matrix = Matrix4x4.Scale (scale);
	if(showCountdown)
	 GUI.DrawTexture(new  Rect(Button1Pos.x - Button1Size.x / 2,  Button1Pos.y - Button1Size.y/2, Button1Size.x,  Button1Size.y) , countdown); 
}
 public  void  Main (){}}
