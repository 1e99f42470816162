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
}
