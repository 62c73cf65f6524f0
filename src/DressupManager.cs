/*
 * Runs a dress-up screen where the player picks a part category, chooses a prop from a panel of
 * image slots and drags it onto the model, where a drop close enough to the part swaps that part's
 * sprite. Start collects the slot Images and reward buttons and prepares the saved unlock string.
 * ShowPanel3Parts then fills the slots with one category's sprites and sets curPartID, which
 * CheckRewardsOfCurrentPart, EndDrag and LevelEndCheck all index by. Locked props sit under reward
 * buttons, and unlocking through UnlockReward, PlayVideoAds and VideoAdComplete writes the new
 * state to PlayerPrefs under levelMode. Each slot's name carries its sprite index, which is how a
 * drop maps back to modelPropsSpr.
 */
using UnityEngine;
using UnityEngine.UI;

public class DressupManager : MonoBehaviour
{
    public Camera myCamera;
    public GameObject model;
    public GameObject panel2;
    public GameObject panel2S;
    public GameObject panel3;
    public GameObject panel3S;

    /// <summary>
    /// Used as the PlayerPrefs key for the unlock string and compared with "Girl" to decide whether
    /// prop slots are resized to their sprites.
    /// </summary>
    public string levelMode;

    public GameObject p2BtnUp;
    public GameObject p2BtnDown;
    public GameObject p3BtnUp;
    public GameObject p3BtnUpS;
    public GameObject p3BtnDown;
    public GameObject p3BtnDownS;

    public GameObject panel2G1;
    public GameObject panel2G2;

    public GameObject panel3G1;
    public GameObject panel3G2;

    public GameObject doneBtn;
    public GameObject nextBtn;

    public GameObject rewardBtnsParent;
    public GameObject videoAdObj;

    public GameObject panelE;
    public GameObject panelEG1;
    public GameObject panelEG2;

    public GameObject pEBtnUp;
    public GameObject pEBtnDown;

    public GameObject blockPanel3;

    public RectTransform panel2Content;
    public RectTransform panel3Content;
    public RectTransform panelEContent;

    int p3G1ChildCount;
    int p3G2ChildCount;
    int p3ContentChildCount;

    /// <summary>
    /// Largest world distance between a dropped prop and the current model part that still counts
    /// as a hit in EndDrag.
    /// </summary>
    public int hitValue;
    /// <summary>
    /// Category last shown by ShowPanel3Parts; 0 also makes BeginDrag and EndDrag use the panelE
    /// path.
    /// </summary>
    public int curN;

    int pEG1ChildCount;
    int pEG2ChildCount;
    int pEContentChildCount;

    Vector3 startPos;
    int siblingIndex;

    string curRewardIdS;
    int curRewardId;

    /// <summary>
    /// One '/'-separated segment per part, each character a single-digit index into panel3PropsImg;
    /// for example "35/2" locks props 3 and 5 of part 0 and prop 2 of part 1.
    /// </summary>
    public string rewardIdsStr;
    /// <summary>
    /// Mirrors rewardIdsStr character for character with '0' for locked and '1' for unlocked, e.g.
    /// "01/0".
    /// </summary>
    public string rewardUnlocksStr;
    string curPartStr;
    string curUnlockStr;
    string str;

    public bool isRewardAvailable;
    bool dragable;
    bool dragable2;
    bool isVideoAdAvailable;

    public bool isScrollAvailable;

    /// <summary>
    /// Set once the panelE intro animation has played so later ShowPanelE calls skip it.
    /// </summary>
    public bool isOn;
    int curPartID;
    GameObject curObj;
    GameObject curRewardBtn;

    GameObject curP3G;
    GameObject curPEG;

    public GameObject[] modelParts;
    GameObject[] rewardBtns;
    bool[] isPartsCompleted;
    int noOfPartCompleted;

    public Image[] panel3PropsImg;
    /// <summary>
    /// Snapshot of the slots found by LevelInitiate, used to undo ShowPanelE's rebinding of
    /// panel3PropsImg.
    /// </summary>
    Image[] panel3Props;
    public GameObject[] popups;
    public ParticleSystem[] particles;

    public Sprite[] panel3PropsSpr;
    public Sprite[] modelPropsSpr;
    public Sprite[] dress;

    string[] rewardIDsOfPart;
    string[] rewardUnlocksOfPart;

    AudioManager audioMngr;
    private VideoAdsManager videoAdsMngr;

