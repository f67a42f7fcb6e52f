/*
 * Cycles this object's sprite through four hook images on each tap, playing the attached sound
 * every time.
 */
using UnityEngine;

public class ColorChangeHooks : MonoBehaviour {

    public Sprite HooksBrown;
    public Sprite HooksBlue;
    public Sprite HooksPink;
    public Sprite HooksPurple;

    public int spriteCounter;

    private SpriteRenderer myRenderer;

	// Use this for initialization
	void Start () {

        myRenderer = GetComponent<SpriteRenderer>();
	    // Starting at 1 makes the order blue, pink, purple, brown, then blue again.
	    spriteCounter = 1;
	}
	
    void OnTap(TapGesture gesture)
    {
        audio.Play();

        switch (spriteCounter)
        {
            case 0:
                myRenderer.sprite = HooksBrown;
                break;
            case 1:
                myRenderer.sprite = HooksBlue;
                break;
            case 2:
                myRenderer.sprite = HooksPink;
                break;
            case 3:
                myRenderer.sprite = HooksPurple;
                break;
        }

        // Values 0 to 3 match the switch cases; after 3 the counter wraps to 0 so the cycle never
        // runs past the last sprite.
        if (spriteCounter< 3)
        {
            spriteCounter++;
        }
        else
        {
            spriteCounter = 0;
        }
    }
}
