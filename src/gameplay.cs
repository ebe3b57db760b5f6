using UnityEngine;

/// <summary>
/// Holds the index of the chosen character model under GM.Character[0]; 0 unless set.
/// </summary>
public class gameplay : MonoBehaviour
{
    public static int count;
}
