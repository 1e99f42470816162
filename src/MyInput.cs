/*
 * Maps action names to keybinds and reads the keyboard through each bind's main key. Only Interact
 * and Rotate are registered, so any other name throws from the dictionary lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MyInput
{
	public static Dictionary<string, Keybind> Keybinds = new Dictionary<string, Keybind>
	{
		{ "Interact", new Keybind(KeyCode.E) },
		{ "Rotate", new Keybind(KeyCode.R) }
	};

	public static bool GetButton(string name)
	{
		return Input.GetKey(Keybinds[name].MainKey);
	}

	public static bool GetButtonDown(string name)
	{
		return Input.GetKeyDown(Keybinds[name].MainKey);
	}

	public static bool GetButtonUp(string name)
	{
		return Input.GetKeyUp(Keybinds[name].MainKey);
	}
}
