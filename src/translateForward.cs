/*
 * Moves forward at a speed that starts at 1 and falls by 1 per second, so it reverses after one
 * second.
 */
using UnityEngine;


public class translateForward : MonoBehaviour
{
    public Transform target;
    float speed;

    void Start()
    {
        speed = 1f;
    }

    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * speed);
        speed -= Time.deltaTime;
        transform.LookAt(target);
    }
}
