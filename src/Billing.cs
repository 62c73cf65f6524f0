/*
 * Runs a short checkout scene. The character walks in, a random price is shown as banknotes, and
 * the player drags them into a machine, then drags a printed item into a bag, then drags the bag
 * to the character. levelMode walks through 0 to 3 for these steps, and dropCash advances it.
 * Dragging depends on bDragCash setting curObj and the start position before dragCash or dropCash
 * runs. Sound is optional, because the audio manager is looked up 0.3 s after Start and may be
 * absent.
 */
using UnityEngine;
using UnityEngine.UI;

public class Billing : MonoBehaviour {

    public GameObject[] chars;
    public GameObject[] cash;
    public GameObject[] hand;
    public GameObject posIn;
    public GameObject posOut;
    public GameObject character;
    public GameObject eyeG1;
    public GameObject cashFull;
    public GameObject curObj;
    public GameObject machine;
    public GameObject printer;
    public GameObject myCamera;
    public GameObject bag1;
    public GameObject bag2;
    public GameObject sticker1;
    public GameObject nextBtn;
    public GameObject G1;
    public GameObject G2;
    public GameObject ad;
    public GameObject more;
    public Sprite[] cashSp;
    public ParticleSystem particle;
    public ParticleSystem flower1;
    public ParticleSystem flower2;
    /// <summary>
    /// Candidate prices. genRanMoney breaks one of them into notes of 50, 20, 10, 5, 2 and 1, using
    /// each note at most once.
    /// </summary>
    private int[] randomMoney = new int[] { 55, 52, 75, 61, 60, 63, 66, 85, 25, 35, 80, 83 };
    /// <summary>
    /// Number of notes still to drop into the machine. genRanMoney sets it and dropCash counts it
    /// down.
    /// </summary>
    private int count;
    private int levelMode;
    public Text disp;
    private Vector3 pos;
    private AudioManager audioMngr;
    private VideoAdsManager videoAdsMngr;

    /// <summary>
    /// The money prompt appears after 2 s, matching the 2 s walk-in tween. The dress sprite comes
    /// from commonVar.dressSp, using slot 0 for charNo below 2 and slot 1 otherwise.
    /// </summary>
    void Start()
    {
        Invoke("GetAudioManager", 0.3f);
        myCamera = GameObject.Find("Main Camera");
        chars[commonVar.charNo].SetActive(true);
        iTween.MoveTo(character, posIn.transform.position, 2f);
        eyeG1.GetComponent<Animator>().Play("girl2 eye");
        genRanMoney();
        Invoke("showMoney", 2.0f);
        if (commonVar.charNo < 2) { G1.SetActive(true); G1.GetComponent<Image>().sprite = commonVar.dressSp[0]; }
        else { G2.SetActive(true); G2.GetComponent<Image>().sprite = commonVar.dressSp[1]; }
    }

    /// <summary>
    /// Shows the chosen price, then works greedily from the largest note down. Each note that fits
    /// is activated, subtracted, and counted. For example, 83 becomes 50 (33 left), 20 (13), 10
    /// (3), 2 (1), 1 (0), which activates cash[0], [1], [2], [4] and [5] with count 5.
    /// </summary>
    void genRanMoney()
    {
        int dispCount = Random.Range(0, randomMoney.Length);
        dispCount = randomMoney[dispCount];
        disp.text = "$ " + dispCount.ToString();
        print(dispCount);
        if (dispCount >= 50) { cash[0].SetActive(true); dispCount -= 50; print(dispCount); count++; }
        if (dispCount >= 20) { cash[1].SetActive(true); dispCount -= 20; print(dispCount); count++; }
        if (dispCount >= 10) { cash[2].SetActive(true); dispCount -= 10; print(dispCount); count++; }
        if (dispCount >= 5) { cash[3].SetActive(true); dispCount -= 5; print(dispCount); count++; }
        if (dispCount >= 2) { cash[4].SetActive(true); dispCount -= 2; print(dispCount); count++; }
        if (dispCount >= 1) { cash[5].SetActive(true); dispCount -= 1; print(dispCount); count++; }
    }    

    void showMoney()
    {
        cashFull.SetActive(true);
        hand[0].SetActive(true);
    }

    /// <summary>
    /// Stores the dragged object and its starting position so a missed drop can snap back. It also
    /// hides all hint hands.
    /// </summary>
    public void bDragCash(GameObject obj)
    {
        curObj = obj;
        pos = obj.transform.position;
        hand[0].SetActive(false);
        hand[1].SetActive(false);
        hand[2].SetActive(false);
    }

    public void dragCash()
    {
        curObj.transform.position = getTouchPosition();
    }

    /// <summary>
    /// The target depends on the step: the machine in mode 0, bag1 in mode 1, and the character in
    /// mode 2. A drop counts when it lands within 2 world units. In mode 3, dist stays 0, so the
    /// drop is neither handled nor returned.
    /// </summary>
    public void dropCash()
    {
        float dist = 0;
        if (levelMode == 0) { dist = Vector3.Distance(curObj.transform.position, machine.transform.position); }
        else if (levelMode == 1) { dist = Vector3.Distance(curObj.transform.position, bag1.transform.position); }
        else if (levelMode == 2) { dist = Vector3.Distance(curObj.transform.position, chars[commonVar.charNo].transform.position); }
        if (dist < 2)
        {
            if (levelMode == 0)
            {
                // Only when the last note is dropped does the scene move on to the printer and bag
                // step.
                count--;
                curObj.SetActive(false);
                particle.Emit(30);
                if (audioMngr != null) { audioMngr.revealSrc.Play(); }
                if (count == 0)
                {
                    if (audioMngr != null) { audioMngr.PlayAtOnce(8); }
                    cashFull.SetActive(false);
                    printer.SetActive(true);
                    levelMode = 1;
                    Invoke("showHand2", 1.0f);
                }
            }
            else if (levelMode == 1)
            {
                curObj.SetActive(false);
                sticker1.SetActive(true);
                // Makes bag1 draggable so it can be carried to the character in mode 2.
                EnableObj(bag1, true);
                levelMode = 2;
                hand[2].SetActive(true);
                if (audioMngr != null) { audioMngr.PlayAtOnce(4); }
            }
            else if (levelMode == 2)
            {
                curObj.SetActive(false);
                bag2.SetActive(true);
                iTween.MoveTo(character, posOut.transform.position, 5f);
                levelMode = 3;
                if (audioMngr != null) { audioMngr.PlayAtOnce(6); }
                levelEnd();
            }
        }
        else
        {
            curObj.transform.position = pos;
        }
    }

    void showHand2()
    {
        hand[1].SetActive(true);
    }

    void levelEnd()
    {
        flower1.Play();
        flower2.Play();
        ad.SetActive(true);
        more.SetActive(true);
        nextBtn.SetActive(true);
    }

    Vector3 getTouchPosition()
    {
        // A z of 100 places the point 100 units in front of the camera.
        return myCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
    }

    void EnableObj(GameObject g, bool a)
    {
        g.GetComponent<CanvasGroup>().interactable = a;
        g.GetComponent<CanvasGroup>().blocksRaycasts = a;
    }

    /// <summary>
    /// Delayed from Start so an audio manager carried over from an earlier scene is likely to be
    /// found. Callers null-check the result.
    /// </summary>
    void GetAudioManager()
    {
        GameObject audioMngrObj = GameObject.FindGameObjectWithTag("Player");
        if (audioMngrObj != null) { audioMngr = audioMngrObj.GetComponent<AudioManager>(); }
    }

}
