/*
 * Downloads an image keyed by KEY in the Start coroutine and, once it arrives without error, draws
 * it as a button that opens a page built from the same KEY. isLoaded gates OnGUI.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CampaignManager : MonoBehaviour
{
	public string KEY;

	private Texture2D tex;

	private bool isLoaded;

	private GUISkin style;

	public CampaignManager()
	{
		KEY = string.Empty;
	}

	public virtual IEnumerator Start()
	{
		style = new GUISkin();
		tex = new Texture2D(256, 256);
		WWW www = new WWW(RuntimeServices.op_Addition("https://ads.example/advertising/frame/", KEY));
		Debug.Log(RuntimeServices.op_Addition("https://ads.example/advertising/frame/", KEY));
		yield return www;
		Debug.Log(RuntimeServices.op_Addition("size : ", www.progress));
		if (www.error != null)
		{
			// A failed download leaves isLoaded false, so OnGUI never draws the button.
			yield break;
		}
		www.LoadImageIntoTexture(tex);
		isLoaded = true;
	}

	public virtual Rect ResizeGUI(Rect _rect)
	{
		// Scales from an 800x600 layout: x=5 and width=256 on a 1600-wide screen give x=10 and
		// width=512.
		float widthScale = _rect.width / 800f;
		float width = widthScale * Screen.width;
		float heightScale = _rect.height / 600f;
		float height = heightScale * Screen.height;
		float x = _rect.x / 800f * Screen.width;
		float y = _rect.y / 600f * Screen.height;
		return new Rect(x, y, width, height);
	}

	public virtual void OnGUI()
	{
		if (isLoaded)
		{
			GUI.skin = style;
			if (GUI.Button(ResizeGUI(new Rect(5f, 300f, 256f, 256f)), tex))
			{
				Application.OpenURL(RuntimeServices.op_Addition("https://ads.example/advertising/market/", KEY));
			}
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
