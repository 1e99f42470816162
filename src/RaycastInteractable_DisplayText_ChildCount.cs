/*
 * Shows the inherited text only while parent has exactly childCount children; otherwise, including
 * when parent is unset, it hides text this instance is still showing.
 */
using UnityEngine;

public class RaycastInteractable_DisplayText_ChildCount : RaycastInteractable_DisplayText
{
    [SerializeField]
    private Transform parent;
    [SerializeField]
    private int childCount;

    protected override void OnIsRayed()
    {
        if (this.parent == null || this.parent.childCount != this.childCount)
        {
            if (this.isDisplayingText)
            {
                this.HideDisplayText();
            }
            return;
        }
        base.OnIsRayed();
    }
}
