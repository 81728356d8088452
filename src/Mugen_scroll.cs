/*
 * Steps this object toward goal_pozi every 0.02 seconds; within 1.5 units it jumps back to
 * start_pozi, swaps the spawned pattern for a random one, speeds up, adds a point to
 * St.St_ScoreInt, messages St.Stobj, and sends the ambient light the next of three colors.
 * PlayerStopKan halts the z ramp until PlayerStartKan restores its increment.
 */
using UnityEngine;
[System.Serializable]
public class Mugen_scroll : MonoBehaviour{
public GameObject pattern1;
public GameObject pattern2;
public GameObject pattern3;
private GameObject pattern;

public GameObject ambientLight;
private int ambBoo;
	
public GameObject start_pozi;
public GameObject goal_pozi;
public float sokudo = 0.05f;
public float M_skin=0.1f;
private float _M_skin;

private float MoveSkin;

private Vector3 posi;
void Start(){
	_M_skin = M_skin;
	// Random.Range with int bounds excludes the upper bound, so patternNo is 0, 1 or 2.
	int patternNo = Random.Range(0,3);
	if(patternNo == 0){
		pattern = (GameObject)Instantiate(pattern1,transform.position,transform.rotation);
		}else if(patternNo == 1){
			pattern = (GameObject)Instantiate(pattern2,transform.position,transform.rotation);
			}else if(patternNo == 2){
				pattern = (GameObject)Instantiate(pattern3,transform.position,transform.rotation);
				}
}
/// <summary>
/// Starting at 0.02 lets the first Update step at once; at most one step runs per frame.
/// </summary>
private float time_update = 0.02f;
void Update(){
	time_update += Time.deltaTime;
	if(time_update < 0.02f)return;
	time_update -= 0.02f;
	posi = (goal_pozi.transform.position - transform.position).normalized;
	if(Vector3.Distance(goal_pozi.transform.position , transform.position) < 1.5f){
		transform.position = start_pozi.transform.position;
		Destroy(pattern);
		int patternNo = Random.Range(0,3);
		if(patternNo == 0){
			pattern = (GameObject)Instantiate(pattern1,transform.position,transform.rotation);
		}else if(patternNo == 1){
			pattern = (GameObject)Instantiate(pattern2,transform.position,transform.rotation);
		}else if(patternNo == 2){
			pattern = (GameObject)Instantiate(pattern3,transform.position,transform.rotation);
		}
		sokudo += 0.05f;
		St.St_ScoreInt += 1;
		St.Stobj.SendMessage("ScoreKan", St.St_ScoreInt ,SendMessageOptions.DontRequireReceiver);
		St.Stobj.SendMessage("InfoNguiKan" ,SendMessageOptions.DontRequireReceiver);
		St.Stobj.SendMessage("FlashAlphaKan" ,SendMessageOptions.DontRequireReceiver);
		
		 // ambBoo cycles 0, 1, 2, 0.
		 if(ambBoo == 0){
    	ambBoo = 1;
    this.ambientLight.SendMessage("OnColorRGBKan" ,new Vector3(255,215,215),SendMessageOptions.DontRequireReceiver);
    	 }else if(ambBoo == 1){
    		 ambBoo = 2;
    		 this.ambientLight.SendMessage("OnColorRGBKan" ,new Vector3(210,255,255),SendMessageOptions.DontRequireReceiver);
    		 }else if(ambBoo == 2){
    			 ambBoo = 0;
    			 this.ambientLight.SendMessage("OnColorRGBKan" ,new Vector3(255,255,255),SendMessageOptions.DontRequireReceiver);
    			 }
		
	}
	// With M_skin 0.1, MoveSkin reaches about 1 after ten steps.
	if(MoveSkin < 1)MoveSkin += _M_skin;
	// Only z is scaled, so x and y move at full speed from the start.
	posi.z = posi.z*MoveSkin;
	
	// Steps are 0.05 units long at first and 0.10 after one arrival.
	transform.position += posi*sokudo;

}
void PlayerStopKan(){
MoveSkin = 0;
_M_skin = 0;

}

void PlayerStartKan(){
	_M_skin = M_skin;

	}
}
