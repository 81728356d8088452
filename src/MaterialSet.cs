/*
 * Puts the configured textures on three materials and the background material at start. Each
 * assignment has its own try block, so one that throws is skipped and the rest still run. A
 * material asset changed this way affects every renderer that uses it.
 */
using System;



using UnityEngine;



[System.Serializable]
public class MaterialSet : MonoBehaviour
{
  public Material backGround;
  public Texture backGroundT;
  public Material material1;
  public Material material2;
  public Material material3;
  public Texture texture1_1;
  public Texture texture2_2;
  public Texture texture3_3;

  // Use this for initialization
  public virtual void Start()
  {
    try
    {
      material1.mainTexture = texture1_1;
    }
    catch (Exception) { }
    try
    {
      material2.mainTexture = texture2_2;
    }
    catch (Exception) { }
    try
    {
      material3.mainTexture = texture3_3;
    }
    catch (Exception) { }
    try
    {
      backGround.mainTexture = backGroundT;
    }
    catch (Exception) { }
  }


  public virtual void Main()
  {}
}
