/*
 * Registers itself once in CarEntryController.WinInt and tracks four corner flags set through the
 * ApplyDamage methods. When all four flags turn true, it hides Green, adds one to
 * CarEntryController.WinP and plays InSound. If any flag drops while parked, it reverses those
 * steps and plays OutSound.
 */
using System;
using UnityEngine;

[Serializable]
public class GoCoundown : MonoBehaviour
{
 public bool Park;
 public bool Counted;
 public bool RightDownDone;
 public bool LeftDownDone;
 public bool RightUpDone;
 public bool LeftUpDone;
 public GameObject Green;
 public AudioClip InSound;
 public AudioClip OutSound;
 public  void  Start (){}
 public  void  Update (){
bool GO= true;
if(Counted==false)
{
// Runs on the first Update, not in Start. Counted is serialized, so ticking it in the Inspector
// skips this count.
CarEntryController.WinInt++;
Counted=true;
}
// The Park flag makes each transition fire once, so WinP rises by one on entry and falls by one on
// exit rather than changing every frame.
if(RightDownDone==GO && LeftDownDone==GO && RightUpDone==GO && LeftUpDone==GO && Park==false)
{
Green.SetActiveRecursively(false);
CarEntryController.WinP++;
Park=true;
audio.PlayOneShot(InSound);
}
if(RightDownDone==false || LeftDownDone==false || RightUpDone==false || LeftUpDone==false)
	if(Park==GO)
	{
Green.SetActiveRecursively(true);
CarEntryController.WinP--;
Park=false;
audio.PlayOneShot(OutSound);
}
}
 /// <summary>
 /// Equivalent to assigning Rd directly; the other three setters follow the same pattern for their
 /// corners.
 /// </summary>
 public void  ApplyDamageRD (bool Rd){
									bool GO= true;
									if(Rd==GO){RightDownDone=true;}else{RightDownDone=false;}
								}
 public void  ApplyDamageLD (bool Ld){
									bool GO= true;
									if(Ld==GO){LeftDownDone=true;}else{LeftDownDone=false;}
								}
 public void  ApplyDamageLU (bool LU){
									bool GO= true;
									if(LU==GO){LeftUpDone=true;}else{LeftUpDone=false;}
								}
 public void  ApplyDamageRU (bool RU){
									bool GO= true;
									if(RU==GO){RightUpDone=true;}else{RightUpDone=false;}
								}
 public  void  Main (){}}
