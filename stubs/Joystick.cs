// Stand-in for the engine's standard on-screen joystick: a finger on its GUI texture, offset from
// the texture's centre over half the texture's size, gives position from -1 to 1 on each axis.
using System;
using UnityEngine;

[Serializable]
public class Joystick : MonoBehaviour
{
    public Vector2 position;

    public virtual void Update()
    {
        this.position = Vector2.zero;
        Rect area = this.guiTexture.GetScreenRect();
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (this.guiTexture.HitTest(touch.position) && touch.phase != TouchPhase.Ended)
            {
                this.position = new Vector2(Mathf.Clamp((touch.position.x - area.center.x) / (area.width / 2), -1, 1),
                    Mathf.Clamp((touch.position.y - area.center.y) / (area.height / 2), -1, 1));
            }
        }
    }
}
