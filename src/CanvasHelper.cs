/*
 * Registers the canvas for lookup and finds its DisplayTextManager among its children, inactive
 * ones included.
 */
using UnityEngine;

public class CanvasHelper : MonoBehaviour
{
	public DisplayTextManager displayTextManager;

	private void Awake()
	{
		ComponentManager<CanvasHelper>.Value = this;
		displayTextManager = GetComponentInChildren<DisplayTextManager>(true);
	}
}
