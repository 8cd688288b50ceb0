/*
 * Handles clicks on a dfControl screen by comparing the clicked control's name with four button
 * names. For three of them it copies seven stateDistance entries from AchievementScrip into
 * MotoState, calls LoadInfo.SaveInfo(3), plays the click sound on the UI Camera object and then
 * loads a scene. The scene depends on the button and on MotoState.check_achievement_view. Start
 * and Update are empty.
 */
using UnityEngine;

public class ArchievementControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnClick ( dfControl control, dfMouseEventArgs mouseEvent )
	{	
		// View 1 and view 3 set MotoState.NameScreen before loading "Loading", while view 2 loads
		// Shop directly. Any value other than 1 to 3 loads no scene.
		if(control.name == "ButtonGo"){
			// Both arrays must hold at least seven entries, or an IndexOutOfRangeException is
			// thrown here before anything is saved.
			for(int i = 0; i < 7 ; i++){
				MotoState.stateDistance[i] 	= AchievementScrip.stateDistance[i];
			}
			LoadInfo.SaveInfo(3);
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			if(MotoState.check_achievement_view == 1){
				MotoState.NameScreen = "ShowR";
				Application.LoadLevel("Loading");
			}
			if(MotoState.check_achievement_view == 2){
				Application.LoadLevel("Shop");
			}
			if(MotoState.check_achievement_view == 3){
				MotoState.NameScreen = "gameplay";
				Application.LoadLevel("Loading");
			}
		}
		// Back maps the views the other way round: 2 goes through Loading with "ShowR", 1 goes to
		// Menu and 3 goes to Shop.
		if(control.name == "ButtonBack"){
			for(int i = 0; i < 7 ; i++){
				MotoState.stateDistance[i] 	= AchievementScrip.stateDistance[i];
			}
			LoadInfo.SaveInfo(3);
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			if(MotoState.check_achievement_view == 2){
				MotoState.NameScreen = "ShowR";
				Application.LoadLevel("Loading");
			}
			if(MotoState.check_achievement_view == 1){
				Application.LoadLevel("Menu");
			}
			if(MotoState.check_achievement_view == 3){
				Application.LoadLevel("Shop");
			}
		}
		if(control.name == "ButtonShop"){
			for(int i = 0; i < 7 ; i++){
				MotoState.stateDistance[i] 	= AchievementScrip.stateDistance[i];
			}
			LoadInfo.SaveInfo(3);
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
			// Unlike the other buttons, this loads ShowR directly instead of going through
			// Loading.
			Application.LoadLevel("ShowR");
		}
		// Only plays the click sound; nothing is copied or saved.
		if(control.name == "FreeCoin"){
			GameObject.Find("UI Camera").GetComponent<SoundClick>().play_click();
		}
	}
}
