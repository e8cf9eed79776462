// The game's scenes, built in code as the engine's scene files would build them: which objects
// exist, which scripts they carry and what their public fields hold. Build indexes: 0 loading,
// 1 menu, 2..6 levels, 7 results.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder only creates objects and fills public fields; which builder runs for which build
/// index is set in Register below.
/// </summary>
public static class Scenes {

	// The method that each slider of the menu is wired to: slider name -> "object method".
	public static readonly Dictionary<string, string> Wired = new Dictionary<string, string> {
		{ "AimSlider", "MenuHandler OnAimValueChanges" },
		{ "SoundSlider", "MenuHandler OnSoundValueChanges" },
		{ "MusicSlider", "MenuHandler OnMusicValueChanges" },
	};

	/// <summary>
	/// Indexes 2 to 6 share one builder, so every level is built alike, with the same player,
	/// weapons and single walking target.
	/// </summary>
	public static void Register () {
		SceneHost.Register(0, Loading);
		SceneHost.Register(1, Menu);
		for (int i = 2; i <= 6; i++) SceneHost.Register(i, Level);
		SceneHost.Register(7, Results);
	}

	/// <summary>
	/// Unless given a parent, an object is a root at the origin. SetActive runs after the parent is
	/// set, and false keeps the object out of GameObject.Find, which the command loop uses.
	/// </summary>
	public static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Each call makes a new active object named after the component, so two Adds never share an
	/// object; callers reach it through the returned component.
	/// </summary>
	public static T Add<T> (string name, GameObject parent = null) where T : Component, new() {
		return Obj(name, parent).AddComponent<T>();
	}

	public static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	// The sounds of a scene play through the AudioSource of its listener.
	public static SoundPlayerScript Sound (GameObject g) {
		SoundPlayerScript sound = g.AddComponent<SoundPlayerScript>();
		// The listener is a separate root object named Listener, not a child of g, so each Sound
		// call adds one more.
		sound.listnerr = Add<AudioSource>("Listener").gameObject;
		sound.buttonSound = Clip("button");
		sound.EnemyDeathSound = new[] { Clip("enemy death") };
		sound.DeathSoundPlayer = Clip("player death");
		return sound;
	}

	static void Loading () {
		GameObject loading = Obj("Loading");
		loading.AddComponent<showingAd>();
		SplashScript splash = loading.AddComponent<SplashScript>();
		// Added disabled; setting enabled to true later wakes it through SceneHost, once its
		// object is live and active in the hierarchy.
		splash.enabled = false;
		splash.filler = Add<Image>("Filler");
		splash.percentageLabel = Add<Text>("Percent");
	}

	static void Menu () {
		GameObject handler = Obj("MenuHandler");
		MenuHandler menu = handler.AddComponent<MenuHandler>();
		LockerUnlockerChecker locker = handler.AddComponent<LockerUnlockerChecker>();
		Sound(handler);
		handler.AddComponent<UnityAdsHandler>();

		menu.MainMenuButtonPanel = Obj("MainMenuButtonPanel");
		// Created inactive, so neither GameObject.Find nor the command loop reaches these panels
		// until a script shows them.
		menu.ExitDialogPanel = Obj("ExitDialogPanel", null, false);
		menu.LevelSelectionPanelOne = Obj("LevelSelectionPanelOne", null, false);
		menu.LevelSelectionPanelOne.AddComponent<Animation>();
		menu.arrowsPanel = Obj("arrowsPanel", null, false);
		menu.settingsPanel = Obj("settingsPanel", null, false);
		menu.spLoading = Obj("spLoading", null, false);
		// The slider names are the keys of Wired, so the command "AimSlider 0.5" sets this
		// slider's value to 0.5 and then calls MenuHandler's OnAimValueChanges with the argument
		// 0.5.
		menu.aim_slider = Add<Slider>("AimSlider", menu.settingsPanel);
		menu.sound_slider = Add<Slider>("SoundSlider", menu.settingsPanel);
		menu.music_slider = Add<Slider>("MusicSlider", menu.settingsPanel);
		menu.myAudioSource = Add<AudioSource>("Music").gameObject;
		// Ten entries, as many as the locks below, and every value lies in the level build range
		// 2..6.
		menu.Sequence_Scene_number = new[] { 2, 2, 3, 4, 4, 5, 5, 3, 4, 5 };

		locker.alLLocksForModeOne = new GameObject[10];
		// For i = 0 this makes an object "1" under LevelSelectionPanelOne, with a child "Lock".
		// All ten locks share that name, so Find("Lock") returns at most one of them.
		for (int i = 0; i < 10; i++)
			locker.alLLocksForModeOne[i] = Obj("Lock", Obj((i + 1).ToString(), menu.LevelSelectionPanelOne));
	}

