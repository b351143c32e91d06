/*
 * Stores a toggle's enabled flag and shows the overlay image only while the toggle is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartyCustomiseToggleButton : MonoBehaviour
{
    public Button button;
    public Image disabledImage;
    public bool isEnabled = true;
    public void SetEnabled(bool enabled)
    {
        isEnabled = enabled;
        // The overlay's active state is the inverse of the flag.
        disabledImage.gameObject.SetActive(!isEnabled);
    }
}
