/*
 * A component with only an empty Main method and no per-frame behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class BigEnemy1 : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
