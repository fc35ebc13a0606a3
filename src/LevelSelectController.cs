/*
 * Runs the level selection screen. It shows the stored bullet count, then swaps the level grid for
 * a loading view before opening the chosen scene. Start looks up the label, the "loading" object
 * and the "Grid" object, so the other methods rely on Start having run. showLoading starts goGame,
 * which waits one second and then loads GameParameters.SELECTED_LEVEL.
 */
using System;
using System.Collections;
using UnityEngine;

using Boo.Lang.Runtime;

[System.Serializable]
public class LevelSelectController : MonoBehaviour {
    public GameObject bulletField;
    
    private UILabel bulletCount;
    
    private GameObject loading;
    
    private GameObject scrollView;
    
    public virtual IEnumerator showLoading () {
        StartCoroutine_Auto(  this.goGame());
        yield return null;
        NGUITools.SetActive(  this.loading, true);
        NGUITools.SetActive(  this.scrollView, false);
    }
    
    public virtual void  Start () {
        this.bulletCount = (UILabel)this.bulletField.GetComponentsInChildren(typeof(UILabel))[0];
        this.updateBulletCount();
        this.loading = GameObject.Find("loading");
        this.scrollView = GameObject.Find("Grid");
        NGUITools.SetActive(  this.loading, false);
    }
    
    /// <summary>
    /// LevelItem calls this through SendMessage after a purchase changes the stored count.
    /// </summary>
    public virtual void  updateBulletCount () {
        var count = PlayerPrefs.GetInt("bullets", 0);
        this.bulletCount.text = count.ToString();
    }
    
    private IEnumerator goGame ( ) {
        yield return new WaitForSeconds(1);
        Debug.Log(  RuntimeServices.op_Addition("show level :", GameParameters.SELECTED_LEVEL));
        Application.LoadLevel(  GameParameters.SELECTED_LEVEL);
    }
    
    public virtual void  Update () {}
    
    public virtual void  Main () {}
}
