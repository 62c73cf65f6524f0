/*
 * Runs the cloth-cutting step. First, two rubbing tools (ids 0 and 1) are dragged over the cloth
 * until a progress bar fills. Then a marker (id 2) and scissors (id 3) are dropped, one after the
 * other, on a series of highlighted marks. The flow is unlocked through Btns in order 0, 1, then 2
 * and 3, and Btns[3] becomes interactive only after the last mark is drawn. commonVar.DressMode
 * selects the mark and cloth-piece set: mode 1 uses the unsuffixed arrays with three marks, mode 2
 * the S arrays with three marks, and mode 3 the P arrays with four. Each drop advances curMark
 * through a delayed Invoke callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClothCut : MonoBehaviour {

	public GameObject clothFull, wrinkle, myCamera, curItem, bubb, loader, slider, nextBtn, cloth1, cloth2, cloth3, cut1, cut2, cut3, panel;
	public GameObject cloth1P, cloth2P, cloth3P, cloth4P, cut1P, cut2P, cut3P, cut4P, cloth1S, cloth2S, cloth3S, cut1S, cut2S, cut3S; 
	public Sprite[] clothFullSp; 
	public Sprite[] wrinkleSp;
	public Sprite[] cloth1Sp;
	public Sprite[] cloth2Sp;
	public Sprite[] cloth3Sp;
	public Sprite[] cloth4Sp;
	public Sprite[] cut1Sp;
	public Sprite[] cut2Sp;
	public Sprite[] cut3Sp;
	public Sprite[] cut4Sp;

	public Sprite[] cloth1PSp;
	public Sprite[] cloth2PSp;
	public Sprite[] cloth3PSp;
	public Sprite[] cloth4PSp;
	public Sprite[] cut1PSp;
	public Sprite[] cut2PSp;
	public Sprite[] cut3PSp;
	public Sprite[] cut4PSp;

	public Sprite[] cloth1SSp;
	public Sprite[] cloth2SSp;
	public Sprite[] cloth3SSp;
	public Sprite[] cut1SSp;
	public Sprite[] cut2SSp;
	public Sprite[] cut3SSp;

	public GameObject[] Btns;
	public GameObject[] dItems;
	public GameObject[] lineMark;
	public GameObject[] high;
	public GameObject[] marker;
	public GameObject[] cut;
	public GameObject[] highP;
	public GameObject[] highS;
	public GameObject[] cutP;
	public GameObject[] cutS;
	public GameObject[] lineMarkP;
	public GameObject[] lineMarkS;
	public GameObject[] markerP;
	public GameObject[] markerS;
	/// <summary>
	/// Progress of the two rubbing tools, indexed by tool id 0 and 1. Each value reaches 1 when
	/// that tool is done and also sets the slider's x scale.
	/// </summary>
	public float[] time = new float[2];
	/// <summary>
	/// rub[id] is true while tool id may be dragged; showDItems sets it and a finished rubbing tool
	/// clears it.
	/// </summary>
	public bool[] rub = new bool[4];
	/// <summary>
	/// curId is the dragged tool's id; curMark is the index of the mark the marker or scissors
	/// works on next.
	/// </summary>
	int curId, curMark;
	public ParticleSystem particle, flower1, flower2;
	/// <summary>
	/// Amount added to progress and alpha on each onDrag call.
	/// </summary>
	float speed;
	Vector3 pos;
	AudioManager audioMngr;
	VideoAdsManager videoAdsMngr;

	// Use this for initialization
	void Start () {
		Invoke ("GetAudioManager", 0.3f);
		speed = 0.003f;
		if (commonVar.DressMode == 1 || commonVar.DressMode == 2) {
			clothFull.GetComponent<Image> ().sprite = clothFullSp [commonVar.colorNo];
			wrinkle.GetComponent<Image> ().sprite = wrinkleSp [commonVar.colorNo];
		} else {
			clothFull.GetComponent<Image> ().sprite = clothFullSp [commonVar.colorNo2];
			wrinkle.GetComponent<Image> ().sprite = wrinkleSp [commonVar.colorNo2];
		}
		cloth1.GetComponent<Image> ().sprite = cloth1Sp [commonVar.colorNo];
		cloth2.GetComponent<Image> ().sprite = cloth2Sp [commonVar.colorNo];
		cloth3.GetComponent<Image> ().sprite = cloth3Sp [commonVar.colorNo];

		cut1.GetComponent<Image> ().sprite = cut1Sp [commonVar.colorNo];
		cut2.GetComponent<Image> ().sprite = cut2Sp [commonVar.colorNo];
		cut3.GetComponent<Image> ().sprite = cut3Sp [commonVar.colorNo];

		cloth1P.GetComponent<Image> ().sprite = cloth1PSp [commonVar.colorNo2];
		cloth2P.GetComponent<Image> ().sprite = cloth2PSp [commonVar.colorNo2];
		cloth3P.GetComponent<Image> ().sprite = cloth3PSp [commonVar.colorNo2];
		cloth4P.GetComponent<Image> ().sprite = cloth4PSp [commonVar.colorNo2];

		cut1P.GetComponent<Image> ().sprite = cut1PSp [commonVar.colorNo2];
		cut2P.GetComponent<Image> ().sprite = cut2PSp [commonVar.colorNo2];
		cut3P.GetComponent<Image> ().sprite = cut3PSp [commonVar.colorNo2];
		cut4P.GetComponent<Image> ().sprite = cut4PSp [commonVar.colorNo2];

		cloth1S.GetComponent<Image> ().sprite = cloth1SSp [commonVar.colorNo];
		cloth2S.GetComponent<Image> ().sprite = cloth2SSp [commonVar.colorNo];
		cloth3S.GetComponent<Image> ().sprite = cloth3SSp [commonVar.colorNo];

		cut1S.GetComponent<Image> ().sprite = cut1SSp [commonVar.colorNo];
		cut2S.GetComponent<Image> ().sprite = cut2SSp [commonVar.colorNo];
		cut3S.GetComponent<Image> ().sprite = cut3SSp [commonVar.colorNo];
		EnableObj(Btns[0], true);
	}

	/// <summary>
	/// Opening the marker (2) or scissors (3) resets curMark to 0 and lights the first mark of the
	/// current mode. In any mode other than 1, 2 or 3, nothing is lit and curMark keeps its value.
	/// </summary>
	public void showDItems(int n){
		dItems [n].SetActive (true);
		EnableObj(Btns[n], false);
		rub [n] = true;
		if (audioMngr != null) {
			audioMngr.PlayBtnClick ();
		}
		if (n == 2 || n == 3) {
			if (commonVar.DressMode == 1) {
				high [0].SetActive (true);
				curMark = 0;
			} else if (commonVar.DressMode == 3) {
				highP [0].SetActive (true);
				curMark = 0;
			} else if (commonVar.DressMode == 2) {
				highS [0].SetActive (true);
				curMark = 0;
			}
		}
	}

	/// <summary>
	/// The object's name must parse as an integer and is one-based, so a tool named "3" gets id 2,
	/// the marker. Only the two rubbing tools show the loader and start a sound.
	/// </summary>
	public void bDragItem (GameObject obj){
		curId = int.Parse (obj.name);
		curId--;
		curItem = obj;
		if (curId == 0 || curId == 1) {
			loader.SetActive (true);
		}
		if (curId == 0) {
			if (audioMngr != null) {
				audioMngr.PlayParticle1Snd (3);
			}
		} else if (curId == 1) {
			if (audioMngr != null) {
				audioMngr.PlayParticle1Snd (5);
			}
		}
		pos = curItem.transform.position;
	}

	/// <summary>
	/// Progress grows per drag event, not per second: with speed 0.003 a rubbing tool needs about
	/// 334 onDrag calls to reach 1. Tool 0 fades the bubbles in and unlocks Btns[1]. Tool 1 fades
	/// the bubbles and wrinkles out, then swaps buttons 0 and 1 for 2 and 3 and unlocks Btns[2].
	/// Clearing rub stops further movement and progress. The marker and scissors only follow the
	/// pointer here.
	/// </summary>
	public void onDrag(){
		if (rub [curId]) {
			curItem.transform.position = getTouchPosition ();
			if (curId == 0) {
				bubb.GetComponent<CanvasGroup> ().alpha += speed;
				time [curId] += speed;
				slider.transform.localScale = new Vector3 (time[curId], 1, 1);
				if (time [curId] >= 1) {
					if (audioMngr != null) {
						audioMngr.StopSounds ();
					}
					loader.SetActive (false);
					rub [curId] = false;
					dItems [curId].SetActive (false);
					EnableObj(Btns[1], true);
				}
			} else if (curId == 1) {
				bubb.GetComponent<CanvasGroup> ().alpha -= speed;
				wrinkle.GetComponent<CanvasGroup> ().alpha -= speed;
				time [curId] += speed;
				slider.transform.localScale = new Vector3 (time[curId], 1, 1);
				if (time [curId] >= 1) {
					if (audioMngr != null) {
						audioMngr.StopSounds ();
					}
					loader.SetActive (false);
					rub [curId] = false;
					dItems [curId].SetActive (false);
					Btns [0].SetActive (false);
					Btns [1].SetActive (false);
					Btns [2].SetActive (true);
					Btns [3].SetActive (true);
					EnableObj(Btns[2], true);
				}

			}
		}
	}

	/// <summary>
	/// The tool always snaps back to where its drag began. On a hit it has already been hidden, and
	/// the check callback shows it again at that spot for the next mark.
	/// </summary>
	public void EndDrag(){
		if (audioMngr != null) {
			audioMngr.StopSounds ();
		}
		if (curId == 2) {
			DropMarker ();
		} else if (curId == 3) {
			DropScissor ();
		}
		curItem.transform.position = pos;
	}

	/// <summary>
	/// Before the last mark, the marker tool reappears and the next highlight lights; in mode 3,
	/// for example, curMark steps 0, 1, 2, 3. At the last mark the tool is hidden and the scissors
	/// button becomes interactive. curMark stays at the last mark until showDItems(3) resets it.
	/// </summary>
	void checkEndOfMarker(){
		if (audioMngr != null) {
			audioMngr.StopSounds ();
		}
		if (commonVar.DressMode == 1) {
			if (curMark != 2) {
				dItems [2].SetActive (true);
				marker [curMark].SetActive (false);
				curMark++;
				high [curMark].SetActive (true);
			} else {
				marker [curMark].SetActive (false);
				dItems [2].SetActive (false);
				EnableObj(Btns[3], true);
			}
		} else if (commonVar.DressMode == 3) {
			if (curMark != 3) {
				dItems [2].SetActive (true);
				markerP [curMark].SetActive (false);
				curMark++;
				highP [curMark].SetActive (true);
			} else {
				markerP [curMark].SetActive (false);
				dItems [2].SetActive (false);
				EnableObj(Btns[3], true);
			}
		} else if (commonVar.DressMode == 2) {
			if (curMark != 2) {
				dItems [2].SetActive (true);
				markerS [curMark].SetActive (false);
				curMark++;
				highS [curMark].SetActive (true);
			} else {
				markerS [curMark].SetActive (false);
				dItems [2].SetActive (false);
				EnableObj(Btns[3], true);
			}
		}
	}

	/// <summary>
	/// Each cut swaps the visible cloth for the next piece and fades the matching cut-off piece to
	/// transparent over 2 s, ignoring time scale. Mark 0 replaces the full cloth with piece 1, mark
	/// 1 replaces piece 1 with piece 2, and so on. The final mark (2, or 3 in mode 3) shows the
	/// last piece and ends the level instead of lighting another highlight.
	/// </summary>
	void checkEndOfScissor(){
		if (audioMngr != null) {
			audioMngr.StopSounds ();
		}
		if (commonVar.DressMode == 1) {
			if (curMark != 2) {
				if (curMark == 0) {
					clothFull.SetActive (false);
					cloth1.SetActive (true);
					cut1.SetActive (true);
					cut1.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				} else if (curMark == 1) {
					cloth2.SetActive (true);
					cloth1.SetActive (false);
					cut2.SetActive (true);
					cut2.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				}
				dItems [3].SetActive (true);
				cut [curMark].SetActive (false);
				lineMark [curMark].SetActive (false);
				curMark++;
				high [curMark].SetActive (true);
			} else {
				if (curMark == 2) {
					cloth3.SetActive (true);
					cloth2.SetActive (false);
					cut3.SetActive (true);
					cut3.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				}
				cut [curMark].SetActive (false);
				lineMark [curMark].SetActive (false);
				dItems [3].SetActive (false);
				LevelEnd ();
			}
		} else if (commonVar.DressMode == 3) {
			if (curMark != 3) {
				if (curMark == 0) {
					clothFull.SetActive (false);
					cloth1P.SetActive (true);
					cut1P.SetActive (true);
					cut1P.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				} else if (curMark == 1) {
					cloth2P.SetActive (true);
					cloth1P.SetActive (false);
					cut2P.SetActive (true);
					cut2P.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				} else if (curMark == 2) {
					cloth3P.SetActive (true);
					cloth2P.SetActive (false);
					cut3P.SetActive (true);
					cut3P.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				}
				dItems [3].SetActive (true);
				cutP [curMark].SetActive (false);
				lineMarkP [curMark].SetActive (false);
				curMark++;
				highP [curMark].SetActive (true);
			} else {
				if (curMark == 3) {
					cloth4P.SetActive (true);
					cloth3P.SetActive (false);
					cut4P.SetActive (true);
					cut4P.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				}
				cutP [curMark].SetActive (false);
				lineMarkP [curMark].SetActive (false);
				dItems [3].SetActive (false);
				LevelEnd ();
			}
		} else if (commonVar.DressMode == 2) {
			if (curMark != 2) {
				if (curMark == 0) {
					clothFull.SetActive (false);
					cloth1S.SetActive (true);
					cut1S.SetActive (true);
					cut1S.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				} else if (curMark == 1) {
					cloth2S.SetActive (true);
					cloth1S.SetActive (false);
					cut2S.SetActive (true);
					cut2S.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				}
				dItems [3].SetActive (true);
				cutS [curMark].SetActive (false);
				lineMarkS [curMark].SetActive (false);
				curMark++;
				highS [curMark].SetActive (true);
			} else {
				if (curMark == 2) {
					cloth3S.SetActive (true);
					cloth2S.SetActive (false);
					cut3S.SetActive (true);
					cut3S.GetComponent<Image> ().CrossFadeAlpha (0f, 2f, true);
				}
				cutS [curMark].SetActive (false);
				lineMarkS [curMark].SetActive (false);
				dItems [3].SetActive (false);
				LevelEnd ();
			}
		}
	}

	/// <summary>
	/// A drop hits when the tool is within 3 world units of the current highlight; a miss does
	/// nothing and EndDrag just returns the tool. A hit hides the tool, so it cannot be dropped
	/// again until checkEndOfMarker runs. That callback runs after 1.33 s for the first mark and 2
	/// s for later marks in mode 1, and after 1 s then 1.5 s in modes 2 and 3.
	/// </summary>
	void DropMarker(){
		if (commonVar.DressMode == 1) {
			float dis = Vector3.Distance (dItems [2].transform.position, high [curMark].transform.position);
			print (dis);
			if (dis < 3) {
				if (audioMngr != null) {
					audioMngr.PlayParticle1Snd (2);
				}
				high [curMark].SetActive (false);
				lineMark [curMark].SetActive (true);
				marker [curMark].SetActive (true);
				dItems [2].SetActive (false);
				if (curMark == 0) {
					Invoke ("checkEndOfMarker", 1.33f);
				} else {
					Invoke ("checkEndOfMarker", 2f);
				}
			}
		} else if (commonVar.DressMode == 3) {
			float dis = Vector3.Distance (dItems [2].transform.position, highP [curMark].transform.position);
			print (dis);
			if (dis < 3) {
				if (audioMngr != null) {
					audioMngr.PlayParticle1Snd (2);
				}
				highP [curMark].SetActive (false);
				lineMarkP [curMark].SetActive (true);
				markerP [curMark].SetActive (true);
				dItems [2].SetActive (false);
				if (curMark == 0) {
					Invoke ("checkEndOfMarker", 1f);
				} else {
					Invoke ("checkEndOfMarker", 1.5f);
				}
			}
		} else if (commonVar.DressMode == 2) {
			float dis = Vector3.Distance (dItems [2].transform.position, highS [curMark].transform.position);
			print (dis);
			if (dis < 3) {
				if (audioMngr != null) {
					audioMngr.PlayParticle1Snd (2);
				}
				highS [curMark].SetActive (false);
				lineMarkS [curMark].SetActive (true);
				markerS [curMark].SetActive (true);
				dItems [2].SetActive (false);
				if (curMark == 0) {
					Invoke ("checkEndOfMarker", 1f);
				} else {
					Invoke ("checkEndOfMarker", 1.5f);
				}
			}
		}
	}

	/// <summary>
	/// Uses the same 3-unit hit test as DropMarker. The delays before checkEndOfScissor are 1.34 s
	/// then 2 s in mode 1, 1.5 s then 2.2 s in mode 3, and 1 s then 2 s in mode 2.
	/// </summary>
	void DropScissor(){
		if (commonVar.DressMode == 1) {
			float dis = Vector3.Distance (dItems [3].transform.position, high [curMark].transform.position);
			print (dis);
			if (dis < 3) {
				if (audioMngr != null) {
					audioMngr.PlayParticle1Snd (0);
				}
				high [curMark].SetActive (false);
				cut [curMark].SetActive (true);
				dItems [3].SetActive (false);
				if (curMark == 0) {
					Invoke ("checkEndOfScissor", 1.34f);
				} else {
					Invoke ("checkEndOfScissor", 2f);
				}
			}
		} else if (commonVar.DressMode == 3) {
			float dis = Vector3.Distance (dItems [3].transform.position, highP [curMark].transform.position);
			print (dis);
			if (dis < 3) {
				if (audioMngr != null) {
					audioMngr.PlayParticle1Snd (0);
				}
				highP [curMark].SetActive (false);
				cutP [curMark].SetActive (true);
				dItems [3].SetActive (false);
				if (curMark == 0) {
					Invoke ("checkEndOfScissor", 1.5f);
				} else {
					Invoke ("checkEndOfScissor", 2.2f);
				}
			}
		} else if (commonVar.DressMode == 2) {
			float dis = Vector3.Distance (dItems [3].transform.position, highS [curMark].transform.position);
			print (dis);
			if (dis < 3) {
				if (audioMngr != null) {
					audioMngr.PlayParticle1Snd (0);
				}
				highS [curMark].SetActive (false);
				cutS [curMark].SetActive (true);
				dItems [3].SetActive (false);
				if (curMark == 0) {
					Invoke ("checkEndOfScissor", 1f);
				} else {
					Invoke ("checkEndOfScissor", 2f);
				}
			}
		}
	}
	void LevelEnd(){
		flower1.Play();
		flower2.Play();
		panel.SetActive (false);
		nextBtn.SetActive (true);
	}

	/// <summary>
	/// Converts the pointer to a world point 100 units in front of myCamera, so a dragged tool
	/// follows the finger.
	/// </summary>
	Vector3 getTouchPosition(){
		return myCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	void EnableObj(GameObject g, bool a){
		g.GetComponent<CanvasGroup> ().interactable = a;
		g.GetComponent<CanvasGroup> ().blocksRaycasts = a;
	}
	/// <summary>
	/// Runs 0.3 s after Start. Until then, or if no object is tagged Player, audioMngr is null and
	/// every sound is skipped.
	/// </summary>
	void GetAudioManager()
	{
		GameObject audioPlayer = GameObject.FindGameObjectWithTag ("Player");
		if (audioPlayer != null) {
			audioMngr = audioPlayer.GetComponent<AudioManager> ();
		}
	}
}
