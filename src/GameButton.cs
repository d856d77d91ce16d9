/*
 * Sets the static PauseOk flag from Escape or from a touch on RetryButton while the level is still
 * running. Every frame it shows or hides PauseGui to match that flag. GameMenu's resume button
 * clears PauseOk and PauseS again.
 */
using System;
using UnityEngine;

[Serializable]
public class GameButton : MonoBehaviour
{
 public GUITexture RetryButton;
 [NonSerialized]public static bool PauseOk;
 public GameObject PauseGui;
 public AudioClip PauseSound;
 [NonSerialized]public static bool PauseS;
 public  void  Start (){
PauseOk=false;
PauseS=false;
}
 public  void  Update (){
bool GO=true;
if(PauseOk==GO)
{
	PauseGui.SetActiveRecursively(true);
}
if(PauseOk==false)
{
	PauseGui.SetActiveRecursively(false);
}
if(!LevelProgress.Win&&!Crack.CrackOver && !Hbar.TimeOver)
{
	if(Input.GetKeyDown(KeyCode.Escape))
	{
		PauseOk=true;
		audio.PlayOneShot(PauseSound);
	}


	int fingerCount = Input.touchCount;
	if ( fingerCount > 0 )
	{	
			for(int j=0;j<fingerCount;j++)
			{
				Touch touch= Input.GetTouch(j);
				if(RetryButton.HitTest(touch.position)){
				// PauseS keeps a held touch from replaying the sound every frame; the Escape path
				// plays it without this check.
				if(PauseS==false){audio.PlayOneShot(PauseSound);PauseS=true;}
			PauseOk=true;
				}
			}
	}
}

}
 public  void  Main (){}}
