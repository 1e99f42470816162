/*
 * A quest item asset: its type and a read-only display name.
 */
using UnityEngine;

public class SO_QuestItem : ScriptableObject
{
	public QuestItemType questItemType;

	[SerializeField]
	private string displayName;

	public string DisplayName => displayName;
}
