/*
 * Opens a prefilled tweet page, choosing Japanese or English share text from the system language.
 */
using UnityEngine;

[System.Serializable]
public class twtter : MonoBehaviour
{
	public virtual void OnClick()
	{
        string baseUrl = "https://twitter.com/intent/tweet?&text={0}";
        string url = null;
        if (Application.systemLanguage.ToString() == "Japanese")
        {
            // Escaping keeps the spaces and the link inside one query value.
            url = string.Format(baseUrl, WWW.EscapeURL("じゃん剣 http://game.example/janken/"));
        }
        else
        {
            url = string.Format(baseUrl, WWW.EscapeURL("janken http://game.example/janken/"));
        }
        Application.OpenURL(url);
    }
}
