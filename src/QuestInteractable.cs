public class QuestInteractable : QuestEventBase
{
}
