/*
 * Slides icon_ten in from the left: Update moves its x position, and OnGUI draws it in a 480x800
 * virtual space.
 */
using UnityEngine;

public class BgmenuControl : MonoBehaviour {
	public Texture2D icon_ten;
	private float x_icon = -500f;
	private float y_icon;
	 

    void Awake(){
        Screen.SetResolution(480,800,true);
    }
    void OnGUI() {
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 480f, Screen.height / 800f, 1));

		GUI.DrawTexture (new Rect (x_icon,y_icon,icon_ten.width ,icon_ten.height ), icon_ten);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Starting at -500 and moving 700 per second, x passes 0 after about 0.71 s and may stop
		// slightly beyond 0.
		if (x_icon <= 0){
			x_icon += Time.deltaTime*700;
		}
	}
}
