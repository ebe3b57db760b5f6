using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene objects and level state that the scripts share. Once win is raised it shows the
/// level-complete panel, once damage is raised the level-failed panel.
/// </summary>
public class GameManager : MonoBehaviour
{
    public int Level;
    public bool win;
    public bool damage;
    public int SuccessCount;
    public GameObject JoyStick, MainCamera, map, RunFast, DialogBox;
    public Text DialogText;
    public GameObject[] levels, Character, playerCar, LevelPositions;
    public Canvas rccCanvas;
    public GameObject sitBtn, openMenuBtn, openOrderbtn, openSelectedBtn;
    public GameObject temp;
    public string dishTemp;
    public Image fadeImage;
    public GameObject levelCompletePanel, levelFailedPanel;

    void Update()
    {
        if (win)
        {
            levelCompletePanel.SetActive(true);
        }
        if (damage)
        {
            levelFailedPanel.SetActive(true);
        }
    }

    public void mapoff()
    {
        map.SetActive(false);
    }

    /// <summary>
    /// Fades the screen to black over 0.5 seconds, keeps it covered until 1 second, then clears it
    /// over another 0.5 seconds, so callers can rearrange the scene 0.5 and 1 second after the call.
    /// </summary>
    public void ImageFade()
    {
        StartCoroutine(Fade());
    }

    IEnumerator Fade()
    {
        float start = Time.time;
        fadeImage.gameObject.SetActive(true);
        for (float t = 0; t < 1.5f; t = Time.time - start)
        {
            fadeImage.color = new Color(0, 0, 0, t < 0.5f ? t / 0.5f : Mathf.Min(1, (1.5f - t) / 0.5f));
            yield return null;
        }
        fadeImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// The order OK button's handler: confirms the order of the customer at hand, the one in temp.
    /// </summary>
    public void OrderOk()
    {
        temp.GetComponent<OrderChips>().OrderOk();
    }

    /// <summary>
    /// Points the main camera at the player again once the player is back on foot.
    /// </summary>
    public void ManAngle()
    {
        MainCamera.GetComponent<VehicleCamera>().target = Character[0].transform;
    }

    /// <summary>
    /// Turns the on-screen controls back on.
    /// </summary>
    public void GUION()
    {
        JoyStick.SetActive(true);
        RunFast.SetActive(true);
        map.SetActive(true);
    }
}
