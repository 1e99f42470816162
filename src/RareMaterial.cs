using UnityEngine;

public class RareMaterial : MonoBehaviour
{
	public Material[] rareMaterials = new Material[0];

	public uint materialIndex;

	// An index without a material takes a random one.
	public void AssignSpecificMaterial(uint index)
	{
		if (index < rareMaterials.Length)
		{
			materialIndex = index;
		}
		else
		{
			AssignRandomRareMaterial();
		}
	}

	public void AssignRandomRareMaterial()
	{
		materialIndex = (uint)Random.Range(0, rareMaterials.Length);
	}
}
