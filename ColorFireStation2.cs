/*
 * Tints the material colour of a separate fire station sprite through three colours on each tap,
 * playing a sound each time, while the image itself stays unchanged.
 */
using UnityEngine;

public class ColorFireStation2 : MonoBehaviour {

    public GameObject fireStation;
    public int spriteCounter;
    private SpriteRenderer myRenderer;

	// Use this for initialization
	void Start ()
    {
        myRenderer = fireStation.GetComponent<SpriteRenderer>();
        spriteCounter = 1;
	}

    void OnTap(TapGesture gesture)
    {
        audio.Play();

        switch (spriteCounter)
        {
            case 0:
                myRenderer.material.color = Color.red;
                break;
            case 1:
                myRenderer.material.color = Color.blue;
                break;
            case 2:
                myRenderer.material.color = Color.magenta;
                break;
        }

        // Counting from 1 gives blue, magenta, red; after 2 the counter wraps to 0.
        if (spriteCounter < 2)
        {
            spriteCounter++;
        }
        else
        {
            spriteCounter = 0;
        }
    }
}
