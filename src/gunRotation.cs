using UnityEngine;

public class gunRotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // All three turns are in degrees per second, scaled by deltaTime; X and Z keep the speed
        // they had at 60 frames per second.
        transform.Rotate(-84f * Time.deltaTime,SpinSpeed *Time.deltaTime, -486.6f * Time.deltaTime);
    }

    private float SpinSpeed = 1000;
}
