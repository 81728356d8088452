/*
 * On start, replaces this object's mesh with one of four assigned meshes, chosen by the saved
 * CharacterNo value.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterNo : MonoBehaviour
{
	public virtual void Start()
	{
		int characterNo = PlayerPrefs.GetInt("CharacterNo");
		// A missing key reads as 0, so ChaNo0 is the default; any value outside 0 to 3 leaves the
		// current mesh unchanged.
		if (characterNo == 0)
		{
			((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = ChaNo0;
		}
		else if (characterNo == 1)
		{
			((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = ChaNo1;
		}
		else if (characterNo == 2)
		{
			((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = ChaNo2;
		}
		else if (characterNo == 3)
		{
			((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = ChaNo3;
		}
	}

	public virtual void Main()
	{
	}

	public Mesh ChaNo0 = null;

	public Mesh ChaNo1 = null;

	public Mesh ChaNo2 = null;

	public Mesh ChaNo3 = null;
}
