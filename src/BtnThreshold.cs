using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BtnThreshold : MonoBehaviour
{
    private Image theButton;
    // Use this for initialization
    void Awake()
    {
        theButton = GetComponent<Button>().image;
        // Clicks on pixels with alpha below 0.5 pass through the button, so only its visible shape
        // responds.
        theButton.eventAlphaThreshold = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
