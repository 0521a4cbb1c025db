// Stand-in for the FPS asset's camera: only the view switch the game sets.
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public bool thirdPersonActive;
}
