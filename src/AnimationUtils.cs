/*
 * Sprite flash effects run as coroutines on this component. Start loads a normal sprite shader and
 * a text shader by name. Each flash swaps a renderer's material to the text shader, optionally
 * with a tint colour, and restores it after a wait. The flash of this object's own sprite keeps
 * its coroutine handle, so a new call cancels the one still running. The flashes of another
 * renderer are not tracked: one also plays a sound at each pulse, and one changes only the tint.
 */
using UnityEngine;
using System.Collections;

public class AnimationUtils : MonoBehaviour {

    public Shader SpriteShader;
    public Shader FlashShader;
    Coroutine flash;
	
	/// <summary>
	/// Shader.Find replaces whatever was assigned in the inspector, and it leaves a field null if a
	/// shader name is not found.
	/// </summary>
	void Start ()
    {
        SpriteShader = Shader.Find("Sprites/Default");
        FlashShader = Shader.Find("GUI/Text Shader");
	}

    public void CallFlashSprite(float time, bool repeatFlash)
    {
        // An earlier flash is stopped through its handle, so the two never interleave shader swaps.
        if (flash != null) StopCoroutine(flash);
        flash = StartCoroutine(FlashSprite(time,repeatFlash));
    }

    /// <summary>
    /// Reading renderer.material gives this renderer its own material instance, so other sprites
    /// are not affected. With repeatFlash the steps are flash, normal, flash, normal, each lasting
    /// time, so time 0.1 reaches the last restore after 0.3 s.
    /// </summary>
    private IEnumerator FlashSprite(float time, bool repeatFlash)
    {
        
        var renderer = GetComponent<SpriteRenderer>();
        renderer.material.shader = FlashShader;
        yield return new WaitForSeconds(time);
        renderer.material.shader = SpriteShader;
        if (repeatFlash)
        {
            yield return new WaitForSeconds(time);
            renderer.material.shader = FlashShader;
            yield return new WaitForSeconds(time);
            renderer.material.shader = SpriteShader;
        }


    }

    /// <summary>
    /// No handle is kept, so CallFlashSprite cannot cancel these flashes, and several can run on
    /// one renderer at once.
    /// </summary>
    public void CallFlashOtherSprite(float time, SpriteRenderer other, bool repeatFlash,float timeSecondRepeat,Color color)
    {
        StartCoroutine(FlashOtherSprite(time, other, repeatFlash, timeSecondRepeat, color));
    }
    public void CallFlashOtherWithSound(float time, SpriteRenderer other, bool repeatFlash, float timeSecondRepeat, Color color)
    {
        StartCoroutine(FlashOtherSpriteWithSound(time, other, repeatFlash, timeSecondRepeat, color));
    } 
    public void CallFlashOtherSpriteNoExtraShader(float time, SpriteRenderer other, bool repeatFlash,float timeSecondRepeat, Color color)
    {
        StartCoroutine(FlashOtherSpriteNoShader(time, other, repeatFlash, timeSecondRepeat,color));
    }

    /// <summary>
    /// The colour is saved before the tint so the material gets its own colour back. For example,
    /// time 0.2 with repeatFlash and timeSecondRepeat 0.1 finishes after 0.2 + 0.1 + 0.1 = 0.4 s.
    /// </summary>
    private IEnumerator FlashOtherSprite(float time, SpriteRenderer other, bool repeatFlash,float timeSecondRepeat,Color color)
    {
        Color oldColor = other.material.color;
        other.material.color = color;
        // The text shader fills the sprite's shape with the material colour, which is why the
        // colour is set with the shader swap.
        other.material.shader = FlashShader;
        yield return new WaitForSeconds(time);
        other.material.color = oldColor;
        other.material.shader = SpriteShader;
        if (repeatFlash)
        {
            oldColor = other.material.color;
            yield return new WaitForSeconds(timeSecondRepeat);
            other.material.color = color;
            other.material.shader = FlashShader;
            yield return new WaitForSeconds(timeSecondRepeat);
            other.material.color = oldColor;
            other.material.shader = SpriteShader;
        }


    }
    private IEnumerator FlashOtherSpriteWithSound(float time, SpriteRenderer other, bool repeatFlash, float timeSecondRepeat, Color color)
    {
        Color oldColor = other.material.color;
        other.material.color = color;
        // The clip plays on the shared runner source at the important-effects volume at each
        // pulse, including the repeated one.
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.powerUpEnding, audioFiles.instancia.volumenSFXImportantes);
        other.material.shader = FlashShader;
        yield return new WaitForSeconds(time);
        other.material.color = oldColor;
        other.material.shader = SpriteShader;
        if (repeatFlash)
        {
            oldColor = other.material.color;
            yield return new WaitForSeconds(timeSecondRepeat);
            audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.powerUpEnding, audioFiles.instancia.volumenSFXImportantes);
            other.material.color = color;
            other.material.shader = FlashShader;
            yield return new WaitForSeconds(timeSecondRepeat);
            other.material.color = oldColor;
            other.material.shader = SpriteShader;
        }


    }
    /// <summary>
    /// Only the material colour changes here, so the normal sprite shader tints the sprite instead
    /// of replacing it with a solid shape.
    /// </summary>
    private IEnumerator FlashOtherSpriteNoShader(float time, SpriteRenderer other, bool repeatFlash, float timeSecondRepeat, Color color)
    {
        Color oldColor = other.material.color;
        other.material.color = color;
        yield return new WaitForSeconds(time);
        other.material.color = oldColor;
        if (repeatFlash)
        {

            oldColor = other.material.color;
            yield return new WaitForSeconds(timeSecondRepeat);
            other.material.color = color;
            yield return new WaitForSeconds(timeSecondRepeat);
            other.material.color = oldColor;
        }


    }





}
