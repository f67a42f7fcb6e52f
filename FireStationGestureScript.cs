/*
 * On a tap that hit an object, logs that object's name and plays a sound.
 */
using UnityEngine;

public class FireStationGestureScript : MonoBehaviour {

    void OnTap(TapGesture gesture)
    {
        if (gesture.Selection)
        {
            Debug.Log("Tapped object: " + gesture.Selection.name);
            audio.Play();
        }
    }
}
