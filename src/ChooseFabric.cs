/*
 * Runs a fabric-preparation step in four stages: the player picks a colour, drags tape onto the
 * cloth, draws two marker lines, then makes two scissor cuts. The chosen colour index is stored in
 * commonVar for the next scene. UI event handlers move a single lineStep counter from 0 to 4, and
 * timed Invoke callbacks (showMarker, cutStop) do the follow-up work. The handlers therefore have
 * to fire in the order the scene reveals the tools. Every sound call is skipped while audioMngr is
 * null, which is the case for at least the first 0.3 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseFabric : MonoBehaviour {

	public GameObject fabricFull, next, btnSet, scissor, tape, marker, tape2, cloth1, cloth2, cloth3, dragItems, curObj, myCamera, high1, high2, line1, line2, markerD, scissorD, tapeH, moreBtn, cloth3E, cloth1E, cut1, cut2;
	public GameObject[] Ar;
	public GameObject[] nextBtn;
	public GameObject[] title;
	public Text disp;
	public ParticleSystem[] cutPart;
	public ParticleSystem flower1, flower2;

	public Sprite[] fabFullSp; 
	public Sprite[] cloth1Sp;
	public Sprite[] cloth2Sp;
	public Sprite[] cloth3Sp;
	public Sprite[] markerSp;


	/// <summary>
	/// lineStep counts progress through the strokes: 0 before the first marker line, 1 after it, 2
	/// after the second line (first cut pending), 3 after the first cut, 4 when both cuts are done.
	/// </summary>
	int tempColor, lineStep;
	/// <summary>
	/// These flags make markerOpen and ScissorOpen act only once; isScissorOpen relies on the field
	/// default of false.
	/// </summary>
	bool isMarkerOpen, isScissorOpen;
	/// <summary>
	/// pos is where a dragged item snaps back to; startPos and endPos are screen-space pointer
	/// positions used to measure a stroke.
	/// </summary>
	Vector3 pos, startPos, endPos;
	AudioManager audioMngr;
	VideoAdsManager videoAdsMngr;
	// Use this for initialization
	void Start () {
		isMarkerOpen = false;
		lineStep = 0;
		Invoke ("GetAudioManager", 0.3f);
	}

	//----------------------//
	//--Choose fabric part--//
	//----------------------//
	public void chooseColor(int n){
		if (audioMngr != null) {
			audioMngr.PlayBtnClick ();
		}
		tempColor = n;
		fabricFull.SetActive (true);
		fabricFull.transform.localScale = Vector3.zero;
		iTween.ScaleTo (fabricFull, new Vector3 (1, 1, 1), 0.5f);
		next.SetActive (true);
		fabricFull.GetComponent<Image> ().sprite = fabFullSp [n];
		cloth1.GetComponent<Image> ().sprite = cloth1Sp [n];
		cloth2.GetComponent<Image> ().sprite = cloth2Sp [n];
		cloth3.GetComponent<Image> ().sprite = cloth3Sp [n];
		cloth1E.GetComponent<Image> ().sprite = cloth1Sp [n];
		cloth3E.GetComponent<Image> ().sprite = cloth3Sp [n];
		if (commonVar.DressMode == 1 || commonVar.DressMode == 2) {
			commonVar.colorNo = n;
		} else {
			commonVar.colorNo2 = n;
		}
	}

	public void nextMode(){
		next.SetActive (false);
		btnSet.SetActive (false);
		dragItems.SetActive (true);
		Ar [0].SetActive (true);
		EnableObj(tape, true);
	}

	/// <summary>
	/// Making obj the last sibling draws it above the other UI elements while it is dragged; pos is
	/// kept so endDragObj can snap it back.
	/// </summary>
	public void beginDragObj(GameObject obj){
		curObj = obj;
		Ar [0].SetActive (false);
		pos = obj.transform.position;
		obj.transform.SetAsLastSibling ();
	}

	public void onDragObj(){
		curObj.transform.position = getTouchPosition ();
		print (getTouchPosition ());
	}

	/// <summary>
	/// Any release counts as placing the tape, because the drop point is not checked. The dragged
	/// tape returns to pos while tape2 and tapeH show it in place, and the marker is offered 1.5 s
	/// later.
	/// </summary>
	public void endDragObj(){
		tape2.SetActive (true);
		tapeH.SetActive (true);
		EnableObj(tape, false);
		tape.SetActive (false);
		curObj.transform.position = pos;
		if (audioMngr != null) {
			audioMngr.PlayAtOnce(6);
		}
		Invoke ("showMarker", 1.5f);
	}

	public void markerOpen(){
		if (!isMarkerOpen) {
			isMarkerOpen = true;
			marker.SetActive (false);
			if (audioMngr != null) {
				audioMngr.PlayAtOnce (6);
			}

			EnableObj(marker, false);
			high1.SetActive (true);
			Ar [1].SetActive (false);
			title [0].SetActive (true);
		}
	}

	public void ScissorOpen(){
		if (!isScissorOpen) {
			isScissorOpen = true;
			if (audioMngr != null) {
				audioMngr.PlayAtOnce (6);
			}
			scissor.SetActive (false);
			EnableObj(scissor, false);
			EnableObj(line1, true);
			Ar [2].SetActive (false);
			line1.GetComponent<Animator> ().enabled = true;
			title [1].SetActive (true);
		}
	}

	void showMarker(){
		Ar [1].SetActive (true);
		EnableObj(marker, true);
	}

	public void startDragPos(GameObject obj){
		curObj = obj;
		startPos = Input.mousePosition;
	}

	public void dragPos(GameObject obj1){
		obj1.SetActive (true);
		obj1.transform.position = getTouchPosition ();
	}

	/// <summary>
	/// A stroke counts only if the pointer moved more than 20 screen pixels between startDragPos
	/// and release, so a 15 px drag does nothing. Steps 0 and 1 are the two marker lines and
	/// advance lineStep at once. Steps 2 and 3 start a cut and leave lineStep for cutStop to
	/// advance 1.667 s later. At step 4 a stroke only hides curObj.
	/// </summary>
	public void endDragPos(){
		endPos = Input.mousePosition;
		float dis = Vector3.Distance (startPos, endPos);
		print (dis);
		markerD.SetActive (false);
		scissorD.SetActive (false);
		// A stroke while a cut still runs is ignored, so each cut schedules cutStop once.
		if (dis > 20 && !IsInvoking ("cutStop")) {
			curObj.SetActive (false);
			if (lineStep == 0) {
				lineStep = 1;
				high2.SetActive (true);
				line1.SetActive (true);
				if (audioMngr != null) {
					audioMngr.PlayAtOnce (7);
				}
			} else if (lineStep == 1) {
				lineStep = 2;
				marker.SetActive (true);
				line2.SetActive (true);
				Ar [2].SetActive (true);
				EnableObj(scissor, true);
				tape.SetActive (true);
				tape2.SetActive (false);
				tapeH.SetActive (false);
				title [0].SetActive (false);
				if (audioMngr != null) {
					audioMngr.PlayAtOnce (7);
				}
			} else if (lineStep == 2) {
				cut1.SetActive (true);
				line1.SetActive (true);
				Invoke ("cutStop", 1.667f);
				cutPart [0].gameObject.SetActive (true);
				if (audioMngr != null) {
					audioMngr.PlayParticle1Snd (0);
				}
			} else if (lineStep == 3) {
				cut2.SetActive (true);
				line2.SetActive (true);
				Invoke ("cutStop", 1.667f);
				cutPart [1].gameObject.SetActive (true);
				if (audioMngr != null) {
					audioMngr.PlayParticle1Snd (0);
				}
			}

		}
	}

	/// <summary>
	/// Both cut effects are hidden whichever cut ran. After the first cut (step 2), the whole
	/// fabric is swapped for cloth2 and cloth3, and cloth1E fades to transparent over 2 s, ignoring
	/// time scale. After the second cut, cloth3E fades and the level finishes.
	/// </summary>
	void cutStop(){
		cutPart [0].gameObject.SetActive (false);
		cutPart [1].gameObject.SetActive (false);
		cut1.SetActive (false);
		cut2.SetActive (false);
		if (audioMngr != null) {
			audioMngr.StopSounds ();
		}
		if (lineStep == 2) {
			lineStep = 3;
			EnableObj(line1, false);
			line1.SetActive (false);
			cloth1.SetActive (false);
			cloth1E.SetActive (true);
			cloth1E.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
			fabricFull.SetActive (false);
			cloth2.SetActive (true);
			cloth3.SetActive (true);
			line2.GetComponent<Animator> ().enabled = true;
			EnableObj(line2, true);
		} else if (lineStep == 3) {
			cloth3.SetActive (false);
			cloth3E.SetActive (true);
			lineStep = 4;
			line2.SetActive (false);
			cloth3E.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
			EnableObj(line2, false);
			scissor.SetActive (true);
			LevelFinish ();
			title [1].SetActive (false);
		}
	}

	void LevelFinish(){
		flower1.Play();
		flower2.Play();
		moreBtn.SetActive (true);
		dragItems.SetActive (false);
		if (commonVar.charNo < 2) {
			nextBtn [0].SetActive (true);
		} else {
			nextBtn [1].SetActive (true);
		}
	}

	/// <summary>
	/// The z of 100 is the depth in front of myCamera at which the screen point is converted;
	/// myCamera must carry a Camera component.
	/// </summary>
	Vector3 getTouchPosition(){
		return myCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	/// <summary>
	/// g must carry a CanvasGroup; turning both flags off also lets pointer events pass through to
	/// whatever lies beneath.
	/// </summary>
	void EnableObj(GameObject g, bool a){
		g.GetComponent<CanvasGroup> ().interactable = a;
		g.GetComponent<CanvasGroup> ().blocksRaycasts = a;
	}
	void GetAudioManager()
	{
		GameObject audioPlayer = GameObject.FindGameObjectWithTag ("Player");
		if (audioPlayer != null) {
			audioMngr = audioPlayer.GetComponent<AudioManager> ();
		}
	}
}
