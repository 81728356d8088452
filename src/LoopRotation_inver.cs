/*
 * Rotates the object by (x, y, z) every 0.02 seconds, starting after an initial delay. When its z
 * angle reaches 335, the script snaps z back to 0, turns on the collider and pauses for
 * loopinterval seconds. Because coroutines keep running while the script is disabled, wait can
 * turn it back on after the pause.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoopRotation_inver : MonoBehaviour {

	public float interval;
	public float loopinterval = 2;
	public float speed = 1;
	public float x;
	public float y;
	public float z = 1;
	private bool UpEnabled;
	
	void Update () {
		if (UpEnabled) {
			time_update +=  Time.deltaTime;
			if(time_update >= 0.02f)
			{
				transform.Rotate(x, y, z);
				time_update -=  0.02f;
				if  (transform.eulerAngles.z >= 335)
				{
					enabled = false;
					// The collider is active only during the pause between turns.
					collider.enabled = true;
					
					Vector3 pos = transform.eulerAngles;
					pos.z = 0;
					transform.eulerAngles = pos;
					
					StartCoroutine(wait());
				}
					
			}
		}
	}
	
	IEnumerator wait() {
		yield return new WaitForSeconds(loopinterval);
		enabled = true;
		collider.enabled = false;
	}
	
	
	void OnEnable() {
		// Runs again each time wait re-enables the script. By then UpEnabled is already true, so
		// rotation resumes right away.
		StartCoroutine(_inter());
	}
	
	IEnumerator _inter() {
		enabled = true; 
		yield return new WaitForSeconds(interval);
		UpEnabled = true;
	}


    private float time_update = 0.02f;
    void Main()
    {
        x *= speed;
        y *= speed;
        z *= speed;
    }
}
