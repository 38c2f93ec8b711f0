// Stands in for the car-physics asset (RCC): its settings with the player's mobile controller, and
// the car, AI and dashboard components the level wires up.
using UnityEngine;

public class RCC_Settings
{
    public enum MobileController
    {
        TouchScreen,
        Gyro,
        SteeringWheel,
        Joystick
    }

    /// <summary>
    /// The on-screen controls the cars are driven with; it stays for the run.
    /// </summary>
    public static MobileController mobileController;
}

public static class RCC
{
    public static void SetMobileController(RCC_Settings.MobileController mobileController)
    {
        RCC_Settings.mobileController = mobileController;
        Debug.Log("RCC mobile controller: " + mobileController);
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
}

public class RCC_AICarController : MonoBehaviour
{
}

public class RCC_DashboardInputs : MonoBehaviour
{
    public GameObject KMHNeedle;
}
