/*
 * Sends DirChange to entering objects tagged IsTrigger or enemy_muteki, so they reverse; each must
 * have a receiver.
 */
using UnityEngine;



[System.Serializable]
public class BoundBall_Change : MonoBehaviour
{
  public virtual void OnTriggerEnter(Collider other)
  {
    if (other.gameObject.tag == "IsTrigger" || other.gameObject.tag == "enemy_muteki")
      other.gameObject.SendMessage("DirChange", SendMessageOptions.RequireReceiver);
  }


  public virtual void Main()
  {}
}