    /// <summary>
    /// The child counts are read before LevelInitiate because it sizes panel3PropsImg from them,
    /// and RewardSetup needs isRewardAvailable already set from the inspector.
    /// </summary>
    void Start()
    {
        // Delayed so the tagged audio object can exist first; until it is found every sound helper
        // does nothing.
        Invoke("GetAudioManager", 0.3f);
        isPartsCompleted = new bool[modelParts.Length];

        p3G1ChildCount = panel3G1.transform.childCount;
        p3G2ChildCount = panel3G2.transform.childCount;

        pEG1ChildCount = panelEG1.transform.childCount;
        pEG2ChildCount = panelEG2.transform.childCount;

        p3ContentChildCount = panel3Content.transform.childCount;

        LevelInitiate();

        if (isRewardAvailable)
        {
            InitiateVideoAds();
            RewardSetup();
        }

        if (isScrollAvailable)
        {
            panel2.SetActive(false);
            panel2S.SetActive(true);
        }
        else
        {
            panel2.SetActive(true);
            panel2S.SetActive(false);
        }
    }

    /// <summary>
    /// Turning the ad object off and on makes Unity run its OnEnable again, after the
    /// VideoAdsManager reference has been stored.
    /// </summary>
    public void InitiateVideoAds()
    {
        if (videoAdObj != null)
        {
            videoAdsMngr = videoAdObj.GetComponent<VideoAdsManager>();
            videoAdObj.SetActive(false);
            videoAdObj.SetActive(true);
        }
    }

    /// <summary>
    /// Once set, UnlockReward offers popups[0] instead of popups[1]; nothing in this class clears
    /// the flag.
    /// </summary>
    public void VideoAdAvailable()
    {
        isVideoAdAvailable = true;
        print("Video Available");
    }

    /// <summary>
    /// Builds the default unlock string only when none is saved: each reward id character becomes
    /// '0', with '/' between segments, so "35/2" is saved as "00/0".
    /// </summary>
    void RewardSetup()
    {
        if (isRewardAvailable)
        {
            rewardIDsOfPart = rewardIdsStr.Split('/');

            if (PlayerPrefs.GetString(levelMode) == string.Empty)
            {
                str = string.Empty;
                for (int i = 0; i < rewardIDsOfPart.Length; i++)
                {
                    for (int j = 0; j < rewardIDsOfPart[i].Length; j++)
                    {
                        str += "0";
                    }

                    if (i < rewardIDsOfPart.Length - 1)
                    {
                        str += "/";
                    }
                }

                PlayerPrefs.SetString(levelMode, str);
            }

            rewardUnlocksStr = PlayerPrefs.GetString(levelMode);
            rewardUnlocksOfPart = PlayerPrefs.GetString(levelMode).Split('/');
        }
    }

    /// <summary>
    /// The button's name is "RewardBtn" plus a prop index, set by CheckRewardsOfCurrentPart, so
    /// stripping the prefix gives the prop to unlock; a name without a number makes int.Parse
    /// throw.
    /// </summary>
    public void UnlockReward(GameObject obj)
    {
        curRewardIdS = obj.name.Substring("RewardBtn".Length);
        curRewardId = int.Parse(curRewardIdS);

        curRewardBtn = obj;

        if (isVideoAdAvailable)
        {
            popups[0].SetActive(true);
        }
        else
        {
            popups[1].SetActive(true);
        }
    }

    /// <summary>
    /// Without a VideoAdsManager the reward is granted at once by calling VideoAdComplete directly.
    /// </summary>
    public void PlayVideoAds()
    {
        popups[0].SetActive(false);

        if (videoAdsMngr != null)
        {
            videoAdsMngr.ShowRewardedAd();
        }
        else
        {
            VideoAdComplete();
        }
    }

