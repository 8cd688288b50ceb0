/*
 * Fades a full-screen blood texture in and out after SetBlood is called. Update steps startBlood
 * through 1 (fade in), 2 (hold), 3 (fade out) and 0 (idle). OnGUI draws the texture with the
 * current alpha.
 */
using UnityEngine;

public class BloodScrip : MonoBehaviour {
	public Texture2D blood;
	private float alphaBlood;
	private int 	startBlood;
	private float 	timeBlood;
	
	void OnGUI() {
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 480f, Screen.height / 800f, 1));
		
		Color old	= GUI.color;
		old.a 		= alphaBlood;
		GUI.color 	= old;
		
		GUI.DrawTexture (new Rect (0,0,480f,800f), blood);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(startBlood == 1){
			if(alphaBlood < 0.7f){
				// At 3 per second, alpha reaches 0.7 in about 0.23 s.
				alphaBlood 	+= Time.deltaTime*3;
			}
			else{
				alphaBlood 	= 0.7f;
				startBlood 	= 2;
			}
		}
		if(startBlood == 2){
			if(timeBlood < 0.5f){
				timeBlood += Time.deltaTime;
			}
			else{
				startBlood = 3;
			}
		}
		if(startBlood == 3){
			// Alpha falls at 2 per second, and once it drops below 0.3 it cuts straight to 0, so
			// the fade out lasts about 0.2 s.
			if(alphaBlood > 0.3f){
				alphaBlood 	-= Time.deltaTime*2;
			}
			else{
				alphaBlood 	= 0;
				timeBlood 	= 0;
				startBlood 	= 0;
			}
		}
	}
	/// <summary>
	/// Calling this mid-hold jumps back to state 1, which returns to state 2 at once because alpha
	/// is already 0.7. timeBlood keeps its value.
	/// </summary>
	public void SetBlood(){
		startBlood 			= 1;
	}
}
