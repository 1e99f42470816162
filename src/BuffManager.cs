/*
 * A serializable list of buff names that can be emptied at once.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BuffManager
{
	public List<string> buffs = new List<string>();

	public void ClearBuffs()
	{
		buffs.Clear();
	}
}
