using UnityEngine;

/// <summary>
/// Menu manager; BuySelect reaches it through Stobj.
/// </summary>
[System.Serializable]
public class menu_ngui : MonoBehaviour {
	public static GameObject Stobj;
	
	public virtual void Main() {
		Stobj = gameObject;
	}
}
