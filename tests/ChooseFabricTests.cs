/*
 * Tests the fabric screen. A colour choice sets the sprites, the tape is dragged into place, two
 * lines are marked, and the cloth is cut along each line. Stroke is the shared drag gesture used
 * for both the marker and the scissors, and Build's 0.4 s gives the scene time to start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChooseFabricTests : Scene
{
	ChooseFabric Build()
	{
		ChooseFabric s = Make("ChooseFabric").AddComponent<ChooseFabric>();
		s.fabricFull = Ui("fabricFull", false);
		s.next = Ui("next", false);
		s.btnSet = Ui("btnSet");
		s.scissor = Ui("scissor");
		s.tape = Ui("tape");
		s.marker = Ui("marker");
		s.tape2 = Ui("tape2", false);
		s.cloth1 = Ui("cloth1");
		s.cloth2 = Ui("cloth2", false);
		s.cloth3 = Ui("cloth3", false);
		s.dragItems = Ui("dragItems", false);
		s.myCamera = MainCamera();
		s.high1 = Ui("high1", false);
		s.high2 = Ui("high2", false);
		s.line1 = Ui("line1", false);
		s.line2 = Ui("line2", false);
		s.markerD = Ui("markerD", false);
		s.scissorD = Ui("scissorD", false);
		s.tapeH = Ui("tapeH", false);
		s.moreBtn = Ui("moreBtn", false);
		s.cloth3E = Ui("cloth3E", false);
		s.cloth1E = Ui("cloth1E", false);
		s.cut1 = Ui("cut1", false);
		s.cut2 = Ui("cut2", false);
		s.Ar = Uis("Ar", 3);
		s.nextBtn = Uis("nextBtn", 2);
		s.title = Uis("title", 2);
		s.cutPart = new ParticleSystem[] { Particle("cutPart0"), Particle("cutPart1") };
		s.cutPart[0].gameObject.SetActive(false);
		s.cutPart[1].gameObject.SetActive(false);
		s.flower1 = Particle("flower1");
		s.flower2 = Particle("flower2");
		s.fabFullSp = Sprites(4);
		s.cloth1Sp = Sprites(4);
		s.cloth2Sp = Sprites(4);
		s.cloth3Sp = Sprites(4);
		Audio();
		Player.Run(0.4f);
		return s;
	}

	/// <summary>
	/// The pointer starts at the origin and moves length units along x. The last test shows that 20
	/// units draws nothing and 21 does.
	/// </summary>
	static void Stroke(ChooseFabric s, GameObject line, GameObject pen, float length)
	{
		Drag(0, 0);
		s.startDragPos(line);
		Drag(length, 0);
		s.dragPos(pen);
		s.endDragPos();
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(2, 1)]
	public void TheFabricIsChosenTapedMarkedAndCutInTwo(int charNo, int next)
	{
		// Character 0 ends on nextBtn[0] and character 2 on nextBtn[1], as set by the next
		// argument.
		commonVar.charNo = charNo;
		commonVar.DressMode = 1;
		ChooseFabric s = Build();
		s.chooseColor(2);
		Assert.True(s.next.activeSelf);
		// chooseColor(2) takes index 2 from each sprite array and stores it in colorNo.
		Assert.Same(s.cloth1Sp[2], s.cloth1.GetComponent<Image>().sprite);
		Assert.Same(s.cloth3Sp[2], s.cloth3E.GetComponent<Image>().sprite);
		Assert.Same(s.fabFullSp[2], s.fabricFull.GetComponent<Image>().sprite);
		Assert.Equal(2, commonVar.colorNo);
		Player.Run(0.6f);
		Assert.Equal(Vector3.one, s.fabricFull.transform.localScale);

		s.nextMode();
		Assert.True(s.dragItems.activeSelf);
		Assert.True(s.Ar[0].activeSelf);
		Assert.False(s.btnSet.activeSelf);
		s.beginDragObj(s.tape);
		Drag(300, 200);
		s.onDragObj();
		// The dragged tape follows the pointer and keeps z 100.
		Assert.Equal(new Vector3(300, 200, 100), s.tape.transform.position);
		s.endDragObj();
		Assert.True(s.tapeH.activeSelf);
		Assert.False(s.tape.activeSelf);
		// Releasing the tape hides it, resets it to the origin and shows the placed tape (tapeH).
		Assert.Equal(Vector3.zero, s.tape.transform.position);
		Player.Run(1.4f);
		// The second arrow appears between 1.4 s and 1.6 s after the tape is placed.
		Assert.False(s.Ar[1].activeSelf);
		Player.Run(0.2f);
		Assert.True(s.Ar[1].activeSelf);
		Assert.True(s.marker.GetComponent<CanvasGroup>().interactable);

		s.markerOpen();
		Assert.True(s.high1.activeSelf);
		Assert.True(s.title[0].activeSelf);
		Stroke(s, s.high1, s.markerD, 40);
		Assert.False(s.high1.activeSelf);
		Assert.True(s.line1.activeSelf);
		// The first marker stroke draws line1 and offers high2, and the second stroke draws line2.
		Assert.True(s.high2.activeSelf);
		Stroke(s, s.high2, s.markerD, 40);
		Assert.True(s.line2.activeSelf);
		Assert.True(s.Ar[2].activeSelf);
		Assert.False(s.title[0].activeSelf);

		s.ScissorOpen();
		Assert.True(s.title[1].activeSelf);
		Assert.True(s.line1.GetComponent<Animator>().enabled);
		Stroke(s, s.line1, s.scissorD, 40);
		Assert.True(s.cut1.activeSelf);
		Assert.True(s.cutPart[0].gameObject.activeSelf);
		// Stroking line1 again does not start the second cut: cutPart[1] is still inactive after
		// 1.7 s.
		Stroke(s, s.line1, s.scissorD, 40);
		Player.Run(1.7f);
		Assert.False(s.cut1.activeSelf);
		Assert.False(s.cutPart[0].gameObject.activeSelf);
		Assert.False(s.cutPart[1].gameObject.activeSelf);
		Assert.False(s.cloth1.activeSelf);
		Assert.True(s.cloth1E.activeSelf);
		Assert.True(s.cloth2.activeSelf);
		// The more button waits until both cuts are done.
		Assert.False(s.moreBtn.activeSelf);

		Stroke(s, s.line2, s.scissorD, 40);
		Assert.True(s.cutPart[1].gameObject.activeSelf);
		Player.Run(1.7f);
		Assert.True(s.cloth3E.activeSelf);
		Assert.False(s.cloth3.activeSelf);
		Assert.True(s.flower1.isPlaying);
		Assert.True(s.moreBtn.activeSelf);
		Assert.False(s.dragItems.activeSelf);
		Assert.True(s.nextBtn[next].activeSelf);
		Assert.False(s.nextBtn[1 - next].activeSelf);
	}

	[Fact]
	public void ThePantsColourIsKeptApartFromTheDress()
	{
		commonVar.DressMode = 3;
		commonVar.colorNo = 1;
		ChooseFabric s = Build();
		s.chooseColor(3);
		// In DressMode 3 the choice goes to colorNo2, and the colorNo set above stays at 1.
		Assert.Equal(3, commonVar.colorNo2);
		Assert.Equal(1, commonVar.colorNo);
	}

	[Fact]
	public void AStrokeOfTwentyPixelsOrLessDrawsNothing()
	{
		ChooseFabric s = Build();
		s.markerOpen();
		Stroke(s, s.high1, s.markerD, 20);
		Assert.True(s.high1.activeSelf);
		Assert.False(s.line1.activeSelf);
		Assert.False(s.high2.activeSelf);
		Stroke(s, s.high1, s.markerD, 21);
		Assert.True(s.line1.activeSelf);
		Assert.True(s.high2.activeSelf);
	}
}
