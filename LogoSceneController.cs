using UnityEngine;

public class LogoSceneController : MonoBehaviour
{
    public AnimationClip animName;

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        // This checks the frame count since the application started, not since the scene loaded,
        // and it fires only on exactly frame 400.
        if (Time.frameCount == 400)
        {
            Application.LoadLevel(1);
        }

	}
}
