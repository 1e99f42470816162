/*
 * A character's settings, holding only its name; Program names the host's character "Host".
 */
using System;

[Serializable]
public class CharacterSettings
{
	public string Name = string.Empty;
}
