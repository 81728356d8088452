/*
 * On click, builds a tweet intent URL whose text holds the current score and a game link, in
 * Japanese or English by system language, and opens it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TwtterScore : MonoBehaviour {
	public void OnClick() {
		// The {0} placeholder receives the URL-escaped message through string.Format.
		var sendText = "https://twitter.com/intent/tweet?" + "&text=" + "{0}";
		String str;
		if(Application.systemLanguage.ToString() == "Japanese"){
			str = string.Format(sendText,WWW.EscapeURL("じゃん剣 Score : "+ St.St_ScoreInt + "\nhttp://game.example/janken/"));
		}else{
			str = string.Format(sendText,WWW.EscapeURL("janken : "+ St.St_ScoreInt + "\nhttp://game.example/janken/"));
		}
		Application.OpenURL(str);
    }
	
    public void Main() {
    }
}
