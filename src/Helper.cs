using System;
using System.Collections.Generic;
using UnityEngine;

public static class Helper
{
	/// <summary>
	/// An asset of localized texts, each under its term.
	/// </summary>
	public class LocalizationTerms : ScriptableObject
	{
		public List<Term> terms;

		[Serializable]
		public class Term
		{
			public string term;

			public string text;
		}
	}

	private static Dictionary<string, string> terms;

	/// <summary>
	/// The localized text of a term; an unknown term gives an empty string, or the term itself with fallback.
	/// </summary>
	public static string GetTerm(string term, bool fallback)
	{
		if (terms == null)
		{
			terms = new Dictionary<string, string>();
			foreach (LocalizationTerms asset in Resources.LoadAll<LocalizationTerms>("Terms"))
			{
				foreach (LocalizationTerms.Term entry in asset.terms)
				{
					terms[entry.term] = entry.text;
				}
			}
		}
		if (terms.TryGetValue(term, out string text))
		{
			return text;
		}
		return fallback ? term : string.Empty;
	}

	public static bool HitAtCursor(out RaycastHit hit, float distance, int layerMask)
	{
		return RayFromCamera(out hit, distance, layerMask, QueryTriggerInteraction.UseGlobal);
	}

	/// <summary>
	/// The interactable under the crosshair; a hit on a redirect gives the redirect's interactable,
	/// which may be null to refuse the hit.
	/// </summary>
	public static RaycastInteractable FindInteractable(float distance, QueryTriggerInteraction queryTriggerInteraction)
	{
		if (!RayFromCamera(out RaycastHit hit, distance, ~0, queryTriggerInteraction))
		{
			return null;
		}
		RaycastInteractable_Redirect redirect = hit.transform.GetComponent<RaycastInteractable_Redirect>();
		if (redirect != null)
		{
			return redirect.RaycastInteractable;
		}
		return hit.transform.GetComponentInParent<RaycastInteractable>();
	}

	// A ray from the local player's camera along its view.
	private static bool RayFromCamera(out RaycastHit hit, float distance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
	{
		hit = default(RaycastHit);
		Network_Player player = ComponentManager<Network_Player>.Value;
		return player != null && player.CameraTransform != null && Physics.Raycast(player.CameraTransform.position, player.CameraTransform.forward, out hit, distance, layerMask, queryTriggerInteraction);
	}
}
