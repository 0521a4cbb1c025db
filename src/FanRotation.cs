using UnityEngine;

public class FanRotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins about local Z at 1000 degrees per second, whatever the frame rate.
        transform.Rotate(0, 0, SpinSpeed * Time.deltaTime);
    }

    private float SpinSpeed = 1000;
}
