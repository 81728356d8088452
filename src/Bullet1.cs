/*
 * Moves the bullet up 0.2 units for each 0.02 seconds of accumulated time, and destroys it when it
 * enters a TopCollider or Enemy trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class Bullet1 : MonoBehaviour
{
	public virtual void Update()
	{
		time_update = (time_update + Time.deltaTime);
		// The bullet moves at most one step per frame and the surplus carries over; for example,
		// 0.05 s moves it once and keeps 0.03.
		if (time_update >= 0.02f)
		{
			time_update -= 0.02f;
			Vector3 pos = transform.position;
			pos.y += 0.2f;
			transform.position = pos;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string tag = other.tag;
		if (tag == "TopCollider")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		else if (tag == "Enemy")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Starting at 0.02 makes the very first Update pass the threshold and move the bullet.
	/// </summary>
	private float time_update = 0.02f;
}
