/*
 * Plays the attached audio source whenever this component is enabled and stops it when disabled.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioLoop : MonoBehaviour
{
	public virtual void OnEnable()
	{
		audio.Play();
	}

	public virtual void OnDisable()
	{
		audio.Stop();
	}

	public virtual void Main()
	{
	}
}
