// Stand-in for the touch joystick package (a device's input), which can't be had here: it only holds
// the enable flag that the scripts set.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enable = true;
}
