/*
 * On wake, spawns the low-poly prefab at this object's position with no rotation on iPhone, and
 * the high-poly prefab otherwise.
 */
using UnityEngine;

public class MeshSwapExample : MonoBehaviour
{
	public GameObject highPolyObject;
	public GameObject lowPolyObject;

	void Awake()
	{
		if(Platforms.platform == Platform.iPhone)
			Instantiate(lowPolyObject, transform.position, Quaternion.identity);
		else
			Instantiate(highPolyObject, transform.position, Quaternion.identity);
	}
}
