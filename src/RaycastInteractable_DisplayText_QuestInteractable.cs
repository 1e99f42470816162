/*
 * Shows the inherited text only while the quest event's current object state index is listed in
 * displayQuestIndexes; in any other state, or with no quest event set, it hides text this instance
 * had shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class RaycastInteractable_DisplayText_QuestInteractable : RaycastInteractable_DisplayText
{
	[SerializeField]
	private QuestEventBase questEventBase;
	[SerializeField]
	private List<int> displayQuestIndexes = new List<int> ();

	protected override void OnIsRayed ()
	{
		if (this.questEventBase != null && this.displayQuestIndexes.Contains (this.questEventBase.CurrentObjectStateIndex)) {
			base.OnIsRayed ();
		} else if (this.isDisplayingText) {
			this.HideDisplayText ();
		}
	}
}
