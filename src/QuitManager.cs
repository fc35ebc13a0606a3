/*
 * Shows a quit confirmation popup on this object's UIPanel and freezes the game while the popup is
 * visible. Start wires the Yes and No buttons to onClickYes and onClickNo, then hides the panel by
 * setting its alpha to 0. Escape toggles isExitMode, and OnApplicationPause sets or clears it.
 * Update compares it with lastExitMode, so the time scale and alpha change only when the mode
 * changes.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;

[System.Serializable]
public class QuitManager : MonoBehaviour {
    private bool isExitMode = false;
    
    /// <summary>
    /// isExitMode as it was on the previous frame; Update needs it to act only on a change rather
    /// than every frame.
    /// </summary>
    private bool lastExitMode = false;
    
    private GameObject popup;
    
    private UIPanel popupPanel;
    
    public virtual void  Start () {
        GameObject obj = null;
        UIButtonMessage buttonMessage = null;
        // Both buttons must sit under quitContainer and carry a UIButtonMessage, or Start throws.
        obj = this.transform.FindChild("quitContainer/btnYes").gameObject;
        buttonMessage = (UIButtonMessage)obj.GetComponent(typeof(UIButtonMessage));
        buttonMessage.target = this.gameObject;
        buttonMessage.functionName = "onClickYes";
        obj = this.transform.FindChild("quitContainer/btnNo").gameObject;
        buttonMessage = (UIButtonMessage)obj.GetComponent(typeof(UIButtonMessage));
        buttonMessage.target = this.gameObject;
        buttonMessage.functionName = "onClickNo";
        this.popup = this.gameObject;
        this.popupPanel = (UIPanel)this.popup.GetComponent(typeof(UIPanel));
        this.popupPanel.alpha = 0;
        Debug.Log(  RuntimeServices.op_Addition("Quit popup : ", this.popup));
    }
    
    public virtual void  onClickYes () {
        Debug.Log(  "click yes");
        Application.Quit();
    }
    
    /// <summary>
    /// Only clears the flag; the next Update sees the change, restores time scale 1 and hides the
    /// popup.
    /// </summary>
    public virtual void  onClickNo () {
        this.isExitMode = false;
    }
    
    public virtual void  onClickGoMarket () {
        Debug.Log(  "go market");
    }
    
    public virtual void  Update () {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            this.isExitMode = !this.isExitMode;
        }
        if ((this.isExitMode && !this.lastExitMode)) {
            Time.timeScale = 0;
            this.popupPanel.alpha = 1;
        } else if ((!this.isExitMode && this.lastExitMode)) {
            Time.timeScale = 1;
            this.popupPanel.alpha = 0;
        }
        this.lastExitMode = this.isExitMode;
    }
    
    /// <summary>
    /// Resuming clears exit mode, so the popup opened by a pause closes again on return.
    /// </summary>
    public virtual void  OnApplicationPause ( bool pauseStatus ) {
        if (pauseStatus) {
            this.isExitMode = true;
        } else {
            this.isExitMode = false;
        }
    }
    
    public virtual void  Main () {}
}
