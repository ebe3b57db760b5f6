using UnityEngine;

/// <summary>
/// Drifts right at 1/6 unit per second while facing Target.
/// </summary>
public class TranslateLeftUp : MonoBehaviour
{
    public Transform Target;
    public GameManager GM;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.right * Time.deltaTime / 6);
        transform.LookAt(Target);
    }
}
