/*
 * Holds the settings and state of one vehicle wheel: its collider, graphic and axle transforms,
 * drive flags, rest rotations and last skid mark.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public class WheelSet
{
    public float wheelrotation;
    public WheelCollider wCollider;
    public Transform wheelgraphic;
    public Transform wheelaxle;
    public int lastSkidMark;
    public bool steered;
    public bool powered;
    public bool handbraked;
    public Quaternion originalRotation;
    public Quaternion originalBrakeRotation;
    
    public WheelSet() //Constructor
    {
        this.lastSkidMark = -1;
    }
}
