/*
 * Builds a physics body with two wheel colliders at runtime from assigned transforms and rolls it
 * from player input. Start checks each required part, then adds a rigidbody, a convex mesh
 * collider on col and wheel colliders sized from the wheel meshes. Only after all of that does it
 * set doScript, which lets Update run. Update turns the Vertical, Horizontal and Jump inputs into
 * motor, steering and hand-brake amounts, narrows steering as speed rises, and rolls the body
 * about z by a lean that depends on steering and forward speed. Pressing R lifts and uprights the
 * body through doReset.
 */
using System;

[Serializable]
public class CarController : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform frame;

    public UnityEngine.Transform frontFork;

    public UnityEngine.Transform rearCarriage;

    public UnityEngine.Transform frontWheel;

    public UnityEngine.Transform rearWheel;

    public UnityEngine.Transform col;

    private int maxSteer;

    private int minSteer;

    /// <summary>
    /// Degrees by which Start tilts a helper child of the fork back about x to get the fork's raked
    /// direction.
    /// </summary>
    private float rake = 30f;

    private int motorPower = 150;

    private float mass = 500f;

    /// <summary>
    /// Offset added to the rigidbody's computed centre of mass: 0.25 lower and 1 forward along
    /// local z.
    /// </summary>
    private UnityEngine.Vector3 centerOfMass = new UnityEngine.Vector3(0f, -0.25f, 1f);

    private object frontJoint;

    private object rearJoint;

    private UnityEngine.Vector3 frontWheelSize;

    private UnityEngine.Vector3 rearWheelSize;

    private float stopTilt = 5f;

    /// <summary>
    /// Set only at the end of a Start that found every part; while it is false, Update returns at
    /// once, so it never reaches the rigidbody that only Start adds.
    /// </summary>
    private bool doScript;

    private float steerAngle;

    private float motorAmount;

    private float motorTorque;

    private float handBrake;

    private float engineBrake;

    private float engineRPM;

    private float motorMod = 0.44f;

    private int gear;

    private UnityEngine.Vector3 relativeVelocity = UnityEngine.Vector3.zero;

    /// <summary>
    /// Current steering limit in degrees, recomputed each Update between minSteer and maxSteer.
    /// </summary>
    private int veloSteer;

    private float lastX;

    private float lastY;

    private float lastZ;

    private float steerLean;

    private float steerAmount;

    private UnityEngine.Quaternion defaultForkAngle;

    private object forkSteeringPoint;

    public CarController() : base()
    {
        // Steering is limited to between 5 and 45 degrees, and veloSteer starts at the full 45
        // until the first Update.
        this.maxSteer = 45;
        this.minSteer = 5;
        this.veloSteer = this.maxSteer;
        return;
    }

    public virtual void Start()
    {
        // Any missing part or wheel mesh ends Start early with doScript still false and no physics
        // components added.
        if (!this.col)
        {
            return;
        }
        
        if (!this.frontWheel)
        {
            return;
        }
        
        if (!this.rearWheel)
        {
            return;
        }
        
        if (!this.frontFork)
        {
            return;
        }
        
        if (!this.rearCarriage)
        {
            return;
        }
        
        if (!this.frontWheel.gameObject.GetComponent(typeof(UnityEngine.MeshFilter)))
        {
            return;
        }
        
        if (!this.rearWheel.gameObject.GetComponent(typeof(UnityEngine.MeshFilter)))
        {
            return;
        }
        
        // The rigidbody has to exist before resetCenterOfMass, which reads and writes it, is
        // called at the end.
        this.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
        UnityEngine.MeshCollider cCol = (UnityEngine.MeshCollider)this.col.gameObject.AddComponent(typeof(UnityEngine.MeshCollider));
        // A mesh collider on a non-kinematic rigidbody must be convex in Unity physics.
        cCol.convex = true;
        cCol.smoothSphereCollisions = true;
        // col's mesh serves only as the collision shape, so its renderer is hidden.
        this.col.renderer.enabled = false;
        this.frontWheelSize = ((UnityEngine.MeshFilter)this.frontWheel.gameObject.GetComponent(typeof(UnityEngine.MeshFilter))).mesh.bounds.size;
        this.rearWheelSize = ((UnityEngine.MeshFilter)this.rearWheel.gameObject.GetComponent(typeof(UnityEngine.MeshFilter))).mesh.bounds.size;
        UnityEngine.Transform cForkAngleTransform = new UnityEngine.GameObject().transform;
        cForkAngleTransform.parent = this.frontFork;
        cForkAngleTransform.localPosition = UnityEngine.Vector3.zero;
        cForkAngleTransform.Rotate(new UnityEngine.Vector3(-this.rake, 0f, 0f));
        UnityEngine.Vector3 cCurrentForkAngle = cForkAngleTransform.TransformDirection(UnityEngine.Vector3.up);
        // Saved so that Update can restore the fork's local rotation every frame.
        this.defaultForkAngle = this.frontFork.localRotation;
        // Parenting the front wheel to the fork makes it move with the fork.
        this.frontWheel.parent = this.frontFork;
        UnityEngine.WheelCollider cFWheelCol = (UnityEngine.WheelCollider)this.frontWheel.gameObject.AddComponent(typeof(UnityEngine.WheelCollider));
        // The radius is half the mesh height times the body's y scale: a mesh 0.6 high at scale 1
        // gives 0.3.
        cFWheelCol.radius = this.frontWheelSize.y * this.transform.localScale.y / 2f;
        // Zero suspension travel fixes the wheels rigidly to the body.
        cFWheelCol.suspensionDistance = 0f;
        // The same low stiffness is applied to both friction directions on both wheels.
        float stiffness = 0.02f;
        UnityEngine.WheelFrictionCurve frontForward = cFWheelCol.forwardFriction;
        frontForward.stiffness = stiffness;
        cFWheelCol.forwardFriction = frontForward;
        UnityEngine.WheelFrictionCurve frontSideways = cFWheelCol.sidewaysFriction;
        frontSideways.stiffness = stiffness;
        cFWheelCol.sidewaysFriction = frontSideways;
        UnityEngine.WheelCollider cRWheelCol = (UnityEngine.WheelCollider)this.rearWheel.gameObject.AddComponent(typeof(UnityEngine.WheelCollider));
        cRWheelCol.radius = this.rearWheelSize.y * this.transform.localScale.y / 2f;
        cRWheelCol.suspensionDistance = 0f;
        UnityEngine.WheelFrictionCurve rearForward = cRWheelCol.forwardFriction;
        rearForward.stiffness = stiffness;
        cRWheelCol.forwardFriction = rearForward;
        UnityEngine.WheelFrictionCurve rearSideways = cRWheelCol.sidewaysFriction;
        rearSideways.stiffness = stiffness;
        cRWheelCol.sidewaysFriction = rearSideways;
        this.resetCenterOfMass();
        this.doScript = true;
        return;
    }

    public virtual void resetCenterOfMass()
    {
        this.rigidbody.mass = this.mass;
        this.rigidbody.drag = 0.175f;
        // The offset is added to the current value, so each call shifts the centre again; Start
        // calls this once.
        this.rigidbody.centerOfMass = this.rigidbody.centerOfMass + this.centerOfMass;
        return;
    }

    public virtual void Update()
    {
        if (!this.doScript)
        {
            return;
        }
        
        this.relativeVelocity = this.transform.InverseTransformDirection(this.rigidbody.velocity);
        // The limit drops half a degree per unit of speed and is cast to an int, which truncates.
        // At 20 units per second it is 45 - 10 = 35, and from 80 upward it stays at the minimum of
        // 5. Abs makes reversing narrow it as well.
        this.veloSteer = (int)UnityEngine.Mathf.Clamp(this.maxSteer - UnityEngine.Mathf.Abs(this.relativeVelocity.z) * 0.5f, this.minSteer, this.maxSteer);
        this.motorAmount = UnityEngine.Input.GetAxis("Vertical") * this.motorPower * UnityEngine.Time.deltaTime;
        this.steerAngle = UnityEngine.Input.GetAxis("Horizontal") * this.veloSteer;
        // While Jump is held the hand brake equals the mass, 500; otherwise it is 0.
        this.handBrake = (UnityEngine.Input.GetButton("Jump") ? 1f : 0f) * this.mass;
        float eulerX = this.transform.localEulerAngles.x;
        float eulerY = this.transform.localEulerAngles.y;
        float eulerZ = this.transform.localEulerAngles.z;
        // Euler angles come in the range 0 to 360; this maps them to -180 to 180, so 350 becomes
        // -10.
        if (!(eulerX <= 180f))
        {
            eulerX = eulerX - 360f;
        }
        
        if (!(eulerY <= 180f))
        {
            eulerY = eulerY - 360f;
        }
        
        if (!(eulerZ <= 180f))
        {
            eulerZ = eulerZ - 360f;
        }
        
        // cTilt rises from 0 at rest to 1 at 20 units per second forward, and reverse speed clamps
        // to 0. Example at 10 units per second with a steer of 30: cTilt is 0.5, the lean is 15,
        // the counter tilt is 0.45 and steerAmount is 30 - 15 * 0.45 = 23.25.
        float cTilt = UnityEngine.Mathf.Clamp01(this.relativeVelocity.z / 20f);
        float cCounterTilt = (1f - cTilt) * 0.9f;
        this.steerLean = this.steerAngle * cTilt;
        this.steerAmount = this.steerAngle - this.steerLean * cCounterTilt;
        UnityEngine.Vector3 leanAngles = this.transform.localEulerAngles;
        // Only z is replaced, rolling the body against the lean while its pitch and heading stay
        // as they were.
        leanAngles.z = -this.steerLean;
        this.transform.localEulerAngles = leanAngles;
        // The fork is put back to its saved rotation each frame, so no steering rotation builds up
        // on it.
        this.frontFork.localRotation = this.defaultForkAngle;
        // The angles are read again after the roll, so lastX, lastY and lastZ hold the leaned
        // orientation, with the sign of z flipped.
        eulerX = this.transform.localEulerAngles.x;
        eulerY = this.transform.localEulerAngles.y;
        eulerZ = this.transform.localEulerAngles.z;
        if (!(eulerX <= 180f))
        {
            eulerX = eulerX - 360f;
        }
        
        if (!(eulerY <= 180f))
        {
            eulerY = eulerY - 360f;
        }
        
        if (!(eulerZ <= 180f))
        {
            eulerZ = eulerZ - 360f;
        }
        
        this.lastX = eulerX;
        this.lastY = eulerY;
        this.lastZ = -eulerZ;
        // GetKeyDown fires only on the frame the key goes down, so holding R resets once.
        if (UnityEngine.Input.GetKeyDown("r"))
        {
            this.doReset();
        }
        
        return;
    }

    public virtual void LateUpdate()
    {
        return;
    }

    public virtual void doReset()
    {
        // Lifts the body half a unit and keeps only its heading, then zeroes both velocities so it
        // starts from rest.
        this.transform.position = this.transform.position + new UnityEngine.Vector3(0f, 0.5f, 0f);
        this.transform.rotation = UnityEngine.Quaternion.Euler(0f, this.transform.localEulerAngles.y, 0f);
        this.rigidbody.velocity = UnityEngine.Vector3.zero;
        this.rigidbody.angularVelocity = UnityEngine.Vector3.zero;
        return;
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        // Draws each contact normal as a white debug ray in the Scene view and changes no state.
        UnityEngine.ContactPoint cContacts;
        int index = 0;
        UnityEngine.ContactPoint[] contacts = collision.contacts;
        for (int count = contacts.Length; index < count; ++index)
        {
            cContacts = contacts[index];
            UnityEngine.Debug.DrawRay(cContacts.point, cContacts.normal, UnityEngine.Color.white);
        }
        
        return;
    }

}
