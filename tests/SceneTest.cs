using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time, each from an empty engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected const float dt = 1 / 30f;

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

	protected static void Run(float seconds)
	{
		for (float t = 0; t < seconds - 1e-4f; t += dt) Engine.Frame(dt);
	}

	/// <summary>Loads one of the game's scenes (0 the menu, 1 the level); its scripts start next frame.</summary>
	protected static void Open(int level)
	{
		Scenes.Register();
		Application.LoadLevel(level);
		Engine.Frame(0);
	}

	/// <summary>The level, past the objective's OK.</summary>
	protected static UIScript PlayLevel()
	{
		Open(1);
		Engine.Frame(dt);
		UIScript ui = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
		ui.BtnOk();
		return ui;
	}

	/// <summary>A script's private field: a [SerializeField] the editor sets, or a component it keeps.</summary>
	protected static FieldInfo Field(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
	}
}
