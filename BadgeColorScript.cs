/*
 * Toggles this object's sprite between two badge images on each tap, playing the attached audio
 * source every time.
 */
using UnityEngine;

public class BadgeColorScript : MonoBehaviour {

    public Sprite BadgeRed;
    public Sprite BadgePink;

    public int spriteCounter;

    private SpriteRenderer myRenderer;

	// Use this for initialization
	void Start () {
        myRenderer = gameObject.GetComponent<SpriteRenderer>();
        // Starting at 1 means the first tap shows BadgePink, the second BadgeRed, and then they
        // alternate.
        spriteCounter = 1;
	}

    void OnTap(TapGesture gesture)
    {
        audio.Play();

        switch (spriteCounter)
        {
            case 0:
                myRenderer.sprite = BadgeRed;
                break;
            case 1:
                myRenderer.sprite = BadgePink;
                break;
        }

        if (spriteCounter == 1)
        {
            spriteCounter = 0;
        }
        else
        {
            spriteCounter = 1;
        }
    }   
}
