/*
 * Runs one sewing level per dress mode. The mode's garment is shown, then a needle and a thread
 * are dragged in from the panel's two groups. A press on the machine then sews until the finished
 * garment replaces the plain one. Each data row gives the mode, character, sewing time, which next
 * button should show and the dress mode afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StitchLevelTests : Scene
{
	[Theory]
	[InlineData(1, 0, 8.1f, 0, 1)]
	[InlineData(2, 2, 4.533f, 2, 3)]
	[InlineData(3, 2, 3.766f, 1, 3)]
	public void TheGarmentIsSewnWithTheChosenNeedleAndThread(int mode, int charNo, float sewing, int next, int modeAfter)
	{
		commonVar.DressMode = mode;
		commonVar.charNo = charNo;
		// The colour choices pick the sprites checked below: cloth and shirt use index 1 and pant
		// uses index 2.
		commonVar.colorNo = 1;
		commonVar.colorNo2 = 2;
		StitchLevel s = Make("StitchLevel").AddComponent<StitchLevel>();
		s.cloth1 = Ui("cloth1", false); s.cloth2 = Ui("cloth2", false);
		s.shirt = Ui("shirt", false); s.shirt2 = Ui("shirt2", false);
		s.pant = Ui("pant", false); s.pant2 = Ui("pant2", false);
		s.mark = Ui("mark"); s.mark2 = Ui("mark2"); s.mark3 = Ui("mark3"); s.mark4 = Ui("mark4"); s.mark5 = Ui("mark5"); s.mark6 = Ui("mark6");
		s.needle = Ui("needle", false); s.thread = Ui("thread", false);
		s.panel = Ui("panel"); s.G1 = Ui("G1"); s.G2 = Ui("G2", false, s.panel);
		s.myCamera = MainCamera(); s.hand = Ui("hand"); s.machine = Ui("machine"); s.machineFull = Ui("machineFull");
		s.needleSp = Sprites(3); s.threadSp = Sprites(3); s.clothSp = Sprites(3); s.pantSp = Sprites(3); s.shirtSp = Sprites(3);
		s.nextBtn = Uis("nextBtn", 3);
		s.threadColor = new Color32[] { new Color32(255, 0, 0, 255), new Color32(0, 255, 0, 255), new Color32(0, 0, 255, 255) };
		s.particle = Particle("particle"); s.flower1 = Particle("flower1"); s.flower2 = Particle("flower2");
		// Dropping the item named "2" picks needleSp[1], and "3" picks threadSp[2], one below each
		// name.
		GameObject needle2 = Ui("2", true, s.G1), thread3 = Ui("3", true, s.G2);
		Audio();
		// Runs 0.4 seconds so the level has shown its garment before any drag.
		Player.Run(0.4f);
		GameObject garment = mode == 1 ? s.cloth1 : mode == 2 ? s.shirt : s.pant;
		GameObject finished = mode == 1 ? s.cloth2 : mode == 2 ? s.shirt2 : s.pant2;
		Assert.True(garment.activeSelf);
		Assert.Same(s.clothSp[1], s.cloth1.GetComponent<Image>().sprite);
		Assert.Same(s.shirtSp[1], s.shirt.GetComponent<Image>().sprite);
		Assert.Same(s.pantSp[2], s.pant.GetComponent<Image>().sprite);

		s.BeginDrag(needle2);
		Drag(300, 300);
		s.onDrag();
		s.EndDrag();
		Assert.Same(s.needleSp[1], s.needle.GetComponent<Image>().sprite);
		Assert.True(s.needle.activeSelf);
		Assert.False(s.G1.activeSelf);
		Assert.True(s.G2.activeSelf);
		// After the needle drop, the dragged item sits at the origin and the particle system has
		// emitted 30 particles.
		Assert.Equal(Vector3.zero, needle2.transform.position);
		Assert.Equal(30, s.particle.particleCount);

		s.BeginDrag(thread3);
		s.onDrag();
		s.EndDrag();
		Assert.Same(s.threadSp[2], s.thread.GetComponent<Image>().sprite);
		Assert.False(s.panel.activeSelf);
		// The thread colour at index 2 tints mark4 once the thread is placed.
		Assert.Equal(s.threadColor[2], s.mark4.GetComponent<Image>().color);
		Assert.True(s.hand.activeSelf);

		s.BeginDrag(s.machine);
		s.EndDrag();
		Assert.True(s.machine.GetComponent<Animator>().enabled);
		Assert.True(garment.GetComponent<Animator>().enabled);
		// Sewing ends within 0.1 seconds of the row's time, for example 8.1 seconds in mode 1. The
		// finished garment then replaces the plain one, the machine animation stops and flower1
		// plays.
		Player.Run(sewing - 0.1f);
		Assert.False(finished.activeSelf);
		Player.Run(0.2f);
		Assert.True(finished.activeSelf);
		Assert.False(garment.activeSelf);
		Assert.False(s.machineFull.activeSelf);
		Assert.False(s.machine.GetComponent<Animator>().enabled);
		Assert.True(s.flower1.isPlaying);
		Assert.Equal(modeAfter, commonVar.DressMode);
		for (int i = 0; i < 3; i++) { Assert.Equal(i == next, s.nextBtn[i].activeSelf); }
		// A second press on the machine after sewing changes no next button, even after another
		// full sewing time.
		s.BeginDrag(s.machine);
		s.EndDrag();
		Player.Run(sewing);
		for (int i = 0; i < 3; i++) { Assert.Equal(i == next, s.nextBtn[i].activeSelf); }
	}
}
