/*
 * Reads the pressed, highlighted and disabled sprites from this object's Button in Awake, builds
 * two sprite sets from them, and lets SetButtonImages apply one according to the pressed flag.
 * Code that changes pressed has to call SetButtonImages again, because nothing else reapplies the
 * set.
 */
using UnityEngine.UI;
using UnityEngine;

public class ButtonTools : MonoBehaviour
{

    public Image theButton;
    public Image slider;
    public GameObject SetButton;
    public GameObject iconoEquipado;
    public string Name;

    public bool pressed;

    public Sprite botonPulsado;
    public Sprite botonSinPulsar;
    public Sprite botonDisabled;

    SpriteState pressableState = new SpriteState();
    SpriteState nonPressableState = new SpriteState();

    // Use this for initialization
    void Awake()
    {

        theButton = GetComponent<Button>().image;
        botonPulsado = GetComponent<Button>().spriteState.pressedSprite;
        botonSinPulsar = GetComponent<Button>().spriteState.highlightedSprite;
        botonDisabled = GetComponent<Button>().spriteState.disabledSprite;

        pressableState.pressedSprite = botonPulsado;
        pressableState.highlightedSprite = botonSinPulsar;
        pressableState.disabledSprite = botonDisabled;

        // In this set a press shows the highlighted sprite, so pressing gives no visible change.
        nonPressableState.pressedSprite = botonSinPulsar;
        nonPressableState.highlightedSprite = botonSinPulsar;
        nonPressableState.disabledSprite = botonDisabled;

        // Clicks only register on parts of the image whose alpha is at least 0.3, so transparent
        // areas ignore input.
        theButton.eventAlphaThreshold = 0.3f;

        SetButtonImages();

    }


    public void SetButtonImages()
    {
        if (pressed)
        {

            GetComponent<Button>().spriteState = pressableState;
            Debug.Log("Setted to pressed sprites");
        }
        else
        {
            GetComponent<Button>().spriteState = nonPressableState;
            Debug.Log("Setted to not pressed sprites");
        }
    }

}
