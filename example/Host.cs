// The start: a console host that plays Unity's part for the scripts in src/ with the stand-ins in
// stubs/. It builds each screen, reads one command a line and prints what came of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Reads commands until end of input, when ReadLine returns null. Each Run result already ends
	/// its lines with newlines, so Write adds none.
	/// </summary>
	public static void Main () {
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.Write(Run(line));
		}
	}

	/// <summary>
	/// Reports only what this command caused. It takes a snapshot of each object first and clears
	/// the log, the drawn list and the level request, then runs the command and prints the
	/// differences. A failing command becomes one error line and does not stop the report.
	/// </summary>
	public static string Run (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank or all-space line prints nothing at all, not even a newline.
		if (w.Length == 0) return "";
		// Objects created during the command are missing from this snapshot, so every entry of
		// theirs is reported as new.
		var before = GameObject.all.ToDictionary(g => g, Describe);
		var output = new List<string>();
		Debug.lines.Clear();
		GUI.drawn.Clear();
		// Null means no level load has been asked for. A non-null value after the command is read
		// below as a request to load a level.
		Application.loadedLevelName = null;
		try {
			switch (w[0]) {
			case "load": Load(w[1]); break;
			case "tap": Tap(w[1], output); break;
			case "frame":
				// The syntax is frame [seconds] [count], with defaults of 0.02 s and one frame.
				// For example, "frame 0.1 4" runs four Update-then-OnGUI passes at 0.1 s each.
				// deltaTime keeps its value after the command ends.
				int count = w.Length > 2 ? int.Parse(w[2]) : 1;
				Time.deltaTime = w.Length > 1 ? float.Parse(w[1]) : 0.02f;
				for (int i = 0; i < count; i++) {
					Send("Update");
					OnGUI();
				}
				break;
			// Only the Gameplay screen builds CoinInfo and BloodScrip. On other screens these
			// commands end up as error lines.
			case "coin": GameObject.Find("CoinInfo").GetComponent<CoinInfo>().AddCoin(); break;
			case "hit": GameObject.Find("CoinInfo").GetComponent<CoinInfo>().AddHit(); break;
			case "blood": GameObject.Find("BloodScrip").GetComponent<BloodScrip>().SetBlood(); break;
			case "gameover": GameOverScrip.state = GameOverScrip.GAME_OVER; break;
			case "move": GameObject.Find("Motorcycle").transform.position = Vector(w); break;
			case "collide":
				GameObject.Find("Cube").SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { point = Vector(w) } } });
				break;
			case "down": case "drag": case "up":
				// The command builds one mouse event at x y and runs a single OnGUI pass.
				// Event.current is then reset to Repaint, so later frames don't see the mouse
				// event again.
				EventType type = w[0] == "down" ? EventType.MouseDown : w[0] == "up" ? EventType.MouseUp : EventType.MouseDrag;
				Event.current = new Event { type = type, mousePosition = new Vector2(float.Parse(w[1]), float.Parse(w[2])) };
				OnGUI();
				Event.current = new Event { type = EventType.Repaint };
				break;
			case "set":
				// Names starting with "AchievementScrip." go to that class, and any other name
				// goes to MotoState. The field name is the text after the first dot.
				// "check_achievement_view" has no dot, so IndexOf gives -1, Substring(0) keeps the
				// whole name, and the field is looked up on MotoState.
				Type owner = w[1].StartsWith("AchievementScrip.") ? typeof(AchievementScrip) : typeof(MotoState);
				FieldInfo f = owner.GetField(w[1].Substring(w[1].IndexOf('.') + 1));
				// Array fields take comma-separated values. "false,true,false,false" becomes a new
				// bool[4], whose length comes from the number of parts. An unknown field name
				// leaves f null, and the error is caught below.
				Type e = f.FieldType.GetElementType();
				if (e == null) {
					f.SetValue(null, Convert.ChangeType(w[2], f.FieldType));
				}
				else {
					string[] parts = w[2].Split(',');
					Array values = Array.CreateInstance(e, parts.Length);
					for (int i = 0; i < parts.Length; i++) values.SetValue(Convert.ChangeType(parts[i], e), i);
					f.SetValue(null, values);
				}
				break;
			case "state":
				// Every field is read with GetValue(null), which works because each shown
				// MotoState field is static. Arrays print comma-joined through Show.
				foreach (FieldInfo field in typeof(MotoState).GetFields()) output.Add(field.Name + " = " + Show(field.GetValue(null)));
				output.Add("AchievementScrip.stateDistance = " + Show(AchievementScrip.stateDistance));
				foreach (var saved in PlayerPrefs.saved) output.Add("PlayerPrefs " + saved.Key + " = " + saved.Value);
				break;
			default: output.Add("unknown command: " + w[0]); break;
			}
		}
		catch (Exception ex) {
			// The inner exception's message is used when there is one, so a wrapped failure
			// reports its cause.
			output.Add("error: " + (ex.InnerException ?? ex).Message);
		}
		foreach (GameObject g in GameObject.all) {
			var now = Describe(g);
			// An entry is reported only if it was not in the object's earlier description. An
			// entry that disappears, such as a position returning to zero, is not listed. Objects
			// removed by the command are not listed either.
			var changed = now.Where(p => !before.ContainsKey(g) || !before[g].Contains(p)).ToList();
			if (changed.Count > 0) output.Add(Path(g) + ": " + string.Join(", ", changed));
		}
		output.AddRange(Debug.lines);
		output.AddRange(GUI.drawn.Select(d => "drew " + d));
		string level = Application.loadedLevelName;
		if (level != null) {
			// The five screens the host can build are loaded by a nested Run. That Run's own
			// snapshot comes after Load has cleared the scene, so the new screen is printed in
			// full. Its trailing newline is trimmed because the Concat below adds one.
			if (new[] { "Menu", "Achievement", "Shop", "Gameplay", "Buttons" }.Contains(level)) {
				output.Add("level loaded: " + level);
				output.Add(Run("load " + level).TrimEnd());
			}
			else {
				// Screens the host can't build, such as Loading or ShowR, are only named, along
				// with the NameScreen the loading screen would go on to.
				output.Add("level loaded: " + level + " (NameScreen " + MotoState.NameScreen + ")");
			}
		}
		return string.Concat(output.Select(o => o + "\n"));
	}

	// Builds a screen anew, as a level load, then sends Awake and Start.
	public static void Load (string level) {
		// Only the objects go; static progress in MotoState and the other classes carries over to
		// the next screen. An unknown level name still clears the scene before it throws, so the
		// command leaves the scene empty and prints an error.
		GameObject.all.Clear();
		switch (level) {
		case "Menu":
			Make("Bgmenu").AddComponent<BgmenuControl>().icon_ten = Texture("icon_ten", 400, 200);
			break;
		case "Achievement":
			Camera();
			foreach (string name in new[] { "ButtonGo", "ButtonBack", "ButtonShop", "FreeCoin" }) {
				// dfButton and ArchievementControl sit on the same object, so a tap's OnClick
				// message reaches the script.
				Make(name).AddComponent<dfButton>().gameObject.AddComponent<ArchievementControl>();
			}
			break;
		case "Shop": Shop(); break;
		case "Gameplay":
			Make("coinlabel").AddComponent<dfLabel>();
			GameObject saveme = Make("saveme");
			// saveme starts hidden, so Send skips it until a script shows it through the CoinInfo
			// reference.
			saveme.SetActive(false);
			CoinInfo coinInfo = Make("CoinInfo").AddComponent<CoinInfo>();
			coinInfo.font = new Font();
			coinInfo.kill = Texture("kill", 200, 100);
			coinInfo.coinFly = Texture("coinFly", 40, 40);
			coinInfo.saveme = saveme;
			Make("BloodScrip").AddComponent<BloodScrip>().blood = Texture("blood", 480, 800);
			Make("Motorcycle");
			Make("Buiduong").AddComponent<BuiduongControl>();
			Make("Cube").AddComponent<Cube>();
			break;
		case "Buttons":
			ButtonClick buttons = Make("ButtonClick").AddComponent<ButtonClick>();
			buttons.btnNorm = Pad("btnNorm", 0.1f);
			buttons.btnCheck = Pad("btnCheck", 0.4f);
			buttons.btnTime = Pad("btnTime", 0.7f);
			break;
		default: throw new ArgumentException("no level " + level);
		}
		// Every object of the screen exists before the first Awake. All objects get Awake before
		// any gets Start.
		Send("Awake");
		Send("Start");
	}

	static void Shop () {
		Camera();
		Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		// The shop's background, which the top-up panel brings forward.
		Make("nen").AddComponent<dfSprite>();
		Make("ItemIAB").AddComponent<dfPanel>();
		Make("Back").AddComponent<BackScrip>();
		Make("Soluongkhien").AddComponent<dfLabel>();
		// These buttons have no parent, so a tap can name them directly.
		foreach (string name in new[] { "FreeCoin", "Bt_naptien", "Bt_go", "Bt_back", "Bt_achievement", "BuyShieldDola", "BuyShieldGold" }) {
			Button<dfButton>(name, null);
		}
		foreach (string name in new[] { "Nitro", "Blood" }) {
			GameObject entry = Make(name.ToLower());
			entry.AddComponent<SelectItemShop>();
			Button<dfButton>("Buy" + name + "Dola", entry);
			Button<dfButton>("Buy" + name + "Gold", entry);
		}
		// This builds coldlist/cold1 to cold4 and hotlist/hot1 to hot4. Each entry has its own
		// Muavang, Muatien and Equip, so a tap must name the entry, as in "cold3/Muavang". Equip
		// starts hidden.
		foreach (string set in new[] { "cold", "hot" }) {
			GameObject list = Make(set + "list");
			for (int i = 1; i <= 4; i++) {
				GameObject entry = Make(set + i, list);
				entry.AddComponent<SelectItemShop>();
				Button<dfButton>("Muavang", entry);
				Button<dfButton>("Muatien", entry);
				Button<dfSprite>("Equip", entry).SetActive(false);
			}
		}
		// The item popup: its parts are shown one by one, so View itself stays active.
		GameObject view = Make("View");
		view.AddComponent<SelectItemShop>();
		Make("Tenvp", view).AddComponent<dfLabel>();
		GameObject nenShow = Make("NenShow", view);
		GameObject muavang = Button<dfButton>("MuavangShow", view);
		Make("GiavangShow", muavang).AddComponent<dfLabel>();
		GameObject muatien = Button<dfButton>("MuatienShow", view);
		Make("GiatienShow", muatien).AddComponent<dfLabel>();
		GameObject equip = Button<dfSprite>("EquipShow", view);
		GameObject setlanh = Make("setlanh", view);
		GameObject setnong = Make("setnong", view);
		foreach (GameObject part in new[] { nenShow, muavang, muatien, equip, setlanh, setnong }) {
			part.SetActive(false);
		}
		string[] big = { "BigTick", "BigAxe", "BigHerm", "BigSword", "BigGun1", "BigGun2", "BigGun3", "BigGun4" };
		// The loop runs big.Length + 1, or 9, times. Passes 0 to 7 make Show1 to Show8, each
		// owning one Big item under View, so Show2 gets BigAxe. The last pass makes Close, with no
		// item. All nine share the same popup parts.
		for (int i = 0; i <= big.Length; i++) {
			// Close sits on the popup's background, the Show buttons on the shop.
			GameObject button = i < big.Length ? Make("Show" + (i + 1)) : Make("Close", nenShow);
			button.AddComponent<dfButton>();
			ButtonShowShop show = button.AddComponent<ButtonShowShop>();
			if (i < big.Length) {
				show.item = Make(big[i], view);
				show.item.AddComponent<dfSprite>();
				show.item.SetActive(false);
			}
			show.nen = nenShow;
			show.muavang = muavang;
			show.muatien = muatien;
			show.equip = equip;
			show.setlanh = setlanh;
			show.setnong = setnong;
		}
	}

	/// <summary>
	/// With a parent set, Path gives "parent/name", and Tap can match on that.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// The constraint lets any dfControl subtype serve as the control. BuyItemShopButton is added
	/// beside it so a tap's OnClick message reaches the shop script.
	/// </summary>
	static GameObject Button<T> (string name, GameObject parent) where T : dfControl, new() {
		GameObject g = Make(name, parent);
		g.AddComponent<T>();
		g.AddComponent<BuyItemShopButton>();
		return g;
	}

	static void Camera () {
		GameObject camera = Make("UI Camera");
		camera.AddComponent<AudioSource>();
		camera.AddComponent<SoundClick>();
	}

	static Texture2D Texture (string name, int width, int height) {
		return new Texture2D(width, height) { name = name };
	}

	// A landscape button: a fraction of the screen across, a tenth up, 160x80 pixels.
	static GUITexture Pad (string name, float x) {
		GUITexture pad = Make(name).AddComponent<GUITexture>();
		pad.transform.position = new Vector3(x, 0.1f, 0);
		pad.pixelInset = new Rect(0, 0, 160, 80);
		// Half alpha, 128, is the resting value that the pointer tests compare against.
		pad.color = new Color32(128, 128, 128, 128);
		return pad;
	}

	static void Send (string message) {
		// The loop walks a copy, so a handler that creates or removes objects doesn't disturb it.
		// Children of a hidden parent are skipped as well.
		foreach (GameObject g in GameObject.all.ToArray()) {
			if (g.activeInHierarchy) {
				// Unity starts each OnGUI with GUI.color white.
				GUI.color = new Color(1, 1, 1, 1);
				g.SendMessage(message);
			}
		}
	}

	static void OnGUI () {
		// Each pass starts with an empty drawn list. After "frame 0.1 4", only the last pass's
		// drawing is reported.
		GUI.drawn.Clear();
		Send("OnGUI");
	}

	// tap NAME, or PARENT/NAME: a dfGUI click on the active control there.
	static void Tap (string path, List<string> output) {
		// The first match in creation order wins. Hidden controls are skipped, so tapping an Equip
		// that is still hidden prints "no control". A bare "Muavang" would hit cold1's button.
		GameObject g = GameObject.all.Find(o => o.activeInHierarchy && o.GetComponent<dfControl>() && (o.name == path || Path(o).EndsWith("/" + path)));
		if (g == null) output.Add("no control " + path);
		else g.GetComponent<dfControl>().Click();
	}

	static Vector3 Vector (string[] w) {
		// If fewer than three numbers follow the command, the index error becomes an error line.
		return new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
	}

	static string Path (GameObject g) {
		return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
	}

	static string Show (object value) {
		// Arrays print comma-joined, so an int[] of 1 and 2 prints "1,2". A null value prints as
		// an empty string.
		return value is Array array ? string.Join(",", array.Cast<object>()) : "" + value;
	}

	// What the host shows of an object: shown or hidden, where it is, and its controls' values.
	static List<string> Describe (GameObject g) {
		// The first entry is always shown or hidden, read from activeSelf, so a child under a
		// hidden parent can still read "shown". Position, font size and ZOrder appear only when
		// they are non-zero or, for ZOrder, when the control is disabled. A label is also a
		// dfControl, so it can add both a text entry and a ZOrder entry.
		var d = new List<string> { g.activeSelf ? "shown" : "hidden" };
		Vector3 p = g.transform.position;
		if (p.x != 0 || p.y != 0 || p.z != 0) d.Add("position " + p);
		foreach (Component c in g.components) {
			if (c is dfLabel label) d.Add("text " + label.Text + (label.Font.FontSize == 0 ? "" : ", font size " + label.Font.FontSize));
			if (c is dfSprite sprite && sprite.SpriteName != null) d.Add("sprite " + sprite.SpriteName);
			if (c is dfControl control && (control.ZOrder != 0 || !control.IsEnabled)) d.Add("ZOrder " + control.ZOrder + (control.IsEnabled ? "" : ", disabled"));
			if (c is GUITexture texture) d.Add("color " + texture.color);
		}
		return d;
	}
}
