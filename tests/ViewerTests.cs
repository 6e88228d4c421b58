/*
 * Checks the unit viewer: browsing with NEXT and PREV, the motion triggers, the die effect and the
 * particle fix. xUnit makes a new instance for each test, so each test starts from a freshly
 * loaded viewer, though static state carries over between tests; the attribute below runs the
 * tests one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ViewerTests
{
	UnitViewer viewer = new UnitViewer();

	void ClickAndFrame(ButtonType type)
	{
		viewer.Click(type);
		viewer.Frame();
	}

	int ActiveUnit()
	{
		// Single throws unless exactly one unit is active.
		return viewer.units.Single(u => u.gameObject.activeSelf).m_UnitNumber;
	}

	[Fact]
	public void NextAndPrevBrowseThePackAndHideAtItsEnds()
	{
		for(int i=1; i<10; ++i)
		{
			ClickAndFrame(ButtonType.NEXT);
			Assert.Equal(i, ActiveUnit());
			Assert.True(viewer.Shown(ButtonType.PREV));
			// MOVE is expected to be hidden for units 3, 4, 5, 6 and 8 only.
			Assert.Equal(new[] {3, 4, 5, 6, 8}.Contains(i), !viewer.Shown(ButtonType.MOVE));
			Assert.Equal(i < 9, viewer.Shown(ButtonType.NEXT));
		}
		for(int i=8; i>=0; --i)
		{
			ClickAndFrame(ButtonType.PREV);
			Assert.Equal(i, ActiveUnit());
			Assert.True(viewer.Shown(ButtonType.NEXT));
			Assert.Equal(i > 0, viewer.Shown(ButtonType.PREV));
		}

		GameObject next = viewer.buttons[(int)ButtonType.NEXT].gameObject;
		next.SendMessage("OnMouseDown");
		// Pressing is expected to scale the button to 1.1, and releasing to restore it to 1.
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), next.transform.localScale);
		next.SendMessage("OnMouseUp");
		Assert.Equal(new Vector3(1, 1, 1), next.transform.localScale);
	}

	[Fact]
	public void MotionButtonsSetTheirTriggerUnlessThatStatePlays()
	{
		Animator animator = viewer.animators[0];
		// The Animator stores this state's hash, which GetCurrentAnimatorStateInfo returns; JUMP
		// is expected to set no trigger while its own state plays.
		animator.Play("Base Layer.Unit01_Jump");
		viewer.Click(ButtonType.JUMP);
		Assert.False(animator.GetBool("Jump"));
		viewer.Click(ButtonType.IDLE);
		viewer.Click(ButtonType.ATTACK);
		viewer.Click(ButtonType.MOVE);
		Assert.True(animator.GetBool("Idle") && animator.GetBool("Attack") && animator.GetBool("Move"));
		animator.Play("Base Layer.Unit01_Idle");
		viewer.Click(ButtonType.JUMP);
		Assert.True(animator.GetBool("Jump"));
	}

	[Fact]
	public void DieSpawnsOneEffectAndRefusesSwitchingUntilTheUnitReturns()
	{
		viewer.units[0].transform.position = new Vector3(2, 0, 1);
		viewer.Click(ButtonType.DIE);
		viewer.Click(ButtonType.DIE);
		viewer.Click(ButtonType.NEXT);
		GameObject[] effects = ((GameObject[])Object.FindObjectsOfType(typeof(GameObject))).Where(o => o.name == "DieEffect0(Clone)").ToArray();
		Assert.Single(effects);
		Assert.Equal(new Vector3(2, 0, 1), effects[0].transform.position);
		Assert.False(viewer.units[0].gameObject.activeSelf);
		// NEXT is refused while unit 0 dies: the index stays 0 and NEXT remains shown.
		Assert.Equal(0, UnitManager.__NowUnitNum);
		Assert.True(viewer.Shown(ButtonType.NEXT));

		viewer.Frame();
		// This is false once the frame's end has carried out the effect's queued Destroy, and by
		// then unit 0 is active again.
		Assert.False(effects[0]);
		Assert.Equal(0, ActiveUnit());
	}

	[Fact]
	public void ParticleFixStopsAndClearsThenPlaysAFrameLater()
	{
		// Checked after load and before any frame.
		Assert.All(viewer.particles, p => Assert.True(!p.isPlaying && p.particleCount == 0));
		viewer.Frame();
		Assert.All(viewer.particles, p => Assert.True(p.isPlaying));
	}
}
