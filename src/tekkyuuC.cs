/*
 * Counts delet calls, and on every second call spawns kusariPa at kusariPosi, plays ani, and four
 * seconds later sends Ontrue to both maruta objects.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tekkyuuC : MonoBehaviour
{
	public GameObject kusariPosi;
	public GameObject kusariPa;
	public GameObject maruta1;
	public GameObject maruta2;
	public Animation ani;
	private int delCount;
	
	public virtual IEnumerator delet()
	{	
		delCount++;
	
		// The count resets before the wait, so the third call starts a new pair.
		if(delCount>=2)
		{
			delCount=0;
			Instantiate(kusariPa,kusariPosi.transform.position,kusariPosi.transform.rotation);
			ani.animation.Play();
			yield return new WaitForSeconds(4);
			maruta1.SendMessage("Ontrue",SendMessageOptions.RequireReceiver);
			maruta2.SendMessage("Ontrue",SendMessageOptions.RequireReceiver);
		}
	}
}
