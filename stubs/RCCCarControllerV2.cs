// Stand-in for the car-physics asset's controller (RCCCarControllerV2): the inputs the scripts set and read; it drives no car.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float motorInput;
    public float steerInput;
    public bool mobileHandbrake;
    public bool changingGear;
}
