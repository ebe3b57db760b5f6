/*
 * Orbits this camera about world up at 30 degrees per second, around playerCar[0] on level 2 and
 * around Character[0] otherwise.
 */
using UnityEngine;

public class SuccessCamera : MonoBehaviour
{

    public Transform Player;
    public GameManager GM;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GM.Level == 2)
        {
            transform.RotateAround(GM.playerCar[0].transform.position, Vector3.up, Time.deltaTime * 30f);
        }
        else
        {
            transform.RotateAround(GM.Character[0].transform.position, Vector3.up, Time.deltaTime * 30f);
        }
    }
}
