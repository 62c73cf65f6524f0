/*
 * Runs a settings button that spins while its button menu animates in or out, and toggles music
 * and sound through an AudioManager, swapping on/off sprites from btnSprs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsManager : MonoBehaviour
{

	public GameObject settingsBtn;
	public GameObject btnsMask;
	public GameObject btns;
	public GameObject bgmBtn;
	public GameObject soundBtn;
	public GameObject homeBtn;
	public GameObject menuBtn;

	public AudioManager audioMngr;
	public Sprite[] btnSprs;
	private float rotSpeed;
	private bool isSettingsOpen;
	private bool isRotating;
	void Start()
	{
		btnsMask.SetActive(false);
		Invoke ("GetAudioManager", 0.3f);
	}
	void Update()
	{
		if (isRotating) {
			settingsBtn.transform.Rotate (Vector3.forward * rotSpeed);
		}
	}

	void GetAudioManager()
	{
		GameObject obj = GameObject.FindGameObjectWithTag ("Player");
		if (obj != null) {
			audioMngr = obj.GetComponent<AudioManager>();
			// Sets both button sprites from the states AudioManager returns as soon as it is
			// found.
			BGMControl (0);
			SoundControl (0);
		}
	}
	public void BGMControl(int n)
	{
		if (audioMngr != null) {
			// btnSprs[0] and [1] are used for music and [2] and [3] for sound, so the array needs
			// four sprites.
			if(audioMngr.BGMControl(n))
			{
				bgmBtn.GetComponent<Image> ().sprite = btnSprs[0];
			}else
			{
				bgmBtn.GetComponent<Image> ().sprite = btnSprs[1];
			}
		}
	}

	public void PlayBtnClick()
	{
		if (audioMngr != null) {
			audioMngr.btnClickSrc.Play ();
		}
	}
	public void SoundControl(int n)
	{
		if (audioMngr != null) {
			if(audioMngr.SoundControl(n))
			{
				soundBtn.GetComponent<Image> ().sprite = btnSprs[2];
			}else
			{
				soundBtn.GetComponent<Image> ().sprite = btnSprs[3];
			}
		}
	}

	/// <summary>
	/// Disables the button for 0.8 s while it spins 5 degrees per frame, counter-clockwise when
	/// closing and clockwise when opening. Opening shows the mask before the animation starts.
	/// Closing hides the mask 0.8 s later, after the out animation.
	/// </summary>
	public void SettingsControl()
	{
		settingsBtn.GetComponent<Button> ().enabled = false;
		isRotating = true;
		if(isSettingsOpen)
		{
			btns.GetComponent<Animator> ().Play ("SettingsAnimOut");
			Invoke("HideMask", 0.8f);
			rotSpeed = 5;
		}else
		{
			btnsMask.SetActive(true);
			btns.GetComponent<Animator> ().Play ("SettingsAnimIn");
			rotSpeed = -5;
		}
		isSettingsOpen = !isSettingsOpen;
		Invoke ("EnableSettingsBtn", 0.8f);
		SettingBtnClickSnd ();
	}
	/// <summary>
	/// Ends the spin and accepts clicks again.
	/// </summary>
	void EnableSettingsBtn()
	{
		settingsBtn.GetComponent<Button> ().enabled = true;
		isRotating = false;
	}
	void HideMask()
	{
		btnsMask.SetActive (false);
	}

	void SettingBtnClickSnd()
	{
		if (audioMngr != null) {
			audioMngr.settingClickSrc.Play ();
		}
	}
}
