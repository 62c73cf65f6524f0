/*
 * Drives DressupManager through a dress-up level built in code. Build wires every panel, prop
 * group, lock button, model part and sprite list that the manager reads, then runs the player so
 * the manager's start-up sees them all. The tests then call the manager's panel, drag, reward and
 * finish methods directly. They check active states, sprites, animator states and the progress
 * string saved under the "Girl" key. DressWith performs one whole drag of a prop onto a model part
 * by moving the mouse between BeginDrag and EndDrag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressupManagerTests : Scene
{
	DressupManager d;
	GameObject[] locks;

	/// <summary>
	/// scroll chooses the scroll layout (panel2S, panel3S, panel3Content). ads makes the ad handler
	/// and analytics manager and gives the manager a VideoAdsManager, which makes rewards go
	/// through popup 0.
	/// </summary>
	void Build(bool scroll, bool ads)
	{
		// Ads runs the player once, and that run would also start any component made before it, so
		// it comes before the DressupManager exists.
		if (ads) { Ads(); }
		d = Make("DressupManager").AddComponent<DressupManager>();
		d.levelMode = "Girl";
		d.myCamera = MainCamera().GetComponent<Camera>();
		d.model = Ui("model");
		d.panel2 = Ui("panel2"); d.panel2S = Ui("panel2S"); d.panel3 = Ui("panel3"); d.panel3S = Ui("panel3S", false);
		d.p2BtnUp = Ui("p2Up"); d.p2BtnDown = Ui("p2Down"); d.p3BtnUp = Ui("p3Up"); d.p3BtnDown = Ui("p3Down");
		d.panel2G1 = Ui("panel2G1"); d.panel2G2 = Ui("panel2G2");
		d.panel3G1 = Ui("panel3G1", true, d.panel3); d.panel3G2 = Ui("panel3G2", false, d.panel3);
		d.panelE = Ui("panelE", false); d.panelEG1 = Ui("panelEG1", true, d.panelE); d.panelEG2 = Ui("panelEG2", false, d.panelE);
		d.pEBtnUp = Ui("pEUp"); d.pEBtnDown = Ui("pEDown");
		d.panel2Content = Make("panel2Content").GetComponent<RectTransform>();
		d.panel3Content = Ui("panel3Content", true, d.panel3S).GetComponent<RectTransform>();
		foreach (GameObject group in new[] { d.panel3G1, d.panel3G2, d.panelEG1, d.panelEG2, d.panel3Content.gameObject })
		{
			// The scroll content gets eight props and each other group gets four. Each prop sits
			// 300 below its group and 10 apart from the next, so a lock's position can later be
			// compared with its prop's.
			GameObject[] props = Uis("prop", group == d.panel3Content.gameObject ? 8 : 4, true, group);
			for (int i = 0; i < props.Length; i++) { props[i].transform.localPosition = new Vector3(10 * i, -300, 0); }
		}
		d.doneBtn = Ui("done", false);
		d.nextBtn = Ui("next", false);
		d.rewardBtnsParent = Ui("rewardBtns");
		// Three lock buttons start inactive. The tests expect the manager to rename, reparent and
		// move them, for example locks[2] to RewardBtn4 over prop 4 of part 1.
		locks = Uis("rewardBtn", 3, false, d.rewardBtnsParent);
		if (ads)
		{
			d.videoAdObj = Make("videoAds");
			d.videoAdObj.AddComponent<VideoAdsManager>().dressupMngr = d;
		}
		d.hitValue = 50;
		d.modelParts = Uis("part", 3);
		// Part i sits at x = 100*i, y = 500, which DressWith reaches with x = 100*part + 10, y =
		// 510.
		for (int i = 0; i < 3; i++) { d.modelParts[i].transform.position = new Vector3(100 * i, 500, 100); }
		d.popups = Uis("popup", 2);
		d.particles = new[] { Particle("particle0"), Particle("particle1") };
		d.modelPropsSpr = Sprites(24);
		d.panel3PropsSpr = Sprites(24);
		// The first test expects the manager to fill this empty slot with modelPropsSpr[5].
		d.panel3PropsSpr[5] = null;
		d.rewardIdsStr = "35/124/0";
		d.isRewardAvailable = true;
		d.isScrollAvailable = scroll;
		Audio();
		// Runs the player for 0.4 seconds so the manager starts with every field set.
		Player.Run(0.4f);
	}

	Image Prop(int i) { return d.panel3PropsImg[i]; }

	/// <summary>
	/// The final assertion checks that a dropped prop springs back to where it was picked up.
	/// </summary>
	void DressWith(int prop, int part)
	{
		GameObject item = Prop(prop).gameObject;
		Vector3 start = item.transform.position;
		d.BeginDrag(item);
		Drag(100 * part + 10, 510);
		d.OnDrag();
		d.EndDrag();
		Assert.Equal(start, item.transform.position);
	}

	[Fact]
	public void EveryPartIsDressedFromItsPropsAndTheLevelFinishes()
	{
		Build(false, true);
		Assert.True(d.panel2.activeSelf);
		Assert.False(d.panel2S.activeSelf);
		Assert.Same(d.panel3.transform, d.rewardBtnsParent.transform.parent);
		// With no saved string and no scrolling, the manager shows panel2, hangs the locks under
		// panel3 and saves a progress string of all zeros.
		Assert.Equal("00/000/0", PlayerPrefs.GetString("Girl"));
		Assert.Same(d.modelPropsSpr[5], d.panel3PropsSpr[5]);

		// Each part shifts the sprite index by 8. Part 1, prop 5 gives 8 + 5 = 13, and the Image
		// is also named after that index.
		d.ShowPanel3Parts(1);
		Assert.Same(d.panel3PropsSpr[13], Prop(5).sprite);
		Assert.Equal("13", Prop(5).name);
		Assert.Equal("Pane3Anim", d.panel3.GetComponent<Animator>().state);
		Transform lockOf4 = locks[2].transform;
		Assert.Equal("RewardBtn4", lockOf4.name);
		Assert.True(lockOf4.gameObject.activeSelf);
		Assert.Same(d.panel3G2.transform, lockOf4.parent);
		// In part 1 only prop 0 accepts drags. Prop 4 sits under its lock, and prop 1 is also not
		// interactable.
		Assert.Equal(Prop(4).transform.position, lockOf4.position);
		Assert.False(Prop(4).GetComponent<CanvasGroup>().interactable);
		Assert.False(Prop(1).GetComponent<CanvasGroup>().interactable);
		Assert.True(Prop(0).GetComponent<CanvasGroup>().interactable);
		Image first = Prop(0);
		DressWith(0, 1);
		Assert.Same(d.modelPropsSpr[8], d.modelParts[1].GetComponent<Image>().sprite);

		// Changing part reuses the same Image objects but resets which of them accept drags.
		d.ShowPanel3Parts(2);
		Assert.Same(first, Prop(0));
		Assert.False(first.GetComponent<CanvasGroup>().interactable);
		// Group 1 holds the later props, so prop 7 can be reached: part 2 gives 2*8 + 7 = 23.
		d.ShowPanel3Group(1);
		DressWith(7, 2);
		Assert.Same(d.modelPropsSpr[23], d.modelParts[2].GetComponent<Image>().sprite);
		Assert.True(d.modelParts[2].activeSelf);
		// Done stays hidden while part 0 is still undressed.
		Assert.False(d.doneBtn.activeSelf);

		d.ShowPanel3Parts(0);
		// Panel E shows part 0's props from panelEG1. Dressing part 0 here turns part 1's image
		// off and finally shows the done button.
		d.ShowPanelE(0);
		Assert.True(d.panelE.activeSelf);
		Assert.Equal("panelEIn", d.panelE.GetComponent<Animator>().state);
		Image e2 = Prop(2);
		Assert.Same(d.panelEG1.transform.GetChild(2).GetComponent<Image>(), e2);
		DressWith(2, 0);
		d.ShowPanelE(1);
		Assert.Same(e2, Prop(2));
		Assert.Same(d.modelPropsSpr[2], d.modelParts[0].GetComponent<Image>().sprite);
		Assert.True(d.modelParts[0].activeSelf);
		Assert.False(d.modelParts[1].activeSelf);
		Assert.True(d.doneBtn.activeSelf);

		// Finishing swaps the done button for next and puts panel3 in its reverse state.
		d.LevelFinished();
		Assert.False(d.doneBtn.activeSelf);
		Assert.True(d.nextBtn.activeSelf);
		Assert.Equal("Pane3AnimR", d.panel3.GetComponent<Animator>().state);
	}

	[Fact]
	public void AWatchedVideoUnlocksThePropInItsPartOnly()
	{
		PlayerPrefs.SetString("Girl", "10/000/1");
		Build(false, true);
		d.ShowPanel3Parts(1);
		GameObject lockOf4 = locks[2];
		// With an ads manager, a lock opens popup 0. Playing the video closes it, changes only the
		// last digit of the middle group, frees prop 4 and plays the second particle system.
		d.UnlockReward(lockOf4);
		Assert.True(d.popups[0].activeSelf);
		d.PlayVideoAds();
		Assert.False(d.popups[0].activeSelf);
		Assert.Equal("10/001/1", PlayerPrefs.GetString("Girl"));
		Assert.True(Prop(4).GetComponent<CanvasGroup>().interactable);
		Assert.False(lockOf4.activeSelf);
		Assert.True(d.particles[1].isPlaying);

		// A second unlock via locks[1] sets the digit before it, giving "10/011/1".
		Player.Run(0);
		d.UnlockReward(locks[1]);
		d.PlayVideoAds();
		Assert.Equal("10/011/1", PlayerPrefs.GetString("Girl"));
	}

	[Fact]
	public void WithoutAVideoTheOtherPopupOpensAndWithoutAnAdsManagerTheRewardIsGranted()
	{
		// With no ads manager, the lock opens popup 1, yet PlayVideoAds still writes the reward.
		Build(false, false);
		d.ShowPanel3Parts(1);
		d.UnlockReward(locks[1]);
		Assert.True(d.popups[1].activeSelf);
		d.PlayVideoAds();
		Assert.Equal("00/010/0", PlayerPrefs.GetString("Girl"));
	}

	[Fact]
	public void WithScrollingThePropsAndLocksMoveToTheScrollPanel()
	{
		// With scrolling, panel2S replaces panel2, the locks move under panel3S and the eight
		// Images under panel3Content become the props in child order.
		Build(true, true);
		Assert.True(d.panel2S.activeSelf);
		Assert.False(d.panel2.activeSelf);
		Assert.Same(d.panel3S.transform, d.rewardBtnsParent.transform.parent);
		Assert.Equal(8, d.panel3PropsImg.Length);
		Assert.Same(d.panel3Content.GetChild(7).GetComponent<Image>(), Prop(7));
		d.ShowPanel3Parts(1);
		Assert.Same(d.panel3Content.GetChild(3).GetComponent<Image>(), Prop(3));
		// Part 1, prop 3 gives 8 + 3 = 11 here too.
		DressWith(3, 1);
		Assert.Same(d.modelPropsSpr[11], d.modelParts[1].GetComponent<Image>().sprite);
	}

	[Fact]
	public void TheGroupAndPageButtonsSwitchWhatIsShown()
	{
		Build(false, false);
		d.ShowPanel3Group(1);
		Assert.True(d.panel3G2.activeSelf);
		Assert.False(d.panel3G1.activeSelf);
		Assert.True(d.p3BtnUp.activeSelf);
		Assert.False(d.p3BtnDown.activeSelf);
		d.ShowPanel2Group(1);
		Assert.True(d.panel2G2.activeSelf);
		Assert.False(d.panel2G1.activeSelf);
		d.ShowPanelEGroup(1);
		Assert.True(d.panelEG2.activeSelf);
		Assert.False(d.pEBtnDown.activeSelf);
		// Page 1 of panel 2 moves its content to y 500. Page 1 of panel 3 moves its content to
		// 470, and page 0 returns it to 0. The down button shows only on the first page.
		d.ShowPanel2Content(1);
		Assert.Equal(500, d.panel2Content.anchoredPosition.y);
		Assert.False(d.p2BtnDown.activeSelf);
		d.ShowPanel3Content(1);
		Assert.Equal(470, d.panel3Content.anchoredPosition.y);
		d.ShowPanel3Content(0);
		Assert.Equal(0, d.panel3Content.anchoredPosition.y);
		Assert.True(d.p3BtnDown.activeSelf);
	}
}
