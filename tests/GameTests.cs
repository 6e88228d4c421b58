/*
 * Builds a fresh GameScene for each test and checks, through its frames, the camera follow and
 * shake, the advertisement reward, the sound effects and volume, and the animation triggers.
 * StartGame sets the static Screen.orientation before construction, so the scripts' load messages
 * see it. Many values live in static state (PlayerPrefs, Advertisement, NGUITools, Screen), so
 * each test sets what it relies on, and the assembly attribute in the viewer tests keeps the tests
 * from running in parallel.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Compares each coordinate to 3 decimal places, since positions come from float arithmetic.
	/// </summary>
	static void AssertAt(float x, float y, float z, Vector3 position)
	{
		Assert.Equal(x, position.x, 3);
		Assert.Equal(y, position.y, 3);
		Assert.Equal(z, position.z, 3);
	}

	static GameScene StartGame(ScreenOrientation orientation)
	{
		Screen.orientation = orientation;
		return new GameScene();
	}

	[Fact]
	public void CameraKeepsTheOrientationsOffsetAndRisesAfterAFall()
	{
		GameScene game = StartGame(ScreenOrientation.Portrait);
		game.player.transform.position = new Vector3(1, 0, 2);
		game.Frame();
		// The Portrait offset: player (1, 0, 2) plus (4, 15, -10.5) gives (5, 15, -8.5).
		AssertAt(5, 15, -8.5f, game.camera.transform.position);
		game.player.transform.position = new Vector3(2, 1, 3);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		game.Frame();
		// LandscapeLeft, read on this frame, gives the offset (3, 8, -6), so (2, 1, 3) becomes (5,
		// 9, -3).
		AssertAt(5, 9, -3, game.camera.transform.position);
		game.player.transform.position = new Vector3(2, -1, 3);
		game.Frame();
		// A drop of 2 in the player's y lowers the camera by 2 at once; on the next frame, with
		// the player still, the camera rises by 0.1.
		AssertAt(5, 7, -3, game.camera.transform.position);
		game.Frame();
		AssertAt(5, 7.1f, -3, game.camera.transform.position);
	}

	[Fact]
	public void DeathShakeOpensTheEndGamePanelOnceAndRestoresTheCamera()
	{
		GameScene game = StartGame(ScreenOrientation.Portrait);
		game.Frame();
		for(int round=0; round<2; ++round)
		{
			game.shake.DoShake();
			game.Frame();
			Assert.NotEqual(0, game.camera.transform.rotation.y);
			game.player.transform.position = new Vector3(0, 0, 5);
			bool openedWhileShaking = false;
			// The 100-frame cap makes a shake that never stops fail the assertions below instead
			// of hanging.
			for(int frame=0; frame<100 && game.shake.getShaking(); ++frame)
			{
				game.Frame();
				openedWhileShaking |= game.shake.getShaking() && game.ui.endGamePanel.activeSelf;
			}
			// Only the first round's shake is expected to open the panel.
			Assert.Equal(round == 0, openedWhileShaking);
			// The player moved to (0, 0, 5) during the shake, yet the camera is expected back at
			// the origin's portrait spot.
			AssertAt(4, 15, -10.5f, game.camera.transform.position);
			Assert.Equal(Quaternion.identity, game.camera.transform.rotation);
			game.player.transform.position = new Vector3(0, 0, 0);
			game.Frame();
			game.ui.endGamePanel.SetActive(false);
		}
	}

	[Fact]
	public void OnlyAFinishedVideoGivesCoinsAFrameLater()
	{
		GameScene game = StartGame(ScreenOrientation.Portrait);
		PlayerPrefs.SetInt("Coins", 5);
		Advertisement.videoReady = true;
		Advertisement.videoResult = ShowResult.Finished;
		game.advertisement.show();
		Assert.Equal(5, PlayerPrefs.GetInt("Coins", 0));
		game.Frame();
		// The seeded 5 plus a bonus of 10, added a frame later.
		Assert.Equal(15, PlayerPrefs.GetInt("Coins", 0));
		Assert.False(game.ui.advertisementButton.activeSelf);

		// Skipped, failed, and a finished video that was not ready.
		foreach(ShowResult result in new[] {ShowResult.Skipped, ShowResult.Failed, ShowResult.Finished})
		{
			Advertisement.videoResult = result;
			// Skipped and Failed are shown while ready; the Finished case is shown while not
			// ready.
			Advertisement.videoReady = result != ShowResult.Finished;
			game.ui.advertisementButton.SetActive(true);
			game.advertisement.show();
			game.Frame();
			Assert.Equal(15, PlayerPrefs.GetInt("Coins", 0));
			Assert.False(game.ui.advertisementButton.activeSelf);
		}
		// Restores the static flag for later tests; videoResult is left at Finished by the loop.
		Advertisement.videoReady = true;
	}

	[Fact]
	public void EachSoundEffectPlaysItsClipAtHalfVolume()
	{
		GameScene game = StartGame(ScreenOrientation.Portrait);
		AudioController audio = game.audio;
		AudioClip[] clips = { audio.jumpSound, audio.fallSound, audio.crashSound, audio.slideSound, audio.coinSound };
		System.Action[] plays = { audio.playJumpSound, audio.playFallSound, audio.playCrashSound, audio.playSlideSound, audio.playCoinSound };
		for(int i=0; i<5; ++i)
		{
			plays[i]();
			Assert.Same(clips[i], game.source.lastClip);
			Assert.Equal(0.5f, game.source.lastVolumeScale);
		}
	}

	[Fact]
	public void MuteAndUnmuteSetEveryVolumeAndStartAppliesTheSavedSetting()
	{
		// An AudioSource outside the scene, which is expected to follow the saved setting as well.
		AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
		foreach(float saved in new[] {0f, 1f})
		{
			PlayerPrefs.SetFloat("Sound", saved);
			GameScene game = StartGame(ScreenOrientation.Portrait);
			Assert.True(game.source.volume == saved && music.volume == saved);
			Assert.Equal(saved, NGUITools.globalVolume);
			Assert.Equal(saved == 1, game.audio.isSoundOn());
		}
		AudioController audio = StartGame(ScreenOrientation.Portrait).audio;
		audio.mute();
		// mute is expected to save 0 under "Sound", and unmute to save 1.
		Assert.Equal(0, PlayerPrefs.GetFloat("Sound", 1));
		Assert.Equal(0, music.volume);
		audio.unmute();
		Assert.Equal(1, PlayerPrefs.GetFloat("Sound", 0));
		Assert.Equal(1, music.volume);
	}

	[Fact]
	public void JumpDieAndFallSetTheirTriggersOnTheCharacter()
	{
		GameScene game = StartGame(ScreenOrientation.Portrait);
		AnimationController.jump();
		AnimationController.die();
		AnimationController.fall();
		Assert.True(game.character.GetBool("jump") && game.character.GetBool("die") && game.character.GetBool("fall"));
	}
}
