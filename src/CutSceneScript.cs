/*
 * Plays a timed intro. Start clears the kill count; after 30 seconds ShowPeracutePlayer leaves
 * only the first AirPlane child active, and 8 seconds later ShowPlayerControls shows levels and
 * PopUpCanvas and hides this object.
 */
using UnityEngine;

public class CutSceneScript : MonoBehaviour
{
    public GameObject levels;
    public GameObject AirPlane;
    public GameObject mainScript;
    public GameObject PopUpCanvas;
    // Start is called before the first frame update
    void Start()
    {
        GameManager.Instance.KilledEnemiesCount = 0;
        // Invoke finds the method by its name at run time, so renaming ShowPeracutePlayer breaks
        // the chain without any compile error.
        Invoke("ShowPeracutePlayer", 30);
    }

    public void ShowPeracutePlayer()
    {
        for (int x = 0; x < AirPlane.transform.childCount; x++)
        {
            AirPlane.transform.GetChild(x).gameObject.SetActive(false);
        }
        AirPlane.transform.GetChild(0).gameObject.SetActive(true);
        Invoke("ShowPlayerControls", 8);

    }

    public void ShowPlayerControls()
    {
      levels.SetActive(true);
      this.gameObject.SetActive(false);
      PopUpCanvas.SetActive(true);
    }
    public void ActivControls()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
}
