using System;
using UnityEngine;

[Serializable]
public class AudioLoop : MonoBehaviour
{
	public virtual void OnEnable() //function
	{
		// Sound plays only while this component is enabled and stops when it is disabled.
		audio.Play();
	}

	public virtual void OnDisable() //function
	{
		audio.Stop();
	}

	public virtual void Main() //function
	{
	}
}
