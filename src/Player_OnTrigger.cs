using UnityEngine;



[System.Serializable]
public class Player_OnTrigger : MonoBehaviour
{
  public GameObject sendOBJ;

  public virtual void OnTriggerEnter(Collider other)
  {
    // Checks the tag, not the name, despite the variable name.
    string name = other.gameObject.tag;
    if (name == "Player")
      sendOBJ.SendMessage("HitOnTrigger", SendMessageOptions.RequireReceiver);
  }


  public virtual void Main()
  {}
}
