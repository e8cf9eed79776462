using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void Splash_LoadsTheMenuAfterTwoSeconds () {
		Build(() => Scenes.Obj("Splash").AddComponent<SplashHandler>());
		Run(1.9f);
		Assert.Equal(9, Application.loadedLevel);
		Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Loading_FirstShowsTheAd_ThenLoadsTheMenuShowingItsProgress () {
		SceneHost.Load(0);
		SplashScript splash = Find<SplashScript>("Loading");
		Run(0.9f);
		Assert.False(splash.enabled);
		Run(2.3f);
		Assert.Contains("AdMob interstitial shown", Out.ToString());
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("60", splash.percentageLabel.text);
		Assert.Equal(0.6f, splash.filler.fillAmount, 3);
	}

	[Fact]
	public void Loading_AfterTheMenu_SkipsTheAdAndLoadsTheSavedScene () {
		showingAd.isAdShow = true;
		SplashScript.isMenuShown = true;
		PlayerPrefs.SetInt("SelectedSceneNumber", 3);
		SceneHost.Load(0);
		Run(1.2f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.DoesNotContain("AdMob", Out.ToString());
	}

	MenuHandler Menu () {
		SceneHost.Load(1);
		SceneHost.Frame(0.02f);
		return Find<MenuHandler>("MenuHandler");
	}

	[Fact]
	public void MenuPanels_OpenAndClose () {
		MenuHandler menu = Menu();
		menu.Play();
		Assert.True(menu.LevelSelectionPanelOne.activeSelf && menu.arrowsPanel.activeSelf);
		Assert.False(menu.MainMenuButtonPanel.activeSelf);
		menu.Next();
		Assert.True(menu.LevelSelectionPanelOne.GetComponent<Animation>().IsPlaying("anim_nextBtn"));
		menu.Previous();
		Assert.True(menu.LevelSelectionPanelOne.GetComponent<Animation>().IsPlaying("anim_previosu"));
		menu.Back();
		Assert.True(menu.MainMenuButtonPanel.activeSelf);
		Assert.False(menu.LevelSelectionPanelOne.activeSelf || menu.arrowsPanel.activeSelf);
		menu.Settings();
		Assert.True(menu.settingsPanel.activeSelf);
		menu.Back();
		Assert.True(menu.MainMenuButtonPanel.activeSelf);
		Assert.False(menu.settingsPanel.activeSelf);
		menu.Exit();
		Assert.True(menu.ExitDialogPanel.activeSelf);
		Assert.Contains("Unity ad shown", Out.ToString());
		menu.RestartApp();
		Assert.True(menu.MainMenuButtonPanel.activeSelf);
		Assert.False(menu.ExitDialogPanel.activeSelf);
		menu.QuitM();
		Assert.True(SceneHost.quit);
	}

	[Fact]
	public void MenuEscapeKey_OpensTheExitDialog () {
		MenuHandler menu = Menu();
		SceneHost.PressKey(KeyCode.Escape);
		SceneHost.Frame(0.02f);
		Assert.True(menu.ExitDialogPanel.activeSelf);
		Assert.False(menu.MainMenuButtonPanel.activeSelf);
	}

	[Fact]
	public void Settings_RestoreSavedValues_AndSaveChanges () {
		PlayerPrefs.SetFloat("SliderValue", 0.7f);
		PlayerPrefs.SetFloat("SoundValue", 0.3f);
		PlayerPrefs.SetFloat("MusicValue", 0.2f);
		MenuHandler menu = Menu();
		AudioSource music = menu.myAudioSource.GetComponent<AudioSource>();
		Assert.Equal(0.7f, menu.aim_slider.value);
		Assert.Equal(0.3f, AudioListener.volume);
		Assert.Equal(0.2f, music.volume);
		menu.sound_slider.value = 0.8f;
		menu.OnSoundValueChanges(0.8f);
		menu.music_slider.value = 0.4f;
		menu.OnMusicValueChanges(0.4f);
		menu.aim_slider.value = 0.5f;
		menu.OnAimValueChanges(0.5f);
		Assert.Equal(0.8f, AudioListener.volume);
		Assert.Equal(0.4f, music.volume);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("SoundValue", 0));
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("MusicValue", 0));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SliderValue", 0));
	}

	[Fact]
	public void LevelChoice_OpensClearedAndNextLevels_AndOnlyThoseStart () {
		PlayerPrefs.SetInt("NoOfLevelsClearedForModeOne", 2);
		MenuHandler menu = Menu();
		GameObject[] locks = menu.GetComponent<LockerUnlockerChecker>().alLLocksForModeOne;
		Assert.False(locks[0].activeSelf || locks[1].activeSelf || locks[2].activeSelf);
		Assert.True(locks[3].activeSelf);
		menu.Play();
		menu.RoundClick(GameObject.Find("4"));
		SceneHost.Frame(0.02f);
		Assert.Equal(1, Application.loadedLevel);
		menu.RoundClick(GameObject.Find("3"));
		SceneHost.Frame(0.02f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedSceneNumber"));
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Contains("AdMob interstitial shown", Out.ToString());
	}

	Renderer GazeMenu () {
		Renderer picture = null;
		Build(() => {
			GameObject handler = Scenes.Obj("MenuHandler");
			Scenes.Sound(handler);
			MenuManager manager = handler.AddComponent<MenuManager>();
			manager.levelTextures = new[] { new Texture { name = "1" }, new Texture { name = "2" }, new Texture { name = "3" } };
			manager.SoundOff = Scenes.Obj("SoundOff", null, false);
			picture = Scenes.Add<Renderer>("Picture");
			picture.material = new Material { mainTexture = manager.levelTextures[0] };
			foreach (string button in new[] { "btnRight", "btnLeft", "Picture" }) {
				levelClicker clicker = (GameObject.Find(button) ?? Scenes.Obj(button)).AddComponent<levelClicker>();
				clicker.rend = picture;
				clicker.Sequence_Scene_number = new[] { 2, 2, 3 };
			}
		});
		SceneHost.Frame(0.02f);
		return picture;
	}

	[Fact]
	public void GazeMenu_ArrowsChangeThePicture_AndAGazeStartsItsLevel () {
		Renderer picture = GazeMenu();
		Find<levelClicker>("btnLeft").Left();
		Run(2.1f);
		Assert.Equal("1", picture.material.mainTexture.name);
		foreach (string shown in new[] { "2", "3", "1", "2" }) {
			Find<levelClicker>("btnRight").Right();
			Run(2.1f);
			Assert.Equal(shown, picture.material.mainTexture.name);
		}
		Find<levelClicker>("Picture").SetGazedAt(true);
		Run(2.1f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedSceneNumber"));
	}

	[Fact]
	public void MenuManager_SoundOnlyWhenTheSavedValueIsOne () {
		PlayerPrefs.SetFloat("SoundValue", 1);
		GazeMenu();
		Assert.Equal(1, AudioListener.volume);
		Assert.False(GameObject.Find("SoundOff"));
		PlayerPrefs.SetFloat("SoundValue", 0.9f);
		GazeMenu();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(GameObject.Find("SoundOff"));
	}

	[Fact]
	public void StoreLinks_OpenOnAndroidAndIPhone_NothingElsewhere () {
		Application.bundleIdentifier = "game.id";
		MenuHandler menu = Menu();
		menu.Rate();
		menu.More();
		LevelHandler level = Level();
		Application.platform = RuntimePlatform.IPhonePlayer;
		level.Rate();
		level.More();
		Application.platform = RuntimePlatform.LinuxPlayer;
		level.Rate();
		level.More();
		string[] urls = Out.ToString().Split("Open URL: ");
		Assert.Equal(5, urls.Length);
		Assert.StartsWith("https://play.google.com/store/apps/details?id=game.id", urls[1]);
		Assert.StartsWith("https://play.google.com/store/apps/dev", urls[2]);
		Assert.StartsWith("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews", urls[3]);
		Assert.StartsWith("https://itunes.apple.com/us/developer", urls[4]);
	}

	[Fact]
	public void UnityAds_InitialisedOnce () {
		Menu();
		Assert.True(Advertisement.isInitialized);
		Menu();
		Assert.Equal(2, Out.ToString().Split("Unity Ads initialised").Length);
	}
}
