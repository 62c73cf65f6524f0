/*
 * Loads scenes from UI buttons, playing a click sound first when an audio manager exists; the
 * current scene reloads at once, and a named scene loads 0.3 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SwitchSceneCS : MonoBehaviour
{
	public SettingsManager settingMngr;
	string levelName;

	// Use this for initialization
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
	 
	}

	public void LoadCurrentScene(){
		if (settingMngr.audioMngr != null) {
			settingMngr.audioMngr.btnClickSrc.Play ();
		}
		Application.LoadLevel (Application.loadedLevel);
	}

	public void LoadLevel(string str){		
		if (settingMngr.audioMngr != null) {
			settingMngr.audioMngr.btnClickSrc.Play ();
		}
		// Kept in a field because Invoke cannot pass arguments to LoadScene.
		levelName = str;
		Invoke ("LoadScene", 0.3f);
	}

	void LoadScene(){
		SceneManager.LoadScene (levelName);
	}

}
