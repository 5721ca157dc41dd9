/*
 * Handles 2D trigger contacts and advances the shared AppController.LevelComplete counter when a
 * matching pair touches. A name match hides the other object and makes this sprite opaque. A pair
 * of "Basket" tags hides the other object. Sponge, Cleaner and Brush contacts play a "Start"
 * animation and count only once, after a one-second delay.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class OnTrigger : MonoBehaviour {
    private SpriteRenderer ObjSprite;
    private Animator       Anim;
    private int            i = 0;
    private int            j = 0;
    /// <summary>
    /// Counters kept per component instance, so each object counts its own first contact
    /// separately.
    /// </summary>
    private int            spongeContacts = 0;
    private int            cleanerContacts = 0;
    private int            brushContacts = 0;
    
    public void Start() {
    }

    /// <summary>
    /// Because this returns IEnumerator, Unity runs it as a coroutine, which lets WaitForSeconds
    /// pause it.
    /// </summary>
    public IEnumerator OnTriggerEnter2D(Collider2D other) {
        if (gameObject.name == other.gameObject.name) {
            other.gameObject.SetActive(false);
            gameObject.SetActive(true);
            ObjSprite = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));
            var color = ObjSprite.color;
            // Raises alpha so the sprite shows at full opacity.
            color.a = 255;
            ObjSprite.color = color;
            AppController.LevelComplete++;
        }

        if (gameObject.tag == "Basket" && other.gameObject.tag == "Basket") {
            other.gameObject.SetActive(false);
            AppController.LevelComplete++;
        }
        
        if (gameObject.tag == "Sponge" && other.gameObject.name == "Sponge") {
            Anim = (Animator)gameObject.GetComponent (typeof(Animator));
            Anim.SetTrigger("Start");
            spongeContacts++;
            // Later contacts replay the animation but add nothing to LevelComplete.
            if (spongeContacts == 1) {
                yield return new WaitForSeconds (1);
                AppController.LevelComplete++;
            }
        }
        
        if (gameObject.tag == "Cleaner" && other.gameObject.name == "Cleaner") {
            Anim = (Animator)gameObject.GetComponent (typeof(Animator));
            Anim.SetTrigger("Start");
            cleanerContacts++;
            if (cleanerContacts == 1) {
                yield return new WaitForSeconds (1);
                AppController.LevelComplete++;
            }
        }
        
        if (gameObject.tag == "Brush" && other.gameObject.name == "Brush") {
            Anim = (Animator)gameObject.GetComponent (typeof(Animator));
            Anim.SetTrigger("Start");
            brushContacts++;
            if (brushContacts == 1) {
                yield return new WaitForSeconds (1);
                AppController.LevelComplete++;
            }
        }
    }
}
