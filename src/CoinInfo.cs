/*
 * Counts coins and kills and animates them. AddCoin raises MotoState gold and coin at once and
 * queues a CoinObject. The local coin count rises only when Update sees that object reach state 2,
 * which also pulses the coinlabel font. AddHit raises hit and MotoState.kill and starts the
 * scale-in of the kill texture and number that OnGUI draws. Update activates saveme once after
 * GameOverScrip reports GAME_OVER or GAME_CATCH.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinInfo : MonoBehaviour {
	public Font font;
	private GUIStyle guiStyle;
	public int coin;
	private int state;
	public Texture2D kill;
	private float scale;
	public int hit;
	private int stateScale;
	private float countTime;
	public Texture2D coinFly;
	private float fontSize = 18f;

	private dfLabel lbCoin;
	private List<CoinObject> listCoin = new List<CoinObject>();

	public GameObject saveme;
	public bool checkSave;
	void OnGUI() {
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 480f, Screen.height / 800f, 1));

        GUI.DrawTexture(new Rect(160f-(kill.width/2*scale), 250f-(kill.height/2*scale), (kill.width*scale), (kill.height*scale)), kill);

		guiStyle.normal.textColor = Color.red;
		guiStyle.normal.background = null;
		guiStyle.fontSize = (int)(55*scale);
		// At scale 0 the font size is 0, so the hit number is hidden; at full scale it is 55.
		if(guiStyle.fontSize != 0 ){
            GUI.Label (new Rect (295f-25*scale, 245f -15*scale , 50*scale, 30*scale), "" + hit, guiStyle);
		}
		for(int i = 0 ; i < listCoin.Count ; i++){
            GUI.DrawTexture(new Rect(listCoin[i].x - coinFly.width/2 * listCoin[i].scale, listCoin[i].y - coinFly.height/2*listCoin[i].scale, coinFly.width * listCoin[i].scale, coinFly.height * listCoin[i].scale), coinFly);
		}
	}
	// Use this for initialization
	void Start () {
		// lbCoin and guiStyle are created here, and Update and OnGUI both dereference them.
		lbCoin = GameObject.Find ("coinlabel").GetComponent<dfLabel>();
		guiStyle = new GUIStyle();
		guiStyle.font = font;
		guiStyle.alignment = TextAnchor.MiddleCenter;
	}
	// Update is called once per frame
	void Update () {
		if (GameOverScrip.state == GameOverScrip.GAME_OVER || GameOverScrip.state == GameOverScrip.GAME_CATCH) {
			// checkSave stops saveme from being activated again on later frames.
			if (!checkSave){
				checkSave = true;
				saveme.SetActive(true);
			}
				
		}

		lbCoin.Text = "" + coin;
		lbCoin.Font.FontSize = (int)(fontSize);
		
		// The font grows at 100 per second to 40, then shrinks to 20 rather than to the starting
		// 18.
		if (state == 1){
			if (fontSize < 40f){
				fontSize+= Time.deltaTime*100;
			}else {
				fontSize = 40f;
				state = 2;
			}
		}
		if (state == 2){
			if (fontSize > 20f){
				fontSize-= Time.deltaTime*100;
			}else {
				fontSize = 20f;
				state = 0;
			}
		}
		if(stateScale == 1){
			if(scale < 1){
				scale += Time.deltaTime*5;
			}else{
				scale = 1;
				countTime += Time.deltaTime;
				// The kill display scales to full in about 0.2 s, holds for 0.5 s, then hides by
				// resetting scale to 0.
				if(countTime >= 0.5f){
					countTime = 0;
					scale = 0;
					stateScale = 0;
				}
			}
		}
		for (int i = 0; i<listCoin.Count; i++){
			listCoin[i].Update(Time.deltaTime);
			if (listCoin[i].GetState() == 2){
				// Each finished CoinObject adds one to the shown coin count and restarts the font
				// pulse.
				listCoin.Remove(listCoin[i]);
				coin++;
				state = 1;
			}
		}
	}
	public void AddCoin(){
		listCoin.Add(new CoinObject());
		MotoState.gold++;
		MotoState.coin ++;
	}
	/// <summary>
	/// Restarts the scale-in from 0 even while an earlier kill display is still showing.
	/// </summary>
	public void AddHit(){
		hit++;
		MotoState.kill++;
		countTime = 0;
		scale = 0;
		stateScale = 1;
	}
}
