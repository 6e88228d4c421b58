using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ViewerTests
{
	UnitManager manager;
	UnitController[] units = new UnitController[10];
	Animator[] animators = new Animator[10];
	ButtonController[] buttons = new ButtonController[7];

	// The unit viewer as its scene holds it: ten units, their die effects and a button of each type.
	public ViewerTests()
	{
		manager = new GameObject("UnitManager").AddComponent<UnitManager>();
		manager.m_UnitPack = units;
		manager.m_DieParticles = new GameObject[10];
		for(int i=0; i<10; ++i)
		{
			units[i] = new GameObject("Unit" + i).AddComponent<UnitController>();
			units[i].m_UnitNumber = i;
			units[i].gameObject.SetActive(i == 0);
			animators[i] = new GameObject("Model" + i).AddComponent<Animator>();
			animators[i].transform.SetParent(units[i].transform);
			manager.m_DieParticles[i] = new GameObject("Die" + i);
			units[i].gameObject.SendMessage("Awake");
		}
		manager.gameObject.SendMessage("Awake");
		for(int i=0; i<7; ++i)
		{
			GameObject button = new GameObject(((ButtonType)i).ToString());
			button.AddComponent<MeshRenderer>();
			button.AddComponent<BoxCollider2D>();
			buttons[i] = button.AddComponent<ButtonController>();
			buttons[i]._buttonType = (ButtonType)i;
			buttons[i]._manager = manager;
			button.SendMessage("Start");
		}
	}

	void Click(ButtonType type)
	{
		buttons[(int)type].gameObject.SendMessage("OnMouseUpAsButton");
		foreach(ButtonController button in buttons)
			button.gameObject.SendMessage("Update");
		MonoBehaviour.EndFrame();
	}

	bool Shown(ButtonType type)
	{
		return buttons[(int)type].GetComponent<MeshRenderer>().enabled && buttons[(int)type].GetComponent<BoxCollider2D>().enabled;
	}

	int ActiveUnit()
	{
		return units.Single(u => u.gameObject.activeSelf).m_UnitNumber;
	}

	[Fact]
	public void NextAndPrevBrowseThePackAndHideAtItsEnds()
	{
		Click(ButtonType.NEXT);
		Click(ButtonType.PREV);
		Assert.Equal(0, ActiveUnit());
		Assert.False(Shown(ButtonType.PREV));
		for(int i=1; i<10; ++i)
		{
			Click(ButtonType.NEXT);
			Assert.Equal(i, ActiveUnit());
			Assert.True(Shown(ButtonType.PREV));
			Assert.Equal(new[] {3, 4, 5, 6, 8}.Contains(i), !Shown(ButtonType.MOVE));
			Assert.Equal(i < 9, Shown(ButtonType.NEXT));
		}
		Click(ButtonType.PREV);
		Assert.Equal(8, ActiveUnit());
		Assert.True(Shown(ButtonType.NEXT));

		GameObject next = buttons[(int)ButtonType.NEXT].gameObject;
		next.SendMessage("OnMouseDown");
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), next.transform.localScale);
		next.SendMessage("OnMouseUp");
		Assert.Equal(new Vector3(1, 1, 1), next.transform.localScale);
	}

	[Fact]
	public void MotionButtonsSetTheirTriggerUnlessThatStatePlays()
	{
		animators[0].Play("Base Layer.Unit01_Jump");
		Click(ButtonType.JUMP);
		Assert.False(animators[0].GetBool("Jump"));
		Click(ButtonType.IDLE);
		Click(ButtonType.ATTACK);
		Click(ButtonType.MOVE);
		Assert.True(animators[0].GetBool("Idle") && animators[0].GetBool("Attack") && animators[0].GetBool("Move"));
		animators[0].Play("Base Layer.Unit01_Idle");
		Click(ButtonType.JUMP);
		Assert.True(animators[0].GetBool("Jump"));
	}

	[Fact]
	public void DieSpawnsOneEffectAndRefusesSwitchingUntilTheUnitReturns()
	{
		units[0].transform.position = new Vector3(2, 0, 1);
		buttons[(int)ButtonType.DIE].gameObject.SendMessage("OnMouseUpAsButton");
		buttons[(int)ButtonType.DIE].gameObject.SendMessage("OnMouseUpAsButton");
		buttons[(int)ButtonType.NEXT].gameObject.SendMessage("OnMouseUpAsButton");
		GameObject[] effects = ((GameObject[])Object.FindObjectsOfType(typeof(GameObject))).Where(o => o.name == "Die0(Clone)").ToArray();
		Assert.Single(effects);
		Assert.Equal(new Vector3(2, 0, 1), effects[0].transform.position);
		Assert.False(units[0].gameObject.activeSelf);
		Assert.Equal(0, UnitManager.__NowUnitNum);
		Assert.True(Shown(ButtonType.NEXT));

		MonoBehaviour.EndFrame();
		Assert.False(effects[0]);
		Assert.Equal(0, ActiveUnit());
	}

	[Fact]
	public void ParticleFixStopsAndClearsThenPlaysAFrameLater()
	{
		GameObject effect = new GameObject("CFX");
		effect.AddComponent<CFX_ShurikenThreadFix>();
		ParticleSystem[] systems = { effect.AddComponent<ParticleSystem>(), new GameObject("Sparks").AddComponent<ParticleSystem>() };
		systems[1].transform.SetParent(effect.transform);
		foreach(ParticleSystem system in systems)
		{
			system.Play(true);
			system.particleCount = 5;
		}
		effect.SendMessage("OnEnable");
		Assert.All(systems, s => Assert.True(!s.isPlaying && s.particleCount == 0));
		MonoBehaviour.EndFrame();
		Assert.All(systems, s => Assert.True(s.isPlaying));
	}
}
