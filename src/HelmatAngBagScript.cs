using UnityEngine;

public class HelmatAngBagScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Overrides whatever local position was set in the editor, once at start.
        transform.localPosition = new Vector3(0.010f, 3.290f, -0.022f);
    }
}
