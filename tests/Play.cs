using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

// The engine stand-in keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a scene through the runner, as a player types, and reads what it printed.</summary>
static class Play
{
	public static string Run(string scene, params string[] commands) { return Program.Run(scene, "English", commands); }

	public static string[] Lines(string output) { return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray(); }

	/// <summary>The time of the first line that holds the text.</summary>
	public static double At(string output, string text)
	{
		string line = Lines(output).First(l => l.Contains(text));
		return double.Parse(line.Substring(0, line.IndexOf(' ')), CultureInfo.InvariantCulture);
	}

	/// <summary>The time of the last line with the text before the first line with another.</summary>
	public static double LastBefore(string output, string text, string before)
	{
		string[] lines = Lines(output);
		return At(lines.Take(Array.FindIndex(lines, l => l.Contains(before))).Last(l => l.Contains(text)), text);
	}

	public static int Count(string output, string text) { return Lines(output).Count(l => l.Contains(text)); }

	/// <summary>What each `show` printed, in order, without the time.</summary>
	public static List<string> Shows(string output)
	{
		return Lines(output).Where(l => l.Contains(": active ")).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToList();
	}

	/// <summary>The x, y, z of a shown position.</summary>
	public static float[] Position(string shown)
	{
		int from = shown.IndexOf("position (") + 10;
		return shown.Substring(from, shown.IndexOf(')', from) - from).Split(", ").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
	}

	/// <summary>A janken game: title, start, then the round's inputs and waits.</summary>
	public static string Janken(string language, int seed, params string[] then)
	{
		return Program.Run("janken", language, new[] { "seed " + seed, "wait 1", "click Start" }.Concat(then).ToArray());
	}
}
