/*
 * Runs a timed rock-paper-scissors loop. GameStartSetKan decides each round's outcome, reveals the
 * count-in cues on a staggered schedule, then arms a reaction timer that Update counts down.
 * TimeManagerKan judges the player's answer of 1 or 2 against AttackOn: a win or a correct guard
 * restarts GameStartSetKan, while a wrong answer or an expired timer ends play. OneAction blocks
 * further input once an answer or timeout has been handled, until the next reveal clears it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimeManager : MonoBehaviour {
	public UISprite jankenP;
	public UISprite jankenE;
	
	public GameObject SwipeDemo;
	public GameObject txtAnimeP;
	public GameObject txtAnimeE;
	
	public UILabel jantext;
	public UILabel kentext;
	public UILabel patext;
	public UILabel anatatext;
	
	/// <summary>
	/// Index k of janArr, kenArr and ponArr forms one count-in rhythm in seconds. For example, row
	/// 0 waits 0.5 three times (1.5 s in all), while row 3 waits 1.5, 0.3 and 0.3 (2.1 s).
	/// </summary>
	float[] janArr = new float[6];
	float[] kenArr = new float[6];
	float[] ponArr = new float[6];
	
	/// <summary>
	/// Values 0-2 mean the player's hand wins and 3-5 mean the enemy's hand wins. Main stores 0-5
	/// once, then 0, 1 and 2 twice more, so narrowing the random range tilts draws toward player
	/// wins.
	/// </summary>
	private int[] VictoryArr = new int[12];
	private int VictoryBoo;
	
	public GameObject jan;
	public GameObject ken;
	public GameObject pon;
	
	bool UpdateEnabled;
	
	private bool AttackOn;
	/// <summary>
	/// Set once an answer or timeout is handled, so later TimeManagerKan calls do nothing until
	/// GameStartSetKan clears it at the pon reveal.
	/// </summary>
	private bool OneAction = false;
	private bool firstRoundDone = false;
	
	float jan_yield;
	float ken_yield;
	float pon_yield;
	
	float ActionTime;
	float StartTime;
	
	int rand;
	/// <summary>
	/// Counts correct guards since the last win; a value of 0, 1, or 2 and above selects a pool
	/// range of 6, 9 or 3 entries.
	/// </summary>
	int kakuritu = 0;
	
	float time_update = 0.02f;
	
	public void Start (){
		if(Application.systemLanguage.ToString() == "Japanese"){
			anatatext.text = "あなた";
			jantext.text = "ジャン";
			kentext.text = "ケン";
			patext.text = "ポン!";
		}else{
			anatatext.text = "YOU";
			jantext.text = "2";
			kentext.text = "1";
			patext.text = "Go!";
		}
		
		jan_yield = janArr[0];
		ken_yield = kenArr[0];
		pon_yield = ponArr[0];
		ActionTime = 1.5f;
		StartTime = 1f;
		
		txtAnimeP.SendMessage("TextAni4Kan",SendMessageOptions.DontRequireReceiver);
		txtAnimeE.SendMessage("TextAni4Kan",SendMessageOptions.DontRequireReceiver);
		StartCoroutine(GameStartSetKan());
	}
	
	/// <summary>
	/// The hands are hidden before the outcome is chosen, so their sprites are already set when
	/// they reappear at pon.
	/// </summary>
	public IEnumerator GameStartSetKan(){
		jan.SetActiveRecursively(false);
		ken.SetActiveRecursively(false);
		pon.SetActiveRecursively(false);
		
		yield return new WaitForSeconds(StartTime);
		
		jankenE.gameObject.SetActiveRecursively(false);
		jankenP.gameObject.SetActiveRecursively(false);
		
		
		// Only the first round skips TextAni3Kan.
		if(firstRoundDone){
			txtAnimeP.SendMessage("TextAni3Kan",SendMessageOptions.DontRequireReceiver);
			txtAnimeE.SendMessage("TextAni3Kan",SendMessageOptions.DontRequireReceiver);
		}else{
			firstRoundDone = true;
		}

		// Integer Random.Range excludes its upper bound. So 0 draws index 0-5 (half attack), 1
		// draws 0-8 (6 of 9 attack), and 2 or more draws 0-2 (attack only).
		switch(kakuritu){
			case 0 :
				VictoryBoo = Random.Range(0,6);
				break;
			case 1 :
				VictoryBoo = Random.Range (0,9);
				break;
			default :
				VictoryBoo = Random.Range(0,3);
				break;
		}
		
		// Cases 0-2 give the player the winning hand, so the correct answer is 1; cases 3-5 give
		// the enemy the winning hand, so the correct answer is 2.
		switch(VictoryArr[VictoryBoo]){
			case 0:
				jankenP.spriteName = "gu";
				jankenE.spriteName = "tyoki";
				AttackOn = true;
				break;
			case 1:
				jankenP.spriteName = "tyoki";
				jankenE.spriteName = "pa";
				AttackOn = true;
				break;
			case 2:
				jankenP.spriteName = "pa";
				jankenE.spriteName = "gu";
				AttackOn = true;
				break;
			case 3:
				jankenE.spriteName = "gu";
				jankenP.spriteName = "tyoki";
				AttackOn = false;
				break;
			case 4:
				jankenE.spriteName = "tyoki";
				jankenP.spriteName = "pa";
				AttackOn = false;
				break;
			case 5:
				jankenE.spriteName = "pa";
				jankenP.spriteName = "gu";
				AttackOn = false;
				break;
		}
		
		yield return new WaitForSeconds(jan_yield);
		
		St.Stobj.SendMessage("jankenponKan", SendMessageOptions.DontRequireReceiver);
		jan.SetActiveRecursively(true);

		yield return new WaitForSeconds(ken_yield);
		
		St.Stobj.SendMessage("jankenponKan", SendMessageOptions.DontRequireReceiver);
		ken.SetActiveRecursively(true);

		yield return new WaitForSeconds(pon_yield);
		
		St.Stobj.SendMessage("jankenponKan", SendMessageOptions.DontRequireReceiver);
		pon.SetActiveRecursively(true);
		jankenE.gameObject.SetActiveRecursively(true);
		jankenP.gameObject.SetActiveRecursively(true);

		SwipeDemo.SendMessage("OnUpdateKan",SendMessageOptions.DontRequireReceiver);
		
		// The reaction window starts at the pon reveal, and clearing OneAction here reopens
		// TimeManagerKan.
		time_update = 0;
		UpdateEnabled = true;
		OneAction = false;
	}
	
	
	public void Update(){
			if(UpdateEnabled){
				time_update += Time.deltaTime;
				// A timeout counts as a loss: it sends the same game-over messages as a wrong
				// answer and starts no new round.
				if(time_update >= ActionTime){
					time_update = 0;
					UpdateEnabled = false;
					
					jankenE.gameObject.SetActiveRecursively(false);
					jankenP.gameObject.SetActiveRecursively(false);
					
					SwipeDemo.SendMessage("OffUpdateKan",SendMessageOptions.DontRequireReceiver);
					
					if(St.Languag){
						St.Ltext = "遅い";
					}else{
						St.Ltext = "Too slow!";
					}
					
					St.Stobj.SendMessage("InfoNguiKan",St.Ltext,SendMessageOptions.DontRequireReceiver);
					
					txtAnimeE.SendMessage("TextAni0Kan",SendMessageOptions.DontRequireReceiver);
					txtAnimeP.SendMessage("TextAni1Kan",SendMessageOptions.DontRequireReceiver);
					St.Stobj.SendMessage("gameover_comp2",SendMessageOptions.DontRequireReceiver);
					St.Stobj.SendMessage("Pdead_bgm",SendMessageOptions.DontRequireReceiver);
					
					OneAction = true;
				}
			}
	}
	
	/// <summary>
	/// Clearing UpdateEnabled first stops the timeout from firing. Any i other than 1 or 2 still
	/// locks input and changes pacing, but it starts no round.
	/// </summary>
	public IEnumerator TimeManagerKan (int i){
		if(!OneAction){
			
			OneAction = true;
			time_update = 0;
			UpdateEnabled = false;
			
			// Pacing is picked from the score before this answer is judged. For example, a win at
			// score 3 takes the under-4 tier (rows 0-2, 1.6 s window), and only then is the score
			// raised to 4.
			if(St.St_ScoreInt < 1){
				jan_yield = janArr[0];
				ken_yield = kenArr[0];
				pon_yield = ponArr[0];
				ActionTime = 2f;
				StartTime = 1f;
			}else if(St.St_ScoreInt < 4){
				rand = Random.Range(0,3);
				jan_yield = janArr[rand];
				ken_yield = kenArr[rand];
				pon_yield = ponArr[rand];
				ActionTime = 1.6f;
				StartTime = 1f;
			}else if(St.St_ScoreInt < 8){
				rand = Random.Range(0,6);
				jan_yield = janArr[rand];
				ken_yield = kenArr[rand];
				pon_yield = ponArr[rand];
				ActionTime = 1.2f;
				StartTime = 1f;
			}else if(St.St_ScoreInt < 12){
				rand = Random.Range(0,6);
				jan_yield = janArr[rand];
				ken_yield = kenArr[rand];
				pon_yield = ponArr[rand];
				ActionTime = 1f;
				StartTime = 0.8f;
			}else{
				rand = Random.Range(0,6);
				jan_yield = janArr[rand];
				ken_yield = kenArr[rand];
				pon_yield = ponArr[rand];
				ActionTime = 0.8f;
				StartTime = 0.5f;
			}
			
			//---じゃんけん判定---
			if(i == 1 && AttackOn){
					// Resetting kakuritu returns the next draw to the 6-entry range.
					St.St_ScoreInt += 1;
					kakuritu = 0;
				if(St.Languag){
					St.Ltext = "勝負あり！";
				}else{
					St.Ltext = "winner";
				}
				
				St.Stobj.SendMessage("InfoNguiKan",St.Ltext,SendMessageOptions.DontRequireReceiver);
				
				St.Stobj.SendMessage("EnemyDeadKan",SendMessageOptions.DontRequireReceiver);						
				
				txtAnimeP.SendMessage("TextAni0Kan",SendMessageOptions.DontRequireReceiver);
				txtAnimeE.SendMessage("TextAni1Kan",SendMessageOptions.DontRequireReceiver);
				
				
				St.Stobj.SendMessage("ScoreKan",St.St_ScoreInt,SendMessageOptions.DontRequireReceiver);

				StartCoroutine(GameStartSetKan());
			}else if(i == 2 && AttackOn){
				if(St.Languag){
					St.Ltext = "スキあり!";
				}else{
					St.Ltext = "Found unguarded";
				}
				
				St.Stobj.SendMessage("InfoNguiKan",St.Ltext,SendMessageOptions.DontRequireReceiver);
				St.Stobj.SendMessage("gameover_comp2",SendMessageOptions.DontRequireReceiver);
				St.Stobj.SendMessage("Pdead_bgm",SendMessageOptions.DontRequireReceiver);
				
				txtAnimeE.SendMessage("TextAni0Kan",SendMessageOptions.DontRequireReceiver);
				txtAnimeP.SendMessage("TextAni1Kan",SendMessageOptions.DontRequireReceiver);

				// Loss branches show the hands for 3 more seconds before hiding them.
				yield return new WaitForSeconds(3);
				
				jankenE.gameObject.SetActiveRecursively(false);
				jankenP.gameObject.SetActiveRecursively(false);
			}else if(i == 1 && AttackOn == false){
				if(St.Languag){
					St.Ltext = "スキあり!";
				}else{
					St.Ltext = "Found unguarded";
				}
				
				St.Stobj.SendMessage("InfoNguiKan",St.Ltext,SendMessageOptions.DontRequireReceiver);
				St.Stobj.SendMessage("gameover_comp2",SendMessageOptions.DontRequireReceiver);
				St.Stobj.SendMessage("Pdead_bgm",SendMessageOptions.DontRequireReceiver);
				
				txtAnimeE.SendMessage("TextAni0Kan",SendMessageOptions.DontRequireReceiver);
				txtAnimeP.SendMessage("TextAni1Kan",SendMessageOptions.DontRequireReceiver);

				yield return new WaitForSeconds(3);
				
				jankenE.gameObject.SetActiveRecursively(false);
				jankenP.gameObject.SetActiveRecursively(false);

			}else if(i == 2 && AttackOn == false){
				// A correct guard scores nothing but tilts the next draw toward attack outcomes.
				kakuritu ++;
				if(St.Languag){
					St.Ltext = "防御!";
				}else{
					St.Ltext = "Defence!";
				}
				
				St.Stobj.SendMessage("InfoNguiKan",St.Ltext,SendMessageOptions.DontRequireReceiver);
				txtAnimeE.SendMessage("TextAni0Kan",SendMessageOptions.DontRequireReceiver);
				txtAnimeP.SendMessage("TextAni2Kan",SendMessageOptions.DontRequireReceiver);
				St.Stobj.SendMessage("playerGardKan",SendMessageOptions.DontRequireReceiver);
				StartCoroutine(GameStartSetKan());
				
				
			}
			
		}
	}
	
    public void Main() {
		// Start and GameStartSetKan read these arrays, which hold zeros until this runs.
		janArr[0] = 0.5f;kenArr[0] = 0.5f;ponArr[0] = 0.5f;janArr[1] = 0.5f;kenArr[1] = 0.8f;ponArr[1] = 0.2f;janArr[2] = 0.5f;kenArr[2] = 0.2f;ponArr[2] = 0.8f;janArr[3] = 1.5f;kenArr[3] = 0.3f;
        ponArr[3] = 0.3f;janArr[4] = 0.3f;kenArr[4] = 0.3f;ponArr[4] = 1.5f;janArr[5] = 1.0f;kenArr[5] = 0.2f;ponArr[5] = 0.2f;VictoryArr[0] = 0;VictoryArr[1] = 1;VictoryArr[2] = 2;VictoryArr[3] = 3;VictoryArr[4] = 4;
        VictoryArr[5] = 5;VictoryArr[6] = 0;VictoryArr[7] = 1;VictoryArr[8] = 2;VictoryArr[9] = 0;VictoryArr[10] = 1;VictoryArr[11] = 2;
    }
}
