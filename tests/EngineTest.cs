using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a cleared engine stand-in with the shared statics it reads reset, and reads
/// what the scripts and stand-ins wrote to the log.
/// </summary>
public abstract class EngineTest
{
	protected const float Frame = 1f / 60f;
	protected readonly StringWriter log = new StringWriter ();

	protected EngineTest ()
	{
		Engine.Reset ();
		System.Console.SetOut (log);
		TsAdsManager.FirstTimeFlag = false;
		RewardedVideo.instance = null;
		GameConstants.activeLevel = 1;
		GameConstants.activeCharacter = 1;
		GameConstants.toggleAdCheck = 1;
		GameConstants.rateUsCount = 0;
		GameConstants.isLevelComplete = false;
		GameConstants.isLevelFail = false;
		GameConstants.pauseCheck = false;
		GameConstants.entryCheck = false;
		GameConstants.checkGT = false;
	}

	/// <summary>The example's level scene, after its first frame.</summary>
	protected static GamePlayManager Level (int level = 1)
	{
		GameConstants.activeLevel = level;
		LevelScene.Build ();
		Engine.RunFrame (Frame);
		return LevelScene.gpm;
	}

	protected int Count (string text)
	{
		return log.ToString ().Split (text).Length - 1;
	}
}
