using System;
using UnityEngine;

/// <summary>
/// The start: loads the level given as the first argument (1 when there is none), plays a few
/// seconds, then wrecks the enemies one at a time as the player's weapon would.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		GameConstants.activeLevel = args.Length > 0 ? int.Parse (args[0]) : 1;
		LevelScene.Build ();
		Engine.RunFrame (1f / 60f);
		for (int second = 0; second < 3; second++) {
			Console.WriteLine ("Timer: " + LevelScene.gpm.time.text.text);
			Engine.Run (1f);
		}
		foreach (EnemyAI enemy in LevelScene.enemies) {
			enemy.Damage (enemy.currentHealth);
			Engine.Run (0.5f);
			Console.WriteLine ("Wrecked: " + LevelScene.gpm.wreckCar.text + "  Timer: " + LevelScene.gpm.time.text.text);
		}
		GamePlayManager gpm = LevelScene.gpm;
		foreach (GameObject panel in new[] { gpm.levelCompleteTargetDES, gpm.levelCompletePanel, gpm.levelFailPanel, gpm.rateUsPanel })
			if (panel.activeSelf)
				Console.WriteLine ("Panel shown: " + panel.name);
		Console.WriteLine ("Unlocked level: " + PlayerPrefs.GetInt (GameConstants.unlockedLevels));
		Console.WriteLine ("Analytics: " + string.Join (", ", Analytics.events));
	}
}
