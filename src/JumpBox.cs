/*
 * Plays this box's animation and a jump sound when something enters. A Player also gets JumpBoxKan
 * with jumpY, while an object named JumpOk gets only the animation and sound. Both messages go
 * through St's static objects and need receivers.
 */
using UnityEngine;



[System.Serializable]
public class JumpBox : MonoBehaviour
{
  public AudioClip jumpBgm;
  public float jumpY = 10;

  public virtual void OnTriggerEnter(Collider other)
  {
    if (other.tag == "Player")
    {
      animation.Play();
      St.Stobj.SendMessage("OneShotBgm", jumpBgm, SendMessageOptions.RequireReceiver);
      St._player.SendMessage("JumpBoxKan", jumpY, SendMessageOptions.RequireReceiver);
    }

    else if (other.name == "JumpOk")
    {
      animation.Play();
      St.Stobj.SendMessage("OneShotBgm", jumpBgm, SendMessageOptions.RequireReceiver);
    }
  }


  public virtual void Main()
  {}
}
