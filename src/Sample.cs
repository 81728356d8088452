/*
 * Draws three full-width buttons that hide, show and refresh the ad through the shared
 * AdMobManager instance.
 */
using System;
using UnityEngine;

[Serializable]
public class Sample : MonoBehaviour
{
	public virtual void OnGUI()
	{
		int i = 0;
		// The post-increment stacks the buttons at y 0, 100 and 200, each 100 pixels tall.
		if (GUI.Button(new Rect(0, i++ * 100, Screen.width, 100), "Hide Ad"))
		{
			AdMobManager.instance.hide();
		}
		if (GUI.Button(new Rect(0, i++ * 100, Screen.width, 100), "Show Ad"))
		{
			AdMobManager.instance.show();
		}
		if (GUI.Button(new Rect(0, i++ * 100, Screen.width, 100), "Refresh Ad"))
		{
			AdMobManager.instance.refresh();
		}
	}

	public virtual void Main()
	{
	}
}
