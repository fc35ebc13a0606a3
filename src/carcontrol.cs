/*
 * Passes touch button input on to the carautomatic_205 component on the same object, runs a level
 * countdown and counts bullets picked up along the way. The button handlers only set aiGasAmount
 * and aiSteerAmount. FixedUpdate copies these onto carautomatic each physics step and grows the
 * steer value. Awake records the start position, sets a deadline 120 seconds ahead and resets the
 * bullet label. Update shows the seconds left and loads the Timeout scene at zero. Trigger
 * contacts with objects tagged "bullet" or "star" update the counts or PlayerPrefs, then
 * deactivate the object.
 */
using UnityEngine;

using Boo.Lang.Runtime;

[System.Serializable]
public class carcontrol : MonoBehaviour {
    private uint _bulletCount = 0u;
    
    public GameObject labelObject;
    
    public GameObject timeLabel;
    
    public GameObject turnLeftButton;
    
    public GameObject turnRightButton;
    
    public GameObject accelerateButton;
    
    public GameObject brakeButton;
    
    private System.Collections.ArrayList _collectedBullets;
    
    public carautomatic_205 carautomatic;
    
    /// <summary>
    /// Captured in Awake, so resetPositionStart returns the car to where it stood when the scene
    /// loaded.
    /// </summary>
    private Vector3 initPosition;
    
    public float aiGasAmount = 0f;
    
    public float aiSteerAmount = 0f;
    
    public bool aiBrakeAmount = false;
    
    private bool accelerating = false;
    
    private int _finalTime;
    
    private UILabel _timeLabel;
    
    public virtual void  Start () {}
    
    /// <summary>
    /// Each axis is written back separately because Transform.position and localRotation return
    /// copies; the velocities are cleared and the body put to sleep so the reset car does not keep
    /// moving.
    /// </summary>
    public virtual void  resetPositionStart () {
        var position = this.transform.position;
        position.x = initPosition.x;
        this.transform.position = position;
        position = this.transform.position;
        position.y = initPosition.y;
        this.transform.position = position;
        position = this.transform.position;
        position.z = initPosition.z;
        this.transform.position = position;
        var rotation = this.transform.localRotation;
        rotation.x = 0;
        this.transform.localRotation = rotation;
        rotation = this.transform.localRotation;
        rotation.y = 0;
        this.transform.localRotation = rotation;
        rotation = this.transform.localRotation;
        rotation.z = 0;
        this.transform.localRotation = rotation;
        this.rigidbody.velocity = Vector3.zero;
        this.rigidbody.angularVelocity = Vector3.zero;
        this.rigidbody.Sleep();
    }
    
    public virtual void  startAccelerate () {
        Debug.Log(  "START ACCELERATE !!!!!!!!!!!!!!!!!!!!!!");
        // Accelerating sends -1 and startBrake sends +1; both stop handlers return the value to 0.
        aiGasAmount = -1;
    }
    
    public virtual void  stopAccelerate () {
        aiGasAmount = 0;
    }
    
    public virtual void  startBrake () {
        aiGasAmount = 1;
    }
    
    public virtual void  stopBrake () {
        aiGasAmount = 0;
    }
    
    public virtual void  startLeft () {
        Debug.Log(  "left");
        // Steering starts at ±0.1; FixedUpdate then multiplies it by 1.1 each step while it stays
        // strictly between -1 and 1.
        aiSteerAmount = -0.1f;
    }
    
    public virtual void  stopLeft () {
        aiSteerAmount = 0;
    }
    
    public virtual void  startRight () {
        aiSteerAmount = 0.1f;
    }
    
    public virtual void  stopRight () {
        aiSteerAmount = 0;
    }
    
    public virtual void  Awake () {
        this._collectedBullets = new System.Collections.ArrayList();
        this.initPosition.x = this.transform.position.x;
        this.initPosition.y = this.transform.position.y;
        this.initPosition.z = this.transform.position.z;
        this.carautomatic = ((carautomatic_205)this.gameObject.GetComponent(typeof(carautomatic_205)));
        // Truncated to whole seconds; Update counts down toward this value.
        this._finalTime = ((int)(Time.time + 120f));
        this._timeLabel = (UILabel)timeLabel.GetComponent(typeof(UILabel));
        this.setBulletCount(0);
    }
    
    public virtual void  FixedUpdate () {
        this.carautomatic.aiGasAmount = aiGasAmount;
        Debug.Log(  RuntimeServices.op_Addition("aiGasAmount : ", aiGasAmount));
        this.carautomatic.aiSteerAmount = aiSteerAmount;
        // The value is copied before it is scaled, so carautomatic lags one step behind. Example:
        // 0.1 becomes 0.11, then 0.121, and about 0.985 after 24 steps. Step 25 makes it about
        // 1.08, and growth then stops.
        if (!(aiSteerAmount <= -1) && !(aiSteerAmount >= 1)) {
            aiSteerAmount = aiSteerAmount * 1.1f;
        }
    }
    
    public virtual void  setBulletCount ( int count ) {
        this._bulletCount = (uint)(count);
        var bulletCountString = this._bulletCount.ToString();
        // Pads to three digits: 7 shows as x007, 42 as x042 and 123 as x123.
        if ((int)(this._bulletCount) < 10) {
            bulletCountString = RuntimeServices.op_Addition("00", bulletCountString);
        } else if ((int)(this._bulletCount) < 100) {
            bulletCountString = RuntimeServices.op_Addition("0", bulletCountString);
        }
        var label = (UILabel)this.labelObject.GetComponent(typeof(UILabel));
        label.text = RuntimeServices.op_Addition("x", bulletCountString);
        // The sound plays only for counts above zero, so the reset to 0 in Awake stays silent.
        if (count > 0) {
            ((AudioSource)this.labelObject.GetComponent(typeof(AudioSource))).Play();
        }
    }
    
    public virtual void  Update () {
        // Seconds left, truncated toward zero. Example: a deadline of 130 at time 10.4 shows 119.
        // Reaching 0 or below loads the Timeout scene.
        var timer = ((int)(this._finalTime - Time.time));
        this._timeLabel.text = timer.ToString();
        if (timer <= 0) {
            Application.LoadLevel("Timeout");
        }
    }
    
    public virtual void  OnTriggerEnter ( Collider collision ) {
        if (collision.gameObject.tag == "bullet") {
            // A bullet raises both the global GameParameters tally and this car's count; the
            // object is kept in _collectedBullets and deactivated rather than destroyed.
            GameParameters.BULLET_COLECTED = GameParameters.BULLET_COLECTED + 1;
            this._bulletCount = this._bulletCount + 1;
            this.setBulletCount(((int)(this._bulletCount)));
            this._collectedBullets.Add(  collision.gameObject);
            collision.gameObject.SetActive(  false);
        }
        if (collision.gameObject.tag == "star") {
            // The star object's name is used as the PlayerPrefs key; LevelItem reads keys made of
            // sceneName plus Star0 to Star2.
            PlayerPrefs.SetInt(  collision.gameObject.name, 1);
            collision.gameObject.SetActive(  false);
        }
    }
    
    public virtual void  Main () {}
}
