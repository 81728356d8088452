/*
 * Tells any entering object tagged Enemy to reverse through a DirChange message, which needs a
 * receiver.
 */
using UnityEngine;



[System.Serializable]
public class Boss4Change : MonoBehaviour
{
  public virtual void OnTriggerEnter(Collider other)
  {
    if (other.gameObject.tag == "Enemy")
      other.gameObject.SendMessage("DirChange", SendMessageOptions.RequireReceiver);
  }


  public virtual void Main()
  {}
}
