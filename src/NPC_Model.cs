/*
 * Holds an NPC's hand anchor and a list of renderer groups, each with mesh and material variants.
 * ApplySkinnedToRenderer copies each group's renderer into its variants, so that a variant's Use
 * can swap that renderer's shared mesh and one material slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NPC_Model : MonoBehaviour
{
	[Serializable]
	public class NPCVisualVariant
	{
		[HideInInspector]
		public SkinnedMeshRenderer skinnedRenderer;

		public Mesh mesh;

		public Material material;

		public int materialIndex;

		private void Use()
		{
			skinnedRenderer.sharedMesh = mesh;
			Material[] sharedMaterials = skinnedRenderer.sharedMaterials;
			// The array is edited and assigned back, which is how a single material slot change
			// reaches the renderer. materialIndex must lie inside the array.
			sharedMaterials[materialIndex] = material;
			skinnedRenderer.sharedMaterials = sharedMaterials;
		}
	}

	[Serializable]
	public class NPCVisual
	{
		public SkinnedMeshRenderer skinnedRenderer;

		public NPCVisualVariant[] variants;
	}

	public Transform handParent;

	public List<NPCVisual> visuals = new List<NPCVisual>();

	private void ApplySkinnedToRenderer()
	{
		foreach (NPCVisual visual in visuals)
		{
			foreach (NPCVisualVariant variant in visual.variants)
			{
				variant.skinnedRenderer = visual.skinnedRenderer;
			}
		}
	}
}
