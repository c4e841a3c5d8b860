// The start: does the host's (Unity's) part for one screen or service at a time and prints what it shows.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public static partial class Program
{
	static readonly Dictionary<string, Action> screens = new Dictionary<string, Action>();

	static int Main(string[] args)
	{
		Iap.Register(screens);
		Server.Register(screens);
		Store.Register(screens);
		Journey.Register(screens);
		Status.Register(screens);
		Effects.Register(screens);
		if (args.Length == 0 || !screens.ContainsKey(args[0])) {
			Console.WriteLine("usage: dotnet run --project example -- NAME");
			Console.WriteLine("names: " + string.Join(", ", screens.Keys));
			return args.Length == 0 ? 0 : 1;
		}
		screens[args[0]]();
		return 0;
	}

	/// <summary>Runs frames of 1/30 s, as the engine would.</summary>
	public static int framesRun;

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++, framesRun++)
			PlayerLoop.RunFrame(1f / 30f);
	}

	/// <summary>A component as the scene holds it: built while its object is inactive, its blanks filled, the scene's
	/// own settings made, then woken.</summary>
	public static T Build<T>(string name, Action<T> scene = null) where T : Component
	{
		return Build(name, null, scene);
	}

	public static T Build<T>(string name, Transform parent) where T : Component
	{
		return Build<T>(name, parent, null);
	}

	static T Build<T>(string name, Transform parent, Action<T> scene) where T : Component
	{
		var go = new GameObject(name);
		go.SetActive(false);
		go.transform.SetParent(parent);
		var component = go.AddComponent<T>();
		Scene.FillBlanks(component);
		if (scene != null)
			scene(component);
		go.SetActive(true);
		return component;
	}

	/// <summary>The component of that type on the screen's part at that path.</summary>
	public static T Part<T>(Component screen, string path) where T : class
	{
		return screen.transform.Find(path).GetComponent<T>();
	}

	/// <summary>Runs frames until the condition holds, giving the network time between them; false if it never did.</summary>
	public static bool FramesUntil(Func<bool> condition)
	{
		for (int i = 0; i < 1500 && !condition(); i++) {
			Thread.Sleep(2);
			Frames(1);
		}
		return condition();
	}
}
