/*
 * When the tapped object is named StartArrow, logs its name, loads scene 2 and plays a sound.
 */
using UnityEngine;

public class TapScript : MonoBehaviour {

    void OnTap(TapGesture gesture) {

        if (gesture.Selection.name == "StartArrow")
        {
            Debug.Log("Tapped object: " + gesture.Selection.name);
            Application.LoadLevel(2);
            audio.Play();
        }
    }
}
