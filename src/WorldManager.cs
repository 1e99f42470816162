/*
 * Keeps a global, shared list of landmarks.
 */
using System.Collections.Generic;

public static class WorldManager
{
	public static List<Landmark> AllLandmarks = new List<Landmark>();
}
