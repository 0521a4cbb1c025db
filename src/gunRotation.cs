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
        // Only the Y turn is scaled by deltaTime. The X and Z turns are fixed per frame, so their
        // speed follows the frame rate.
        transform.Rotate(-1.4f,SpinSpeed *Time.deltaTime, -8.11f);
    }

    private float SpinSpeed = 1000;
}
