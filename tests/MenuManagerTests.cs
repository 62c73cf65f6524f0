/*
 * Loads the Home scene through the registered scene builders and checks which character
 * MenuManager brings in. The choice comes from the shared commonVar order and last-used index,
 * followed by the walk-in timing and the dream shown. Also checks how saved unlock strings of the
 * wrong length are reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuManagerTests : Scene
{
	/// <summary>
	/// Scenes.menu holds the MenuManager that the Home builder made.
	/// </summary>
	MenuManager LoadHome()
	{
		SceneManager.LoadScene("Home");
		return Scenes.menu;
	}

	static int[] Sorted(int[] list)
	{
		int[] sorted = (int[])list.Clone();
		System.Array.Sort(sorted);
		return sorted;
	}

	public MenuManagerTests()
	{
		// Registers the scene builders before any test loads a scene.
		Scenes.Register();
	}

	[Fact]
	public void TheNextCharacterInTheOrderComesInAfterASecondAndTheDreamShowsWhenItArrives()
	{
		commonVar.chars = new int[] { 2, 0, 3, 1 };
		// The pick is chars[lstChar], and lstChar then advances with wrap-around. Here chars[3] =
		// 1 gives charNo 1, and lstChar goes from 3 to 0. The order itself stays unchanged.
		commonVar.lstChar = 3;
		MenuManager menu = LoadHome();
		Player.Run(0.9f);
		Assert.False(menu.chars[1].activeSelf);

		Player.Run(0.2f);
		Assert.True(menu.chars[1].activeSelf);
		Assert.True(menu.dreamI[0].activeSelf);
		Assert.False(menu.dreamI[1].activeSelf);
		Assert.Equal(1, commonVar.charNo);
		Assert.Equal(0, commonVar.lstChar);
		Assert.Equal(new int[] { 2, 0, 3, 1 }, commonVar.chars);

		// The walk to charInPos ends between 2.6 and 3.2 seconds after loading, and only then do
		// the dream and the next button appear.
		Player.Run(1.5f);
		Assert.NotEqual(menu.charInPos.transform.position, menu.character.transform.position);
		Assert.False(menu.dream.activeSelf);
		Player.Run(0.6f);
		Assert.Equal(menu.charInPos.transform.position, menu.character.transform.position);
		Assert.True(menu.dream.activeSelf);
		Assert.True(menu.nextBtn.activeSelf);
	}

	[Fact]
	public void CharactersTwoAndThreeDreamOfTheSecondDream()
	{
		// With lstChar reset to 0, chars[0] = 3 is picked, lstChar becomes 1, and character 3
		// shows dreamI[1].
		commonVar.chars = new int[] { 3, 0, 1, 2 };
		MenuManager menu = LoadHome();
		Player.Run(1.1f);
		Assert.True(menu.dreamI[1].activeSelf);
		Assert.False(menu.dreamI[0].activeSelf);
		Assert.Equal(3, commonVar.charNo);
		Assert.Equal(1, commonVar.lstChar);
	}

	[Fact]
	public void TheFirstRunShufflesTheCharactersOnceAndLaterVisitsKeepTheOrder()
	{
		// Starting from the {8,0,0,0} order set for every test, Home shuffles once into a
		// permutation of 0 to 3 with no value at its own index, then picks its first entry.
		LoadHome();
		Player.Run(1.1f);
		int[] order = (int[])commonVar.chars.Clone();
		Assert.Equal(new int[] { 0, 1, 2, 3 }, Sorted(order));
		for (int i = 0; i < 4; i++) { Assert.NotEqual(i, order[i]); }
		Assert.Equal(order[0], commonVar.charNo);

		// A second load keeps that order and takes the next entry.
		MenuManager menu = LoadHome();
		Player.Run(1.1f);
		Assert.Equal(order, commonVar.chars);
		Assert.Equal(order[1], commonVar.charNo);
		Assert.True(menu.chars[order[1]].activeSelf);
	}

	[Fact]
	public void UnlockStringsThatAreTooShortBecomeThirteenLockedItems()
	{
		// A 12-character string is kept for BoyDress but reset to 13 zeros for GirlDress. With 11
		// and 13 characters the results swap, so BoyDress needs at least 12 characters and
		// GirlDress at least 13.
		PlayerPrefs.SetString("BoyDress", "111111111111");
		PlayerPrefs.SetString("GirlDress", "111111111111");
		LoadHome();
		Player.Run(0);
		Assert.Equal("111111111111", PlayerPrefs.GetString("BoyDress"));
		Assert.Equal("0000000000000", PlayerPrefs.GetString("GirlDress"));

		PlayerPrefs.SetString("BoyDress", "11111111111");
		PlayerPrefs.SetString("GirlDress", "1111111111111");
		LoadHome();
		Player.Run(0);
		Assert.Equal("0000000000000", PlayerPrefs.GetString("BoyDress"));
		Assert.Equal("1111111111111", PlayerPrefs.GetString("GirlDress"));
	}
}
