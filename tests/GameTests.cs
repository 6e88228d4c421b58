using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GameTests
{
	static void AssertAt(float x, float y, float z, Vector3 position)
	{
		Assert.Equal(x, position.x, 3);
		Assert.Equal(y, position.y, 3);
		Assert.Equal(z, position.z, 3);
	}

	[Fact]
	public void CameraKeepsTheOrientationsOffsetAndRisesAfterAFall()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(1, 0, 2);
		BasicLockedCamFollow follow = new GameObject("Camera").AddComponent<BasicLockedCamFollow>();
		follow.target = player.transform;
		follow.gameObject.SendMessage("Start");
		follow.gameObject.SendMessage("Update");
		AssertAt(5, 15, -8.5f, follow.transform.position);
		player.transform.position = new Vector3(2, 1, 3);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		follow.gameObject.SendMessage("Update");
		AssertAt(5, 9, -3, follow.transform.position);
		player.transform.position = new Vector3(2, -1, 3);
		follow.gameObject.SendMessage("Update");
		AssertAt(5, 7, -3, follow.transform.position);
		follow.gameObject.SendMessage("Update");
		AssertAt(5, 7.1f, -3, follow.transform.position);
	}

	[Fact]
	public void DeathShakeOpensTheEndGamePanelOnceAndRestoresTheCamera()
	{
		GameObject ui = new GameObject("UI");
		UIController controller = ui.AddComponent<UIController>();
		controller.endGamePanel = new GameObject("EndGamePanel");
		controller.endGamePanel.SetActive(false);
		CameraShake shake = new GameObject("Camera").AddComponent<CameraShake>();
		shake.uiController = ui;
		shake.transform.position = new Vector3(1, 2, 3);
		for(int round=0; round<2; ++round)
		{
			shake.DoShake();
			shake.gameObject.SendMessage("Update");
			Assert.NotEqual(0, shake.transform.rotation.y);
			shake.transform.position = new Vector3(9, 9, 9);
			bool openedWhileShaking = false;
			for(int frame=0; frame<100 && shake.getShaking(); ++frame)
			{
				shake.gameObject.SendMessage("Update");
				openedWhileShaking |= shake.getShaking() && controller.endGamePanel.activeSelf;
			}
			Assert.Equal(round == 0, openedWhileShaking);
			AssertAt(1, 2, 3, shake.transform.position);
			Assert.Equal(Quaternion.identity, shake.transform.rotation);
			controller.endGamePanel.SetActive(false);
		}
	}

	[Fact]
	public void OnlyAFinishedVideoGivesCoinsAFrameLater()
	{
		GameObject ui = new GameObject("UI");
		UIController controller = ui.AddComponent<UIController>();
		controller.advertisementButton = new GameObject("AdvertisementButton");
		AdvertisementController advertisement = ui.AddComponent<AdvertisementController>();
		PlayerPrefs.SetInt("Coins", 5);
		Advertisement.videoReady = true;
		Advertisement.videoResult = ShowResult.Finished;
		advertisement.show();
		Assert.Equal(5, PlayerPrefs.GetInt("Coins", 0));
		MonoBehaviour.EndFrame();
		Assert.Equal(15, PlayerPrefs.GetInt("Coins", 0));
		Assert.False(controller.advertisementButton.activeSelf);

		foreach(ShowResult result in new[] {ShowResult.Skipped, ShowResult.Failed, ShowResult.Finished})
		{
			Advertisement.videoResult = result;
			Advertisement.videoReady = result != ShowResult.Finished;
			controller.advertisementButton.SetActive(true);
			advertisement.show();
			MonoBehaviour.EndFrame();
			Assert.Equal(15, PlayerPrefs.GetInt("Coins", 0));
			Assert.False(controller.advertisementButton.activeSelf);
		}
		Advertisement.videoReady = true;
	}

	[Fact]
	public void EachSoundEffectPlaysItsClipAtHalfVolume()
	{
		GameObject sound = new GameObject("Sound");
		AudioSource source = sound.AddComponent<AudioSource>();
		AudioController audio = sound.AddComponent<AudioController>();
		AudioClip[] clips = { audio.jumpSound = new AudioClip(), audio.fallSound = new AudioClip(), audio.crashSound = new AudioClip(), audio.slideSound = new AudioClip(), audio.coinSound = new AudioClip() };
		System.Action[] plays = { audio.playJumpSound, audio.playFallSound, audio.playCrashSound, audio.playSlideSound, audio.playCoinSound };
		sound.SendMessage("Awake");
		for(int i=0; i<5; ++i)
		{
			plays[i]();
			Assert.Same(clips[i], source.lastClip);
			Assert.Equal(0.5f, source.lastVolumeScale);
		}
	}

	[Fact]
	public void MuteAndUnmuteSetEveryVolumeAndStartAppliesTheSavedSetting()
	{
		GameObject sound = new GameObject("Sound");
		AudioSource[] sources = { sound.AddComponent<AudioSource>(), new GameObject("Music").AddComponent<AudioSource>() };
		AudioController audio = sound.AddComponent<AudioController>();
		foreach(float saved in new[] {0f, 1f})
		{
			PlayerPrefs.SetFloat("Sound", saved);
			sound.SendMessage("Start");
			Assert.All(sources, s => Assert.Equal(saved, s.volume));
			Assert.Equal(saved, NGUITools.globalVolume);
			Assert.Equal(saved == 1, audio.isSoundOn());
		}
		audio.mute();
		Assert.Equal(0, PlayerPrefs.GetFloat("Sound", 1));
		Assert.All(sources, s => Assert.Equal(0, s.volume));
		audio.unmute();
		Assert.Equal(1, PlayerPrefs.GetFloat("Sound", 0));
		Assert.All(sources, s => Assert.Equal(1, s.volume));
	}

	[Fact]
	public void JumpDieAndFallSetTheirTriggersOnTheCharacter()
	{
		Animator character = new GameObject("Character").AddComponent<Animator>();
		AnimationController.setAnimation(character);
		AnimationController.jump();
		AnimationController.die();
		AnimationController.fall();
		Assert.True(character.GetBool("jump") && character.GetBool("die") && character.GetBool("fall"));
	}
}
