using UnityEngine;

/// <summary>
/// State the screens hand on to one another: the character, the dress, pants and colours chosen,
/// the character order and the dresses made.
/// </summary>
public class commonVar {

	public static int charNo;
	public static int dressNo;
	public static int pantNo;
	public static int colorNo;
	public static int colorNo2;
	public static int DressMode;
	public static int lstChar;
	// 8 in slot 0 means the character order is not chosen yet (see MenuManager).
	public static int[] chars = new int[] { 8, 0, 0, 0 };
	// Slot 0 holds the dress made for characters 0 and 1, slot 1 the one for characters 2 and 3.
	public static Sprite[] dressSp = new Sprite[2];
}
