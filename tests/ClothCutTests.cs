/*
 * Tests the cloth-cutting scene in each DressMode. The four tools in dItems clean (0), smooth (1),
 * mark (2) and cut (3), and each stage unlocks the next button. Mode 1 uses the plain line set,
 * mode 2 the S set and mode 3 the P set, with three, three and four lines. Rub counts drags
 * without moving the pointer, while Drop aims at a point.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClothCutTests : Scene
{
	ClothCut s;

	void Build(int mode)
	{
		commonVar.DressMode = mode;
		// Giving the two colours different values lets the sprite checks tell them apart:
		// clothFull uses index 1 in modes 1 and 2 and index 2 in mode 3, while cloth1P always uses
		// colorNo2.
		commonVar.colorNo = 1;
		commonVar.colorNo2 = 2;
		s = Make("ClothCut").AddComponent<ClothCut>();
		s.clothFull = Ui("clothFull");
		s.wrinkle = Ui("wrinkle");
		s.myCamera = MainCamera();
		s.bubb = Ui("bubb");
		// The bubbles start invisible, so the alpha check after rubbing shows how far the cleaning
		// has got.
		s.bubb.GetComponent<CanvasGroup>().alpha = 0;
		s.loader = Ui("loader", false);
		s.slider = Ui("slider", true, s.loader);
		s.nextBtn = Ui("nextBtn", false);
		s.panel = Ui("panel");
		GameObject[] c = Uis("cloth", 3), k = Uis("cut", 3), cP = Uis("clothP", 4), kP = Uis("cutP", 4), cS = Uis("clothS", 3), kS = Uis("cutS", 3);
		s.cloth1 = c[0]; s.cloth2 = c[1]; s.cloth3 = c[2];
		s.cut1 = k[0]; s.cut2 = k[1]; s.cut3 = k[2];
		s.cloth1P = cP[0]; s.cloth2P = cP[1]; s.cloth3P = cP[2]; s.cloth4P = cP[3];
		s.cut1P = kP[0]; s.cut2P = kP[1]; s.cut3P = kP[2]; s.cut4P = kP[3];
		s.cloth1S = cS[0]; s.cloth2S = cS[1]; s.cloth3S = cS[2];
		s.cut1S = kS[0]; s.cut2S = kS[1]; s.cut3S = kS[2];
		s.clothFullSp = Sprites(4); s.wrinkleSp = Sprites(4);
		s.cloth1Sp = Sprites(4); s.cloth2Sp = Sprites(4); s.cloth3Sp = Sprites(4); s.cloth4Sp = Sprites(4);
		s.cut1Sp = Sprites(4); s.cut2Sp = Sprites(4); s.cut3Sp = Sprites(4); s.cut4Sp = Sprites(4);
		s.cloth1PSp = Sprites(4); s.cloth2PSp = Sprites(4); s.cloth3PSp = Sprites(4); s.cloth4PSp = Sprites(4);
		s.cut1PSp = Sprites(4); s.cut2PSp = Sprites(4); s.cut3PSp = Sprites(4); s.cut4PSp = Sprites(4);
		s.cloth1SSp = Sprites(4); s.cloth2SSp = Sprites(4); s.cloth3SSp = Sprites(4);
		s.cut1SSp = Sprites(4); s.cut2SSp = Sprites(4); s.cut3SSp = Sprites(4);
		// Every button starts locked, and Btns[2] and Btns[3] stay hidden until smoothing is done.
		s.Btns = Uis("Btn", 4, true);
		s.Btns[2].SetActive(false);
		s.Btns[3].SetActive(false);
		for (int i = 0; i < 4; i++) { s.Btns[i].GetComponent<CanvasGroup>().interactable = false; }
		s.dItems = new GameObject[] { Ui("1", false), Ui("2", false), Ui("3", false), Ui("4", false) };
		s.high = Lines("high", 3); s.lineMark = Uis("lineMark", 3); s.marker = Uis("marker", 3); s.cut = Uis("cutLine", 3);
		s.highS = Lines("highS", 3); s.lineMarkS = Uis("lineMarkS", 3); s.markerS = Uis("markerS", 3); s.cutS = Uis("cutLineS", 3);
		s.highP = Lines("highP", 4); s.lineMarkP = Uis("lineMarkP", 4); s.markerP = Uis("markerP", 4); s.cutP = Uis("cutLineP", 4);
		s.particle = Particle("particle");
		s.flower1 = Particle("flower1");
		s.flower2 = Particle("flower2");
		Audio();
		Player.Run(0.4f);
	}

	/// <summary>
	/// The lines are placed at x 100, 200, 300 and so on, so each drop can aim at the exact centre
	/// of a line.
	/// </summary>
	static GameObject[] Lines(string name, int count)
	{
		GameObject[] lines = Uis(name, count);
		for (int i = 0; i < count; i++) { lines[i].transform.position = new Vector3(100 + 100 * i, 0, 100); }
		return lines;
	}

	void Rub(int tool, int times)
	{
		s.bDragItem(s.dItems[tool]);
		for (int i = 0; i < times; i++) { s.onDrag(); }
		s.EndDrag();
	}

	void Drop(int tool, Vector3 at)
	{
		s.bDragItem(s.dItems[tool]);
		Drag(at.x, at.y);
		s.onDrag();
		s.EndDrag();
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void TheClothIsCleanedSmoothedMarkedAndCutAlongEveryLine(int mode)
	{
		Build(mode);
		GameObject[] high = mode == 1 ? s.high : mode == 2 ? s.highS : s.highP;
		GameObject[] lineMark = mode == 1 ? s.lineMark : mode == 2 ? s.lineMarkS : s.lineMarkP;
		GameObject[] cut = mode == 1 ? s.cut : mode == 2 ? s.cutS : s.cutP;
		// Each cut replaces the previous stage: stage i is shown and stage i-1 hidden.
		GameObject[] stages = mode == 1 ? new[] { s.cloth1, s.cloth2, s.cloth3 } : mode == 2 ? new[] { s.cloth1S, s.cloth2S, s.cloth3S } : new[] { s.cloth1P, s.cloth2P, s.cloth3P, s.cloth4P };
		Assert.Same(s.clothFullSp[mode == 3 ? 2 : 1], s.clothFull.GetComponent<Image>().sprite);
		Assert.Same(s.cloth1Sp[1], s.cloth1.GetComponent<Image>().sprite);
		Assert.Same(s.cloth1PSp[2], s.cloth1P.GetComponent<Image>().sprite);
		Assert.True(s.Btns[0].GetComponent<CanvasGroup>().interactable);

		s.showDItems(0);
		Rub(0, 300);
		// After 300 drags the bubbles are at about 0.9 alpha and the next button is still locked.
		// Another 40 drags finish the cleaning.
		Assert.InRange(s.bubb.GetComponent<CanvasGroup>().alpha, 0.85f, 0.95f);
		Assert.False(s.Btns[1].GetComponent<CanvasGroup>().interactable);
		Rub(0, 40);
		Assert.True(s.Btns[1].GetComponent<CanvasGroup>().interactable);
		Assert.True(s.slider.transform.localScale.x >= 1);
		Assert.False(s.dItems[0].activeSelf);

		s.showDItems(1);
		Rub(1, 340);
		// 340 drags are enough to clear the wrinkles, which swaps Btns[0] for Btns[2] and Btns[3].
		Assert.True(s.wrinkle.GetComponent<CanvasGroup>().alpha <= 0);
		Assert.False(s.Btns[0].activeSelf);
		Assert.True(s.Btns[2].activeSelf);
		Assert.True(s.Btns[3].activeSelf);
		Assert.True(s.Btns[2].GetComponent<CanvasGroup>().interactable);

		s.showDItems(2);
		for (int i = 0; i < high.Length; i++)
		{
			Assert.True(high[i].activeSelf);
			Drop(2, high[i].transform.position);
			Assert.False(high[i].activeSelf);
			Assert.True(lineMark[i].activeSelf);
			// The test waits 2.1 s after each mark before aiming at the next line.
			Player.Run(2.1f);
		}
		Assert.False(s.dItems[2].activeSelf);
		Assert.True(s.Btns[3].GetComponent<CanvasGroup>().interactable);

		s.showDItems(3);
		for (int i = 0; i < high.Length; i++)
		{
			Assert.True(high[i].activeSelf);
			Drop(3, high[i].transform.position);
			Assert.True(cut[i].activeSelf);
			// After 2.3 s the cut and mark of that line are gone and its stage is shown. nextBtn
			// appears only after the last line.
			Player.Run(2.3f);
			Assert.False(cut[i].activeSelf);
			Assert.False(lineMark[i].activeSelf);
			Assert.True(stages[i].activeSelf);
			Assert.False(s.clothFull.activeSelf);
			if (i > 0) { Assert.False(stages[i - 1].activeSelf); }
			Assert.Equal(i == high.Length - 1, s.nextBtn.activeSelf);
		}
		Assert.False(s.panel.activeSelf);
		Assert.True(s.flower1.isPlaying);
	}

	[Fact]
	public void AMarkerDroppedThreeUnitsAwayLeavesTheLineAsItWas()
	{
		Build(1);
		s.showDItems(2);
		// A drop 3 units off the line misses and the marker goes back to the origin, while 2.9
		// units off still marks the line.
		Drop(2, s.high[0].transform.position + new Vector3(3, 0, 0));
		Assert.True(s.high[0].activeSelf);
		Assert.False(s.lineMark[0].activeSelf);
		Assert.True(s.dItems[2].activeSelf);
		Assert.Equal(Vector3.zero, s.dItems[2].transform.position);
		Drop(2, s.high[0].transform.position + new Vector3(2.9f, 0, 0));
		Assert.True(s.lineMark[0].activeSelf);
	}
}
