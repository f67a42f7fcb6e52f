/*
 * Swaps the sprite of a separate fire station object through three images on each tap, with a
 * sound every time.
 */
using UnityEngine;

public class ColorFireStation : MonoBehaviour {

    public GameObject fireStation;
    public Sprite FireStationRed;
    public Sprite FireStationPink;
    public Sprite FireStationBlue;
    public int spriteCounter;

    private SpriteRenderer myRenderer;

	// Use this for initialization
	void Start ()
    {
        // The renderer comes from the assigned fireStation object, not this one, so that field
        // must be set before Start runs.
        myRenderer = fireStation.GetComponent<SpriteRenderer>();
        spriteCounter = 1;
	}

    void OnTap(TapGesture gesture)
    {
        audio.Play();

        switch (spriteCounter)
        {
            case 0:
                myRenderer.sprite = FireStationRed;
                break;
            case 1:
                myRenderer.sprite = FireStationBlue;
                break;
            case 2:
                myRenderer.sprite = FireStationPink;
                break;
        }

        // Counting from 1 gives blue, pink, red, then the counter wraps to 0 and the cycle
        // repeats.
        if (spriteCounter < 2)
        {
            spriteCounter++;
        }
        else
        {
            spriteCounter =0;
        }
    }
}
