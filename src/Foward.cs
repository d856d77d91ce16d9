/*
 * While CarEntryController.GetCar is true, scans the touches each frame and keeps three static
 * values that other scripts read: ForwardPressed, FowardOk and HoldTime. Holding a touch on
 * StopButton sets both flags and changes HoldTime, but only while no win, crack or timeout flag is
 * set. The rate of that change depends on GearChange.ChangeOk.
 */
using System;
using UnityEngine;

[Serializable]
public class Foward : MonoBehaviour
{
 public GUITexture StopButton;
 [NonSerialized]public static bool FowardOk;
 [NonSerialized]public static bool ForwardPressed;
 /// <summary>
 /// Accumulated seconds of holding, reset to zero on release or whenever no touch is on the button.
 /// </summary>
 [NonSerialized]public static float HoldTime;
 public  void  Start (){
	HoldTime=0;
	FowardOk=false;
	ForwardPressed=false;
}
 public  void  Update (){
bool GO=true;
if(CarEntryController.GetCar==GO)
{
	int fingerCount = Input.touchCount;
	if ( fingerCount > 0 )
	{	
			bool onButton=false;
			for(int j=0;j<fingerCount;j++)
			{
				Touch touch= Input.GetTouch(j);
				if(StopButton.HitTest(touch.position)){onButton=true;}
				if(StopButton.HitTest(touch.position)&&(!LevelProgress.Win) && !Crack.CrackOver && !Hbar.TimeOver){
									ForwardPressed=true;
									FowardOk=true;
									// With ChangeOk false, a 0.016 s frame adds 0.016; with it
									// true, the same frame removes about 0.0053, a third of the
									// rate.
									if(GearChange.ChangeOk==false){HoldTime+=Time.deltaTime;}
									if(GearChange.ChangeOk==GO){HoldTime-=Time.deltaTime/3;}
						}
						// A release on the button clears the state, and so does a finger sliding off.
						if(Input.GetTouch(j).phase==TouchPhase.Ended && StopButton.HitTest(touch.position)
						){
						FowardOk=false;
					   		HoldTime=0;
					  	 	ForwardPressed=false;
					   		print ("NoStop");
							}
			}
			// This reset sits inside the touch-count check, so on a frame with zero touches all
			// three values keep their last state.
			if(!onButton){FowardOk=false;HoldTime=0;ForwardPressed=false;}
	}
}
}
 public  void  Main (){}}
