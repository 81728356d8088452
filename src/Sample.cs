using System;
using UnityEngine;

[Serializable]
public class Sample : MonoBehaviour
{
	public virtual void OnGUI()
	{
		int i = 0;
		int hideRow = default(int);
		// Each button takes the next 100-pixel row, so Hide, Show and Refresh stack from the top
		// at full screen width.
		hideRow = i;
		i = (hideRow + 1);
		if (GUI.Button(new Rect(0, ((hideRow * 100)), Screen.width, 100), "Hide Ad"))
		{
			// AdMobManager.instance must already exist when a button is pressed.
			AdMobManager.instance.hide();
		}
		int showRow = default(int);
		showRow = i;
		i = (showRow + 1);
		if (GUI.Button(new Rect(0, ((showRow * 100)), Screen.width, 100), "Show Ad"))
		{
			AdMobManager.instance.show();
		}
		int refreshRow = default(int);
		refreshRow = i;
		i = (refreshRow + 1);
		if (GUI.Button(new Rect(0, ((refreshRow * 100)), Screen.width, 100), "Refresh Ad"))
		{
			AdMobManager.instance.refresh();
		}
	}

	public virtual void Main()
	{
	}
}
