using System;
using UnityEngine;

[Serializable]
public class FailAn : MonoBehaviour
{
 public float speed;
 public  void  Start (){}
 public  void  Update (){

 // Shrinks every axis by one unit per frame, whatever speed is set, until x is no longer positive.
 if(!(transform.localScale.x <=0))
{
	transform.localScale=transform.localScale + new Vector3 (-1,-1,-1)*1;
}
// Once x overshoots below zero, all three axes are clamped back to zero.
if(!(transform.localScale.x >= 0))
{

int XS;
Vector3 SideSide;
SideSide = transform.localScale;
XS = 0;
SideSide.x = XS;
transform.localScale = SideSide;

int Wd;
Vector3 Front;
Front = transform.localScale;
Wd = 0;
Front.y = Wd;
transform.localScale = Front;

int Ths;
Vector3 Back;
Back = transform.localScale;
Ths = 0;
Back.z = Ths;
transform.localScale = Back;
}

}
 public  void  Main (){}}
