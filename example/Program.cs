// The start: does the host's (Unity's) part for one screen or service at a time and prints what it shows.
using System;
using System.Collections.Generic;
using UnityEngine;

static partial class Program
{
	static readonly Dictionary<string, Action> screens = new Dictionary<string, Action>();

	static int Main(string[] args)
	{
		Iap.Register(screens);
		if (args.Length == 0 || !screens.ContainsKey(args[0])) {
			Console.WriteLine("usage: dotnet run --project example -- NAME");
			Console.WriteLine("names: " + string.Join(", ", screens.Keys));
			return args.Length == 0 ? 0 : 1;
		}
		screens[args[0]]();
		return 0;
	}

	/// <summary>Runs frames of 1/30 s, as the engine would.</summary>
	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			PlayerLoop.RunFrame(1f / 30f);
	}
}