    /// <summary>
    /// Rebuilds the current part's unlock segment by comparing each reward id character with
    /// curRewardIdS; with part "35", unlocks "00" and reward 5, the segment becomes "01".
    /// </summary>
    public void VideoAdComplete()
    {
        str = string.Empty;
        for (int i = 0; i < rewardIDsOfPart[curPartID].Length; i++)
        {
            if (curRewardIdS == rewardIDsOfPart[curPartID][i].ToString())
            {
                str += "1";
            }
            else
            {
                str += rewardUnlocksOfPart[curPartID][i];
            }
        }

        rewardUnlocksOfPart[curPartID] = str;

        // Rejoins every segment with '/' so the saved string keeps the same layout RewardSetup
        // created.
        str = string.Empty;
        for (int i = 0; i < rewardUnlocksOfPart.Length; i++)
        {
            for (int j = 0; j < rewardUnlocksOfPart[i].Length; j++)
            {
                str += rewardUnlocksOfPart[i][j];
            }

            if (i < rewardUnlocksOfPart.Length - 1)
            {
                str += "/";
            }
        }

        PlayerPrefs.SetString(levelMode, str);

        rewardUnlocksStr = PlayerPrefs.GetString(levelMode);
        rewardUnlocksOfPart = PlayerPrefs.GetString(levelMode).Split('/');

        // Re-enables the prop slot that CheckRewardsOfCurrentPart had made unclickable while it
        // was locked.
        panel3PropsImg[curRewardId].GetComponent<CanvasGroup>().interactable = true;
        panel3PropsImg[curRewardId].GetComponent<CanvasGroup>().blocksRaycasts = true;

        particles[1].transform.position = panel3PropsImg[curRewardId].transform.position;
        // Toggling the particle object before Play restarts the burst even if it is still playing.
        particles[1].gameObject.SetActive(false);
        particles[1].gameObject.SetActive(true);
        particles[1].Play();

        curRewardBtn.SetActive(false);

        RevealSnd();
    }

