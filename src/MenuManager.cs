/*
 * Prepares the menu scene. It makes sure both saved unlock strings exist and fixes an order of
 * four characters in commonVar.chars. After one second it brings in the next character in that
 * order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
	public GameObject eye1;
	public GameObject character;
	public GameObject charInPos;
	public GameObject dream;
	public GameObject nextBtn;
	public GameObject eyeG1;
	public GameObject[] chars;
	public GameObject[] dreamI;
	public int[] curCharOrder;
	Vector3 InPos;

	// Use this for initialization
	void Start ()
	{
		print ("LeB" + PlayerPrefs.GetString ("BoyDress").Length);
		print ("LeG" + PlayerPrefs.GetString ("GirlDress").Length);

		// Short saved strings are reset to 13 zeros, meaning all items are locked;
		// checkRewardItems reads one flag per character.
		if (PlayerPrefs.GetString ("BoyDress").Length <= 11) {
			PlayerPrefs.SetString ("BoyDress", "0000000000000");
		}
		if (PlayerPrefs.GetString ("GirlDress").Length <= 12) {
			PlayerPrefs.SetString ("GirlDress", "0000000000000");
		}
		print ("LeB" + PlayerPrefs.GetString ("BoyDress").Length);
		print ("LeG" + PlayerPrefs.GetString ("GirlDress").Length);
	
		// A new order is shuffled only when chars[0] is 8; otherwise the stored order is reused.
		if (commonVar.chars [0] == 8) {
			for (int i = 0; i < 4; i++) {
				curCharOrder [i] = i;
			}
			for (int i = curCharOrder.Length - 1; i > 0; i--) {
				// Random.Range with int arguments excludes the upper bound, so i is swapped with
				// an index from 0 to i-1.
				int randomIndex = UnityEngine.Random.Range (0, i); 
				int temp = curCharOrder [i];
				curCharOrder [i] = curCharOrder [randomIndex];
				curCharOrder [randomIndex] = temp;
			}
			for (int i = 0; i < 4; i++) {
				commonVar.chars [i] = curCharOrder [i];
			}
		}
		for (int i = 0; i < 4; i++) {
			curCharOrder [i] = commonVar.chars [i];
		}

		InPos = charInPos.transform.position;
		eye1.GetComponent<Animator> ().Play ("girl2 eye");
		eyeG1.GetComponent<Animator> ().Play ("girl3");
		Invoke ("characterEnter", 1);
	}
	/// <summary>
	/// lstChar is the position in the order. It picks the character, the dream image (index below 2
	/// uses dreamI[0]) and commonVar.charNo, which the dress-up Start reads. It then advances,
	/// wrapping from 3 to 0.
	/// </summary>
	void characterEnter()
	{
		if (curCharOrder [commonVar.lstChar] < 2) {
			dreamI [0].SetActive (true);
		} else
			dreamI [1].SetActive (true);
		chars [curCharOrder [commonVar.lstChar]].SetActive (true);
		commonVar.charNo = curCharOrder [commonVar.lstChar];
		if (commonVar.lstChar != 3) {
			commonVar.lstChar++;
		} else
			commonVar.lstChar = 0;
		iTween.MoveTo (character, InPos, 2);
		// Timed to match the 2 s iTween move.
		Invoke ("showDream", 2);
	}

	void showDream()
	{
		nextBtn.SetActive (true);
		dream.SetActive (true);
	}
}
