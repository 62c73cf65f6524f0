/*
 * Drives a drag-and-drop sewing level. Start sets the garment sprites from the commonVar colour
 * indices and shows the garment that DressMode picks. BeginDrag, onDrag and EndDrag make up one
 * drag cycle, and each drop in EndDrag moves levelMode forward and applies the chosen needle,
 * thread or colour. The last drop starts the garment and machine animators and schedules
 * stopCloth, which swaps in the finished garment and calls levelEnd to show a next button.
 * audioMngr stays null until GetAudioManager runs, and every sound call checks for that.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one stitching level as a small state machine in levelMode: 0 waits for a needle, 1 for a
/// thread colour, 3 for starting the machine, and 4 once it runs, when drops do nothing more.
/// </summary>
public class StitchLevel : MonoBehaviour {

	public GameObject cloth1, mark, needle, thread, panel, G1, G2, curObj, myCamera, hand, machine, cloth2, mark2, mark3, mark4, mark5, mark6, machineFull, pant, shirt, pant2,shirt2;
	public Sprite[] needleSp, threadSp, clothSp,pantSp,shirtSp;
	public GameObject[] nextBtn;
	public Color32[] threadColor;
	public ParticleSystem particle,flower1,flower2;
	/// <summary>
	/// curId is a zero-based index into needleSp, threadSp and threadColor; BeginDrag sets it and
	/// EndDrag reads it.
	/// </summary>
	private int curId, levelMode;//0--needle,1--thread
	/// <summary>
	/// Where the dragged object started; EndDrag returns the needle or thread icon here after a
	/// drop.
	/// </summary>
	private Vector3 pos;
	private AudioManager audioMngr;
	VideoAdsManager videoAdsMngr;

	// Use this for initialization
	void Start () {
		// Until this fires, audioMngr is null and every sound call is skipped.
		Invoke("GetAudioManager",0.3f);
		// colorNo picks the cloth and shirt sprites and colorNo2 the pant sprites, so each must be
		// a valid index into its array.
		cloth1.GetComponent<Image> ().sprite = clothSp [commonVar.colorNo];
		cloth2.GetComponent<Image> ().sprite = clothSp [commonVar.colorNo];
		pant.GetComponent<Image>().sprite = pantSp [commonVar.colorNo2];
		pant2.GetComponent<Image> ().sprite = pantSp [commonVar.colorNo2];
		shirt.GetComponent<Image> ().sprite = shirtSp[commonVar.colorNo];
		shirt2.GetComponent<Image> ().sprite = shirtSp[commonVar.colorNo];
		if (commonVar.DressMode == 1) {
			cloth1.SetActive (true);
		} else if (commonVar.DressMode == 2) {
			shirt.SetActive (true);
		}  else if (commonVar.DressMode == 3) {
			pant.SetActive (true);
		}
	}
	
	public void BeginDrag(GameObject obj)
	{
		// From mode 3 on the dragged object is the machine, so curId keeps the chosen thread index.
		if (levelMode < 3) {
			// Options are named with 1-based numbers, so an object named "2" gives curId 1; a name
			// that is not a number throws FormatException.
			curId = int.Parse (obj.name);
			curId--;
		}
		pos = obj.transform.position;		
		curObj = obj;
		hand.SetActive (false);

	}

	public void onDrag()
	{
		curObj.transform.position = getTouchPosition ();
	}

	public void EndDrag()
	{
		// No drop target is checked here, so each call moves the state forward.
		if (levelMode == 0) {
			particle.Emit(30);
			if (audioMngr != null) {
				audioMngr.revealSrc.Play();
			}
			needle.GetComponent<Image> ().sprite = needleSp [curId];
			needle.SetActive (true);
			levelMode = 1;
			G1.SetActive (false);
			G2.SetActive (true);
			// Only the dragged icon goes back; the needle shown is a separate object.
			curObj.transform.position = pos;
		} else if (levelMode == 1) {
			particle.Emit(30);
			if (audioMngr != null) {
				audioMngr.revealSrc.Play();
			}
			thread.GetComponent<Image> ().sprite = threadSp [curId];
			thread.SetActive (true);
			panel.SetActive (false);
			// All six marks take the thread colour, though each garment animates only one of them.
			mark.GetComponent<Image> ().color = threadColor [curId];
			mark2.GetComponent<Image> ().color = threadColor [curId];
			mark3.GetComponent<Image> ().color = threadColor [curId];
			mark4.GetComponent<Image> ().color = threadColor [curId];
			mark5.GetComponent<Image> ().color = threadColor [curId];
			mark6.GetComponent<Image> ().color = threadColor [curId];
			// Mode 2 is skipped; the next drag is the machine, and the current garment becomes
			// interactable.
			levelMode = 3;
			hand.SetActive (true);
			curObj.transform.position = pos;
			if (commonVar.DressMode == 1) {
				EnableObj(cloth1, true);
			} else if (commonVar.DressMode == 2) {
				EnableObj(shirt, true);
			} else if (commonVar.DressMode == 3) {
				EnableObj(pant, true);
			}
		} else if (levelMode == 3) {
			if (commonVar.DressMode == 1) {
				cloth1.GetComponent<Animator> ().enabled = true;
				mark.GetComponent<Animator>().enabled=true;
				if(audioMngr!=null){
					audioMngr.PlayParticle1Snd(1);
					}				
				// The delay differs per garment: 8.1 s here, 4.533 s for the shirt and 3.766 s for
				// the pant.
				Invoke ("stopCloth", 8.1f);
			} else if (commonVar.DressMode == 2) {
				shirt.GetComponent<Animator> ().enabled = true;
				mark3.GetComponent<Animator> ().enabled = true;
				Invoke ("stopCloth", 4.533f);	
				if(audioMngr!=null){
					audioMngr.PlayParticle1Snd(1);
				}
			} else if (commonVar.DressMode == 3) {
				pant.GetComponent<Animator> ().enabled = true;
				mark4.GetComponent<Animator> ().enabled = true;
				Invoke ("stopCloth", 3.766f);		
				if(audioMngr!=null){
					audioMngr.PlayParticle1Snd(1);
				}
			}
			machine.GetComponent<Animator> ().enabled = true;
			levelMode = 4;
		}
	}

	private void stopCloth() {
		machine.GetComponent<Animator> ().enabled = false;
		if(audioMngr!=null){
			audioMngr.StopSounds();
		}
		// Hides the machine and swaps the garment being sewn for its finished copy.
		machineFull.SetActive (false);
		if (commonVar.DressMode == 1) {
			cloth1.SetActive (false);
			cloth2.SetActive (true);
		} else if (commonVar.DressMode == 2) {
			shirt.SetActive (false);
			shirt2.SetActive (true);
		} else if (commonVar.DressMode == 3) {
			pant.SetActive (false);
			pant2.SetActive (true);
		}
		levelEnd ();
	}

	void levelEnd()
	{
		flower1.Play ();
		flower2.Play ();
		// With charNo 0 or 1 the first button shows; otherwise a finished pant shows the second,
		// and any other garment sets DressMode to 3 before showing the third.
		if (commonVar.charNo < 2) {
			nextBtn [0].SetActive (true);
		} else if (commonVar.DressMode == 3) {
			nextBtn [1].SetActive (true);
		} else {
			commonVar.DressMode = 3;
			nextBtn [2].SetActive (true); 
		}
	}

	Vector3 getTouchPosition()
	{
		// The z value of 100 is the distance from the camera at which the screen point is placed.
		return myCamera.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	void EnableObj(GameObject g,bool a)
	{
		// The garment gets pointer events only when both flags are on.
		g.GetComponent<CanvasGroup> ().interactable = a;
		g.GetComponent<CanvasGroup> ().blocksRaycasts = a;
	}

	void GetAudioManager()
	{
		// Uses the first object tagged Player; if there is none, audio stays off.
		GameObject g = GameObject.FindGameObjectWithTag ("Player");
		if (g != null) {
			audioMngr=g.GetComponent<AudioManager>();
		}
	}
}
