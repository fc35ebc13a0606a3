/*
 * Opens a fixed store page through the platform URL handler whenever this object receives OnClick.
 */
using UnityEngine;

[System.Serializable]
public class GoRate : MonoBehaviour {
    public virtual void  Start () {}
    
    public virtual void  OnClick () {
        Application.OpenURL(  "market://details?id=com.altalin.armytruckDriver");
    }
    
    public virtual void  Main () {}
}
