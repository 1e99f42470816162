/*
 * Quest interactable subclass that adds no fields or overrides of its own.
 */
using FMODUnity;
using UnityEngine;

public class QuestInteractable_Caravan_Rocket : QuestInteractable
{
}
