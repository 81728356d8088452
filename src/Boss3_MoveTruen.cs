/*
 * Gives empty camera-turn handlers, so messages sent with these names find a receiver.
 */
using UnityEngine;



[System.Serializable]
public class Boss3_MoveTruen : MonoBehaviour
{
  public virtual void CameraMoveTurnReturn()
  {
  }


  public virtual void CameraMoveTurnReturnComp()
  {
  }


  public virtual void Main()
  {}
}
