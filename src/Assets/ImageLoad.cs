/*
 * Downloads an image over HTTP with a caller-given User-Agent header and, once the request
 * finishes, decodes the bytes into a texture shown on the RawImage of the same GameObject.
 * fetchImage must be run as a coroutine to start the request, and it sets img_comm_active, which
 * Update polls each frame. When the request is done, Update sets complete and clears the flag. A
 * fetchImage call made while a request is still active does nothing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ImageLoad : MonoBehaviour
{
    public UnityWebRequest img_comm;
    public bool img_comm_active = false, complete = false;
    public string assetURL;
    public IEnumerator fetchImage(string assetURL, string userAgent)
    {
        if (!img_comm_active)
        {
            img_comm_active = true;
            img_comm = UnityWebRequest.Get(assetURL);
            img_comm.SetRequestHeader("User-Agent", userAgent);
            yield return img_comm.SendWebRequest();
        }
    }
    public void Update()
    {
        if (img_comm_active)
        {
            if (img_comm != null)
            {
                if (img_comm.isDone)
                {
                    complete = true;
                    img_comm_active = false;
                    if (!string.IsNullOrEmpty(img_comm.error))
                    {
                        Debug.Log("Error Occurred Loading Update List");
                    }
                    else
                    {
                        // This 1x1 texture is only a starting point, because LoadImage resizes it
                        // and fills it with the decoded PNG or JPG data.
                        Texture2D texture = new Texture2D(1,1, TextureFormat.RGBA32, false);
                        ImageConversion.LoadImage(texture, img_comm.downloadHandler.data, false);
                        if (texture != null)
                        {
							gameObject.GetComponent<RawImage>().texture = texture;
						}
					}
				}
            }
            else
            {
                if (!string.IsNullOrEmpty(img_comm.error))
                {
                    complete = true;
                    img_comm_active = false;
                    Debug.Log("Error Occurred Loading Update List");
                }
            }
        }
    }
}
