// Stand-in for the car controller asset: it drives nothing; it holds the steering flag that the
// scripts switch, and MissionFail stops the car by switching the controller off.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    bool steering = true;
    public bool steeringWheelControl
    {
        get => steering;
        set => Engine.Set(ref steering, value, gameObject.name + ": steering " + (value ? "on" : "off"));
    }

    public void MissionFail() => enabled = false;
}
