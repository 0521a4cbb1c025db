// Stand-in for the car asset's vehicle selector: one player vehicle per car index. The vehicle
// it makes is handed to the GameController as PlayerCar.
using UnityEngine;

public class RCC_Demo : MonoBehaviour
{
    public GameObject[] vehicles;

    /// <summary>Makes vehicles[index] where the robot stands. An index outside the list throws.</summary>
    public void SelectVehicle(int index)
    {
        GameController controller = FindObjectOfType<GameController>();
        GameObject car = new GameObject(vehicles[index].name);
        car.transform.position = controller.PlayerTransform.transform.position;
        car.transform.rotation = controller.PlayerTransform.transform.rotation;
        controller.PlayerCar = car;
    }
}
