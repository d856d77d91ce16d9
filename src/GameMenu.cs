/*
 * Draws the in-level menu with OnGUI at an 800x480 design resolution scaled to the screen. The
 * menu appears on a win, a crack, a timeout or a pause. Menu loads the "Menu" scene and Retry
 * reloads "preload" with Menu1.levelgo unchanged. Resume appears only while paused and no end
 * state holds. On a win, Next raises Menu1.levelgo by one before reloading. WinGo, latched in
 * Update, ensures that a single click advances exactly one level.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameMenu : MonoBehaviour
{
 public Texture2D MenuGui;
 public Texture2D RetryGui;
 public Texture2D NextGui;
 public Texture2D ResumeGui;
 /// <summary>
 /// These positions and sizes are in design units, because OnGUI scales afterwards. Each rect
 /// subtracts half the size from the position, so the position is the button's centre.
 /// </summary>
 public Vector2 Button1Pos = new Vector2 (0.5f,0.5f);
 public Vector2 Button2Pos = new Vector2 (0.5f,0.5f);
 public Vector2 Button3Pos = new Vector2 (0.5f,0.5f);
 public Vector2 Button4Pos = new Vector2 (0.5f,0.5f);
 /// <summary>
 /// Set in Update while CarEntryController.Win holds and cleared by a Next click. Without it, the
 /// chain of level checks would cascade through every later level in one click.
 /// </summary>
 [NonSerialized]public static bool WinGo;
 public Vector2 Button1Size = new Vector2 (0.5f,0.5f);
 public Vector2 Button2Size = new Vector2 (0.5f,0.5f);
 /// <summary>
 /// Design resolution that the GUI is laid out in.
 /// </summary>
 private float baseW = 800;
 private float baseH = 480;
 private Vector2 scale;
 public GUISkin StartSkin;
 public  void  Start (){WinGo=false;}
 /// <summary>
 /// Only ever sets WinGo; it is never cleared here when Win turns false.
 /// </summary>
 public  void  Update (){if(CarEntryController.Win==true){WinGo=true;}}
 /// <summary>
 /// Screen size over design size, e.g. a 1600x960 screen gives (2, 2). It is computed once, in
 /// Awake.
 /// </summary>
 public  void  Awake (){scale = new Vector2(UnityBuiltins.parseFloat(Screen.width) /  baseW, UnityBuiltins.parseFloat(Screen.height) / baseH);}
 public  void  OnGUI (){
bool GO=true;
// Scales all later GUI about the top-left origin, so the rects below stay in design units.
GUIUtility.ScaleAroundPivot (scale,Vector2.zero);

if(CarEntryController.Win==GO || Crack.CrackOver==GO || Hbar.TimeOver==GO || GameButton.PauseOk==GO)
{
GUI.skin = StartSkin;	
	if(GUI.Button(new  Rect(Button1Pos.x - Button1Size.x / 2,  Button1Pos.y - Button1Size.y/2, Button1Size.x,  Button1Size.y), MenuGui))
	{
		Application.LoadLevel ("Menu");
	}
	// Uses Button1Size like the Menu button, so both are the same size.
	if(GUI.Button(new  Rect(Button2Pos.x - Button1Size.x / 2,  Button2Pos.y - Button1Size.y/2, Button1Size.x,  Button1Size.y), RetryGui))
	{
		Application.LoadLevel ("preload");
	}
		// This checks CarEntryController.Win, whereas GameButton gates pausing on
		// LevelProgress.Win.
		if(GameButton.PauseOk==GO)
		{if(!CarEntryController.Win && !Crack.CrackOver && !Hbar.TimeOver)
	{
		if(GUI.Button(new  Rect(Button4Pos.x - Button2Size.x / 2,  Button4Pos.y - Button2Size.y/2, Button2Size.x,  Button2Size.y), ResumeGui))
		{
			GameButton.PauseOk=false;
			// Clearing PauseS lets the next pause touch play its sound again.
			GameButton.PauseS=false;
		}
	}
	}
}

// The Next button is drawn only on a win, on top of the Menu and Retry buttons above.
if(CarEntryController.Win==GO)
{
	if(GUI.Button(new  Rect(Button3Pos.x - Button1Size.x / 2,  Button3Pos.y - Button1Size.y/2, Button1Size.x,  Button1Size.y), NextGui))
{
  	// Example: levelgo 5 matches only the block for 5, which sets levelgo to 6 and WinGo to false.
  	// The block for 6 then fails its WinGo test, so one click moves one level even though the
  	// loading does not stop this method.
  	if(Menu1.levelgo==1 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=2;
		print ("GOod");
		Application.LoadLevel ("preload");
	}
		if(Menu1.levelgo==2 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=3;
		Application.LoadLevel ("preload");
	}
	if(Menu1.levelgo==3 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=4;
		Application.LoadLevel ("preload");
		}
	// Every block below repeats this pattern: it checks the current level, clears WinGo, stores
	// the next level and reloads "preload".
	if(Menu1.levelgo==4 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=5;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==5 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=6;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==6 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=7;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==7 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=8;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==8 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=9;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==9 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=10;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==10 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=11;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==11 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=12;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==12 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=13;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==13 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=14;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==14 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=15;
		Application.LoadLevel ("preload");
		}
	if(Menu1.levelgo==15 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=16;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==16 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=17;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==17 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=18;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==18 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=19;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==19 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=20;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==20 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=21;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==21 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=22;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==22 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=23;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==23 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=24;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==24 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=25;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==25 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=26;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==26 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=27;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==27 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=28;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==28 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=29;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==29 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=30;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==30 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=31;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==31 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=32;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==32 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=33;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==33 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=34;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==34 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=35;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==35 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=36;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==36 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=37;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==37 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=38;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==38 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=39;
		Application.LoadLevel ("preload");
		}
		if(Menu1.levelgo==39 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=40;
		Application.LoadLevel ("preload");
		}
		// The last step stores 41 and loads "Menu" instead of "preload". A levelgo outside 1 to 40
		// matches no block, so Next then does nothing.
		if(Menu1.levelgo==40 && WinGo==GO){
		WinGo=false;
		Menu1.levelgo=41;
		Application.LoadLevel ("Menu");
		}
		}
	}

}
 public  void  Main (){}}
