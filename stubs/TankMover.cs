// Stand-in for the car's weapon: while isfire is set, each frame fires one shot, counted.
using UnityEngine;

public class TankMover : MonoBehaviour
{
    public bool isfire;
    public int shotsFired;

    void Update()
    {
        if (isfire)
            shotsFired++;
    }
}
