using System;
using System.IO;
using System.Reflection;
using Steamworks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene; helpers build objects as the engine loads them and run frames.
public abstract class EngineTest
{
	protected EngineTest()
	{
		Engine.Reset();
	}

	// Adds a component to a new inactive object, lets setup fill its fields, then activates it.
	protected static T Make<T>(string name, Action<T> setup = null, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.SetParent(parent, false);
		T component = go.AddComponent<T>();
		setup?.Invoke(component);
		go.SetActive(true);
		return component;
	}

	// The session as this machine sees it; joining players are copies of an inactive player prefab.
	protected static Raft_Network Network(ulong local = 1, ulong host = 1)
	{
		GameObject prefab = new GameObject("player prefab", typeof(Network_Player), typeof(PlayerInventory));
		prefab.SetActive(false);
		return Make<Raft_Network>("network", n =>
		{
			n.LocalSteamID = new CSteamID(local);
			n.HostID = new CSteamID(host);
			n.playerPrefab = prefab.GetComponent<Network_Player>();
		});
	}

	protected static Network_Player Player(ulong steamID = 1)
	{
		return Make<Network_Player>("player " + steamID, p =>
		{
			p.steamID = new CSteamID(steamID);
			p.gameObject.AddComponent<PlayerInventory>();
		});
	}

	protected static void Set(object target, string field, object value)
	{
		FieldInfo info = Field(target.GetType(), field);
		info.SetValue(target, info.FieldType.IsEnum ? Enum.ToObject(info.FieldType, value) : value);
	}

	protected static T Get<T>(object target, string field)
	{
		return (T)Field(target.GetType(), field).GetValue(target);
	}

	static FieldInfo Field(Type type, string name)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (field != null)
			{
				return field;
			}
		}
		throw new MissingFieldException(type.Name, name);
	}

	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(deltaTime);
		}
	}

	// What the game writes to the console while the action runs.
	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return writer.ToString();
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + " but was " + actual);
	}
}
