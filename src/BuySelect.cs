/*
 * On click, sends this object's name as a BuyCheckKan message to the object held in
 * menu_ngui.Stobj.
 */
using System;
using UnityEngine;

[Serializable]
public class BuySelect : MonoBehaviour
{
	public virtual void OnClick()
	{
		menu_ngui.Stobj.SendMessage("BuyCheckKan", transform.name, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main()
	{
	}
}
