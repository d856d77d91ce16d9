/*
 * Once a crash, a win or the time-out flag is set, unparents Walks so it no longer moves with its
 * former parent; repeating this each frame changes nothing further.
 */
using System;

[Serializable]
public class CarStop : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Walks;

    public CarStop() : base()
    {
        return;
    }

    public virtual void Start()
    {
        return;
    }

    public virtual void Update()
    {
        bool uw;
        uw = true;
        if (Crack.CrackOver == uw || LevelProgress.Win == uw || Hbar.TimeOver == uw)
        {
            this.Walks.transform.parent = null;
        }
        
        return;
    }

}
