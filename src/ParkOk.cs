using System;
using UnityEngine;

[Serializable]
public class ParkOk : MonoBehaviour
{
    public ParkOk()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        bool mutable_true = true;
        // The park countdown runs, and "Good" is logged, only on frames where all four static corner
        // flags are true.
        ParkCoundown.CounCan = (ParkLd.LeftDownOk == mutable_true) && (ParkRd.RightDownOk == mutable_true) && (ParkRup.RightUpOk == mutable_true) && (ParkLup.LeftUpOk == mutable_true);
        if (ParkCoundown.CounCan == mutable_true) print("Good");
    }

    public virtual void Main()
    {
    }
}
