/*
 * Assigns the material set on this component as the renderer's shared material once, in Start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class sharedMaterial : MonoBehaviour {
    public Material material;
    
    public virtual void  Start () {
        this.renderer.sharedMaterial = this.material;
    }
    
    public virtual void  Update () {}
    
    public virtual void  Main () {}
}
