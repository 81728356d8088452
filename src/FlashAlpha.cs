/*
 * Fades this widget's alpha down by speed every 0.02-second tick, starting from flom each time it
 * is enabled, and deactivates the object at zero.
 */
using UnityEngine;

[System.Serializable]
public class FlashAlpha : MonoBehaviour {
	public float flom = 0.6f,to,speed = 0.1f;
	private float alp;
	private UIWidget w;
	private Color c;
	float time_update = 0.02f;
	public virtual void  OnEnable () {
		alp = flom;
	}
	public virtual void  Start () {
		w = (UIWidget)GetComponent(typeof(UIWidget));
		// Keeps a copy of the color so that only its alpha is changed later.
		c = w.color;
	}
	public virtual void  Update () {
		time_update += Time.deltaTime;
		if(time_update >= 0.02f)
		{
			time_update-=0.02f;
			alp -= speed;
			c.a = alp;
			w.color = c;
			if(alp <= 0) gameObject.SetActiveRecursively(false);
		}
	}
}
