/*
 * Picks the logo sprite from the system language: Japanese, Korean and Chinese each get their own
 * image, and every other language gets the _eu one.
 */
using UnityEngine;

[System.Serializable]
public class TitleLogo : MonoBehaviour {
	
	public UISprite er;
	
	public void Start (){
		if(Application.systemLanguage.ToString() == "Japanese"){
			er.spriteName = "LogoImg_jp";
		}else if(Application.systemLanguage.ToString() == "Korean"){
			er.spriteName = "LogoImg_ko";
		}else if(Application.systemLanguage.ToString() == "Chinese"){
			er.spriteName = "LogoImg_ch";
		}else{
			er.spriteName = "LogoImg_eu";
		}
	}
	
    public void Main() {
    }
}
