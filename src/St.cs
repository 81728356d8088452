using UnityEngine;

/// <summary>
/// Stage manager, on the object that also holds BGM and status_ngui_manager. The scripts reach the
/// stage through its statics.
/// </summary>
[System.Serializable]
public class St : MonoBehaviour {
	public static GameObject Stobj;
	public static GameObject _player;
	public static GameObject _kamera;
	public static int St_ScoreInt;
	/// <summary>
	/// True when the system language is Japanese.
	/// </summary>
	public static bool Languag;
	public static string Ltext;
	public static bool GameOverMenuBoo;
	
	public GameObject player;
	public GameObject kamera;
	
	public virtual void Main() {
		Stobj = gameObject;
		_player = player;
		_kamera = kamera;
		St_ScoreInt = 0;
		GameOverMenuBoo = false;
		Languag = Application.systemLanguage.ToString() == "Japanese";
	}
}
