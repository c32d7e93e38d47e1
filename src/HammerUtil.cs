/*
 * A thrown hammer reacts when it hits an object tagged BossEnemy. If the boss is vulnerable, the
 * boss flashes, hit sounds play and the boss is messaged that it was hit. If not, the hammer
 * flashes white. In both cases the hammer shows its broken sprite.
 */
using UnityEngine;

public class HammerUtil : MonoBehaviour {

    public Sprite hammerRoto;

    public GameObject Destello;

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.transform.CompareTag("BossEnemy"))
        {
            Animator animator = col.transform.GetComponentInParent<Animator>();
            audioFiles.instancia.runnerSource.Stop();
            // The tagged collider needs a Sphinx_Controller and an Animator on itself or on a
            // parent, or these lookups return null.
            if (col.transform.GetComponentInParent<Sphinx_Controller>().isVulnerable)
            {

                SuperHelmetsGameManager.instance.player.animUtils.CallFlashOtherSpriteNoExtraShader(0.2f, col.transform.GetComponent<SpriteRenderer>(), false, 0.1f, new Color(255, 0, 255));
                audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.BossDamage, audioFiles.instancia.volumenSFX);
                audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.sphinxSnakeAh, audioFiles.instancia.volumenSFX);

                col.transform.SendMessageUpwards("HitSphinx", SendMessageOptions.DontRequireReceiver);
                // Checking animator layer 1 stops the Damaged trigger and the spark from firing
                // again while Hit is still playing.
                if (!animator.GetCurrentAnimatorStateInfo(1).IsName("Hit"))
                {
                    animator.SetTrigger("Damaged");
                    Instantiate(Destello, transform.position, transform.rotation);
                }

            }
            else
            {
                SuperHelmetsGameManager.instance.player.animUtils.CallFlashOtherSprite(0.2f, transform.GetComponent<SpriteRenderer>(), false, 0.1f, Color.white);
                audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.sphinxNoDamage, audioFiles.instancia.volumenSFX);
            }
            GetComponent<SpriteRenderer>().sprite = hammerRoto;

        }
    }
}
