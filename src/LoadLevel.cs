/*
 * Loads the scene named by levelName whenever OnClick is invoked.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public string levelName;
	
	void OnClick () {
		Application.LoadLevel(levelName);
	}
}
