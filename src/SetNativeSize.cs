/*
 * Sizes the Image to its sprite's native size at Start, then removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class SetNativeSize : MonoBehaviour
{
    void Start()
    {
        Image img = GetComponent<Image>();
        img.SetNativeSize();
        Destroy(this);
    }
}
