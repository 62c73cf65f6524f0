/*
 * Dress-selection screen. It shows the chosen character and a button group for that character,
 * then records the picked dress or pant index in commonVar for later scenes. Characters with
 * charNo below 2 use btn[0] and DressMode 1. Others use btn[1] for dresses, then btn[2] for pants
 * once pantEnable has been called.
 */
using UnityEngine;


public class ChooseDress : MonoBehaviour {

    public GameObject[] chars;
    public GameObject[] btn;
    public GameObject[] nextBtn;
    private int lstSelect;
    private bool pantMode;
    private AudioManager audioMngr;
    private VideoAdsManager videoAdsMngr;

    void Start ()
    {
        Invoke("GetAudioManager", 0.3f);        
        chars[commonVar.charNo].SetActive(true);
        if (commonVar.charNo < 2) {
            btn[0].SetActive(true);
            commonVar.DressMode = 1;
        } else {
            commonVar.DressMode = 2;
            btn[1].SetActive(true);
        }
    }

    /// <summary>
    /// Moves the selection outline from child lstSelect to child n in the active group and stores
    /// n. lstSelect is shared by every group. After a switch to pants, the first pant choice clears
    /// the outline on the pant child whose index matches the last dress choice. For example, if
    /// dress 3 was picked, choosing pant 1 first clears btn[2]'s child 3.
    /// </summary>
    public void chooseDress(int n)
    {
        if (commonVar.charNo < 2)
        {
            btn[0].transform.GetChild(lstSelect).GetComponent<UnityEngine.UI.Outline>().enabled = false;
            btn[0].transform.GetChild(n).GetComponent<UnityEngine.UI.Outline>().enabled = true;
            nextBtn[0].SetActive(true);
            commonVar.DressMode = 1;
            commonVar.dressNo = n;
        }
        else if (!pantMode)
        {
            btn[1].transform.GetChild(lstSelect).GetComponent<UnityEngine.UI.Outline>().enabled = false;
            btn[1].transform.GetChild(n).GetComponent<UnityEngine.UI.Outline>().enabled = true;
            nextBtn[1].SetActive(true);
            commonVar.DressMode = 2;
            commonVar.dressNo = n;
        }
        else
        {
            btn[2].transform.GetChild(lstSelect).GetComponent<UnityEngine.UI.Outline>().enabled = false;
            btn[2].transform.GetChild(n).GetComponent<UnityEngine.UI.Outline>().enabled = true;
            commonVar.pantNo = n;
            // The pant step reuses nextBtn[0], the same button used for charNo below 2.
            nextBtn[0].SetActive(true);
        }
        lstSelect = n;
    }

    /// <summary>
    /// Later calls to chooseDress then write commonVar.pantNo instead of dressNo.
    /// </summary>
    public void pantEnable()
    {
        pantMode = true;
    }

    void GetAudioManager()
    {
        GameObject audioMngrObj = GameObject.FindGameObjectWithTag("Player");
        if (audioMngrObj != null) { audioMngr = audioMngrObj.GetComponent<AudioManager>(); }
    }
}
