/*
 * Shows a localized term while the object is looked at and hides it when the ray leaves. The
 * display manager sits in a static field shared by every instance and is fetched on ray enter, so
 * nothing is shown until some instance has been entered. isDisplayingText records whether this
 * instance last showed or hid text, which subclasses check before hiding.
 */
using UnityEngine;

public class RaycastInteractable_DisplayText : RaycastInteractable, IRaycastable
{
	private static DisplayTextManager displayTextManager;

	[SerializeField]
	public string localizationTerm = string.Empty;
	protected bool isDisplayingText;

	void IRaycastable.OnIsRayed()
	{
		this.OnIsRayed();
	}
	void IRaycastable.OnRayEnter()
	{
		this.OnRayEnter();
	}
	void IRaycastable.OnRayExit()
	{
		this.OnRayExit();
	}
	private void OnInspectorGUILocalizationTerm()
	{
		GUILayout.Label("Term: " + Helper.GetTerm(this.localizationTerm, false));
	}

	protected virtual void OnIsRayed()
	{
		if (displayTextManager != null)
		{
			displayTextManager.ShowText(Helper.GetTerm(this.localizationTerm, false), 0, true, 0);
			this.isDisplayingText = true;
		}
	}

	protected virtual void OnRayEnter()
	{
		if (displayTextManager == null)
		{
			displayTextManager = ComponentManager<DisplayTextManager>.Value;
		}
	}

	protected virtual void OnRayExit()
	{
		this.HideDisplayText();
	}

	protected void HideDisplayText()
	{
		if (displayTextManager != null)
		{
			displayTextManager.HideDisplayTexts(0);
			this.isDisplayingText = false;
		}
	}
}
