/*
 * Tests the dress-up screen. The model is built from the shared choices, items are dropped on
 * seven part slots, one-piece outfits hide the slots they cover, slots page through locked and
 * unlocked items, and rewarded videos unlock items. Item and Dress create a slot item and drop it
 * on its part. The stored "GirlDress" string marks which items are unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressupManager1Tests : Scene
{
	DressupManager1 s;
	Camera cam;

	void Build(string levelMode)
	{
		commonVar.charNo = 2;
		commonVar.dressNo = 2;
		commonVar.colorNo = 3;
		commonVar.pantNo = 1;
		// With these choices the test expects the model to wear dress[19] and, for the boy,
		// dress2[12].
		commonVar.colorNo2 = 4;
		Ads();
		cam = MainCamera().GetComponent<Camera>();
		s = Make("DressupManager1").AddComponent<DressupManager1>();
		s.levelMode = levelMode;
		s.myCamera = cam;
		s.body = Ui("body");
		s.bodySp = Sprites(4);
		s.hairFinal = Uis("hair", 4);
		s.eyeFinal = Uis("eye", 4);
		s.dress = Sprites(24);
		s.dress2 = Sprites(24);
		s.modelParts = Uis("part", 7);
		// Part i sits at x 100·i, y 500. Dress drops ten units off in both x and y, and that still
		// counts.
		for (int i = 0; i < 7; i++) { s.modelParts[i].transform.position = new Vector3(100 * i, 500, 100); }
		s.panel2 = Ui("panel2");
		s.panel3 = Ui("panel3", false);
		s.p3BtnUp = Ui("up");
		s.p3BtnDown = Ui("down");
		s.doneBtn = Ui("done", false);
		s.nextBtn = Ui("next", false);
		s.ad = Ui("ad", false);
		s.adPop1 = Ui("adPop1", false);
		s.adPop2 = Ui("adPop2", false);
		s.panelE = Ui("panelE", false);
		s.panelEG1 = Ui("panelEG1", true, s.panelE);
		s.panelEG2 = Ui("panelEG2", true, s.panelE);
		s.cap = Ui("cap", false);
		s.hand = Ui("hand", false);
		s.parentObj = Make("parentObj").transform;
		s.partcle = Particle("partcle");
		s.flower1 = Particle("flower1");
		s.flower2 = Particle("flower2");
		s.rewardPart = Particle("rewardPart");
		s.hitAmnt = 50;
		s.finalCheckAry = new int[7];
		s.Panel3Parts = Uis("slot", 7);
		// Each of the seven slots gets six inactive pages for BtnClickUp and BtnClickDown to move
		// through.
		foreach (GameObject slot in s.Panel3Parts) { Uis("page", 6, false, slot); }
		s.rewardBtns = Uis("reward", 13);
		s.curRewardingBtns = Uis("item", 13);
		s.btnsE = Uis("btnE", 8);
		s.props0Sprs = Sprites(12); s.props1Sprs = Sprites(12); s.props2Sprs = Sprites(12); s.props3Sprs = Sprites(12);
		s.props4Sprs = Sprites(12); s.props5Sprs = Sprites(12); s.props6Sprs = Sprites(12);
		s.caps = Sprites(12);
		s.objs = Uis("prefab", 4);
		Audio();
		Player.Run(0.4f);
	}

	ItemManager Item(int id)
	{
		// The item goes into the slot that is open now (curN), at local (10, 20), and Run(0) lets
		// it start.
		ItemManager item = Ui("item", true, s.Panel3Parts[s.curN]).AddComponent<ItemManager>();
		item.transform.localPosition = new Vector3(10, 20, 0);
		item.myID = id;
		item.myCamera = cam;
		Player.Run(0);
		return item;
	}

	void Dress(int slot, int id)
	{
		s.ShowPanel3Parts(slot);
		ItemManager item = Item(id);
		s.BeginDrag(item.gameObject);
		Drag(100 * slot + 10, 510);
		s.OnDrag();
		s.EndDrag();
		// After the drop the dragged item returns to its place in the slot.
		Assert.Equal(new Vector3(10, 20, 0), item.transform.localPosition);
	}

	[Fact]
	public void TheGirlIsDressedInEverySlotAndFinishes()
	{
		Build("Girl");
		Assert.Same(s.bodySp[2], s.body.GetComponent<Image>().sprite);
		Assert.True(s.hairFinal[2].activeSelf);
		Assert.True(s.eyeFinal[2].activeSelf);
		Assert.Same(s.dress[19], s.modelParts[0].GetComponent<Image>().sprite);
		Assert.Same(s.dress[19], commonVar.dressSp[0]);
		Assert.True(s.modelParts[0].activeSelf);

		// The done button appears only once all seven slots are dressed.
		for (int slot = 0; slot < 7; slot++)
		{
			Assert.False(s.doneBtn.activeSelf);
			Dress(slot, 3);
		}
		Assert.True(s.doneBtn.activeSelf);
		Assert.Same(s.props5Sprs[3], s.modelParts[5].GetComponent<Image>().sprite);
		Assert.Same(s.props6Sprs[3], s.modelParts[6].GetComponent<Image>().sprite);

		// Finishing shows next and the ad button and slides panel2 out.
		s.FromDone();
		Assert.False(s.doneBtn.activeSelf);
		Assert.True(s.nextBtn.activeSelf);
		Assert.True(s.ad.activeSelf);
		Assert.Equal("Pane2AnimR", s.panel2.GetComponent<Animator>().state);
		Assert.True(s.flower1.isPlaying);
	}

	[Fact]
	public void AGirlsOnePieceHidesTheSlotsItCoversUntilADressIsPutBackOn()
	{
		Build("Girl");
		Dress(2, 1);
		Dress(1, 5);
		// Item 5 in slot 1 shows the cap with caps[5] and hides parts 0, 2, 4 and 6.
		Assert.True(s.cap.activeSelf);
		Assert.Same(s.caps[5], s.cap.GetComponent<Image>().sprite);
		Assert.Same(s.props1Sprs[5], s.modelParts[1].GetComponent<Image>().sprite);
		foreach (int covered in new[] { 0, 2, 4, 6 }) { Assert.False(s.modelParts[covered].activeSelf); }
		Dress(4, 1);
		// A part dressed while the one-piece covers it stays hidden.
		Assert.False(s.modelParts[4].activeSelf);

		Dress(0, 2);
		Assert.False(s.cap.activeSelf);
		Assert.False(s.modelParts[1].activeSelf);
		Assert.True(s.modelParts[0].activeSelf);
		Assert.True(s.modelParts[2].activeSelf);
		Assert.True(s.modelParts[4].activeSelf);
		// A dress in slot 0 removes the one-piece: parts 0, 2 and 4 come back, while part 6, never
		// dressed here, stays hidden.
		Assert.False(s.modelParts[6].activeSelf);
	}

	[Fact]
	public void TheBoyWearsTheShirtAndPantsMadeAndHisOnePieceCoversThem()
	{
		Build("Boy");
		Assert.Same(s.dress[19], s.modelParts[0].GetComponent<Image>().sprite);
		Assert.Same(s.dress2[12], s.modelParts[1].GetComponent<Image>().sprite);
		Assert.Same(s.dress[19], commonVar.dressSp[1]);
		Assert.True(s.modelParts[1].activeSelf);

		// The boy works the other way round: item 4 in slot 2 hides parts 0 and 1, and item 4 in
		// slot 1 brings them back and hides slot 2.
		Dress(2, 4);
		Assert.True(s.modelParts[2].activeSelf);
		Assert.False(s.modelParts[0].activeSelf);
		Assert.False(s.modelParts[1].activeSelf);
		Dress(1, 4);
		Assert.False(s.modelParts[2].activeSelf);
		Assert.True(s.modelParts[0].activeSelf);
		Assert.True(s.modelParts[1].activeSelf);
	}

	[Fact]
	public void ASlotOpensAtItsFirstPageWithItsLockedItemsAndPagesThrough()
	{
		Build("Girl");
		// Each character of the string is one item, and '1' means unlocked. Item 0 has its reward
		// button hidden and can be used, while item 1 shows its reward button and is locked.
		PlayerPrefs.SetString("GirlDress", "1010000000000");
		s.ShowPanel3Parts(1);
		Transform slot = s.Panel3Parts[1].transform;
		Assert.True(s.Panel3Parts[1].activeSelf);
		Assert.True(slot.GetChild(0).gameObject.activeSelf);
		Assert.False(s.p3BtnUp.activeSelf);
		Assert.False(s.rewardBtns[0].activeSelf);
		Assert.True(s.curRewardingBtns[0].GetComponent<CanvasGroup>().interactable);
		Assert.True(s.rewardBtns[1].activeSelf);
		Assert.False(s.curRewardingBtns[1].GetComponent<CanvasGroup>().interactable);

		for (int page = 1; page <= 5; page++)
		{
			Assert.True(s.p3BtnDown.activeSelf);
			s.BtnClickDown();
			Assert.True(slot.GetChild(page).gameObject.activeSelf);
			Assert.False(slot.GetChild(page - 1).gameObject.activeSelf);
		}
		// On the sixth page the down button hides, and after paging back to the first page the up
		// button hides.
		Assert.False(s.p3BtnDown.activeSelf);
		Assert.True(s.p3BtnUp.activeSelf);
		for (int page = 4; page >= 0; page--) { s.BtnClickUp(); }
		Assert.True(slot.GetChild(0).gameObject.activeSelf);
		Assert.False(s.p3BtnUp.activeSelf);
		Assert.True(s.p3BtnDown.activeSelf);

		s.BtnClickDown();
		s.BtnClickDown();
		s.ShowPanel3Parts(3);
		s.ShowPanel3Parts(1);
		// Opening a slot again starts it at page 0.
		for (int page = 1; page <= 5; page++) { Assert.False(slot.GetChild(page).gameObject.activeSelf); }
	}

	[Fact]
	public void PanelEShowsABlockOfEightDressesForTheSlot()
	{
		Build("Boy");
		s.ShowPanel3Parts(1);
		s.showPanelE(2);
		Assert.True(s.panelE.activeSelf);
		Assert.Equal("panelEIn", s.panelE.GetComponent<Animator>().state);
		// Block 2 of eight starts at dress2[16], so button 5 shows dress2[21]. The same sprite is
		// also stored in props1Sprs[5].
		Assert.Same(s.dress2[21], s.btnsE[5].GetComponent<Image>().sprite);
		Assert.Same(s.dress2[21], s.props1Sprs[5]);
		// The button is as wide as the sprite's bounds times 40.
		Assert.Equal(s.dress2[21].bounds.size.x * 40, s.btnsE[5].GetComponent<RectTransform>().sizeDelta.x);
	}

	[Fact]
	public void AWatchedVideoUnlocksTheItemAndSavesIt()
	{
		Build("Girl");
		PlayerPrefs.SetString("GirlDress", "0000000000000");
		s.ShowPanel3Parts(0);
		s.rewardAdClick(Make("4"));
		Assert.True(s.adPop1.activeSelf);
		s.closeAndPlayAd();
		Assert.False(s.adPop1.activeSelf);
		Assert.True(s.curRewardingBtns[4].GetComponent<CanvasGroup>().interactable);
		Assert.False(GameObject.Find("4") != null);
		// The reward takes its item number from the clicked object's name, "4": it unlocks item 4,
		// removes the object and writes '1' at index 4.
		Assert.Equal("0000100000000", PlayerPrefs.GetString("GirlDress"));
		Assert.True(s.rewardPart.isPlaying);
	}

	[Fact]
	public void AFailedFetchLeavesNoVideoSoTheOtherPopupOpensUntilTheFetchAskedAgainAnswers()
	{
		Build("Girl");
		PlayerPrefs.SetString("GirlDress", "0000000000000");
		s.ShowPanel3Parts(0);
		Heyzap.HeyzapAds.FailNextFetch = true;
		s.rewardAdClick(Make("2"));
		s.closeAndPlayAd();
		Player.Run(0);
		s.rewardAdClick(Make("3"));
		// The failed fetch leaves no video, so the next click opens adPop2. That click also
		// fetches again, and after another frame the following click opens adPop1.
		Assert.True(s.adPop2.activeSelf);
		Assert.False(s.adPop1.activeSelf);
		Player.Run(0);
		s.rewardAdClick(Make("3"));
		Assert.True(s.adPop1.activeSelf);
	}

	[Fact]
	public void ADraggedItemFollowsThePointerOverItsSiblingsAndCanBeCopied()
	{
		Build("Girl");
		s.objs[2].GetComponent<Image>().sprite = new Sprite(1.5f, 2);
		ItemManager first = Item(2), second = Item(1);
		Drag(70, 80);
		first.OnDrag();
		Assert.Equal(new Vector3(70, 80, 100), first.transform.position);
		// While dragged, the item follows the pointer and becomes its parent's last child.
		Assert.Same(first.transform, first.transform.parent.GetChild(first.transform.parent.childCount - 1));

		s.CreateGameObject(first.gameObject);
		Transform copy = s.parentObj.GetChild(0);
		Assert.Same(s.objs[2].GetComponent<Image>().sprite, copy.GetComponent<Image>().sprite);
		Assert.Equal(Vector3.one, copy.localScale);
		Assert.Equal(new Vector3(70, 80, 100), copy.position);
		Assert.Equal(180, copy.GetComponent<RectTransform>().sizeDelta.x);
		// The copy takes objs[2]'s sprite (the item's id is 2). Its size works out to 1.5 × 120 =
		// 180 wide and 2 × 120 = 240 high.
		Assert.Equal(240, copy.GetComponent<RectTransform>().sizeDelta.y);
	}
}
