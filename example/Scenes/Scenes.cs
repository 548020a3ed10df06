// The scenes the player can load, under the names the scripts load them by.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
	{
		{ "PizzaMainmenu", PizzaMainmenuScene.Build },
		{ "PizzaMaking", PizzaMakingScene.Build },
		{ "CupCake", CupCakeScene.Build },
		{ "Cake", CakeScene.Build },
		{ "PanCake", PanCakeScene.Build },
	};

	public static IEnumerable<string> Names => builders.Keys;

	public static void Register()
	{
		foreach (var scene in builders)
		{
			var build = scene.Value;
			Host.RegisterScene(scene.Key, () =>
			{
				Controls.all.Clear();
				build();
			});
		}
	}
}
