/*
 * Each frame, casts a 25-unit ray along this object's forward direction; hitting an NPC-tagged
 * collider tints the capture image green and sets onTarget true, while any other hit tints it
 * black and clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhotoRayCast : MonoBehaviour
{
    public GameObject capture;
    public bool onTarget;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    

void Update()
    {
        Debug.DrawRay(transform.position, transform.forward*25f);
        RaycastHit hit;
        // A miss leaves the colour and onTarget as the last hit set them.
        if(Physics.Raycast(transform.position,transform.forward, out hit, 25f))
        {
            if(hit.collider.tag=="NPC")
            {
                capture.GetComponent<Image>().color = Color.green;
                onTarget = true;
            }
            else {
                capture.GetComponent<Image>().color = Color.black;
                onTarget = false;
            }

        }
    }

}
