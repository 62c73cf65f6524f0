/*
 * Runs a dress-up screen. Start dresses the model from sprites picked by commonVar indices.
 * Category buttons open a panel (ShowPanel3Parts) whose children are paged with the up and down
 * buttons. Dragging an item onto the model part for the open category (EndDrag, then CheckHit)
 * swaps that part's sprite and marks the category done in finalCheckAry. Locked items come from a
 * "0"/"1" string saved in PlayerPrefs under "BoyDress" or "GirlDress", and a completed rewarded
 * video flips one flag to "1" and saves it. curN, nextCount, dressMode and itemMngr are shared
 * across these calls, so ShowPanel3Parts must run before paging or dropping.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DressupManager1 : MonoBehaviour
{
	public Sprite[] panel3PropsSpr;
	public Sprite[] modelPropsSpr;
	public Sprite[] dress;
	public Sprite[] dress2;
	/// <summary>
	/// Start sizes levelsComplete from this array's length, which is 12 by default.
	/// </summary>
	public int[] makeReward = new int[]{1,7,3,7,1,5,2,7,3,7,2,7};
	public Camera myCamera;
	public GameObject model;
	public GameObject dummyModel;
	public GameObject panel2;
	public GameObject panel3;
	public GameObject p3BtnUp;
	public GameObject p3BtnDown;
	public GameObject doneBtn;
	public GameObject nextBtn;
	public GameObject panel2G1;
	public GameObject panel2G2;
	public GameObject ad;
	public GameObject reward1;
	public GameObject reward2;
	public GameObject curRewardBtn;
	public GameObject adPop1;
	public GameObject adPop2;
	public GameObject panelE;
	public GameObject panelEG1;
	public GameObject panelEG2;
	public GameObject obj;
	public GameObject cap;
	public GameObject body;
	public GameObject hand;
	public Transform parentObj;
	public ParticleSystem partcle;
	public ParticleSystem flower1;
	public ParticleSystem flower2;
	public ParticleSystem rewardPart;
	/// <summary>
	/// Distance threshold in world units: a drop counts only when the item ends closer than this to
	/// modelParts[curN].
	/// </summary>
	public int hitAmnt;
	/// <summary>
	/// Index into curRewardingBtns and levelsComplete, parsed from the clicked reward button's
	/// name.
	/// </summary>
	public int curRewardId;
	/// <summary>
	/// Open category index. It picks the Panel3Parts entry, the modelParts target, the props sprite
	/// array and the finalCheckAry slot.
	/// </summary>
	public int curN;
	/// <summary>
	/// Index of the visible child of Panel3Parts[curN]; ShowPanel3Parts resets it to 0.
	/// </summary>
	public int nextCount;
	public string gameMode;
	/// <summary>
	/// "Girl" or "Boy" selects the layout rules; any other value skips most branches.
	/// </summary>
	public string levelMode;
	/// <summary>
	/// One flag per category, set to 1 by a successful drop; the done button appears once they sum
	/// to the array length.
	/// </summary>
	public int[] finalCheckAry;
	public GameObject[] modelParts;
	public GameObject[] Panel3Parts;
	public GameObject[] objs;
	public GameObject[] curRewardingBtns;
	public GameObject[] rewardBtns;
	public GameObject[] btnsE;
	public GameObject[] hairFinal;
	public GameObject[] eyeFinal;

	public Sprite[] props0Sprs;
	public Sprite[] props1Sprs;
	public Sprite[] props2Sprs;
	public Sprite[] props3Sprs;
	public Sprite[] props4Sprs;
	public Sprite[] props5Sprs;
	public Sprite[] props6Sprs;
	public Sprite[] props7Sprs;
	public Sprite[] caps;
	public Sprite[] bodySp;
	public Image[] dummyModelParts;

	public AudioSource revSnd;
	public AudioSource btnSnd;

	public Text disp;
	public Image[] panel3PropsImg;

	/// <summary>
	/// One "0" or "1" string per item, copied from the saved PlayerPrefs string.
	/// </summary>
	public string[] levelsComplete;
	public int curChilLength;
	/// <summary>
	/// Set to 1 after a full-body item is worn (Girl category 1, Boy category 2). While it is 1,
	/// CheckHit does not reveal some parts (Girl 2, 4, 6; Boy 3, 6).
	/// </summary>
	public int dressMode;
	/// <summary>
	/// Set by videoAvailable and cleared in OnDisable; rewardAdClick uses it to choose which popup
	/// to show.
	/// </summary>
	private bool isAvailable;
	/// <summary>
	/// Keeps panelE's intro animation to one play per category change; ShowPanel3Parts clears it.
	/// </summary>
	private bool isOpen;

	private float amnt;
	private AudioManager audioMngr;
	private VideoAdsManager videoAdsMngr;
	private ItemManager  itemMngr;
	private GameObject curG1;
	private GameObject curG2;

	// Use this for initialization
	void Start ()
	{
		// GetAudioManager runs 0.3 s later. Until then audioMngr is null and the sound helpers do
		// nothing.
		Invoke("GetAudioManager",0.3f);
		body.GetComponent<Image>().sprite = bodySp[commonVar.charNo];
		hairFinal[commonVar.charNo].SetActive(true);
		eyeFinal[commonVar.charNo].SetActive(true);

		if (levelMode == "Girl") {
			// Sprites are grouped 8 per dressNo. For example, dressNo 2 with colorNo 3 gives
			// dress[19].
			modelParts [0].GetComponent<Image> ().sprite = dress [commonVar.dressNo * 8 + commonVar.colorNo];
			modelParts [0].SetActive (true);
			commonVar.dressSp [0] = dress [commonVar.dressNo * 8 + commonVar.colorNo];
			// checkRewardItems later replaces this array with one sized to the saved string.
			levelsComplete = new string[makeReward.Length];
		} else if (levelMode == "Boy") {
			modelParts [0].GetComponent<Image> ().sprite = dress [commonVar.dressNo * 8 + commonVar.colorNo];
			modelParts [1].GetComponent<Image> ().sprite = dress2 [commonVar.pantNo * 8 + commonVar.colorNo2];
			commonVar.dressSp [1] = dress [commonVar.dressNo * 8 + commonVar.colorNo];
			modelParts [0].SetActive (true);
			modelParts [1].SetActive (true);
			levelsComplete = new string[makeReward.Length];

		}
	}

	/// <summary>
	/// Preloads an ad and subscribes four handlers; OnDisable removes them. Calling OnDisable then
	/// OnEnable removes, preloads again and resubscribes without adding the handlers twice.
	/// </summary>
	void OnEnable()
	{
		print ("Enabled");
		HeyzapHandler.Instance.PreloadRewardedVideoAd ();
		HeyzapHandler.Instance.OnRewardedVideoAdResultComplete += onVideoComplete;
		HeyzapHandler.Instance.OnRewardedVideoAdFetchFailed += adFecthFailed;
		HeyzapHandler.Instance.OnRewardedVideoAdResultIncomplete += adInComplete;
		HeyzapHandler.Instance.OnRewardedVideoAdAvailable += videoAvailable;
	}
	void OnDisable()
	{
		print ("Disabled");
		HeyzapHandler.Instance.OnRewardedVideoAdResultComplete -= onVideoComplete;
		HeyzapHandler.Instance.OnRewardedVideoAdFetchFailed -= adFecthFailed;
		HeyzapHandler.Instance.OnRewardedVideoAdResultIncomplete -= adInComplete;
		HeyzapHandler.Instance.OnRewardedVideoAdAvailable -= videoAvailable;
		isAvailable = false;
	}
	void videoAvailable(string tag)
	{
		isAvailable = true;
	}

	/// <summary>
	/// Refreshes lock state from the saved flags. A "0" shows the reward button and makes the
	/// matching item button non-interactive and click-through; any other character does the
	/// reverse. The loop runs over the saved string's length, so both button arrays need at least
	/// that many entries. An empty string changes nothing.
	/// </summary>
	void checkRewardItems()
	{
		string curLoadedString=string.Empty;
		if (levelMode == "Boy") {
			curLoadedString = PlayerPrefs.GetString ("BoyDress");
		} else {
			curLoadedString = PlayerPrefs.GetString ("GirlDress");
		}
		levelsComplete = new string[curLoadedString.Length];
		for (int i = 0; i < levelsComplete.Length; i++) {
			levelsComplete [i] = curLoadedString [i].ToString ();
			if (levelsComplete [i] == "0") {
				rewardBtns [i].SetActive (true);
				curRewardingBtns [i].GetComponent<CanvasGroup> ().interactable = false; 
				curRewardingBtns [i].GetComponent<CanvasGroup> ().blocksRaycasts = false; 
			} else {
				rewardBtns [i].SetActive (false);
				curRewardingBtns [i].GetComponent<CanvasGroup> ().interactable = true; 
				curRewardingBtns [i].GetComponent<CanvasGroup> ().blocksRaycasts = true; 
			}
		}
	}
	/// <summary>
	/// The button's name must parse as an integer, or int.Parse throws. That index is what
	/// onVideoComplete later unlocks. adPop1 is shown when an ad is ready and adPop2 otherwise.
	/// </summary>
	public void rewardAdClick(GameObject rew)
	{
		curRewardBtn = rew;
		curRewardId = int.Parse (rew.name);
		if (isAvailable) {
			adPop1.SetActive (true);
			curRewardId = int.Parse (rew.name);
			curRewardBtn = rew;
		} else {
			adPop2.SetActive (true);
		}
		print ("Ad Status: Started");
	}
	/// <summary>
	/// Only requests the video; the outcome arrives through the handlers subscribed in OnEnable.
	/// </summary>
	public void closeAndPlayAd()
	{
		adPop1.SetActive (false);
			HeyzapHandler.Instance.ShowRewardedVideoAds ();
	}

	void adFecthFailed(string tag)
	{
		print ("Ad Status: Ad Fetch Failed");
		OnDisable ();
		OnEnable ();
	}

	void adInComplete(string tag)
	{
		print ("Ad Status: InComplete");
	}

	/// <summary>
	/// Unlocks the item at curRewardId, moves the particles onto it and hides its reward button. It
	/// then rebuilds the saved string by joining all flags, e.g. "0010000000000", and writes it
	/// under the key for levelMode. curRewardId must be within levelsComplete, so checkRewardItems
	/// has to have run first.
	/// </summary>
	void onVideoComplete(string tag)
	{
		print ("Ad Status: Completed");
		curRewardingBtns [curRewardId].GetComponent<CanvasGroup> ().interactable = true; 
		curRewardingBtns [curRewardId].GetComponent<CanvasGroup> ().blocksRaycasts = true; 
		rewardPart.transform.position = curRewardingBtns [curRewardId].transform.position;
		curRewardBtn.SetActive (false);
		levelsComplete [curRewardId] = "1";
		string saveString = string.Empty;
		for (int i = 0; i < levelsComplete.Length; i++) {
			saveString += levelsComplete[i];
		}
		if (levelMode == "Boy") {
			PlayerPrefs.SetString ("BoyDress", saveString);
		} else {
			PlayerPrefs.SetString ("GirlDress", saveString);
		} 

		OnDisable ();
		OnEnable ();
		print ("Ad Status: Completed + Rewared" + saveString);
        rewardPart.Play();
	}
	/// <summary>
	/// Closing sequence: hides the done button, plays the flower effects and the reverse panel
	/// animations, then shows the next button and ad object.
	/// </summary>
	public void FromDone()
	{
		doneBtn.SetActive (false);
		flower1.Play ();
		flower2.Play ();
		panel2.GetComponent<Animator> ().Play ("Pane2AnimR");
		panel3.GetComponent<Animator> ().Play ("Pane3AnimR");
		panelE.SetActive (false);

		nextBtn.SetActive (true);
		ad.SetActive (true);
	}

	/// <summary>
	/// Only 0 and 1 are handled; any other value does nothing and plays no sound.
	/// </summary>
	public void ShowPanel2G(int n)
	{
		if (n == 0) {
			BtnClickSnd ();
			panel2G1.SetActive (true);
			panel2G2.SetActive (false);
		} else if (n == 1) {
			BtnClickSnd ();
			panel2G1.SetActive (false);
			panel2G2.SetActive (true);
		}	
	}

	public void ShoeCakeBox()
	{
		dummyModel.SetActive (false);
		panel2.SetActive (true);
		model.SetActive (true);
	}

	/// <summary>
	/// Clones objs[myID] at the clicked object's position under parentObj and resets its scale. It
	/// sizes the RectTransform to 120 times the sprite bounds, so bounds of 1.5×2 give 180×240.
	/// </summary>
	public void CreateGameObject(GameObject obj)
	{
		itemMngr = obj.GetComponent <ItemManager>();
		GameObject spr = Instantiate (objs[itemMngr.myID], obj.transform.position, Quaternion.identity) as GameObject;
		spr.transform.SetParent (parentObj);
		spr.transform.localScale = new Vector3 (1f, 1f, 1f);
		Sprite sprite = spr.GetComponent<Image>().sprite;
		float width, height;
		width = sprite.bounds.size.x*120;
		height = sprite.bounds.size.y*120;
		spr.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
	}

	/// <summary>
	/// Moves one page back by hiding child nextCount+1 and showing child nextCount. At page 0 the
	/// up button is hidden, which is the only lower-bound guard.
	/// </summary>
	public void BtnClickUp()
	{
		BtnClickSnd ();
		nextCount --;
		Panel3Parts [curN].transform.GetChild (nextCount +1).gameObject.SetActive (false);
		Panel3Parts [curN].transform.GetChild (nextCount).gameObject.SetActive (true);
		if (nextCount == 0) {
			p3BtnUp.SetActive (false);
		}
		p3BtnDown.SetActive (true);
	}

	/// <summary>
	/// totChildLength is the last page index. Girl uses 2 for category 0 and 5 for category 1; Boy
	/// uses 2 for categories 0 and 1 and 5 for category 2; every other case uses 1. For example,
	/// Girl category 1 going from page 4 to 5 hides the down button, which keeps the index in
	/// range.
	/// </summary>
	public void BtnClickDown()
	{
		BtnClickSnd ();
		int totChildLength = 1;
		if (levelMode == "Girl") {
			if (curN == 0) {
				totChildLength = 2;
			}
			if (curN == 1) {
				totChildLength = 5;
			}
		} else if (levelMode == "Boy") {
			if (curN == 0 || curN == 1) {
				totChildLength = 2;
			}
			if (curN == 2) {
				totChildLength = 5;
			}
		}
		nextCount ++;
		Panel3Parts [curN].transform.GetChild (nextCount -1).gameObject.SetActive (false);
		Panel3Parts [curN].transform.GetChild (nextCount).gameObject.SetActive (true);
		if (nextCount == totChildLength) {
			p3BtnDown.SetActive (false);
		}
		p3BtnUp.SetActive (true);
	}

	/// <summary>
	/// Converts sprite bounds to a UI size: 40 turns bounds of 2×3 into 80×120.
	/// </summary>
	void SetSpriteSize(RectTransform rectTr, Vector3 sprSize, int n)
	{
		rectTr.sizeDelta = new Vector2 (sprSize.x*n, sprSize.y*n);
	}
	/// <summary>
	/// Fills the 8 btnsE buttons with style n's variants, sprites n*8 to n*8+7. They come from
	/// dress for category 0 and from dress2 for Boy's other categories. The same sprites go into
	/// props0Sprs or props1Sprs so that CheckHit, dropping item i, applies the sprite shown on
	/// button i. For Girl with curN other than 0 the buttons are left unchanged.
	/// </summary>
	public void showPanelE(int n)
	{
		panelE.SetActive (true);
		BtnClickSnd ();
		if (!isOpen) {
			isOpen = true;
			panelE.GetComponent<Animator> ().Play ("New State");
			panelE.GetComponent<Animator> ().Play ("panelEIn");
			
		}
		panelEG1.SetActive (true);
		panelEG2.SetActive (false);
		if (levelMode == "Boy") {
			for (int i = 0; i < 8; i++) {
			
				if (curN == 0) {
					btnsE [i].GetComponent<Image> ().sprite = dress [(n * 8) + i];
					props0Sprs [i] = dress [(n * 8) + i];
					RectTransform trans = btnsE[i].gameObject.GetComponent<RectTransform>();
					Vector3 sprSize = props0Sprs[i].bounds.size;
					SetSpriteSize(trans, sprSize, 40);
				} else {
					btnsE [i].GetComponent<Image> ().sprite = dress2 [(n * 8) + i];
					props1Sprs [i] = dress2 [(n * 8) + i];
					RectTransform trans = btnsE[i].gameObject.GetComponent<RectTransform>();
					Vector3 sprSize = props1Sprs[i].bounds.size;
					SetSpriteSize(trans, sprSize, 40);
				}
			}

		} else if (levelMode == "Girl") {
			for (int i = 0; i < 8; i++) {

				if (curN == 0) {
					btnsE [i].GetComponent<Image> ().sprite = dress [(n * 8) + i];
					props0Sprs [i] = dress [(n * 8) + i];
					RectTransform trans = btnsE[i].gameObject.GetComponent<RectTransform>();
					Vector3 sprSize = props0Sprs[i].bounds.size;
					SetSpriteSize(trans, sprSize, 40);
				}
			}
		}
	}

	/// <summary>
	/// Sets the category, resets paging and shows only panel n with its first child. GetChild(1)
	/// throws unless the panel has at least two children.
	/// </summary>
	public void ShowPanel3Parts(int n)
	{
		curN = n;
		nextCount = 0;
		HideAllPanel3Parts ();
		Panel3Parts [n].SetActive (true);
		BtnClickSnd ();
		if (levelMode == "Girl") {
			if (n != 0) {
				isOpen = false;
				panelE.SetActive (false);
			}
		}
		isOpen = false;
		panelE.SetActive (false);
		curG1 = Panel3Parts [n].transform.GetChild (0).gameObject;
		curG2 = Panel3Parts [n].transform.GetChild (1).gameObject;
		// Runs on every category change so lock states match the saved string.
		checkRewardItems();
		curG1.SetActive (true);
		for (int i = 1; i < Panel3Parts [n].transform.childCount; i++) {
			Panel3Parts [n].transform.GetChild (i).gameObject.SetActive (false);
		}
		p3BtnUp.SetActive (false);
		p3BtnDown.SetActive (true);
		panel3.GetComponent<Animator> ().Play ("Pane3Anim");
	}

	/// <summary>
	/// Also activates panel3 itself before hiding every part.
	/// </summary>
	void HideAllPanel3Parts()
	{
		panel3.SetActive (true);
		for (int i = 0; i < Panel3Parts.Length; i++) {
			Panel3Parts [i].SetActive (false);
		}
	}
	public void BeginDrag(GameObject _obj)
	{
		obj = _obj;
	}
	public void OnDrag()
	{
		// Places the dragged object under the pointer at depth 100 from myCamera.
		obj.transform.position = myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,100)); 
	}

	/// <summary>
	/// itemMngr must be set before CheckHit, which reads myID from it. The item snaps back to its
	/// start position whether or not it hit.
	/// </summary>
	public void EndDrag()
	{
		float dist = 0;
		itemMngr = obj.GetComponent <ItemManager> ();

		print (itemMngr.myID);
		dist = Vector3.Distance (modelParts [curN].transform.position, obj.transform.position);
		CheckHit (dist);
		obj.transform.localPosition = itemMngr.myStartPos;
	}

	/// <summary>
	/// On a hit the part is revealed, unless dressMode is 1 and the category is one a full-body
	/// item covers. The part then takes sprite props{curN}Sprs[myID]. Girl category 0 removes the
	/// full-body piece (part 1 and cap) and re-shows parts 6, 2 and 4 if they hold sprites. Girl
	/// category 1 adds the cap and hides parts 0, 6, 2 and 4. Boy categories 0 and 1 hide part 2
	/// and restore parts 0 and 1, plus 6 and 3 if set. Boy category 2 hides those four parts.
	/// </summary>
	void CheckHit(float dist)
	{
		if (dist < hitAmnt) {
			if (hand != null) {
				hand.SetActive (true);
			}
			if (levelMode == "Girl") {
				if (dressMode == 1) {
					if (curN != 2 && curN != 4 && curN != 6) {
						modelParts [curN].SetActive (true);
						RevealSnd ();
						partcle.gameObject.SetActive (false);
						partcle.gameObject.SetActive (true);
						partcle.GetComponent<Animator> ().Play ("sparkanim");
						partcle.Play ();
					}
				} else {
					modelParts [curN].SetActive (true);
					RevealSnd ();
					partcle.gameObject.SetActive (false);
					partcle.gameObject.SetActive (true);
					partcle.GetComponent<Animator> ().Play ("sparkanim");
					partcle.Play ();
				}
			} else if (levelMode == "Boy") {
				if (dressMode == 1) {
					if (curN != 3 && curN != 6) {
						modelParts [curN].SetActive (true);
						RevealSnd ();
						partcle.gameObject.SetActive (false);
						partcle.gameObject.SetActive (true);
						partcle.GetComponent<Animator> ().Play ("sparkanim");
						partcle.Play ();
					}
				} else {
					modelParts [curN].SetActive (true);
					RevealSnd ();
					partcle.gameObject.SetActive (false);
					partcle.gameObject.SetActive (true);
					partcle.GetComponent<Animator> ().Play ("sparkanim");
					partcle.Play ();
				}
			}
			if (curN == 0) {
				modelParts [curN].GetComponent<Image>().sprite = props0Sprs [itemMngr.myID];
				if (levelMode == "Girl") {
					modelParts [1].SetActive (false);
					cap.SetActive (false);
					dressMode = 0;
					if (modelParts [6].GetComponent<Image>().sprite != null) {
						modelParts [6].SetActive (true);
					}
					if (modelParts [2].GetComponent<Image>().sprite != null) {
						modelParts [2].SetActive (true);
					}
					if (modelParts [4].GetComponent<Image>().sprite != null) {
						modelParts [4].SetActive (true);
					}
				} else if (levelMode == "Boy") {
					modelParts [2].SetActive (false);
					modelParts [0].SetActive (true);
					modelParts [1].SetActive (true);
					dressMode = 0;
					if (modelParts [6].GetComponent<Image>().sprite != null) {
						modelParts [6].SetActive (true);
					}
					if (modelParts [3].GetComponent<Image>().sprite != null) {
						modelParts [3].SetActive (true);
					}
				}
			} else if (curN == 1) {
				modelParts [curN].GetComponent<Image>().sprite = props1Sprs [itemMngr.myID];
				if (levelMode == "Girl") {
				
					cap.GetComponent<Image> ().sprite = caps [itemMngr.myID];
					cap.SetActive (true);
					modelParts [0].SetActive (false);
					modelParts [6].SetActive (false);
					modelParts [2].SetActive (false);
					modelParts [4].SetActive (false);
					dressMode = 1;
					// Item 11 in this category also hides the hand.
					if (itemMngr.myID == 11) {
						hand.SetActive (false);
					}
				} else if (levelMode == "Boy") {
					modelParts [2].SetActive (false);
					modelParts [0].SetActive (true);
					modelParts [1].SetActive (true);
					dressMode = 0;
					if (modelParts [6].GetComponent<Image>().sprite != null) {
						modelParts [6].SetActive (true);
					}
					if (modelParts [3].GetComponent<Image>().sprite != null) {
						modelParts [3].SetActive (true);
					}
				}
			} else if (curN == 2) {
				modelParts [curN].GetComponent<Image>().sprite = props2Sprs [itemMngr.myID];
				if (levelMode == "Boy") {
					modelParts [0].SetActive (false);
					modelParts [1].SetActive (false);
					modelParts [6].SetActive (false);
					modelParts [3].SetActive (false);
					dressMode = 1;
				}
			} else if (curN == 3) {
				modelParts [curN].GetComponent<Image>().sprite = props3Sprs [itemMngr.myID];
			} else if (curN == 4) {
				modelParts [curN].GetComponent<Image>().sprite = props4Sprs [itemMngr.myID];
			} else if (curN == 5) {
				modelParts [curN].GetComponent<Image>().sprite = props5Sprs [itemMngr.myID];
			} else if (curN == 6) {
				modelParts [curN].GetComponent<Image>().sprite = props6Sprs [itemMngr.myID];
			}
			// Sums the flags. With 7 categories all set to 1, the sum is 7 ≥ 7, which shows the
			// done button. Flags are never cleared here.
			int totalFinCuCounter = 0;
			finalCheckAry [curN] = 1;
			for (int i = 0; i < finalCheckAry.Length; i++) {
				totalFinCuCounter += finalCheckAry [i];
			}
			if (totalFinCuCounter >= finalCheckAry.Length) {
				print ("Level Finished");
				doneBtn.SetActive (true);
			}
		}
	}

	/// <summary>
	/// This and the next three audio helpers do nothing while audioMngr is null.
	/// </summary>
	void PlayThisAtOnce(int n)
	{
		if (audioMngr != null) {
			audioMngr.PlayAtOnce (n);
		}
	}

	void StopSounds()
	{
		if (audioMngr != null) {
			audioMngr.StopSounds ();
		}
	}

	void BtnClickSnd()
	{
		if (audioMngr != null) {
			audioMngr.btnClickSrc.Play ();
		}
	}

	void RevealSnd()
	{
		if (audioMngr != null) {
			audioMngr.revealSrc.Play ();
		}
	}

	/// <summary>
	/// Takes the AudioManager from the first object tagged "Player"; if none is found, audioMngr
	/// stays null.
	/// </summary>
	void GetAudioManager()
	{
		GameObject obj = GameObject.FindGameObjectWithTag ("Player");
		if (obj != null) {
			audioMngr = obj.GetComponent<AudioManager>();
		}
	}
}
