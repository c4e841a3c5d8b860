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
