/*
 * Slides a door between its starting position and a raised position on each tap, and brings
 * another sprite forward in draw order.
 */
using UnityEngine;
using System.Collections;

public class DoorOpenerScript : MonoBehaviour {

    public GameObject door;
    public GameObject Fireman2;
    public Vector3 doorClosedPosition;
    public Vector3 doorOpenPosition;
    public float timeInterval;
    private float fraction;
    private SpriteRenderer sprite;

    void Start()
    {
        doorClosedPosition = door.transform.position;
        // The open position keeps the door's x but fixes y at 20 and z at 0.
        doorOpenPosition = new Vector3(door.transform.position.x, 20, 0);
        sprite = Fireman2.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
     
    }

    void OnTap(TapGesture gesture)
    {
        audio.Play();

        // Any position other than fully open, including partway through a move, sends the door
        // towards open; only a fully open door closes.
        if (door.transform.position != doorOpenPosition)
        {
            // Stopping by name ends a move still running so two coroutines never drive the door at
            // once.
            StopCoroutine("MoveGameObject");
            StartCoroutine("MoveGameObject", doorOpenPosition);
        }

        else
        {
            StopCoroutine("MoveGameObject");
            StartCoroutine("MoveGameObject", doorClosedPosition);
        }
        
         sprite.sortingOrder = 1;
    }

    
    IEnumerator MoveGameObject(Vector3 endPosition)
    {
        fraction = 0;
        
        while (door.transform.position != endPosition)
        {
            // Fraction grows each frame, so Lerp covers a larger share of the remaining distance;
            // once fraction reaches 1 Lerp returns endPosition and the loop ends, e.g. with
            // timeInterval 0.25 that takes at most four frames.
            fraction += timeInterval;
            door.transform.position = Vector3.Lerp(door.transform.position, endPosition, fraction);
            yield return null;
        }
    }
}
