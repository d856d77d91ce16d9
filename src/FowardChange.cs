/*
 * Mirrors Foward.ForwardPressed each frame by showing PressedTexture or NormalTexture on this
 * object's GUITexture.
 */
using System;
using UnityEngine;

[Serializable]
public class FowardChange : MonoBehaviour
{
 public Texture2D NormalTexture;
 public Texture2D PressedTexture;
 public  void  Start (){}
 public  void  Update (){
bool GO=true;
if(Foward.ForwardPressed==false){guiTexture.texture=NormalTexture;}
if(Foward.ForwardPressed==GO){guiTexture.texture=PressedTexture;}

}
 public  void  Main (){}}
