// Drives the player's scenes through its own commands, as a user types them, and reads the objects.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static Player Scene(string scene, params string[] commands)
	{
		var player = new Player();
		player.Start(scene);
		return player.Then(commands);
	}

	public static Player Then(this Player player, params string[] commands)
	{
		foreach (var command in commands)
			player.Run(command);
		return player;
	}

	public static T Get<T>(this Player player, string name) => player.Find(name).GetComponent<T>();

	public static bool Printed(this Player player, string line) => player.Lines.Contains(line);

	/// <summary>The lines were printed in this order (others may come between).</summary>
	public static void InOrder(this Player player, params string[] lines)
	{
		int at = 0;
		foreach (var line in lines)
		{
			int found = player.Lines.IndexOf(line, at);
			Assert.True(found >= 0, "not printed in order: " + line + "\n" + string.Join("\n", player.Lines.Skip(at).Take(40)));
			at = found + 1;
		}
	}
}
