using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class rewind : MonoBehaviour {
	public UnityScript.Lang.Array Movements = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array Rotations = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array  Velocities = new UnityScript.Lang.Array();
    public int cant;
    private int MovementIndex;
    public bool rewinding;
    public bool rewindingmobile;
    public virtual void Start () {
    }
    //This is mostly used to get whether or not the player is rewinding and to use a function to read our stored motion values to make the Object go back to it.
    public virtual void Update () {
        // cant holds the sample count before this frame's sample is added.
        cant = Movements.length;
        if (!rewinding)
        {
        // The three lists gain one sample each per frame at the same index, so position, rotation
        // and velocity stay paired.
        Movements.Push(transform.position);
        Rotations.Push(transform.rotation);
        Velocities.Push(rigidbody.velocity);
        MovementIndex += 1;
        }
        if (MovementIndex > Movements.length - 1)
        { MovementIndex = Movements.length; }
        if (rewindingmobile || Input.GetKey("e"))
        {
        // On the first held frame rewinding was still false, so this frame's sample was pushed
        // first and the first restore returns the current state.
        rewinding = true;
        Rewind();
        } else
        {
        rewinding = false;
        }

    }

    //This is meant to read the arrays of stored motion values and to effect the gameobject with it 
    public virtual void Rewind()
    {
        // Samples are taken newest first and removed, so recording resumes from the restored
        // point. With none left the object stays put.
        if (MovementIndex > 0) {
            MovementIndex -= 1;
        rigidbody.velocity = (Vector3)Velocities[MovementIndex];
        transform.position = (Vector3)Movements[MovementIndex];
        transform.rotation = (Quaternion)Rotations[MovementIndex];
        Movements.RemoveAt(MovementIndex);
        Rotations.RemoveAt(MovementIndex);
        Velocities.RemoveAt(MovementIndex);
        }
    }
        public virtual void Main () {
    }
}
