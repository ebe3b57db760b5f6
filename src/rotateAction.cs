/*
 * Slides left at 4 units per second while turning to face target each frame.
 */
using UnityEngine;

public class rotateAction : MonoBehaviour
{

    public Transform target;

    void Start()
    {

    }

    void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime * 4);
        transform.LookAt(target);

    }
}
