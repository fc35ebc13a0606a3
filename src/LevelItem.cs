/*
 * Shows one level entry in a level list: its price, whether it is locked, and its earned stars,
 * all read from PlayerPrefs keys built from sceneName. Awake puts the price in the first child
 * UILabel. It unlocks the entry when forceUnlock is set or the sceneName plus "Unlocked" key is 1.
 * It then hides each of the three star children whose key is 0. A click on an unlocked entry
 * stores the scene in GameParameters and starts LevelSelectController's loading coroutine. A click
 * on a locked entry spends "bullets" from PlayerPrefs to unlock it for good.
 */
using UnityEngine;

using Boo.Lang.Runtime;

[System.Serializable]
public class LevelItem : MonoBehaviour {
    public string sceneName = string.Empty;
    
    public bool forceUnlock = false;
    
    public int price = 10;
    
    /// <summary>
    /// Cleared only by unlock; OnClick uses it to choose between loading the level and buying it.
    /// </summary>
    private bool __locked = true;
    
    public virtual void  Awake () {
        var priceText = (UILabel)this.GetComponentsInChildren(typeof(UILabel))[0];
        priceText.text = price.ToString();
        var isUnlocked = PlayerPrefs.GetInt(RuntimeServices.op_Addition(sceneName, "Unlocked"), 0);
        if ((forceUnlock ||  (isUnlocked == 1))) {
            this.unlock();
        }
        this.updateStar("Star0");
        this.updateStar("Star1");
        this.updateStar("Star2");
    }
    
    private void  updateStar ( string starName ) {
        Transform star = null;
        Debug.Log(  RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(sceneName, starName), " = "), PlayerPrefs.GetInt(RuntimeServices.op_Addition(sceneName, starName), 0)));
        // Keys take the form sceneName plus Star0, Star1 or Star2; a missing or zero value hides
        // the child of that name, so each of those children must exist.
        if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(sceneName, starName), 0) == 0) {
            star = this.gameObject.transform.Find(  starName);
            star.gameObject.SetActive(  false);
        }
    }
    
    /// <summary>
    /// Hides the buy button, lock icon and price label, which must all be direct children.
    /// </summary>
    public virtual void  unlock () {
        GameObject obj = null;
        obj = this.transform.Find("buttonBuy").gameObject;
        obj.SetActive(  false);
        obj = this.transform.Find("locker").gameObject;
        obj.SetActive(  false);
        obj = this.transform.Find("priceLabel").gameObject;
        obj.SetActive(  false);
        this.__locked = false;
    }
    
    public virtual void  Start () {}
    
    public virtual void  Update () {}
    
    public virtual void  OnClick () {
        if ((!this.__locked)) {
            var levelController = (LevelSelectController)GameObject.Find("LevelSelectController").GetComponent(typeof(LevelSelectController));
            GameParameters.SELECTED_LEVEL = sceneName;
            StartCoroutine_Auto(  levelController.showLoading());
        } else {
            var count = PlayerPrefs.GetInt("bullets", 0);
            // Example: with 25 bullets and a price of 10, 15 remain and the unlock is saved; with
            // fewer than the price, the click does nothing.
            if (count >= this.price) {
                count -= this.price;
                this.unlock();
                PlayerPrefs.SetInt("bullets", count);
                PlayerPrefs.SetInt(RuntimeServices.op_Addition(sceneName, "Unlocked"), 1);
                GameObject.Find("LevelSelectController").SendMessage("updateBulletCount");
            }
        }
    }
    
    public virtual void  Main () {}
}
