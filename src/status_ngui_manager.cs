/*
 * Drives the stage's NGUI interface. It localizes labels on start, shows short info popups and the
 * kill-count score, freezes time when the app is backgrounded, and runs the start and game-over
 * sequences. Many steps reach other objects through SendMessage with RequireReceiver on St.Stobj,
 * so a receiver for each message must exist there. The game-over coroutine sets
 * St.GameOverMenuBoo, which pause_on2 checks. It then stores best and daily scores in PlayerPrefs
 * before showing the results panel. Scene changes go through loading_start, which shows the
 * loading animation and then loads the level by name.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class status_ngui_manager : MonoBehaviour
{
	public UIAtlas stage_interface;
	public GameObject BigWarningObj;
	public UILabel ScoreUILAbel;
	public UILabel Score;
	public UILabel TodayScore;
	public UILabel TotalScore;
	public UILabel ScoreLabel;
	public UILabel TodayScoreLabel;
	public UILabel TotalScoreLabel;
	public GameObject InfoGui;
	public UILabel InfoLabel;
	public UILabel InfoSpeedUp;
	public AudioSource audiosorce;
	public GameObject FlashAlpha;
	public GameObject fadein;
	public GameObject fadeout;
	public GameObject poause_now;
	public GameObject gameover;
	public GameObject sns_button;
	public GameObject menu_button;
	public GameObject gamecomp;
	public GameObject loading_ani;
	public GameObject block_collider;
	public GameObject ani_start;
	public GameObject ani_goal;
	public GameObject start;
	public GameObject TopLeftGui;
	public GameObject TopRightGui;
	public UILabel gameOverLabel;
	
	public virtual void Start()
	{
		// Any system language other than Japanese gets the English texts.
		if(Application.systemLanguage.ToString()== "Japanese")
		{
			gameOverLabel.text = "無念...";
			TotalScoreLabel.text = "最高スコア";
		}else{
			gameOverLabel.text = "Disappointing… ";
			TotalScoreLabel.text = "highest score";
		}
		TopLeftGui.SetActiveRecursively(true);
		TopRightGui.SetActiveRecursively(true);
	}
	
	public virtual IEnumerator InfoNguiKan( string str )
	{
		InfoLabel.text = str;
		// The text is set first and the panel appears after 0.1 s, then hides after one more
		// second.
		yield return new WaitForSeconds(0.1f);
		InfoGui.SetActiveRecursively(true);
		InfoGui.SendMessage("wigglee",SendMessageOptions.RequireReceiver);
		yield return new WaitForSeconds(1);
		InfoGui.SetActiveRecursively(false);
	}
	
	public virtual void ScoreKan( int S )
	{
		ScoreUILAbel.text = S.ToString()+"人斬り";
	}
	
	public virtual void FlashAlphaKan()
	{
		FlashAlpha.SetActiveRecursively(true);
	}		
	
	public virtual void pause_on2()
	{
		// Once the game-over flag is set, backgrounding the app no longer freezes time.
		if(!St.GameOverMenuBoo)Time.timeScale=0;
	}
	
	public virtual IEnumerator pause_off2(){
		// Normal speed is restored on every resume, whatever the game-over flag says.
		Time.timeScale=1;
		yield return new WaitForSeconds(0.1f);	 
	}
	
	public virtual void OnApplicationPause( bool pause )
	{
		if(pause)pause_on2();else StartCoroutine(pause_off2());
	}	
	
	public virtual IEnumerator GameStart_on2()
	{
		ani_start.SetActiveRecursively(true);
		// Movement is held for two seconds while the start animation plays, and the animation
		// object is destroyed three seconds after release.
		St.Stobj.SendMessage( "MoveStopKan", true ,SendMessageOptions.RequireReceiver);
		yield return new WaitForSeconds(2);
		St.Stobj.SendMessage( "MoveStopKan", false ,SendMessageOptions.RequireReceiver);
		yield return new WaitForSeconds(3);
		Destroy(ani_start);
	}	
	
	public virtual IEnumerator gameover_comp2()
	{
		St.Stobj.SendMessage("FlashAlphaKan", SendMessageOptions.RequireReceiver);		

		// The flag is set before the three-second wait, so a pause during this sequence leaves
		// timeScale untouched.
		St.GameOverMenuBoo=true;
		
		yield return new WaitForSeconds(3);
		St.Stobj.SendMessage("GameEndBgmKan", SendMessageOptions.RequireReceiver);		

		// PlayerPrefs.GetInt returns 0 for a missing key, so the first positive score becomes the
		// best.
		if( PlayerPrefs.GetInt("BestScore") < St.St_ScoreInt ){
			PlayerPrefs.SetInt("BestScore",St.St_ScoreInt);
		}
		
		// When the stored yyyyMMdd day differs from today, this run's score replaces the daily
		// score even if it is lower. On the same day, only a higher score replaces it.
		if(PlayerPrefs.GetString("ToDayScore0") !=DateTime.Now.ToString("yyyyMMdd")){
			PlayerPrefs.SetString("ToDayScore0",DateTime.Now.ToString("yyyyMMdd"));	
			PlayerPrefs.SetInt("ToDayScore1",St.St_ScoreInt);
		}else if( PlayerPrefs.GetInt("ToDayScore1") < St.St_ScoreInt ){
			PlayerPrefs.SetInt("ToDayScore1",St.St_ScoreInt);
		}
		
		Score.text = St.St_ScoreInt+"人斬り";
		TodayScore.text = PlayerPrefs.GetInt("ToDayScore1")+ "人斬り";
		TotalScore.text = PlayerPrefs.GetInt("BestScore")+ "人斬り";
		
		//addmob add
		try{
			  // Any exception from showing the ad is swallowed, so the results panel still
			  // appears.
			  AdMobManager.instance.show();
		}catch(Exception){
			
		}
		
		yield return new WaitForSeconds(1);
		gamecomp.SetActiveRecursively(true);
		TopLeftGui.SetActiveRecursively(false);
		TopRightGui.SetActiveRecursively(false);
		menu_button.SetActiveRecursively(true);
		sns_button.SetActiveRecursively(true);
		fadein.SetActiveRecursively(false);
	}	
	
	public virtual void menu_button2()
	{
		St.Stobj.SendMessage("loading_start","menu",SendMessageOptions.RequireReceiver);
	}	
	
	public virtual void repeat_button2()
	{
		// Reloads the current scene by name through the same loading path the menu button uses.
		St.Stobj.SendMessage("loading_start",Application.loadedLevelName,SendMessageOptions.RequireReceiver);
	}	
	
	public virtual void loading_start( string level )
	{
		loading_ani.SetActiveRecursively(true);
		Application.LoadLevel(level);
	}
}
