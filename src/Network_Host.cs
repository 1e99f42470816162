/*
 * Registers itself as the host component and applies damage by subtracting it from health,
 * destroying the entity's object at zero or below.
 */
using UnityEngine;

public class Network_Host : MonoBehaviour
{
	private void Awake()
	{
		ComponentManager<Network_Host>.Value = this;
	}

	public void DamageEntity(Network_Entity entity, Transform hitTransform, float damage, Vector3 hitPoint, Vector3 hitNormal, EntityType damageInflictorEntityType)
	{
		entity.health -= damage;
		if (entity.health <= 0f)
		{
			Destroy(entity.gameObject);
		}
	}
}
