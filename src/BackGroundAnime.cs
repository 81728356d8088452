/*
 * On start, slows the legacy animation clip ColorGradation to 0.15 of its normal speed.
 */
using System;
using UnityEngine;

[Serializable]
public class BackGroundAnime : MonoBehaviour
{
	public virtual void Start()
	{
		state = animation["ColorGradation"];
		state.speed = 0.15f;
	}

	public virtual void Main()
	{
	}

	private AnimationState state = null;
}
