/*
 * rakka asks St._kamera to wiggle, and delet sends this object's position for a dust cloud and
 * hides render. turn shows render again after two seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tekkyuu : MonoBehaviour
{
	public GameObject render;
	
	public virtual void rakka()
	{
		St._kamera.SendMessage("wigglee",SendMessageOptions.RequireReceiver);
	}
	
	public virtual IEnumerator turn()
	{	
		yield return new WaitForSeconds(2.0f);
		render.gameObject.SetActiveRecursively(true);
	}
	
	public virtual void delet()
	{
		St.Stobj.SendMessage("CloudDustKan2",transform.position,SendMessageOptions.RequireReceiver);
		render.gameObject.SetActiveRecursively(false);
	}
}
