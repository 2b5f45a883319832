using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time, each from an empty engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	/// <summary>What the scripts and stand-ins logged.</summary>
	protected readonly StringWriter Log = new StringWriter();

	protected SceneTest()
	{
		Engine.Reset();
		Console.SetOut(Log);
	}

	/// <summary>A new scene object with one component, as the editor would set it up.</summary>
	protected static T Make<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	protected static void Run(float seconds, float dt = 1 / 30f)
	{
		for (float t = 0; t < seconds - 1e-4f; t += dt) Engine.Frame(dt);
	}
}
