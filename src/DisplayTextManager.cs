/*
 * Keeps the hint texts on screen, at most one per display index, and registers itself in
 * ComponentManager on wake so others can find it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hint texts on screen, by display index.
/// </summary>
public class DisplayTextManager : MonoBehaviour
{
	public readonly Dictionary<int, string> shownTexts = new Dictionary<int, string>();

	private void Awake()
	{
		ComponentManager<DisplayTextManager>.Value = this;
	}

	public void ShowText(string text, KeyCode key, int index, int priority, bool flag)
	{
		// Showing at an index already in use replaces its text. The key goes in brackets before
		// the text, so key E with "Open" gives "[E] Open".
		shownTexts[index] = "[" + key + "] " + text;
	}

	public void ShowText(string text, int index, bool flag, int priority)
	{
		shownTexts[index] = text;
	}

	public void HideDisplayTexts()
	{
		shownTexts.Clear();
	}

	public void HideDisplayTexts(int index)
	{
		// Hides only the text at this index; an index with no text is left as is.
		shownTexts.Remove(index);
	}
}
