/*
 * While CarEntryController.GetCar is true, toggles the static ChangeOk each time a touch lands on
 * CButton. The cantouch latch makes a held touch toggle only once, and the latch reopens when any
 * touch ends.
 */
using System;
using UnityEngine;

[Serializable]
public class GearChange : MonoBehaviour
{
 public GUITexture CButton;
 [NonSerialized]public static bool ChangeOk;
 public bool cantouch;
 public  void  Start (){ChangeOk=false;}
 public  void  Update (){
bool GO=true;
if(CarEntryController.GetCar==GO)
{
int fingerCount = Input.touchCount;
	if ( fingerCount > 0 )
	{	
			for(int j=0;j<fingerCount;j++)
			{
				Touch touch= Input.GetTouch(j);
				if(CButton.HitTest(touch.position)){
					// Order matters: this line sets cantouch, so the next line cannot fire in the
					// same frame and undo the toggle.
					if(ChangeOk==false && cantouch==false){ChangeOk=true;cantouch=true;}
					if(ChangeOk==GO && cantouch==false){ChangeOk=false;cantouch=true;}	
					}
						// Checked for every touch, not only ones on the button, so lifting any
						// finger reopens the latch.
						if(Input.GetTouch(j).phase==TouchPhase.Ended){cantouch=false;}
			}
	}
}
}
 public  void  Main (){}}
