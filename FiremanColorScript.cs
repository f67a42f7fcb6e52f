/*
 * Cycles this object's sprite through five fireman colours on each tap, playing the attached sound
 * each time.
 */
using UnityEngine;

public class FiremanColorScript : MonoBehaviour {

    public Sprite FiremanRed;
    public Sprite FiremanOrange;
    public Sprite FiremanPink;
    public Sprite FiremanBlue;
    public Sprite FiremanPurple;

    public int spriteCounter;

    private SpriteRenderer myRenderer;

	// Use this for initialization
	void Start () {
        myRenderer = gameObject.GetComponent<SpriteRenderer>();
        // Starting at 1, taps show orange, pink, blue, purple, red, then orange again.
        spriteCounter = 1;
	}

    void OnTap(TapGesture gesture)
    {
        audio.Play();

        switch (spriteCounter)
        {
            case 0:
                myRenderer.sprite = FiremanRed;
                break;
            case 1:
                myRenderer.sprite = FiremanOrange;
                break;
            case 2:
                myRenderer.sprite =  FiremanPink;
                break;
            case 3:
                myRenderer.sprite = FiremanBlue;
                break;
            case 4:
                myRenderer.sprite = FiremanPurple;
                break;
        }

        // Values 0 to 4 match the switch cases; after 4 the counter wraps to 0, and a value above
        // 4 matches no case and also resets to 0.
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
