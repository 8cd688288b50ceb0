using UnityEngine;

/// <summary>
/// The player's progress, kept in static fields for every screen.
/// </summary>
public class MotoState {
	public static int gold;
	public static int dola;
	public static int coin;
	public static int kill;
	public static int soluongkhien;
	public static bool itemNitro;
	public static bool itemBlood;
	public static bool[] buyColdWeapon = new bool[4];
	public static bool[] buyHotWeapon = new bool[4];
	public static int state_coldWeapon;
	public static int state_hotWeapon;
	public static int[] stateDistance = new int[7];
	// Which screen opened achievements: 1, 2 or 3.
	public static int check_achievement_view;
	// The screen that the Loading level goes on to.
	public static string NameScreen;
}
