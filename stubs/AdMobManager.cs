// Stand-in for the ad plug-in's manager (an ad service: not rebuilt here). Its instance is set when
// its component wakes; hide, show and refresh only print what they do.
using UnityEngine;

public class AdMobManager : MonoBehaviour
{
	public static AdMobManager instance;

	public virtual void Main() { instance = this; }

	public virtual void hide() { Host.Log("ad hidden"); }

	public virtual void show() { Host.Log("ad shown"); }

	public virtual void refresh() { Host.Log("ad refreshed"); }
}
