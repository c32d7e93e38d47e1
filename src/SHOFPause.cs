/*
 * Drives a vertical button menu from the keyboard or a controller. position indexes the
 * highlighted button in botones, Up and Down move it with wrap-around, and Jump presses it.
 * Highlighting works by sending pointer enter and exit events, so buttons show their hover state
 * without a mouse. The script also shows the stored "Saved" count and toggles pauseOverlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SHOFPause : MonoBehaviour
{
    int position;
    public Button[] botones;
    public GameObject pauseOverlay;
    public Text saved;

    void Start()
    {
        
        position = 0;
        // Highlights the first button at start.
        ExecuteEvents.Execute(botones[position].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerEnterHandler);
        // GetInt returns 0 when "Saved" was never stored.
        saved.text = PlayerPrefs.GetInt("Saved").ToString();
    }

    void Update()
    {
        // Input is read only while the parent is active in the hierarchy.
        if (transform.parent.gameObject.activeInHierarchy == true)
        {

            if (Input.GetButtonDown("Jump") == true)
            {
                if (botones[position].IsInteractable() == true)
                {
                    ExecuteEvents.Execute(botones[position].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.submitHandler);
                }
            }

            if (Input.GetButtonDown("Vertical") && Input.GetAxis("Vertical") > 0 && position >= 0)
            {

                // Exit is sent before position changes and enter after, so only one button looks
                // highlighted. With three buttons, Up from 0 goes to 2.
                ExecuteEvents.Execute(botones[position].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerExitHandler);

                if ((position - 1) >= 0)
                    position--;
                else
                    position = botones.Length - 1;

                ExecuteEvents.Execute(botones[position].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerEnterHandler);
            }

            if (Input.GetButtonDown("Vertical") && Input.GetAxis("Vertical") < 0 && position <= (botones.Length - 1))
            {
                ExecuteEvents.Execute(botones[position].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerExitHandler);

                // Down wraps from the last button back to 0.
                if ((position + 1) <= (botones.Length - 1))
                    position++;
                else
                    position = 0;

                ExecuteEvents.Execute(botones[position].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerEnterHandler);
            }
        }
    }

    public void OptionsOverlayToggle()
    {
        if(pauseOverlay.activeInHierarchy == true)
        {
            pauseOverlay.SetActive(false);
        }
        else
        {
            pauseOverlay.SetActive(true);
        }
    }
}
