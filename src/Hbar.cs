/*
 * A level timer bar. Times is 1/TimeOk, so progress climbs from 0 to 1 over TimeOk seconds once
 * GameStart.StartCanGo2 is set. Progress stops while crashed, won or paused. Passing 1 raises the
 * static TimeOver flag that the other scripts check. OnGUI draws a background that switches at the
 * halfway mark and a fill proportional to progress.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Hbar : MonoBehaviour
{
 public float progress = 0f;
 public float Look;
 public float Times;
 public float TimeOk;
 private float baseW = 800;
 private float baseH = 480;
 private Vector2 scale;
 public Vector2 pos = new Vector2 (20,40);
 public Vector2 size = new Vector2 (60,20);
 public Texture2D progressBarEmpty;
 public Texture2D progressBarFull;
 public Texture2D progressBarEmpty2;
 public bool test;
 [NonSerialized]public static bool TimeOver;
 [NonSerialized]public static int FaceC;
 /// <summary>
 /// Example: TimeOk 60 gives Times of about 0.0167 per second; a TimeOk of 0 makes Times infinite.
 /// </summary>
 public  void  Start (){TimeOver=false;Times=1/TimeOk;}
 public  void  Awake (){scale = new Vector2( UnityBuiltins.parseFloat(Screen.width) /  baseW, UnityBuiltins.parseFloat(Screen.height) /  baseH);}
 public  void  OnGUI (){
	GUIUtility.ScaleAroundPivot (scale,Vector2.zero);
	// At exactly 0.5, neither background texture is drawn.
	if(!(progress >= 0.5f))
		GUI.DrawTexture (new  Rect( pos.x,  pos.y, -size.x,  size.y), progressBarEmpty);
	
	if(!(progress <= 0.5f))
		GUI.DrawTexture (new  Rect( pos.x,  pos.y, -size.x,  size.y), progressBarEmpty2);

	// The negative width draws leftward from pos.x, and Clamp01 keeps the fill from passing the
	// full width.
	GUI.DrawTexture (new  Rect( pos.x,  pos.y,  -size.x * Mathf.Clamp01(progress),  size.y), progressBarFull);
}
 public  void  Update (){
bool GO=true;
if(!CarEntryController.Win)
{Look = progress / Times;}
if(!(progress>=1) && !Crack.CrackOver && !LevelProgress.Win && !GameButton.PauseOk && GameStart.StartCanGo2==GO)
	{
		// Growth stops at the first value of at least 1. If progress lands exactly on 1, the check
		// below does not set TimeOver.
		progress+=Time.deltaTime*Times;
	}
	// No timeout is raised after a CarEntryController.Win or a crack.
	if(!CarEntryController.Win && !Crack.CrackOver)
	if(!(progress<=1)){
		TimeOver=true;
	}
}
 public  void  Main (){}}
