// Stand-in for the FPS asset's player: only the health the game hands to it.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public int hitPoints;

    public void SetPlayerUpdatedHealth(int health)
    {
        hitPoints = health;
    }
}
