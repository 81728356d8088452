/*
 * Shows the Japanese tutorial sprite for a Japanese system language and the _eu sprite otherwise.
 */
using UnityEngine;

[System.Serializable]
public class TutorialImg : MonoBehaviour {
	
	public UISprite es;
	
	public void Start (){
		if(Application.systemLanguage.ToString () == "Japanese"){
			es.spriteName = "TutorialImg";
		}else{
			es.spriteName = "TutorialImg_eu";
		}
	}
	
    public void Main() {
    }
}
