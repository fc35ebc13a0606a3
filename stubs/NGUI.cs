// Stand-in for NGUI (a UI library that can't be had here): the widgets' state the scripts set, and
// UIButtonMessage's click. Drawing is not done; the host sends OnClick to a clicked object.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIButton : MonoBehaviour { }

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick() => target.SendMessage(functionName);
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) => go.SetActive(state);
}
