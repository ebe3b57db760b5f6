// Stand-in for the follow-camera rig package, which can't be had here: it only holds the view mode
// and the target that the scripts set.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
    public int Switch;
    public Transform target;
}
