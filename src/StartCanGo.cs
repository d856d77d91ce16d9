/*
 * Keeps this rigidbody kinematic, unaffected by physics forces, until GameStart.StartCanGo2 is
 * true; it is re-checked every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class StartCanGo : MonoBehaviour
{
    public StartCanGo()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        bool mutable_true = true;
        if (!GameStart.StartCanGo2) this.rigidbody.isKinematic = mutable_true;
        if ((GameStart.StartCanGo2 == mutable_true)) this.rigidbody.isKinematic = false;
    }

    public virtual void Main()
    {
    }
}
