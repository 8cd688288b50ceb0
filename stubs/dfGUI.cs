// Stand-in for dfGUI, the GUI asset, which can't be had here: the controls keep their values for the
// host to show, and Click() is a tap, delivered as dfGUI does to the scripts of the control's object.
using UnityEngine;

public class dfMouseEventArgs {
}

public class dfControl : MonoBehaviour {
	public int ZOrder;
	public bool IsEnabled = true;
	public Vector3 RelativePosition;

	// A disabled control takes no taps.
	public void Click () {
		if (IsEnabled) gameObject.SendMessage("OnClick", this, new dfMouseEventArgs());
	}
}

public class dfFont {
	public int FontSize;
}

public class dfLabel : dfControl {
	public string Text;
	public dfFont Font = new dfFont();
}

public class dfSprite : dfControl {
	public string SpriteName;
}

public class dfButton : dfControl {
}

public class dfPanel : dfControl {
}
