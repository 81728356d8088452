/*
 * Forwards HitOnTrigger to sendOBJ whenever an object tagged Player enters this trigger; sendOBJ
 * must have a receiver.
 */
using UnityEngine;



[System.Serializable]
public class Player_OnTrigger : MonoBehaviour
{
  public GameObject sendOBJ;

  public virtual void OnTriggerEnter(Collider other)
  {
    string tag = other.gameObject.tag;
    if (tag == "Player")
      sendOBJ.SendMessage("HitOnTrigger", SendMessageOptions.RequireReceiver);
  }


  public virtual void Main()
  {}
}
