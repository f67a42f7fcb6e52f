using UnityEngine;

/// <summary>
/// Loads level 2 when any current touch lands on this collider.
/// </summary>
public class SplashArrowControl : MonoBehaviour
{
    public Collider2D myCollider2D;

    void Awake()
    {
        if (myCollider2D == null)
        {
            // Falls back to this object's own collider when none was set in the inspector.
            myCollider2D = collider2D;
        }
    }


    void Update()
    {
         if (Input.touchCount > 0)
        {
            // Iterate through all of our touches. We can have multiple touches,
            // if using multiple fingers.
            foreach (Touch touch in Input.touches)
            {
                // Is this touch over our game object?.
                if (myCollider2D == Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(touch.position)))
                {
                    Application.LoadLevel(2);
                    // The sound is played after the load is requested.
                    audio.Play();
                }
            }
        }
    }
}
