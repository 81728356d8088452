/*
 * Hides a linked object until something collides here. The hit plays an animation, destroys the
 * colliding object, and one second later reveals the object with a sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class uekibachi : MonoBehaviour
{
    public GameObject obj;
    public AudioClip FlowerBgm;
    private bool KindInBoo;
    public virtual void OnEnable()
    {
        if (!(KindInBoo))
            obj.SetActiveRecursively(false);
    }

    public virtual IEnumerator OnCollisionEnter(Collision collision)
    {
        animation.Play();
        collider.enabled = false;
        // Once this is set, a later OnEnable no longer hides the revealed object.
        KindInBoo = true;
        Destroy(collision.gameObject);
        yield return new WaitForSeconds(1f);
        obj.SetActiveRecursively(true);
        St.Stobj.SendMessage("OneShotBgm", FlowerBgm, SendMessageOptions.DontRequireReceiver);
    }
	

}
