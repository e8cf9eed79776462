using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine, with the game's static state reset, the example's scenes
// registered and what the scripts print caught in Out.
public abstract class GameTest {
	protected readonly StringWriter Out = new StringWriter();

	protected GameTest () {
		SceneHost.Reset();
		Gun.isFired = false;
		SplashScript.isMenuShown = false;
		showingAd.isAdShow = false;
		MenuHandler.isNextChapterCalled = false;
		Advertisement.isInitialized = false;
		Scenes.Register();
		Console.SetOut(Out);
	}

	// A scene of the test's own (index 9), built from these calls as a scene file would be.
	protected static void Build (Action builder) {
		SceneHost.Register(9, builder);
		SceneHost.Load(9);
	}

	protected static void Run (float seconds) { SceneHost.Run(seconds); }

	protected static T Find<T> (string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static GameObject At (string name, float x, float y, float z, string tag = "Untagged") {
		GameObject g = Scenes.Obj(name);
		g.transform.position = new Vector3(x, y, z);
		g.tag = tag;
		return g;
	}

	// A level scene of the example, at that level, after its first frame.
	protected static LevelHandler Level (int level = 1) {
		PlayerPrefs.SetInt("SelectedLevel", level);
		SceneHost.Load(2);
		SceneHost.Frame(0.02f);
		return Find<LevelHandler>("LevelHandler");
	}

	protected static ScoreScript Score { get { return Find<ScoreScript>("LevelHandler"); } }
}
