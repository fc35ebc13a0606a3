/*
 * Hides the object on load if the saved int stored under its name is 1; otherwise it spins slowly
 * about its local up axis each frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public class Star : MonoBehaviour
{
    public Star() //Constructor
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Awake()
    {
        int starStatus = PlayerPrefs.GetInt(this.gameObject.name,0);
        if (starStatus==1){
            this.gameObject.SetActive (false);
        }
    }
    
    public virtual void Update()
    {
        this.transform.RotateAroundLocal(Vector3.up, 0.1f);
    }
}
