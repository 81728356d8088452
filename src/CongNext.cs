/*
 * On click, sends Congratulation to the assigned BossFlag object, which must have a receiver.
 */
using UnityEngine;



[System.Serializable]
public class CongNext : MonoBehaviour
{
  public GameObject BossFlag;

  public virtual void OnClick()
  {
    BossFlag.SendMessage("Congratulation", SendMessageOptions.RequireReceiver);
  }


  public virtual void Main()
  {}
}
