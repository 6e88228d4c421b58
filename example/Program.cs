// The project's start: it plays the Unity engine's part. It builds the unit viewer and the game as
// their scenes would hold them, calls the scripts' messages, runs frames and clicks as a player
// would, and prints what the scripts did.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

// Drives two hand-built scenes in turn, first the unit viewer and then the game, through load,
// frames and clicks, and prints what changed. Each Scene constructor adds its objects, wires their
// fields and calls Load last, so the scripts' Awake, OnEnable and Start already see that wiring.
// Frame sends Update to every added object in the order it was added, then calls
// MonoBehaviour.EndFrame. State is shared through statics: PlayerPrefs, Screen.orientation, the
// Advertisement flags, AnimationController, UnitManager.__NowUnitNum and the list of live objects,
// which both scenes fill.
UnitViewer viewer = new UnitViewer();
// This is read after Load and before any frame, so it shows what the load messages did to
// particles that were built playing with 10 each.
Console.WriteLine("Particles on enable: playing " + viewer.particles.Count(p => p.isPlaying) + ", particles " + viewer.particles.Sum(p => p.particleCount));
// The test expects every particle to be playing again after this one frame.
viewer.Frame();
Console.WriteLine("A frame later: playing " + viewer.particles.Count(p => p.isPlaying) + " of " + viewer.particles.Length);
Console.WriteLine("Unit viewer: " + viewer.State());
// Nine NEXT clicks walk from unit 0 to unit 9, the last of ten, and nine PREV clicks walk back, so
// both end cases are printed.
foreach(ButtonType type in Enumerable.Repeat(ButtonType.NEXT, 9).Concat(Enumerable.Repeat(ButtonType.PREV, 9)))
{
	viewer.Click(type);
	viewer.Frame();
	Console.WriteLine(type + ": " + viewer.State());
}
// These are listed in ButtonType order, IDLE to MOVE, so (ButtonType)i below clicks the button
// whose trigger is triggers[i].
string[] triggers = {UnitManager.__TriggerName_Idle, UnitManager.__TriggerName_Jump, UnitManager.__TriggerName_Attack, UnitManager.__TriggerName_Move};
for(int i=0; i<triggers.Length; ++i)
{
	viewer.Click((ButtonType)i);
	// No frame runs between clicks, and the Animator here keeps a trigger once it is set, so
	// GetBool stays true.
	Console.WriteLine((ButtonType)i + ": trigger " + triggers[i] + " set on unit 0's animator: " + viewer.animators[0].GetBool(triggers[i]));
}
// The second DIE comes while unit 0 is still dying; the test expects it to spawn no second effect.
viewer.Click(ButtonType.DIE);
viewer.Click(ButtonType.DIE);
// Instantiate names each clone after its original plus "(Clone)", so this suffix picks the spawned
// die effects out of all live objects.
GameObject[] effects = ((GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject))).Where(o => o.name.EndsWith("(Clone)")).ToArray();
Console.WriteLine("DIE twice: unit 0 shown " + viewer.units[0].gameObject.activeSelf + ", effects " + string.Join(", ", effects.Select(e => e.name + " at " + At(e.transform.position))));
// This click comes before any frame, while unit 0 is hidden; the test expects the unit number to
// stay 0.
viewer.Click(ButtonType.NEXT);
Console.WriteLine("NEXT while it dies: " + viewer.State());
viewer.Frame();
// The cast to bool uses Object's implicit operator, which is false once the frame's end has
// carried out the effect's queued Destroy; effects[0] throws if DIE spawned nothing.
Console.WriteLine("A frame later: effect alive " + (bool)effects[0] + ", " + viewer.State());

GameScene game = new GameScene();
// The player starts at the origin, then steps forward and twice drops by 1 in y, with one frame
// after each position so the camera's Update reacts.
foreach(Vector3 position in new[] {new Vector3(0, 0, 0), new Vector3(1, 0, 5), new Vector3(1, -1, 6), new Vector3(1, -2, 7)})
	Follow(position);
// Screen.orientation is static, so changing it here alters the camera offset from the next frame
// on; the test expects Portrait to give (4, 15, -10.5) and LandscapeLeft (3, 8, -6).
Screen.orientation = ScreenOrientation.LandscapeLeft;
Follow(new Vector3(1, 0, 8));
game.shake.DoShake();
int frames = 0, panelFrame = 0;
// The loop has no frame limit, so it ends only when the shake reports that it has stopped.
while(game.shake.getShaking())
{
	game.Frame();
	// The first frame after DoShake shows the rotation the shake gave the camera; the test expects
	// its y to be nonzero.
	if(++frames == 1)
		Console.WriteLine("Death shake: camera rotation y " + game.camera.transform.rotation.y.ToString("0.000"));
	// panelFrame stays 0 until the first frame that finds the end-game panel active.
	if(panelFrame == 0 && game.ui.endGamePanel.activeSelf)
		panelFrame = frames;
}
Console.WriteLine("End-game panel opens at frame " + panelFrame + "; shake over at frame " + frames + ", camera rotation y " + game.camera.transform.rotation.y);

