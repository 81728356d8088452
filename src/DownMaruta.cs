/*
 * Once the player enters the trigger, turns off this collider so it fires only once, starts the
 * wiggle, and enables GoalDel one second later.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DownMaruta : MonoBehaviour {

	public wiggle Wiggle;
    public GoalDel GoalDel;

    IEnumerator OnTriggerEnter(Collider other) {
        if (other.tag == "Player") 
        {
			collider.enabled = false;
            Wiggle.enabled = true;
            yield return new WaitForSeconds(1);
			GoalDel.enabled = true;
		}
	}
	
}
