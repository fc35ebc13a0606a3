using System;
using UnityEngine;
[Serializable]
public class carautomatic_205 : MonoBehaviour
{
    public WheelSet[] wheels;
    public float maxTorque;
    public float maxSteerAngle;
    public float aiGasAmount;
    public float aiSteerAmount;
    
    public carautomatic_205() //Constructor
    {
        this.maxTorque = 100f;
        this.maxSteerAngle = 30f;
    }
    
    /// <summary>
    /// carcontrol sets the amounts every physics step. Gas -1 drives forward, so the torque takes its
    /// opposite sign; steering 1 is full lock.
    /// </summary>
    public virtual void FixedUpdate()
    {
        foreach (WheelSet wheel in this.wheels)
        {
            if (wheel.powered)
            {
                wheel.wCollider.motorTorque = -this.aiGasAmount * this.maxTorque;
            }
            if (wheel.steered)
            {
                wheel.wCollider.steerAngle = this.aiSteerAmount * this.maxSteerAngle;
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
