/*
 * Eases this object's x and y toward the target's position every frame, with SmoothDamp on each
 * axis and a velocity kept between frames; z stays unchanged.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
    public Transform target;
    public float smoothTime;
    private Transform thisTransform;
    private Vector2 velocity;
    
    public SmoothFollow2D() //Constructor
    {
        this.smoothTime = 0.3f;
    }
    
    public virtual void Start()
    {
        this.thisTransform = base.transform;
    }
    
    public virtual void Update()
    {
        Vector3 position = this.thisTransform.position;
        position.x =
        Mathf.SmoothDamp(this.thisTransform.position.x, this.target.position.x, ref this.velocity.x, this.smoothTime);
        this.thisTransform.position = position;
        // Reads the position again after the x write, so the y step keeps the new x instead of
        // putting back the old one.
        position = this.thisTransform.position;
        position.y =
        Mathf.SmoothDamp(this.thisTransform.position.y, this.target.position.y, ref this.velocity.y, this.smoothTime);
        this.thisTransform.position = position;
    }
}
