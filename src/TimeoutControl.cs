/*
 * Shows the bullets collected in a run and adds them to a saved running total. Awake caches the
 * label and button components that Start needs. Start saves the new total at once, then counts the
 * collected label down while the total label counts up. Finally it asks the object named
 * admobDisplayer to show an ad.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Runtime.CompilerServices;
[Serializable]
public class TimeoutControl : MonoBehaviour
{
    public GameObject collectedGameObject;
    private UILabel collectedField;
    public GameObject totalGameObject;
    private UILabel totalField;
    public GameObject playGameObject;
    private UIButton playButton;
    [NonSerialized()]
    private static int chartboostView;
    public GameObject interstitial;
    
    public TimeoutControl() //Constructor
    {
    }
    
    static TimeoutControl()
    {
    }
    
    public virtual void Awake()
    {
        this.collectedField = collectedGameObject.GetComponent(typeof(UILabel)) as UILabel;
        this.totalField = totalGameObject.GetComponent(typeof(UILabel)) as UILabel;
        this.playButton = playGameObject.GetComponent(typeof(UIButton)) as UIButton;
        
        // Keeps the interstitial object alive through scene loads.
        DontDestroyOnLoad(interstitial);
    }

    public virtual IEnumerator Start()
    {
        this.collectedField.text = RuntimeServices.op_Addition("x", GameParameters.BULLET_COLECTED.ToString());
        int total = PlayerPrefs.GetInt("bullets");
        if (RuntimeServices.EqualityOperator(total, null))
        {
            total = 0;
        }
        // Saves the full new total before the animation, so stopping the coroutine early loses
        // nothing.
        PlayerPrefs.SetInt("bullets", total + (int)GameParameters.BULLET_COLECTED);
        this.totalField.text = RuntimeServices.op_Addition("x", total.ToString());
        int count = (int)GameParameters.BULLET_COLECTED;
        // Clears the counter so the same bullets are not added again later.
        GameParameters.BULLET_COLECTED = 0;
        yield return new WaitForSeconds(1);
        // With 5 saved and 3 collected, the labels show x3/x5, x2/x6, x1/x7, x0/x8, 0.4 s apart.
        int i = count;

        while(i >= 0)
        {
            this.collectedField.text = RuntimeServices.op_Addition("x", i.ToString());
            this.totalField.text = RuntimeServices.op_Addition("x", total.ToString());
            total++;
            yield return new WaitForSeconds(0.4f);
            i--;
        }
       
        GameObject.Find("admobDisplayer").SendMessage("DisplayAd");
    }
    
    public virtual void Update()
    {
    }
}
