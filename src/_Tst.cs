/*
 * On start, asks the ad manager to hide, ignoring any exception, and hides GameStartObj. A click
 * reveals it, sends EnterBgmKan to BgmObj, and destroys destroyObj.
 */
using UnityEngine;

[System.Serializable]
public class _Tst : MonoBehaviour {
	public GameObject destroyObj;
	public GameObject GameStartObj;
	public GameObject BgmObj;
	
	[System.NonSerialized]
	public static bool TutorialOn;
	
	public void Start (){
		try{
			AdMobManager.instance.hide();
		}catch(System.Exception){}
		
		GameStartObj.SetActiveRecursively(false);
	}
	
	public void OnClick() {
		GameStartObj.SetActiveRecursively(true);
		BgmObj.SendMessage("EnterBgmKan",SendMessageOptions.DontRequireReceiver);
		Destroy(destroyObj);
    }
	
    public void Main() {
    }
}
