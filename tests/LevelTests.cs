using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {

	[Fact]
	public void Level_OpensFrozen_UntilStartMission () {
		LevelHandler level = Level();
		Transform target = GameObject.Find("Target").transform;
		float z = target.position.z;
		Run(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(z, target.position.z);
		Assert.False(level.HudPanel.activeSelf);
		level.StartMission();
		Assert.Equal(1, Time.timeScale);
		Assert.True(level.HudPanel.activeSelf);
		Assert.False(level.ObjectivePanel.activeSelf);
	}

	[Fact]
	public void Pause_HidesTheWeaponsAndFreezesLater_ResumeUndoesIt () {
		LevelHandler level = Level();
		level.StartMission();
		level.Pause();
		level.Resume();
		Run(0.2f);
		Assert.Equal(1, Time.timeScale);
		level.Pause();
		Assert.False(level.myAllWeapons[0].activeSelf || level.player.GetComponent<FPSInputController>().enabled);
		Assert.True(level.PausePanel.activeSelf);
		Assert.False(level.HudPanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Run(0.12f);
		Assert.Equal(0, Time.timeScale);
		level.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.True(level.myAllWeapons[0].activeSelf && level.player.GetComponent<FPSInputController>().enabled);
		Assert.False(level.PausePanel.activeSelf);
		Assert.True(level.HudPanel.activeSelf);
	}

	[Fact]
	public void HomeReplayAndBack_LoadTheirScenes () {
		MenuHandler.isNextChapterCalled = true;
		Level().Home();
		SceneHost.Frame(0.02f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(MenuHandler.isNextChapterCalled);
		SceneHost.Load(3);
		SceneHost.Frame(0.02f);
		LevelHandler level = Find<LevelHandler>("LevelHandler");
		level.Replay();
		SceneHost.Frame(0.02f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(level);
		Level().Back();
		SceneHost.Frame(0.02f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(1, 3)]
	[InlineData(7, 3)]
	[InlineData(8, 4)]
	public void NextChapter_LoadsTheNextLevelsScene (int level, int scene) {
		Level(level).NextChapterMethod();
		SceneHost.Frame(0.02f);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(level + 1, PlayerPrefs.GetInt("SelectedLevel"));
	}

	[Fact]
	public void NextChapter_LevelFourReloadsItsSceneAfterASecond () {
		LevelHandler level = Level(4);
		level.StartMission();
		level.NextChapterMethod();
		Run(0.9f);
		Assert.True(level);
		Run(0.2f);
		Assert.False(level);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(5, PlayerPrefs.GetInt("SelectedLevel"));
	}

	// Level 10's next chapter, 64 times: each roll saves a level of 2..9 and loads its scene.
	static void GoesToRandomLevels (System.Action nextChapter) {
		int[] sceneOfLevel = { 0, 0, 2, 3, 4, 4, 5, 5, 2, 3 };
		for (int i = 0; i < 64; i++) {
			nextChapter();
			SceneHost.Frame(0.02f);
			int next = PlayerPrefs.GetInt("SelectedLevel");
			Assert.InRange(next, 2, 9);
			Assert.Equal(sceneOfLevel[next], Application.loadedLevel);
		}
	}

	[Fact]
	public void NextChapter_LevelTenGoesToARandomLevel () {
		GoesToRandomLevels(() => Level(10).NextChapterMethod());
	}

	[Fact]
	public void Fire_HitsTheTargetUnderTheCrosshair_WhichDiesAsTheRightTarget () {
		LevelHandler level = Level();
		level.StartMission();
		GameObject target = GameObject.Find("Target");
		level.Fire();
		SceneHost.Frame(0.02f);
		Assert.True(Gun.isFired);
		Assert.Equal(1, Score.totalNumberOfKilled);
		Assert.False(Score.isMissionFailed);
		Assert.Equal("Untagged", target.tag);
		Assert.True(target.GetComponent<Animator>().GetBool("death1"));
		Assert.Equal("20m", level.distance_Enemy.text);
		level.Fire();
		SceneHost.Frame(0.02f);
		Assert.False(Score.isMissionFailed);
		Run(4.88f);
		Assert.True(target);
		Run(0.2f);
		Assert.False(target);
	}

	[Fact]
	public void HitBody_AnyoneElseFailsTheMission () {
		LevelHandler level = Level();
		level.StartMission();
		GameObject.Find("Target").tag = "Civilian";
		level.Fire();
		SceneHost.Frame(0.02f);
		Assert.True(Score.isMissionFailed);
		Assert.Equal(0, Score.totalNumberOfKilled);
	}

	[Fact]
	public void Zoom_Steps2To16x_AndTheFifthPressOrAPauseEndsIt () {
		LevelHandler level = Level();
		level.StartMission();
		Gun gun = level.myAllWeapons[0].GetComponent<Gun>();
		foreach (float times in new[] { 2f, 4, 8, 16 }) {
			level.Zoom(level.zoom_Text);
			SceneHost.Frame(0.02f);
			Assert.Equal(times + "x", level.zoom_Text.text);
			Assert.True(gun.Zooming);
			Assert.Equal(60 / times, Camera.main.fieldOfView, 3);
		}
		level.Zoom(level.zoom_Text);
		SceneHost.Frame(0.02f);
		Assert.Equal("", level.zoom_Text.text);
		Assert.False(gun.Zooming);
		Assert.Equal(60, Camera.main.fieldOfView);
		level.Zoom(level.zoom_Text);
		SceneHost.Frame(0.02f);
		Assert.Equal(30, Camera.main.fieldOfView, 3);
		level.Pause();
		level.Resume();
		SceneHost.Frame(0.02f);
		Assert.Equal(60, Camera.main.fieldOfView);
	}

	[Fact]
	public void SwitchGun_LeavesOnlyTheNextWeaponActive () {
		LevelHandler level = Level();
		level.SwitchGunMethod();
		Assert.False(level.myAllWeapons[0].activeSelf);
		Assert.True(level.myAllWeapons[1].activeSelf);
		level.SwitchGunMethod();
		Assert.True(level.myAllWeapons[0].activeSelf);
		Assert.False(level.myAllWeapons[1].activeSelf);
		GameObject third = Scenes.Add<Gun>("Pistol", level.gunView).gameObject;
		level.myAllWeapons = level.player.GetComponent<GunHanddle>().guns = new[] { level.myAllWeapons[0], level.myAllWeapons[1], third };
		level.Pause();
		level.Resume();
		level.SwitchGunMethod();
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(level.myAllWeapons, w => w.activeSelf));
	}

	[Fact]
	public void EagleEye_SwapsTheTargetsShader () {
		LevelHandler level = Level();
		Renderer body = GameObject.Find("Target").GetComponent<Renderer>();
		level.Eagle_Eye_Button();
		Assert.Same(level.EagleEyeShader, body.material.shader);
		level.Eagle_Eye_Button();
		Assert.Same(level.NormalShader, body.material.shader);
	}

	[Fact]
	public void YouFailed_ShowsTheFailedPanel () {
		LevelHandler level = Level();
		level.YouFailedMethod();
		Assert.True(level.FailedPanel.activeSelf);
	}

	[Fact]
	public void Win_SavesTheScene_UnlocksTheNextLevel_AndLoadsResults () {
		Level().StartMission();
		Score.totalNumberOfKilled = 1;
		Run(10.9f);
		Assert.Equal(2, Application.loadedLevel);
		Run(0.2f);
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrenSceneNumber"));
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfLevelsClearedForModeOne"));
		Assert.True(PlayerPrefsHandler.GetBool("MissionComplete"));
	}

	[Fact]
	public void Failure_PlaysTheDeathSound_AndLoadsResults () {
		PlayerPrefsHandler.SetBool("MissionComplete", true);
		Level().StartMission();
		Score.isMissionFailed = true;
		Run(5.1f);
		Assert.Contains("Sound: player death", Out.ToString());
		Run(3);
		Assert.Equal(7, Application.loadedLevel);
		Assert.False(PlayerPrefsHandler.GetBool("MissionComplete"));
	}

	ScoreScript LevelTwo () {
		PlayerPrefs.SetInt("SelectedLevel", 2);
		SceneHost.Load(2);
		Score.current_sceneNumber = ScoreScript.Current_Scene.levelTwo;
		Score.policeCar = Scenes.Obj("PoliceCar", null, false);
		SceneHost.Frame(0.02f);
		Find<LevelHandler>("LevelHandler").StartMission();
		return Score;
	}

	[Fact]
	public void LevelTwo_WinsOnlyWithThePoliceCar () {
		ScoreScript score = LevelTwo();
		score.totalNumberOfKilled = 1;
		Run(12);
		Assert.Equal(2, Application.loadedLevel);
		score.policeCar.SetActive(true);
		Run(6.6f);
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void LevelTwo_FailsWhenNoTargetIsLeft () {
		ScoreScript score = LevelTwo();
		GameObject.Find("Target").tag = "Untagged";
		Run(5.1f);
		Assert.True(score.isMissionFailed);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Results_ShowTheSavedOutcome (bool won) {
		PlayerPrefsHandler.SetBool("MissionComplete", won);
		SceneHost.Load(7);
		SceneHost.Frame(0.02f);
		LevelManager manager = Find<LevelManager>("Handler");
		Assert.Equal(won, manager.MissionCompletePanel.activeSelf);
		Assert.Equal(!won, manager.FailedPanel.activeSelf);
	}

	[Theory]
	[InlineData("btnReplay", 3)]
	[InlineData("btnHome", 1)]
	[InlineData("btnNext", 4)]
	public void ResultsButtons_ActAfterTheGaze (string button, int scene) {
		PlayerPrefs.SetInt("CurrenSceneNumber", 3);
		PlayerPrefs.SetInt("SelectedLevel", 2);
		SceneHost.Load(7);
		Find<GamePlayButtonsHandler>(button).HandleOver();
		Run(2.9f);
		Assert.Equal(7, Application.loadedLevel);
		Run(0.3f);
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void ResultsNext_AfterLevelTenLoadsARandomLevel () {
		GoesToRandomLevels(() => {
			PlayerPrefs.SetInt("SelectedLevel", 10);
			SceneHost.Load(7);
			Find<GamePlayButtonsHandler>("btnNext").fun_NextChapterMethod();
		});
	}

	[Fact]
	public void ResultsButtons_HandleOutCancelsTheGaze () {
		SceneHost.Load(7);
		Find<GamePlayButtonsHandler>("btnHome").HandleOver();
		Run(1);
		Find<GamePlayButtonsHandler>("btnHome").HandleOut();
		Run(4);
		Assert.Equal(7, Application.loadedLevel);
	}

	// A level with two mode scripts, disabled, named in the enabler's list.
	Behaviour[] Modes<T> (int level) where T : MonoBehaviour, new() {
		PlayerPrefs.SetInt("SelectedLevel", level);
		PlayerPrefs.SetFloat("SoundValue", 0.4f);
		Behaviour[] modes = new Behaviour[2];
		Build(() => {
			GameObject handler = Scenes.Obj("LevelHandler");
			handler.AddComponent<LevelHandler>();
			handler.AddComponent<timerScript>();
			GameObject g = Scenes.Obj("Modes");
			modes[0] = g.AddComponent<NoOpBehaviour>();
			modes[1] = g.AddComponent<NoOpBehaviourTwo>();
			modes[0].enabled = modes[1].enabled = false;
			T enabler = g.AddComponent<T>();
			typeof(T).GetField("allClassesName").SetValue(enabler, new[] { "NoOpBehaviour", "NoOpBehaviourTwo" });
		});
		Assert.Equal(0.4f, AudioListener.volume);
		return modes;
	}

	[Theory]
	[InlineData(4, 0, 32)]
	[InlineData(10, 1, 20)]
	public void ScriptEnabler_EnablesTheLevelsScript_AndSetsTheRoundTime (int level, int mode, float roundTime) {
		Assert.True(Modes<ScriptEnabler>(level)[mode].enabled);
		Assert.Equal(roundTime, Find<timerScript>("LevelHandler").RoundTime);
	}

	[Theory]
	[InlineData(6, 0)]
	[InlineData(7, 1)]
	public void ModeSelectorLevel7_EnablesTheLevelsScript (int level, int mode) {
		Assert.True(Modes<modeSelector_lvl7>(level)[mode].enabled);
	}

	[Fact]
	public void Timer_FailsTheMissionWhenTheRoundRunsOut () {
		Level().StartMission();
		Find<timerScript>("LevelHandler").RoundTime = 1;
		Run(0.9f);
		Assert.False(Score.isMissionFailed);
		Run(0.2f);
		Assert.True(Score.isMissionFailed);
	}

	[Fact]
	public void ModeScripts_ActivateTheirTargets_AndFillTheObjective () {
		GameObject target = null, data = null;
		Text name = null, objective = null, title = null;
		Image picture = null;
		lvl2_mode1 m1 = null;
		lvl2_mode2 m2 = null;
		Lvl5_mode1 m3 = null;
		Lvl5_mode2 m4 = null;
		Sprite pic = new Sprite();
		Material sky = new Material();
		Build(() => {
			Scenes.Obj("LevelHandler").AddComponent<ScoreScript>().needToKill = 3;
			target = Scenes.Obj("Target", null, false);
			data = Scenes.Obj("Data", null, false);
			name = Scenes.Add<Text>("Name");
			objective = Scenes.Add<Text>("Objective");
			title = Scenes.Add<Text>("Title");
			picture = Scenes.Add<Image>("Picture");
			GameObject g = Scenes.Obj("Modes");
			m1 = g.AddComponent<lvl2_mode1>();
			m2 = g.AddComponent<lvl2_mode2>();
			m3 = g.AddComponent<Lvl5_mode1>();
			m4 = g.AddComponent<Lvl5_mode2>();
			m1.enabled = m2.enabled = m3.enabled = m4.enabled = false;
			m1.target_elements = new[] { target };
			m1.targetName = "A";
			m1.ObjectiveDescription = "Find A";
			m1.nameContainer = m2.nameContainer = m3.nameContainer = m4.nameContainer = name;
			m1.objectiveContainerText = m2.objectiveContainerText = m3.objectiveContainerText = m4.objectiveContainerText = objective;
			m2.targetPicContainer = m3.targetPicContainer = m4.targetPicContainer = picture;
			m2.targetPic = m3.targetPic = m4.targetPic = pic;
			m2.titleDescriptionText = m3.titleDesctionTextl = m4.titleDesctionTextl = title;
			m2.target = m3.e1 = target;
			m2.lvlData = data;
			m2.n_Col = new Color(0.1f, 0.1f, 0.3f, 1);
			m2.m_skyBox = sky;
			m2.titleDesction = "Night";
			m3.titleString = "Two";
			m4.targetName = "D";
		});
		m1.enabled = true;
		Assert.True(target.activeSelf);
		Assert.Equal("A", name.text);
		Assert.Equal("Find A", objective.text);
		target.SetActive(false);
		m2.enabled = true;
		Assert.True(target.activeSelf && data.activeSelf);
		Assert.Equal(0.3f, RenderSettings.ambientLight.b);
		Assert.Same(sky, RenderSettings.skybox);
		Assert.Same(pic, picture.sprite);
		Assert.Equal("Night", title.text);
		target.SetActive(false);
		m3.enabled = true;
		Assert.True(target.activeSelf);
		Assert.Equal("Two", title.text);
		m4.enabled = true;
		Assert.Equal(1, Find<ScoreScript>("LevelHandler").needToKill);
		Assert.Equal("D", name.text);
	}
}
