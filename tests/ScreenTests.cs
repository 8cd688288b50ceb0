/*
 * The tests drive Host.Run with text commands and check three things: its printed output, objects
 * looked up by name, and the shared statics in MotoState and the other script classes. Start wipes
 * those statics and PlayerPrefs, then builds a screen, so every scenario begins from empty
 * progress. Set commands then put in just the money or flags a case needs. Objects are found by
 * name in creation order, and taps go through the host's path matching, so the tests see the
 * screens as the host's commands do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests {
	// Fresh progress, then the screen as the host builds it.
	static string Start (string level) {
		foreach (Type type in new[] { typeof(MotoState), typeof(AchievementScrip), typeof(GameOverScrip) }) {
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public)) {
				// Consts such as GAME_OVER can't be set, so they are skipped.
				if (field.IsLiteral) continue;
				Array array = field.GetValue(null) as Array;
				// Arrays are replaced by new arrays of the same length filled with zeros or false.
				// Other fields get null, which reflection stores as the default for int and bool
				// fields.
				field.SetValue(null, array == null ? null : Array.CreateInstance(array.GetType().GetElementType(), array.Length));
			}
		}
		ShopShowItem.hien = true;
		ButtonShowShop.index = 1;
		ButtonShowShop.itemIAB = 0;
		PlayerPrefs.saved.Clear();
		// The returned text is the full description of the freshly built screen.
		return Host.Run("load " + level);
	}

	static GameObject Object (string name) {
		// The first object with the name wins, so the tests look up only names that occur once.
		return GameObject.all.Find(g => g.name == name);
	}

	static string Text (string name) {
		return Object(name).GetComponent<dfLabel>().Text;
	}

	[Fact]
	public void AchievementButtonsSaveTheDistancesAndLoadTheChosenLevel () {
		// Each case pairs a button and the screen that opened achievements with the level it
		// should load. Levels the host can't build show up with their NameScreen.
		var cases = new[] {
			("ButtonGo", 1, "Loading (NameScreen ShowR)"), ("ButtonGo", 2, "Shop"), ("ButtonGo", 3, "Loading (NameScreen gameplay)"),
			("ButtonBack", 1, "Menu"), ("ButtonBack", 2, "Loading (NameScreen ShowR)"), ("ButtonBack", 3, "Shop"),
			("ButtonShop", 2, "ShowR (NameScreen )"),
		};
		foreach (var (button, view, level) in cases) {
			Start("Achievement");
			Host.Run("set AchievementScrip.stateDistance 1,2,3,4,5,6,7");
			Host.Run("set check_achievement_view " + view);
			string output = Host.Run("tap " + button);
			Assert.Contains("level loaded: " + level + "\n", output);
			Assert.Contains("sound: UI Camera", output);
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, MotoState.stateDistance);
			// Index 6 is the last of the seven distances, set to 7 above.
			Assert.Equal(7, PlayerPrefs.saved["stateDistance6"]);
		}
	}

	[Fact]
	public void MenuIconSlidesInUntilItPassesZero () {
		Start("Menu");
		var x = new List<float>();
		foreach (string seconds in new[] { "0", "0.5", "0.5", "0.5" }) {
			Host.Run("frame " + seconds);
			x.Add(GUI.drawn[0].rect.x);
		}
		// From -500, each 0.5 s frame moves the icon 350 units: -500 + 350 = -150, then 200. The
		// fourth frame leaves it at 200.
		Assert.Equal(new[] { -500f, -150f, 200f, 200f }, x);
	}

	[Fact]
	public void BloodFlashRisesHoldsAndFades () {
		Start("Gameplay");
		Host.Run("blood");
		var alpha = new List<float>();
		for (int i = 0; i < 30; i++) {
			Host.Run("frame 0.05");
			alpha.Add(GUI.drawn.Find(d => d.content == "blood").color.a);
		}
		int hold = alpha.IndexOf(0.7f);
		// The pairs cover consecutive alphas before the hold, and each must be strictly larger
		// than the one before.
		Assert.True(alpha.Take(hold - 1).Zip(alpha.Skip(1)).All(p => p.First < p.Second));
		Assert.Equal(10, alpha.Count(a => a == 0.7f));
		int fade = alpha.LastIndexOf(0.7f) + 1;
		// The values are rounded because fade steps of 0.1 in float don't land exactly on 0.6, 0.5
		// and 0.4.
		Assert.Equal(new[] { 0.6f, 0.5f, 0.4f }, alpha.Skip(fade).Take(3).Select(a => (float)Math.Round(a, 2)));
		Assert.InRange(alpha[fade + 3], 0.29f, 0.31f);
		Assert.True(alpha.Skip(fade + 5).All(a => a == 0));
	}

	[Fact]
	public void RoadDustFollowsTheMotorcycle () {
		Start("Gameplay");
		Host.Run("move 1 2 3");
		// One frame after the move, the dust sits at the motorcycle's position plus (0.2, -1, 2).
		Assert.Contains("Buiduong: position (1.2, 1.0, 5.0)", Host.Run("frame"));
	}

	[Fact]
	public void ButtonsDimUnderThePointer () {
		Start("Buttons");
		Func<string, int> alpha = name => Object(name).GetComponent<GUITexture>().color.a;
		Host.Run("down 100 400");
		// With the pointer down at (100, 400), only btnNorm drops from 128 to alpha 45. Releasing
		// the pointer restores it, and dragging to x 340 moves the dimming to btnCheck.
		Assert.Equal(new[] { 45, 128, 128 }, new[] { alpha("btnNorm"), alpha("btnCheck"), alpha("btnTime") });
		Host.Run("up 100 400");
		Assert.Equal(128, alpha("btnNorm"));
		Host.Run("down 100 400");
		Host.Run("drag 340 400");
		Assert.Equal(new[] { 128, 45, 128 }, new[] { alpha("btnNorm"), alpha("btnCheck"), alpha("btnTime") });
	}

	[Fact]
	public void ShowOpensTheItemPopup () {
		Start("Shop");
		Host.Run("tap Show2");
		Assert.Equal("Legendary King Climbing Axes", Text("Tenvp"));
		Assert.Equal(("1,000", "20"), (Text("GiavangShow"), Text("GiatienShow")));
		Assert.False(Object("EquipShow").activeSelf);
		Assert.True(Object("BigAxe").activeSelf);
		Host.Run("tap Show3");
		// A Show tap while the popup is open leaves BigHerm hidden.
		Assert.False(Object("BigHerm").activeSelf);
		Host.Run("tap Close");
		Assert.False(Object("BigAxe").activeSelf || Object("NenShow").activeSelf);
		Host.Run("set buyColdWeapon false,true,false,false");
		// Once cold2 is owned, the popup shows Equip in place of the buy button. Its sprite is
		// nut-equip only when state_coldWeapon is 2, the number of that item.
		foreach (var (equipped, sprite) in new[] { (2, "nut-equip"), (1, "nut-equip-white") }) {
			Host.Run("set state_coldWeapon " + equipped);
			Host.Run("tap Show2");
			Assert.True(Object("EquipShow").activeSelf && !Object("MuavangShow").activeSelf);
			Assert.Equal(sprite, Object("EquipShow").GetComponent<dfSprite>().SpriteName);
			Host.Run("tap Close");
		}
	}

	[Fact]
	public void ShieldsNitroAndBloodAreBoughtOrSendToTopUp () {
		Start("Shop");
		Host.Run("set dola 5");
		Host.Run("tap BuyShieldDola");
		Host.Run("set gold 200");
		Host.Run("tap BuyShieldGold");
		// The shield count label updates only on a frame, hence the frame command before the
		// check.
		Assert.Contains("Soluongkhien: text x 2", Host.Run("frame"));
		Assert.Equal((2, 0, 0), (MotoState.soluongkhien, MotoState.dola, MotoState.gold));
		Host.Run("tap BuyShieldGold");
		// With no gold left, the third purchase changes nothing except setting itemIAB to 1.
		Assert.Equal((2, 1), (MotoState.soluongkhien, ButtonShowShop.itemIAB));
		foreach (string item in new[] { "Nitro", "Blood" }) {
			foreach (string money in new[] { "Dola", "Gold" }) {
				Start("Shop");
				Host.Run("tap Buy" + item + money);
				Assert.Equal((false, 1), (MotoState.itemNitro || MotoState.itemBlood, ButtonShowShop.itemIAB));
				Start("Shop");
				Host.Run(money == "Dola" ? "set dola 1" : "set gold 200");
				Host.Run("tap Buy" + item + money);
				Assert.True(item == "Nitro" ? MotoState.itemNitro : MotoState.itemBlood);
				// The price matches the funds exactly, 1 dola or 200 gold, so both balances end at
				// zero.
				Assert.Equal(0, MotoState.dola + MotoState.gold);
				Assert.False(Object("Buy" + item + money).GetComponent<dfButton>().IsEnabled);
				Assert.True(Object(item.ToLower()).GetComponent<SelectItemShop>().equip);
			}
		}
	}

	[Fact]
	public void WeaponListBuysAndEquips () {
		Start("Shop");
		Host.Run("set gold 4500");
		string output = Host.Run("tap cold3/Muavang");
		Assert.Contains("coldlist/cold3/Muavang: hidden", output);
		Assert.Contains("coldlist/cold3/Equip: shown, sprite nut-equip\n", output);
		Assert.Contains("coldlist/cold1/Equip: sprite nut-equip-white", output);
		// cold3 costs 4000 gold: 4500 - 4000 leaves 500.
		Assert.Equal((500, 3), (MotoState.gold, MotoState.state_coldWeapon));
		Assert.Equal(new[] { false, false, true, false }, MotoState.buyColdWeapon);
		Assert.Equal(new[] { false, false, true, false }, new[] { "cold1", "cold2", "cold3", "cold4" }.Select(e => Object(e).GetComponent<SelectItemShop>().equip));
		Host.Run("set dola 30");
		Host.Run("tap hot2/Muatien");
		Assert.Equal((0, 2, true), (MotoState.dola, MotoState.state_hotWeapon, MotoState.buyHotWeapon[1]));
		// cold1 is not owned, so its Equip is still hidden, this tap finds no control, and
		// state_coldWeapon stays 3.
		Host.Run("tap cold1/Equip");
		Host.Run("set state_coldWeapon 1");
		Host.Run("tap cold3/Equip");
		Assert.Equal((500, 3), (MotoState.gold, MotoState.state_coldWeapon));
		Host.Run("tap cold2/Muavang");
		// 500 gold is not enough for cold2, so nothing is bought and itemIAB becomes 1.
		Assert.Equal((500, false, 1), (MotoState.gold, MotoState.buyColdWeapon[1], ButtonShowShop.itemIAB));
	}

	[Fact]
	public void PopupBuysAndEquipsTheShownItem () {
		Start("Shop");
		Host.Run("set gold 1000");
		Host.Run("tap Show2");
		Host.Run("tap MuavangShow");
		Assert.Equal((0, 2, true), (MotoState.gold, MotoState.state_coldWeapon, MotoState.buyColdWeapon[1]));
		Assert.True(Object("cold2").GetComponent<SelectItemShop>().equip);
		Assert.Equal("nut-equip", Object("EquipShow").GetComponent<dfSprite>().SpriteName);
		Host.Run("tap Close");
		Host.Run("set dola 30");
		// Show6 shows BigGun2, which the test ties to hot2 at 30 dola.
		Host.Run("tap Show6");
		Host.Run("tap MuatienShow");
		Assert.Equal((0, 2, true), (MotoState.dola, MotoState.state_hotWeapon, MotoState.buyHotWeapon[1]));
		Assert.True(Object("hot2").GetComponent<SelectItemShop>().equip);
		Host.Run("tap Close");
		Host.Run("set state_coldWeapon 1");
		Host.Run("tap Show2");
		Host.Run("tap EquipShow");
		Assert.Equal(2, MotoState.state_coldWeapon);
		Host.Run("tap Close");
		Host.Run("tap Show4");
		Host.Run("tap MuavangShow");
		// Without gold, buying from the popup closes it and sets itemIAB to 1.
		Assert.False(Object("BigSword").activeSelf || Object("NenShow").activeSelf);
		Assert.Equal((false, 1), (MotoState.buyColdWeapon[3], ButtonShowShop.itemIAB));
	}

	[Fact]
	public void TopUpPanelComesForward () {
		Start("Shop");
		Host.Run("tap Show2");
		Host.Run("tap Bt_naptien");
		Assert.False(Object("BigAxe").activeSelf || Object("NenShow").activeSelf);
		Assert.Equal((1, 1, false), (ButtonShowShop.itemIAB, Object("Back").GetComponent<BackScrip>().state, ShopShowItem.hien));
		// The top-up panel, at ZOrder 9, sits just above the shop background at 8.
		Assert.Equal((8, 9), (Object("nen").GetComponent<dfSprite>().ZOrder, Object("ItemIAB").GetComponent<dfPanel>().ZOrder));
		Start("Shop");
		Host.Run("tap Show2");
		Host.Run("tap BuyShieldDola");
		// A shield purchase without dola closes the popup and sets itemIAB to 2 instead of 1.
		Assert.Equal((2, false), (ButtonShowShop.itemIAB, Object("BigAxe").activeSelf));
	}

	[Fact]
	public void ShopNavigationSavesAndLoads () {
		var cases = new[] { ("Bt_go", "Loading (NameScreen gameplay)"), ("Bt_back", "Loading (NameScreen ShowR)"), ("Bt_achievement", "Achievement") };
		foreach (var (button, level) in cases) {
			Start("Shop");
			Host.Run("set gold 123");
			Assert.Contains("level loaded: " + level + "\n", Host.Run("tap " + button));
			// Each way out saves the gold to PlayerPrefs before the level loads.
			Assert.Equal(123, PlayerPrefs.saved["gold"]);
		}
		// The Bt_achievement case, run last, records the shop as screen 3 for the achievements
		// view.
		Assert.Equal(3, MotoState.check_achievement_view);
		Start("Shop");
		Assert.Contains("analytics screen: Tapjoy", Host.Run("tap FreeCoin"));
	}

	[Fact]
	public void HudCountsCoinsAndKillsAndOffersSaveMe () {
		Start("Gameplay");
		Host.Run("coin");
		Assert.Equal((1, 1), (MotoState.gold, MotoState.coin));
		// The coin counts at once in MotoState, but the label still shows 0 after 0.4 s and shows
		// 1 after 0.6 s.
		Host.Run("frame 0.1 4");
		Assert.Equal("0", Text("coinlabel"));
		Host.Run("frame 0.1 2");
		Assert.Equal("1", Text("coinlabel"));
		Host.Run("hit");
		Assert.Equal((1, 1), (MotoState.kill, Object("CoinInfo").GetComponent<CoinInfo>().hit));
		Func<float> kill = () => GUI.drawn.Find(d => d.content == "kill").rect.width;
		Host.Run("frame 0.1 3");
		// The kill banner is 200 wide at 0.3 s after the hit and has width 0 by 0.7 s.
		Assert.Equal(200, kill());
		Host.Run("frame 0.1 4");
		Assert.Equal(0, kill());
		Host.Run("gameover");
		Host.Run("frame");
		Assert.True(Object("saveme").activeSelf);
		Object("saveme").SetActive(false);
		Host.Run("frame");
		// The save-me offer appears once per game over, so hiding it by hand keeps it hidden on
		// the next frame.
		Assert.False(Object("saveme").activeSelf);
		Start("Gameplay");
		GameOverScrip.state = GameOverScrip.GAME_CATCH;
		Host.Run("frame");
		Assert.True(Object("saveme").activeSelf);
	}

	[Fact]
	public void CubePrintsItsFirstContact () {
		Start("Gameplay");
		// The contact point prints in Vector3's one-decimal form.
		Assert.Contains("(1.0, 2.0, 3.0)", Host.Run("collide 1 2 3"));
	}
}
