/*
 * Switches between camera1 and camera2 when a touch hits the button, using ChangeCam as a counter
 * that wraps from 2 back to 0. The camc flag latches after the first hit so that a held finger
 * advances the counter only once, and it clears when any touch ends. While LevelProgress.Win is
 * set, the counter is forced to 0, which shows camera1.
 */
using System;

[Serializable]
public class CamChange : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUITexture StopButton;

    public bool camc;

    public UnityEngine.Camera camera1;

    public UnityEngine.Camera camera2;

    public UnityEngine.Camera camera3;

    public UnityEngine.Camera camera4;

    public UnityEngine.Camera camera5;

    public int ChangeCam;

    public CamChange() : base()
    {
        return;
    }

    public virtual void Start()
    {
        return;
    }

    public virtual void Awake()
    {
        return;
    }

    public virtual void Update()
    {
        bool db;
        db = true;
        if (LevelProgress.Win == db)
        {
            this.ChangeCam = 0;
        }
        
        int touchCount = UnityEngine.Input.touchCount;
        if (touchCount > 0)
        {
            for (int index = 0; index < touchCount; ++index)
            {
                UnityEngine.Touch iTouch = UnityEngine.Input.GetTouch(index);
                // camc stays true until some touch ends, so a press that lasts many frames counts
                // once.
                if (this.StopButton.HitTest(iTouch.position) && !this.camc)
                {
                    this.camc = true;
                    ++this.ChangeCam;
                }
                
                if (UnityEngine.Input.GetTouch(index).phase == UnityEngine.TouchPhase.Ended)
                {
                    this.camc = false;
                }
            }
        }
        
        if (this.ChangeCam == 0)
        {
            this.camera1.enabled = true;
            this.camera2.enabled = false;
        }
        
        if (this.ChangeCam == 1)
        {
            this.camera1.enabled = false;
            this.camera2.enabled = true;
        }
        
        // On the frame the counter reaches 2, neither camera branch above runs, so the cameras
        // stay as they were. Example: from 1, a press gives 2, which resets to 0, and camera1
        // turns on in the next frame.
        if (this.ChangeCam == 2)
        {
            this.ChangeCam = 0;
        }
        
        return;
    }

}
