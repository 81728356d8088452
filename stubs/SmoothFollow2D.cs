// Stand-in for SmoothFollow2D, the camera-follow script of the engine's standard assets. The scripts
// only turn it off and on (CameraMoveTurn); it follows nothing here.
using UnityEngine;

public class SmoothFollow2D : MonoBehaviour { }
