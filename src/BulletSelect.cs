/*
 * On start, picks the player's bullet prefab from the saved LevelUp0 level, hands it to the player
 * object by message, and then destroys itself. The 27 inspector slots are copied into an array
 * indexed by level number, and levels above 27 clamp to the last prefab.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletSelect : MonoBehaviour
{
	public virtual void Start()
	{
		// Slot n holds BullEffn, so the index matches the level; index 0 is never filled.
		BullArr[1] = BullEff1;
		BullArr[2] = BullEff2;
		BullArr[3] = BullEff3;
		BullArr[4] = BullEff4;
		BullArr[5] = BullEff5;
		BullArr[6] = BullEff6;
		BullArr[7] = BullEff7;
		BullArr[8] = BullEff8;
		BullArr[9] = BullEff9;
		BullArr[10] = BullEff10;
		BullArr[11] = BullEff11;
		BullArr[12] = BullEff12;
		BullArr[13] = BullEff13;
		BullArr[14] = BullEff14;
		BullArr[15] = BullEff15;
		BullArr[16] = BullEff16;
		BullArr[17] = BullEff17;
		BullArr[18] = BullEff18;
		BullArr[19] = BullEff19;
		BullArr[20] = BullEff20;
		BullArr[21] = BullEff21;
		BullArr[22] = BullEff22;
		BullArr[23] = BullEff23;
		BullArr[24] = BullEff24;
		BullArr[25] = BullEff25;
		BullArr[26] = BullEff26;
		BullArr[27] = BullEff27;
		// GetInt returns 0 for a missing key, which selects the empty BullArr[0]; a negative
		// stored value would index out of range and throw.
		if (PlayerPrefs.GetInt("LevelUp0") <= 27)
		{
			Bullet = BullArr[PlayerPrefs.GetInt("LevelUp0")];
		}
		else
		{
			Bullet = BullArr[27];
		}
		// Any component on player that has a BulletSetKan method receives the chosen prefab; with
		// no receiver, the message is dropped without error.
		player.SendMessage("BulletSetKan", Bullet, SendMessageOptions.DontRequireReceiver);
		// Removing the object right after sending means the selection runs only once for this
		// instance.
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}

	public GameObject player = null;

	public GameObject BullEff1 = null;

	public GameObject BullEff2 = null;

	public GameObject BullEff3 = null;

	public GameObject BullEff4 = null;

	public GameObject BullEff5 = null;

	public GameObject BullEff6 = null;

	public GameObject BullEff7 = null;

	public GameObject BullEff8 = null;

	public GameObject BullEff9 = null;

	public GameObject BullEff10 = null;

	public GameObject BullEff11 = null;

	public GameObject BullEff12 = null;

	public GameObject BullEff13 = null;

	public GameObject BullEff14 = null;

	public GameObject BullEff15 = null;

	public GameObject BullEff16 = null;

	public GameObject BullEff17 = null;

	public GameObject BullEff18 = null;

	public GameObject BullEff19 = null;

	public GameObject BullEff20 = null;

	public GameObject BullEff21 = null;

	public GameObject BullEff22 = null;

	public GameObject BullEff23 = null;

	public GameObject BullEff24 = null;

	public GameObject BullEff25 = null;

	public GameObject BullEff26 = null;

	public GameObject BullEff27 = null;

	private GameObject Bullet = null;

	/// <summary>
	/// Sized 28 so that levels 1 through 27 index directly without an offset.
	/// </summary>
	private GameObject[] BullArr = new GameObject[28];
}
