using UnityEngine;

public class RenderQueueSorter : MonoBehaviour
{
	public QueueGroup[] queueGroups;
	
	/// <summary>
	/// Static, so it stays set across scene loads; only the first instance's groups are ever
	/// applied.
	/// </summary>
	private static bool queuesSet = false;
	
	void Awake()
	{
		//Don't let multiple loaded instances of this script override the highly important
		//shared material queues...
		if(queuesSet)
		{ 
			Destroy(this);
			return;
		}
		
		for(int i = 0; i < queueGroups.Length; i++)
		{
			QueueGroup qg = queueGroups[i];
			
			for(int j = 0; j < qg.materials.Length; j++)
			{
				if(qg.materials[j] != null)
					qg.materials[j].renderQueue = qg.queue;
			}
		}
		
		queuesSet = true;
		
		// Removes only this component; the GameObject stays.
		Destroy(this);
	}

	[System.Serializable]
	public class QueueGroup
	{
		public int queue;
		public Material[] materials;
	}
}