    /// <summary>
    /// First hides every reward button and makes every slot clickable, then, for each button that
    /// has a matching character in the part's segment, renames it to its prop index and, if still
    /// locked, lays it over that prop and blocks the prop underneath.
    /// </summary>
    void CheckRewardsOfCurrentPart()
    {
        if (isRewardAvailable)
        {
            curPartStr = rewardIDsOfPart[curPartID];
            curUnlockStr = rewardUnlocksOfPart[curPartID];
            int index = 0;
            for (int i = 0; i < panel3PropsImg.Length; i++)
            {
                if (i < rewardBtns.Length)
                {
                    rewardBtns[i].SetActive(false);
                }

                panel3PropsImg[i].GetComponent<CanvasGroup>().interactable = true;
                panel3PropsImg[i].GetComponent<CanvasGroup>().blocksRaycasts = true;
            }

            for (int i = 0; i < rewardBtns.Length; i++)
            {
                if (i < curPartStr.Length)
                {
                    index = int.Parse(curPartStr[i].ToString());
                    // UnlockReward reads the prop index back from this name.
                    rewardBtns[i].name = "RewardBtn" + index;

                    if (curUnlockStr[i] == '0')
                    {
                        if (isScrollAvailable)
                        {
                            rewardBtns[i].transform.SetParent(panel3Content.transform);
                        }
                        else
                        {
                            // In grouped mode the prop's index picks the group: indexes below
                            // panel3G1's child count lie in the first group, the rest in the
                            // second.
                            if (index < p3G1ChildCount)
                            {
                                rewardBtns[i].transform.SetParent(panel3G1.transform);
                            }
                            else
                            {
                                rewardBtns[i].transform.SetParent(panel3G2.transform);
                            }
                        }

                        // Placed last among its siblings so it comes after the prop slots in the
                        // container.
                        rewardBtns[i].transform.SetAsLastSibling();
                        rewardBtns[i].SetActive(true);

                        panel3PropsImg[index].GetComponent<CanvasGroup>().interactable = false;
                        panel3PropsImg[index].GetComponent<CanvasGroup>().blocksRaycasts = false;

                        rewardBtns[i].transform.position = panel3PropsImg[index].transform.position;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Category n uses sprites n*slotCount through n*slotCount+slotCount-1; with 8 slots, n = 2
    /// uses sprites 16 to 23.
    /// </summary>
    public void ShowPanel3Parts(int n)
    {
        if (n != 0)
        {
            // ShowPanelE points panel3PropsImg at panelE's children, so it is pointed back at the
            // props LevelInitiate found, in the panel3 groups or in the scroll content.
            panel3Props.CopyTo(panel3PropsImg, 0);
        }

        curN = n;

        int firstSprite = n * panel3PropsImg.Length;
        for (int i = 0; i < panel3PropsImg.Length; i++)
        {
            panel3PropsImg[i].sprite = panel3PropsSpr[firstSprite + i];

            RectTransform rect = panel3PropsImg[i].gameObject.GetComponent<RectTransform>();
            Vector3 sprSize = panel3PropsSpr[firstSprite + i].bounds.size;

            // For "Girl" the slot is sized from the sprite's bounds, scaled by 40 for category 0,
            // 25 for category 1 and 120 for the rest.
            if (levelMode == "Girl")
            {
                if (n == 0)
                {
                    SetSpriteSize(rect, sprSize, 40);
                }
                else if (n == 1)
                {
                    SetSpriteSize(rect, sprSize, 25);
                }
                else
                {
                    SetSpriteSize(rect, sprSize, 120);
                }
            }

            // Names hold the sprite index that EndDrag parses; category 0 slots get theirs in
            // ShowPanelE instead.
            if (curN != 0)
            {
                panel3PropsImg[i].name = (firstSprite + i).ToString();


                panelE.GetComponent<Animator>().Play("New State");
                panelE.SetActive(false);
            }
        }

        curP3G = panel3G1;
        if (isScrollAvailable)
        {
            panel3S.SetActive(true);
            panel3S.GetComponent<Animator>().Play("Pane3Anim");
        }
        else
        {
            panel3G1.SetActive(true);
            panel3G2.SetActive(false);

            p3BtnUp.SetActive(false);
            p3BtnDown.SetActive(true);

            panel3.SetActive(true);
            panel3.GetComponent<Animator>().Play("Pane3Anim");
        }

        // Category 1 has no second page, so its down arrow stays hidden.
        if (n == 1)
        {
            p3BtnDown.SetActive(false);
        }
        else
        {
            p3BtnDown.SetActive(true);
        }

        // Must be set before CheckRewardsOfCurrentPart, which reads the reward segment for this
        // part.
        curPartID = n;
        CheckRewardsOfCurrentPart();


        BtnClickSnd();
    }

    /// <summary>
    /// For example, bounds of 2.5 by 4 with n = 40 give a size of 100 by 160.
    /// </summary>
    void SetSpriteSize(RectTransform rectTr, Vector3 sprSize, int n)
    {
        rectTr.sizeDelta = new Vector2(sprSize.x * n, sprSize.y * n);
    }

    public void ShowPanel2Group(int n)
    {
        if (n == 0)
        {
            panel2G1.SetActive(true);
            panel2G2.SetActive(false);
        }
        else if (n == 1)
        {
            panel2G1.SetActive(false);
            panel2G2.SetActive(true);
        }

        BtnClickSnd();
    }

    /// <summary>
    /// Page 0 scrolls the content to y = 0 and page 1 to y = 500, swapping the arrow shown.
    /// </summary>
    public void ShowPanel2Content(int n)
    {
        if (n == 0)
        {
            panel2Content.anchoredPosition = new Vector2(panel2Content.anchoredPosition.x, 0);

            p2BtnUp.SetActive(false);
            p2BtnDown.SetActive(true);
        }
        else
        {
            panel2Content.anchoredPosition = new Vector2(panel2Content.anchoredPosition.x, 500);

            p2BtnDown.SetActive(false);
            p2BtnUp.SetActive(true);
        }
    }

    /// <summary>
    /// curP3G records the visible group so EndDrag can put a dragged slot back into it.
    /// </summary>
    public void ShowPanel3Group(int n)
    {
        if (n == 0)
        {
            curP3G = panel3G1;

            panel3G1.SetActive(true);
            panel3G2.SetActive(false);

            p3BtnUp.SetActive(false);
            p3BtnDown.SetActive(true);
        }
        else
        {
            curP3G = panel3G2;

            panel3G2.SetActive(true);
            panel3G1.SetActive(false);

            p3BtnDown.SetActive(false);
            p3BtnUp.SetActive(true);
        }

        BtnClickSnd();
    }

    public void ShowPanelEGroup(int n)
    {
        if (n == 0)
        {
            curPEG = panelEG1;

            panelEG1.SetActive(true);
            panelEG2.SetActive(false);

            pEBtnUp.SetActive(false);
            pEBtnDown.SetActive(true);
        }
        else
        {
            curPEG = panelEG2;

            panelEG2.SetActive(true);
            panelEG1.SetActive(false);

            pEBtnDown.SetActive(false);
            pEBtnUp.SetActive(true);
        }

        BtnClickSnd();
    }

    /// <summary>
    /// Same paging as ShowPanel2Content but with a second-page offset of 470.
    /// </summary>
    public void ShowPanel3Content(int n)
    {
        if (n == 0)
        {
            panel3Content.anchoredPosition = new Vector2(panel3Content.anchoredPosition.x, 0);

            p3BtnUp.SetActive(false);
            p3BtnDown.SetActive(true);
        }
        else
        {
            panel3Content.anchoredPosition = new Vector2(panel3Content.anchoredPosition.x, 470);

            p3BtnDown.SetActive(false);
            p3BtnUp.SetActive(true);
        }
    }

    /// <summary>
    /// The dragged slot is moved under the model while it follows the pointer.
    /// </summary>
    public void BeginDrag(GameObject obj)
    {
        if (curN != 0)
        {
            dragable = true;
        }
        else
        {
            dragable2 = true;
        }
        curObj = obj;
        // EndDrag restores this position and this place among the siblings after the drop.
        startPos = obj.transform.position;
        siblingIndex = obj.transform.GetSiblingIndex();
        curObj.transform.SetParent(model.transform);
    }

    /// <summary>
    /// Both flags lead to the same move: the pointer is projected into world space 100 units in
    /// front of the camera.
    /// </summary>
    public void OnDrag()
    {
        if (dragable)
        {
            curObj.transform.position = myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
        }
        else if (dragable2)
        {
            curObj.transform.position = myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
        }
    }

    /// <summary>
    /// The slot returns to its container and sibling index before the hit test, so the panel layout
    /// is restored whether or not the drop lands.
    /// </summary>
    public void EndDrag()
    {
        if (isScrollAvailable)
        {
            curObj.transform.SetParent(panel3Content.transform);
        }
        else if (curN != 0)
        {
            curObj.transform.SetParent(curP3G.transform);
        }
        else
        {
            curObj.transform.SetParent(curPEG.transform);
        }
        curObj.transform.SetSiblingIndex(siblingIndex);

        if (dragable || dragable2)
        {
            dragable = dragable2 = false;


            // The slot's name must be a sprite index, as set by ShowPanel3Parts or ShowPanelE.
            int spriteLoc = int.Parse(curObj.name);


            StopSounds();

            float dist = Vector3.Distance(modelParts[curPartID].transform.position, curObj.transform.position);
            if (dist < hitValue)
            {
                modelParts[curPartID].GetComponent<Image>().sprite = modelPropsSpr[spriteLoc];
                // Parts 0 and 1 exclude each other: dropping on one hides the other, while any
                // other category just shows its own part.
                if (curN == 0)
                {
                    modelParts[curPartID].SetActive(true);
                    modelParts[1].SetActive(false);
                }
                else if (curN == 1)
                {
                    modelParts[curPartID].SetActive(true);
                    modelParts[0].SetActive(false);
                }
                else
                {
                    modelParts[curPartID].SetActive(true);
                }

                particles[0].transform.position = modelParts[curPartID].transform.position;
                particles[0].gameObject.SetActive(false);
                particles[0].gameObject.SetActive(true);
                particles[0].Play();
                RevealSnd();
                LevelEndCheck();
            }
            
            // The slot always goes back to where the drag began, hit or miss.
            curObj.transform.position = startPos;
        }
    }

    /// <summary>
    /// Acts only while category 0 is current. It points panel3PropsImg at panelE's slots, taking
    /// the first pEG1ChildCount from panelEG1 and the rest from panelEG2, then fills them with
    /// sprites from index 0 and names them by index.
    /// </summary>
    public void ShowPanelE(int id)
    {
        if (curN == 0)
        {
            curPEG = panelEG1;

            panelE.SetActive(true);
            if (!isOn)
            {
                isOn = true;
                panelE.GetComponent<Animator>().Play("panelEIn");
            }

            for (int i = 0; i < panel3PropsImg.Length; i++)
            {
                if (i < pEG1ChildCount)
                {
                    panel3PropsImg[i] = panelEG1.transform.GetChild(i).GetComponent<Image>();
                }
                else
                {
                    panel3PropsImg[i] = panelEG2.transform.GetChild(i - pEG1ChildCount).GetComponent<Image>();
                }
            }

            int firstSprite = curN * panel3PropsImg.Length;
            for (int i = 0; i < panel3PropsImg.Length; i++)
            {
                panel3PropsImg[i].sprite = panel3PropsSpr[firstSprite + i];

                RectTransform rect = panel3PropsImg[i].gameObject.GetComponent<RectTransform>();
                Vector3 sprSize = panel3PropsSpr[firstSprite + i].bounds.size;

                if (levelMode == "Girl")
                {
                    SetSpriteSize(rect, sprSize, 40);
                }

                panel3PropsImg[i].name = (firstSprite + i).ToString();
            }
        }
    }
  

    /// <summary>
    /// Marks the current part done and counts the marks; with three parts, the third distinct part
    /// hit calls LevelDone, and hitting the same part again changes nothing.
    /// </summary>
    void LevelEndCheck()
    {
        noOfPartCompleted = 0;
        isPartsCompleted[curPartID] = true;
        for (int i = 0; i < isPartsCompleted.Length; i++)
        {
            if (isPartsCompleted[i])
            {
                noOfPartCompleted++;
            }
        }
        if (noOfPartCompleted >= isPartsCompleted.Length)
        {
            LevelDone();
        }
    }

    /// <summary>
    /// Each sound helper checks for the AudioManager found by GetAudioManager, so calls made before
    /// it is found are dropped silently.
    /// </summary>
    void PlayThisAtOnce(int n)
    {
        if (audioMngr != null)
        {
            audioMngr.PlayAtOnce(n);
        }
    }

    void StopSounds()
    {
        if (audioMngr != null)
        {
            audioMngr.StopSounds();
        }
    }

    void BtnClickSnd()
    {
        if (audioMngr != null)
        {
            audioMngr.btnClickSrc.Play();
        }
    }

    void RevealSnd()
    {
        if (audioMngr != null)
        {
            audioMngr.revealSrc.Play();
        }
    }

    /// <summary>
    /// Finds the audio object by the "Player" tag; if none exists, audioMngr stays null and the
    /// game runs without sound.
    /// </summary>
    void GetAudioManager()
    {
        GameObject gMngr = GameObject.FindGameObjectWithTag("Player");
        if (gMngr != null)
        {
            audioMngr = gMngr.GetComponent<AudioManager>();
        }
    }

    /// <summary>
    /// Gathers the slot Images in panel order, the scroll content's children in scroll mode or the
    /// two groups' children otherwise, so slot i matches sprite offset i in ShowPanel3Parts.
    /// </summary>
    void LevelInitiate()
    {
        if (isScrollAvailable)
        {
            panel3PropsImg = new Image[p3ContentChildCount];
            for (int i = 0; i < panel3PropsImg.Length; i++)
            {
                panel3PropsImg[i] = panel3Content.transform.GetChild(i).GetComponent<Image>();
            }
        }
        else
        {
            panel3PropsImg = new Image[p3G1ChildCount + p3G2ChildCount];
            for (int i = 0; i < panel3PropsImg.Length; i++)
            {
                if (i < p3G1ChildCount)
                {
                    panel3PropsImg[i] = panel3G1.transform.GetChild(i).GetComponent<Image>();
                }
                else
                {
                    panel3PropsImg[i] = panel3G2.transform.GetChild(i - p3G1ChildCount).GetComponent<Image>();
                }
            }
        }
        panel3Props = (Image[])panel3PropsImg.Clone();

        // Moves the reward buttons' parent into whichever panel is in use before they are
        // collected.
        if (isScrollAvailable)
        {
            rewardBtnsParent.transform.SetParent(panel3S.transform);
        }
        else
        {
            rewardBtnsParent.transform.SetParent(panel3.transform);
        }
        rewardBtns = new GameObject[rewardBtnsParent.transform.childCount];
        for (int i = 0; i < rewardBtns.Length; i++)
        {
            rewardBtns[i] = rewardBtnsParent.transform.GetChild(i).gameObject;
        }

        // Empty panel sprites fall back to the model sprite at the same index, so panel3PropsSpr
        // must be at least as long as modelPropsSpr.
        for (int i = 0; i < modelPropsSpr.Length; i++)
        {
            if (panel3PropsSpr[i] == null)
            {
                panel3PropsSpr[i] = modelPropsSpr[i];
            }
        }
    }

    void LevelDone()
    {
        print("Level Done");
        doneBtn.SetActive(true);
    }

    /// <summary>
    /// Swaps the done button for the next button and plays the reverse animations of both panels.
    /// </summary>
    public void LevelFinished()
    {
        doneBtn.SetActive(false);
        nextBtn.SetActive(true);

        panel2.GetComponent<Animator>().Play("Pane2AnimR");
        panel3.GetComponent<Animator>().Play("Pane3AnimR");

        BtnClickSnd();
    }
}
