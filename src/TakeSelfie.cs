/*
 * Keeps a list of captured pictures and lets the player page through them in a gallery panel. Take
 * passes the camera, preview image and list to GallerySaver.TakeShot, with the take button hidden
 * for the call. ShowGallery sets picCounter to the last index. NextPic and PreviousPic then move
 * picCounter one step at a time and show or hide the gallery's child 1 and child 2 controls at the
 * ends of the list. Child 0 displays the current texture, and child 4 is shown only when the list
 * is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Pairs a name with a texture, and Serializable lets Unity show each list entry in the inspector.
/// </summary>
[Serializable]
public class CapturedImage
{
    public string name;
    public Texture texture;

    public CapturedImage(string name, Texture texture)
    {
        this.name = name;
        this.texture = texture;
    }
}

public class TakeSelfie : MonoBehaviour
{
    public List<CapturedImage> pics = new List<CapturedImage>();
    public GameObject GalleryBtn, cameraFrame, takeBtn;
    public RawImage SelfieTaken;
    public AudioClip ClickPic;
    public GameObject Gallery;
    private int picCounter;
    private float clipping;
    private string Screen_Shot_File_Name;
    public Camera m_Camera;

    public void ShowGallery()
    {
        // With an empty list this is -1, which selects the empty-state branch.
        picCounter = pics.Count-1;
        if (picCounter < 0)
        {
            Gallery.transform.GetChild(4).gameObject.SetActive(true);
            Gallery.transform.GetChild(2).gameObject.SetActive(false);
            Gallery.transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (picCounter >=0)
        {
            // With a single picture, children 1 and 2 are both hidden. With more, browsing starts
            // at the last one, so only child 1, the way back, is shown.
            if (picCounter == 0)
            {
                Gallery.transform.GetChild(2).gameObject.SetActive(false);
                Gallery.transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                Gallery.transform.GetChild(1).gameObject.SetActive(true);
                Gallery.transform.GetChild(2).gameObject.SetActive(false);
            }

            Gallery.transform.GetChild(4).gameObject.SetActive(false);
            Gallery.transform.GetChild(0).GetComponent<RawImage>().texture = pics[picCounter].texture;

        }
        Gallery.SetActive(true);
    }
    public void HideGallery()
    {
        GalleryBtn.SetActive(true);
        Gallery.SetActive(false);
    }
    public void NextPic()
    {
        // With 3 pictures and picCounter 1, the index becomes 2 and that picture shows. A further
        // call takes the second branch, which redisplays it and hides child 2.
        if (picCounter < pics.Count-1)
        {
            Gallery.transform.GetChild(1).gameObject.SetActive(true);
            Gallery.transform.GetChild(0).GetComponent<RawImage>().texture = pics[++picCounter].texture;
        }
        else if (picCounter == pics.Count-1)
        {
            Gallery.transform.GetChild(1).gameObject.SetActive(true);
            Gallery.transform.GetChild(0).GetComponent<RawImage>().texture = pics[picCounter].texture;
            Gallery.transform.GetChild(2).gameObject.SetActive(false);
        }
        else
        {
            Gallery.transform.GetChild(2).gameObject.SetActive(false);
        }

    }
    public void PreviousPic()
    {
        if (picCounter > 0)
        {
            Gallery.transform.GetChild(2).gameObject.SetActive(true);
            // Pre-decrement moves the index before the lookup, so from 2 the picture at index 1 is
            // shown.
            Gallery.transform.GetChild(0).GetComponent<RawImage>().texture = pics[--picCounter].texture;
        }
        else if(picCounter == 0)
        {
            Gallery.transform.GetChild(2).gameObject.SetActive(true);
            Gallery.transform.GetChild(0).GetComponent<RawImage>().texture = pics[picCounter].texture;
            Gallery.transform.GetChild(1).gameObject.SetActive(false);
        }
        else if(picCounter <0)
        {
            Gallery.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    public void Take()
    {
        takeBtn.SetActive(false);
        SelfieTaken.gameObject.SetActive(false);
        GallerySaver.TakeShot(m_Camera, SelfieTaken, pics);
        // The take button is active again as soon as TakeShot returns.
        takeBtn.SetActive(true);
    }

}
