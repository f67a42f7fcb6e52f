/*
 * Tints this object's material through five colours on each tap, playing the attached sound; Start
 * applies brown before any tap.
 */
using UnityEngine;

public class ColorChangeScript : MonoBehaviour {

    public int spriteCounter;

    public Color brown = new Color(0.197f, 0.139f, 0.082f);

    public Color pink = new Color(0.204f, 0f, 0.142f);

    // Use this for initialization
    void Start () {

        // Because brown is already showing, the counter begins at 1 so the first tap moves on,
        // giving blue, cyan, red, pink, brown in turn.
        spriteCounter = 1;
        gameObject.renderer.material.color = brown;
	}
	
    void OnTap(TapGesture gesture)
    {
        audio.Play(); switch (spriteCounter)
        {
            case 0:
                gameObject.renderer.material.color = brown;
                break;
            case 1:
                gameObject.renderer.material.color = Color.blue;
                break;
            case 2:
                gameObject.renderer.material.color = Color.cyan;
                break;
            case 3:
                gameObject.renderer.material.color = Color.red;
                break;
            case 4:
                gameObject.renderer.material.color = pink;
                break;

        }

        // Wrapping after 4 matches the five switch cases, so the sequence repeats from brown.
        if (spriteCounter < 4)
        {
            spriteCounter++;
        }
        else
        {
            spriteCounter = 0;
        }

    }
}
