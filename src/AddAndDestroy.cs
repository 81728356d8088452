/*
 * Logs the assigned prefab and spawns one copy of it at this object's position and rotation on
 * start; Update only accumulates elapsed time.
 */
using System;
using UnityEngine;

[Serializable]
public class AddAndDestroy : MonoBehaviour
{
	public virtual void Start()
	{
		print(Obj);
		UnityEngine.Object.Instantiate(Obj, transform.position, transform.rotation);
	}

	public virtual void Update()
	{
		time_update = (time_update + Time.deltaTime);
	}

	public virtual void Main()
	{
	}

	public float DestroyTime = 1;

	public GameObject Obj = null;

	private float time_update = 0;
}
