using System;
using UnityEngine;
[Serializable]
public class GameParameters : MonoBehaviour
{
    /// <summary>
    /// Scene name of the level picked in the level select, loaded by LevelSelectController.
    /// </summary>
    public static string SELECTED_LEVEL;
    
    /// <summary>
    /// Bullets picked up in the current run; TimeoutControl adds them to the saved total and clears it.
    /// </summary>
    public static uint BULLET_COLECTED;
    
    public virtual void Main()
    {
    }
}
