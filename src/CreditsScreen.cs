/*
 * Scrolls a credits panel upward after a short delay, wrapping it below once past its own height;
 * Enable restores the first recorded position and restarts the delay.
 */
using UnityEngine;
using UnityEngine.UI;


public class CreditsScreen : MonoBehaviour
{
    public RectTransform rectTransform;
    
    public bool doesScroll = true;
    float scrollSpeed = 0.5f;
    float startScrollCooldown = 0.75f;
    /// <summary>
    /// Set by Enable; while above zero, Update only counts it down and skips moving.
    /// </summary>
    float startScrollCooldownTimer;
    
    private Vector3 spawnPosition;
    
    void Start()
    {
    }
    
    void Update()
    {
        if (doesScroll)
        {
            // Wait for the cooldown to expire, if any, then start scrolling
            if (startScrollCooldownTimer > 0)
            {
                startScrollCooldownTimer -= Time.deltaTime;
                return;
            }
            
            rectTransform.Translate(0, scrollSpeed * Time.deltaTime, 0);

            // With a height of 800, the panel wraps once local y exceeds 800 and restarts at -300.
            if (rectTransform.localPosition.y > rectTransform.sizeDelta.y)
            {
                rectTransform.localPosition = new Vector3(0, -300, 0);
            }
        }
        
    }

    public void Enable()
    {
        // Zero means "not yet recorded", so the first call captures the position and later calls
        // return to it.
        if (spawnPosition == Vector3.zero)
        {
            spawnPosition = rectTransform.localPosition;
        }
        else
        {
            rectTransform.localPosition = spawnPosition;
        }
        
        gameObject.SetActive(true);
        startScrollCooldownTimer = startScrollCooldown;
    }
    
    public void Disable()
    {
        gameObject.SetActive(false);
    }
    
}
