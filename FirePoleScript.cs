/*
 * On each tap runs a pole sequence for another object: slide it to the bottom, pause briefly,
 * raise it to the top, pause one second, then slide back down.
 */
using UnityEngine;
using System.Collections;

public class FirePoleScript : MonoBehaviour {

	public GameObject Fireman1;
	public Vector3 BottomOfPole;
	public Vector3 TopOfPole;
	public float timeInterval;
	private float fraction;

	
	void Start()
	{
		// Both pole positions come from this object, not from Fireman1: the bottom is this
		// object's start, the top keeps its x with y at 40 and z at 0.
		BottomOfPole = transform.position;
		TopOfPole = new Vector3(transform.position.x, 40,0);
	}
	
	// Update is called once per frame
	void Update() {
	
	}
	
	void OnTap(TapGesture gesture)
	{
		audio.Play();
		
		// Restarting cancels a run in progress, so each tap begins the sequence again from the
		// fireman's current position.
		StopCoroutine("MoveFireman");
		StartCoroutine("MoveFireman");
	}
	
	IEnumerator MoveFireman()
	{
		fraction = 0;
		
		while (Fireman1.transform.position != BottomOfPole)
		{
			// Each leg resets fraction to 0 and grows it per frame; when it reaches 1 Lerp lands
			// exactly on the target and the loop exits.
			fraction += timeInterval;
			Fireman1.transform.position = Vector3.Lerp(Fireman1.transform.position, BottomOfPole, fraction);
			yield return null;
		}
		
		yield return new WaitForSeconds(.10f);
		
		fraction = 0;
		
		while (Fireman1.transform.position != TopOfPole)
		{
			fraction += timeInterval;
			Fireman1.transform.position = Vector3.Lerp(Fireman1.transform.position, TopOfPole, fraction);
			yield return null;
		}
		
		yield return new WaitForSeconds(1.0f);
		
		fraction = 0;
		
		while (Fireman1.transform.position != BottomOfPole)
		{
			fraction += timeInterval;
			Fireman1.transform.position = Vector3.Lerp(Fireman1.transform.position, BottomOfPole, fraction);
			yield return null;
		}
	}
}
