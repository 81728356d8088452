/*
 * When an object tagged "damage" enters, calls Boss2.enemy_dead and disables this collider for two
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class snail_dead_collider : MonoBehaviour
{
	public Boss2 Boss2;
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if("damage" == other.gameObject.tag)
		{
			Boss2.enemy_dead();
			collider.enabled = false;
			yield return new WaitForSeconds(2);
			collider.enabled = true;
		}
	}
}
