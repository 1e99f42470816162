/*
 * A key binding that holds only its main key.
 */
using UnityEngine;

public class Keybind
{
	public KeyCode MainKey;

	public Keybind(KeyCode mainKey)
	{
		MainKey = mainKey;
	}
}
