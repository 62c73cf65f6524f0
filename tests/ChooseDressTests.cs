/*
 * Tests the dress picker. Characters 0 and 1 pick only a dress from btn[0] and use DressMode 1.
 * Characters 2 and 3 pick a dress from btn[1], then pants from btn[2], and use DressMode 2. In
 * every group only the latest pick keeps its outline.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChooseDressTests : Scene
{
	ChooseDress Build(int charNo)
	{
		commonVar.charNo = charNo;
		ChooseDress screen = Make("ChooseDress").AddComponent<ChooseDress>();
		screen.chars = Uis("char", 4);
		screen.btn = Uis("btn", 3);
		foreach (GameObject group in screen.btn)
		{
			// Each group gets four dress children with outlines off, and Outlined reads them back
			// by child index.
			for (int i = 0; i < 4; i++) { Ui("dress" + i, true, group).AddComponent<Outline>().enabled = false; }
		}
		screen.nextBtn = Uis("nextBtn", 2);
		Player.Run(0);
		return screen;
	}

	static bool Outlined(GameObject group, int n)
	{
		return group.transform.GetChild(n).GetComponent<Outline>().enabled;
	}

	[Fact]
	public void CharactersTwoAndThreeChooseADressThenPants()
	{
		ChooseDress screen = Build(2);
		Assert.True(screen.chars[2].activeSelf);
		Assert.True(screen.btn[1].activeSelf);
		Assert.False(screen.btn[0].activeSelf);
		Assert.Equal(2, commonVar.DressMode);

		screen.chooseDress(1);
		screen.chooseDress(3);
		Assert.False(Outlined(screen.btn[1], 1));
		Assert.True(Outlined(screen.btn[1], 3));
		// nextBtn[1] appears once characters 2 and 3 have a dress, and nextBtn[0] appears once
		// they have pants.
		Assert.True(screen.nextBtn[1].activeSelf);
		Assert.Equal(3, commonVar.dressNo);

		screen.pantEnable();
		screen.chooseDress(2);
		Assert.True(Outlined(screen.btn[2], 2));
		Assert.Equal(2, commonVar.pantNo);
		Assert.Equal(3, commonVar.dressNo);
		Assert.True(screen.nextBtn[0].activeSelf);
	}

	[Fact]
	public void CharactersZeroAndOneChooseADressOnly()
	{
		ChooseDress screen = Build(1);
		Assert.True(screen.btn[0].activeSelf);
		Assert.False(screen.btn[1].activeSelf);
		Assert.Equal(1, commonVar.DressMode);

		// For characters 0 and 1, pantEnable does not redirect the choice: it still outlines
		// btn[0] and sets dressNo.
		screen.pantEnable();
		screen.chooseDress(2);
		Assert.True(Outlined(screen.btn[0], 2));
		Assert.Equal(2, commonVar.dressNo);
		Assert.True(screen.nextBtn[0].activeSelf);
		Assert.False(screen.nextBtn[1].activeSelf);
	}
}
