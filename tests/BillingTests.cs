/*
 * Tests the checkout scene for the chosen character. The customer walks in, the shown notes must
 * add up to the displayed price, each note is dropped on the machine, the printed receipt goes
 * into the bag, and the bag is handed over before the customer walks out. DropOn is the shared
 * drag gesture used by every step.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BillingTests : Scene
{
	/// <summary>
	/// Value of the note at each cash index; the test adds up the active ones to check the
	/// displayed price.
	/// </summary>
	static readonly int[] notes = { 50, 20, 10, 5, 2, 1 };
	Billing s;

	void Build(int charNo)
	{
		// The shared charNo and dressSp are set before the component is added, so they are in
		// place when the scene starts.
		commonVar.charNo = charNo;
		commonVar.dressSp = Sprites(2);
		s = Make("Billing").AddComponent<Billing>();
		s.character = Ui("character");
		// The character starts at x -500 and is expected to end at posIn (x 200) and finally at
		// posOut (x 1500).
		s.character.transform.position = new Vector3(-500, 0, 100);
		s.chars = Uis("char", 4, false, s.character);
		s.cash = Uis("cash", 6);
		s.hand = Uis("hand", 3);
		s.posIn = Ui("posIn");
		s.posIn.transform.position = new Vector3(200, 0, 100);
		s.posOut = Ui("posOut");
		s.posOut.transform.position = new Vector3(1500, 0, 100);
		s.eyeG1 = Ui("eyeG1");
		s.cashFull = Ui("cashFull", false);
		s.machine = Ui("machine");
		s.machine.transform.position = new Vector3(500, 0, 100);
		s.printer = Ui("printer", false);
		s.bag1 = Ui("bag1");
		s.bag1.transform.position = new Vector3(600, 100, 100);
		// The bag starts locked. Dropping the receipt on it is what makes it draggable.
		s.bag1.GetComponent<CanvasGroup>().interactable = false;
		s.bag2 = Ui("bag2", false);
		s.sticker1 = Ui("sticker1", false);
		s.nextBtn = Ui("nextBtn", false);
		s.G1 = Ui("G1", false);
		s.G2 = Ui("G2", false);
		s.ad = Ui("ad", false);
		s.more = Ui("more", false);
		s.particle = Particle("particle"); s.flower1 = Particle("flower1"); s.flower2 = Particle("flower2");
		s.disp = Make("disp").AddComponent<Text>();
		MainCamera();
		Audio();
		Player.Run(0);
	}

	/// <summary>
	/// The drop lands one unit off the target in both x and y. The last test shows that two units
	/// off in x is not accepted.
	/// </summary>
	void DropOn(GameObject item, GameObject target)
	{
		s.bDragCash(item);
		Drag(target.transform.position.x + 1, target.transform.position.y + 1);
		s.dragCash();
		s.dropCash();
	}

	[Theory]
	[InlineData(1)]
	[InlineData(3)]
	public void TheDressIsPaidForBaggedAndCarriedAway(int charNo)
	{
		Build(charNo);
		Assert.True(s.chars[charNo].activeSelf);
		// Characters 0 and 1 use G1 with dressSp[0], and characters 2 and 3 use G2 with
		// dressSp[1].
		Assert.Same(commonVar.dressSp[charNo < 2 ? 0 : 1], (charNo < 2 ? s.G1 : s.G2).GetComponent<Image>().sprite);
		Assert.True((charNo < 2 ? s.G1 : s.G2).activeSelf);
		// The display reads "$ " followed by the amount, so Substring(2) leaves the number, for
		// example "$ 70" gives 70.
		int amount = int.Parse(s.disp.text.Substring(2));
		Assert.Equal("$ " + amount, s.disp.text);
		int sum = 0;
		for (int i = 0; i < 6; i++) { if (s.cash[i].activeSelf) { sum += notes[i]; } }
		Assert.Equal(amount, sum);
		// The full-cash image appears between 1.8 s and 2.1 s, by which time the character stands
		// at posIn.
		Player.Run(1.8f);
		Assert.False(s.cashFull.activeSelf);
		Player.Run(0.3f);
		Assert.True(s.cashFull.activeSelf);
		Assert.True(s.hand[0].activeSelf);
		Assert.Equal(s.posIn.transform.position, s.character.transform.position);

		foreach (GameObject note in s.cash)
		{
			if (!note.activeSelf) { continue; }
			// The printer stays hidden until the last active note is dropped.
			Assert.False(s.printer.activeSelf);
			DropOn(note, s.machine);
			Assert.False(note.activeSelf);
		}
		Assert.True(s.printer.activeSelf);
		Assert.False(s.cashFull.activeSelf);
		Player.Run(1.1f);
		Assert.True(s.hand[1].activeSelf);

		GameObject receipt = Ui("receipt");
		DropOn(receipt, s.bag1);
		Assert.False(receipt.activeSelf);
		Assert.True(s.sticker1.activeSelf);
		Assert.True(s.bag1.GetComponent<CanvasGroup>().interactable);
		Assert.True(s.hand[2].activeSelf);

		// Handing the bag to the character finishes the sale, and within 5.1 s the character
		// reaches posOut.
		DropOn(s.bag1, s.chars[charNo]);
		Assert.True(s.bag2.activeSelf);
		Assert.True(s.ad.activeSelf);
		Assert.True(s.more.activeSelf);
		Assert.True(s.nextBtn.activeSelf);
		Assert.True(s.flower2.isPlaying);
		Player.Run(5.1f);
		Assert.Equal(s.posOut.transform.position, s.character.transform.position);
	}

	[Fact]
	public void ANoteDroppedTwoUnitsFromTheMachineSnapsBack()
	{
		Build(0);
		GameObject note = System.Array.Find(s.cash, n => n.activeSelf);
		note.transform.position = new Vector3(10, 10, 100);
		s.bDragCash(note);
		// The machine is at x 500, so this drop at 502 misses by two units: the note snaps back to
		// where it was and no particles are emitted.
		Drag(502, 0);
		s.dragCash();
		s.dropCash();
		Assert.True(note.activeSelf);
		Assert.Equal(new Vector3(10, 10, 100), note.transform.position);
		Assert.Equal(0, s.particle.particleCount);
	}
}
