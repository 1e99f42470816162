using UnityEngine;

/// <summary>
/// Places new creatures around the raft; how creatures behave is not part of this program.
/// </summary>
public class Network_Host_Entities : MonoBehaviour
{
	[SerializeField]
	private float spawnDistance = 20f;

	private void Awake()
	{
		ComponentManager<Network_Host_Entities>.Value = this;
	}

	public Vector3 GetSharkSpawnPosition()
	{
		return AroundRaft(spawnDistance) + Vector3.up * -2f;
	}

	// A place at the distance from the raft that no chunk point is near, if one is found.
	public bool GetSpawnPositionDontCollideWithChunkPoint(ref Vector3 position, float distance)
	{
		for (int i = 0; i < 10; i++)
		{
			Vector3 candidate = AroundRaft(distance);
			if (!ComponentManager<ChunkManager>.Value.IsNearChunkPoint(candidate))
			{
				position = candidate;
				return true;
			}
		}
		return false;
	}

	public bool GetBirdpackSpawnPosition(ref Vector3 position)
	{
		position = AroundRaft(spawnDistance) + Vector3.up * 20f;
		return true;
	}

	public AI_NetworkBehaviour CreateAINetworkBehaviour(AI_NetworkBehaviourType type, Vector3 position)
	{
		GameObject entity = new GameObject(type.ToString());
		entity.SetActive(false);
		entity.transform.position = position;
		entity.AddComponent<Network_Entity>();
		// The creatures' art isn't shipped: three blank placeholder materials.
		entity.AddComponent<RareMaterial>().rareMaterials = new Material[] { new Material(), new Material(), new Material() };
		bool domestic = type == AI_NetworkBehaviourType.Llama || type == AI_NetworkBehaviourType.Goat || type == AI_NetworkBehaviourType.Chicken;
		AI_NetworkBehaviour behaviour = domestic ? entity.AddComponent<AI_NetworkBehaviour_Domestic>() : entity.AddComponent<AI_NetworkBehaviour>();
		behaviour.behaviourType = type;
		GameObject body = new GameObject("body");
		body.layer = LayerMask.NameToLayer("Ragdoll");
		body.transform.SetParent(entity.transform, false);
		body.AddComponent<Collider>();
		body.AddComponent<Network_Entity_Redirect>().entity = entity.GetComponent<Network_Entity>();
		entity.SetActive(true);
		return behaviour;
	}

	private static Vector3 AroundRaft(float distance)
	{
		Vector3 direction = Quaternion.Euler(0f, Random.Range(0f, 360f), 0f) * Vector3.forward;
		return ComponentManager<Raft>.Value.transform.position + direction * distance;
	}
}
