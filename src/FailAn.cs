/*
 * Shrinks the object by one unit on every axis each frame while its x scale is positive, then
 * zeroes all three axes once x has gone below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class FailAn : MonoBehaviour
{
 public float speed;
 public  void  Start (){}
 public  void  Update (){

 if(!(transform.localScale.x <=0))
{
	// The step is per frame and not scaled by Time.deltaTime, so the shrink rate follows the frame
	// rate.
	transform.localScale=transform.localScale + new Vector3 (-1,-1,-1)*1;
}
if(!(transform.localScale.x >= 0))
{

// Example: a scale of 1.5 becomes 0.5, then -0.5, and this block sets it to zero. An x of exactly
// 0 skips both blocks.
Vector3 xCleared;
xCleared = transform.localScale;
xCleared.x = 0;
transform.localScale = xCleared;

Vector3 yCleared;
yCleared = transform.localScale;
yCleared.y = 0;
transform.localScale = yCleared;

Vector3 zCleared;
zCleared = transform.localScale;
zCleared.z = 0;
transform.localScale = zCleared;
}

}
 public  void  Main (){}}