	static void Level () {
		GameObject handler = Obj("LevelHandler");
		LevelHandler level = handler.AddComponent<LevelHandler>();
		ScoreScript score = handler.AddComponent<ScoreScript>();
		Sound(handler);
		handler.AddComponent<timerScript>();

		level.player = Obj("Player");
		level.player.AddComponent<FPSInputController>();
		// Camera.main looks for the MainCamera tag, so GunHanddle's field of view and its shots
		// both go through this camera.
		Add<Camera>("Main Camera", level.player).tag = "MainCamera";
		level.gunView = Obj("GunView", level.player);
		// Sniper starts active and Rifle inactive. GetComponentInChildren on the player therefore
		// finds the Sniper's Gun, and SwitchGun goes from index 0 active to index 1 active.
		level.myAllWeapons = new[] { Add<Gun>("Sniper", level.gunView).gameObject, Obj("Rifle", level.gunView, false) };
		level.myAllWeapons[1].AddComponent<Gun>();
		level.player.AddComponent<GunHanddle>().guns = level.myAllWeapons;

		level.HudPanel = Obj("HudPanel", null, false);
		level.zoom_Text = Add<Text>("ZoomText", level.HudPanel);
		level.zoomButtonIndicator = Obj("ZoomIndicator", level.HudPanel);
		level.PausePanel = Obj("PausePanel", null, false);
		level.MissionCompletePanel = Obj("MissionCompletePanel", null, false);
		level.FailedPanel = Obj("FailedPanel", null, false);
		level.ObjectivePanel = Obj("ObjectivePanel");
		level.distance_Enemy = Add<Text>("Distance");
		level.EagleEyeShader = new Shader { name = "eagle eye" };
		level.NormalShader = new Shader { name = "normal" };
		// Must equal the tag given to the target below.
		score.TargetTag = "my_target";
		score.totalStarsText = Add<Text>("Stars");

		// The target walks away from the player, along the line of sight, to its patrol point.
		GameObject point = Obj("PatrolPoint");
		point.tag = "PatrolPoint";
		// The player stays at the origin facing +z, so the target at z = 20 lies straight ahead,
		// and its patrol point is 40 units beyond it.
		point.transform.position = new Vector3(0, 0, 60);
		GameObject target = Obj("Target");
		target.tag = "my_target";
		target.transform.position = new Vector3(0, 0, 20);
		target.AddComponent<NavMeshAgent>();
		target.AddComponent<Animator>();
		// A sphere of radius 0.5 round (0, 0, 20): a ray from the camera straight ahead meets it
		// at distance 19.5.
		target.AddComponent<Collider>();
		// The material holds the same Shader object as LevelHandler.NormalShader.
		target.AddComponent<Renderer>().material = new Material { shader = level.NormalShader };
		Target_female_behavior walker = target.AddComponent<Target_female_behavior>();
		walker.speed = 1;
		walker.PointsTag = "PatrolPoint";
		walker.animatorObj = target;
		walker.myTag = "my_target";
		walker.enemy_Type = Target_female_behavior.EnemyType.WalkingEnemy;
		target.AddComponent<Hit_body_withOutNavmesh>().rootObj = target;
	}

	static void Results () {
		GameObject handler = Obj("Handler");
		Sound(handler);
		LevelManager manager = handler.AddComponent<LevelManager>();
		manager.MissionCompletePanel = Obj("MissionCompletePanel", null, false);
		manager.FailedPanel = Obj("FailedPanel", null, false);
		// Each button is its own active root object carrying GamePlayButtonsHandler, so a command
		// such as "btnHome <method>" reaches only that one.
		foreach (string button in new[] { "btnReplay", "btnHome", "btnNext" })
			Add<GamePlayButtonsHandler>(button);
	}
}