Console.WriteLine("Coins: " + PlayerPrefs.GetInt("Coins", 0));
// Show reports Finished at once here, but the bonus coroutine waits one frame, so the coins change
// only after the next Frame; the test expects a bonus of 10.
game.advertisement.show();
game.Frame();
Console.WriteLine("Finished video: coins a frame later " + PlayerPrefs.GetInt("Coins", 0) + ", advertisement button shown " + game.ui.advertisementButton.activeSelf);
// The button is shown again so the printout tells whether the not-ready path hides it.
game.ui.advertisementButton.SetActive(true);
Advertisement.videoReady = false;
game.advertisement.show();
game.Frame();
Console.WriteLine("Video not ready: coins " + PlayerPrefs.GetInt("Coins", 0) + ", advertisement button shown " + game.ui.advertisementButton.activeSelf);

// Each delegate is bound to game.audio; the AudioSource records only what PlayOneShot was last
// given, and the test expects a scale of 0.5.
foreach(Action play in new Action[] {game.audio.playJumpSound, game.audio.playFallSound, game.audio.playCrashSound, game.audio.playSlideSound, game.audio.playCoinSound})
{
	play();
	Console.WriteLine(play.Method.Name + ": clip " + game.source.lastClip.name + " at volumeScale " + game.source.lastVolumeScale);
}
game.audio.mute();
Console.WriteLine("Mute: volume " + game.source.volume + ", NGUI volume " + NGUITools.globalVolume + ", isSoundOn " + game.audio.isSoundOn());
game.audio.unmute();
Console.WriteLine("Unmute: volume " + game.source.volume + ", NGUI volume " + NGUITools.globalVolume + ", isSoundOn " + game.audio.isSoundOn());

// setAnimation in the GameScene constructor handed AnimationController the player's Animator, so
// these static calls set triggers on game.character.
AnimationController.jump();
AnimationController.die();
AnimationController.fall();
Console.WriteLine("Character triggers: " + string.Join(", ", new[] {"jump", "die", "fall"}.Select(t => t + " " + game.character.GetBool(t))));

// A local function that captures game: it places the player, runs one frame so the camera's Update
// follows, and prints both positions.
void Follow(Vector3 position)
{
	game.player.transform.position = position;
	game.Frame();
	Console.WriteLine(Screen.orientation + ": player at " + At(game.player.transform.position) + ", camera at " + At(game.camera.transform.position));
}

// Formats each coordinate with one decimal, so (1, -2, 7.5) prints as (1.0, -2.0, 7.5).
static string At(Vector3 p)
{
	return "(" + p.x.ToString("0.0") + ", " + p.y.ToString("0.0") + ", " + p.z.ToString("0.0") + ")";
}

/// <summary>
/// The objects of a scene, which get the engine's messages.
/// </summary>
public class Scene
{
	/// <summary>
	/// Objects receive messages in the order they were added; objects made with new GameObject but
	/// not added here, such as the die effects and their clones, receive none.
	/// </summary>
	List<GameObject> objects = new List<GameObject>();

	protected GameObject Add(string name, Transform parent = null)
	{
		GameObject obj = new GameObject(name);
		if(parent != null)
			obj.transform.SetParent(parent);
		objects.Add(obj);
		return obj;
	}

	// As the scene loads: Awake and OnEnable on every object, then Start.
	protected void Load()
	{
		// Only objects added before this call receive the load messages.
		foreach(string message in new[] {"Awake", "OnEnable", "Start"})
			foreach(GameObject obj in objects)
				obj.SendMessage(message);
	}

	public void Frame()
	{
		// SendMessage does not check activeSelf, so hidden units get Update too.
		foreach(GameObject obj in objects)
			obj.SendMessage("Update");
		MonoBehaviour.EndFrame();
	}
}

public class UnitViewer : Scene
{
	public UnitManager manager;
	/// <summary>
	/// Ten units and seven buttons, one button per ButtonType value and indexed by that value.
	/// </summary>
	public UnitController[] units = new UnitController[10];
	public Animator[] animators = new Animator[10];
	public ButtonController[] buttons = new ButtonController[7];
	public ParticleSystem[] particles = new ParticleSystem[3];

