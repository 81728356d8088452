using UnityEngine;
[System.Serializable]
public class Neo_NguiAlpha1 : MonoBehaviour {
	private float flom;
	public float speed = 0.01f;
	public float delay = 2.0f;
	private float alp;
	private float time_update2 = 0;
	private bool scriptBoo = false;
	private UIWidget w;
	private Color c;
	void OnEnable (){
		scriptBoo = false;
		time_update2 = 0;
		time_update = 0;
		alp = flom;
		// On a later enable the widget shows the start alpha at once; the first enable leaves it to Start.
		if(w != null){c.a = alp; w.color = c;}
	}
	void Start (){
		w = GetComponent<UIWidget>();
		c = w.color;
		alp = flom;
		c.a = alp;
		w.color = c;
	}
	private float time_update = 0.02f;
	void Update () {
	if(!scriptBoo){
	time_update2 += Time.deltaTime;
	// The fade waits delay seconds after enabling, and OnEnable resets the timers so each enable
	// replays it.
	if(time_update2 < delay)return;
	time_update += Time.deltaTime;
	if(time_update < 0.02f)return;
	time_update -= 0.02f;
	
	// At 0.01 per 0.02 s step, a full 0-to-1 fade takes 2 s.
	alp += speed;
	c.a = alp;
	w.color = c;
	if(alp >= 1)scriptBoo = true;
	}
	}
}