	public UnitViewer()
	{
		manager = Add("UnitManager").AddComponent<UnitManager>();
		// The manager gets this same array, which the loop below fills in.
		manager.m_UnitPack = units;
		manager.m_DieParticles = new GameObject[units.Length];
		for(int i=0; i<units.Length; ++i)
		{
			units[i] = Add("Unit" + i).AddComponent<UnitController>();
			units[i].m_UnitNumber = i;
			units[i].gameObject.SetActive(i == 0);
			// Each unit's Animator sits on a child object under the unit's transform, not on the
			// unit itself.
			animators[i] = Add("Model" + i, units[i].transform).AddComponent<Animator>();
			// The die effects are created but not added to the scene, so they receive no messages;
			// the die clones are named after them.
			manager.m_DieParticles[i] = new GameObject("DieEffect" + i);
		}
		for(int i=0; i<buttons.Length; ++i)
		{
			GameObject button = Add(((ButtonType)i).ToString());
			button.AddComponent<MeshRenderer>();
			button.AddComponent<BoxCollider2D>();
			buttons[i] = button.AddComponent<ButtonController>();
			buttons[i]._buttonType = (ButtonType)i;
			buttons[i]._manager = manager;
		}
		// The first unit shows first, so PREV starts hidden.
		buttons[(int)ButtonType.PREV].GetComponent<MeshRenderer>().enabled = false;
		buttons[(int)ButtonType.PREV].GetComponent<BoxCollider2D>().enabled = false;
		GameObject effect = Add("ParticleEffect");
		// The particle systems are children of this object and start playing with 10 particles
		// each, so the effect of the load messages on them can be seen.
		effect.AddComponent<CFX_ShurikenThreadFix>();
		for(int i=0; i<particles.Length; ++i)
		{
			particles[i] = Add("Particles" + i, effect.transform).AddComponent<ParticleSystem>();
			particles[i].Play(true);
			particles[i].particleCount = 10;
		}
		Load();
	}

	public void Click(ButtonType type)
	{
		GameObject button = buttons[(int)type].gameObject;
		// Press, release and click are sent as a player's click would send them, with no frame
		// between them.
		button.SendMessage("OnMouseDown");
		button.SendMessage("OnMouseUp");
		button.SendMessage("OnMouseUpAsButton");
	}

	public bool Shown(ButtonType type)
	{
		// A button counts as shown only when both its renderer and its collider are enabled, the
		// two things the constructor turns off for PREV.
		return buttons[(int)type].GetComponent<MeshRenderer>().enabled && buttons[(int)type].GetComponent<BoxCollider2D>().enabled;
	}

	public string State()
	{
		// The current index comes from the static UnitManager.__NowUnitNum, while "units shown"
		// lists every active unit.
		return "unit " + UnitManager.__NowUnitNum + ", units shown [" + string.Join(" ", units.Where(u => u.gameObject.activeSelf).Select(u => u.m_UnitNumber)) +
			"], buttons shown [" + string.Join(" ", Enum.GetValues<ButtonType>().Where(Shown)) + "]";
	}
}

public class GameScene : Scene
{
	public GameObject player, camera;
	public Animator character;
	public CameraShake shake;
	public UIController ui;
	public AdvertisementController advertisement;
	public AudioController audio;
	public AudioSource source;

	public GameScene()
	{
		player = Add("Player");
		character = player.AddComponent<Animator>();
		// Hands the static AnimationController the player's Animator before Load.
		AnimationController.setAnimation(character);
		GameObject uiObject = Add("UI");
		ui = uiObject.AddComponent<UIController>();
		ui.endGamePanel = Add("EndGamePanel");
		ui.endGamePanel.SetActive(false);
		ui.advertisementButton = Add("AdvertisementButton");
		// The advertisement script shares the UI object with UIController.
		advertisement = uiObject.AddComponent<AdvertisementController>();
		camera = Add("Camera");
		camera.AddComponent<BasicLockedCamFollow>().target = player.transform;
		shake = camera.AddComponent<CameraShake>();
		shake.uiController = uiObject;
		GameObject sound = Add("Sound");
		source = sound.AddComponent<AudioSource>();
		audio = sound.AddComponent<AudioController>();
		audio.jumpSound = new AudioClip { name = "jump" };
		audio.fallSound = new AudioClip { name = "fall" };
		audio.crashSound = new AudioClip { name = "crash" };
		audio.slideSound = new AudioClip { name = "slide" };
		audio.coinSound = new AudioClip { name = "coin" };
		Load();
	}
}
