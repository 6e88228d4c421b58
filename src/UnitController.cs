/*
 * Plays a named trigger on the unit's child Animator, skipping it while layer 0 already shows that
 * motion.
 */
using UnityEngine;

public class UnitController : MonoBehaviour 
{
	public int		m_UnitNumber;	// unit번호

	private	Animator	m_UnitAnimator;

	void Awake()
	{
		m_UnitAnimator		= GetComponentInChildren<Animator>();
	}

	public void PlayAni(string triggerName)
	{
		// Unit number 2 with "Jump" gives "Base Layer.Unit03_Jump".
		string strMotion		= string.Format("Base Layer.Unit{0:00}_{1}", m_UnitNumber + 1, triggerName);

		if(m_UnitAnimator.GetCurrentAnimatorStateInfo(0).nameHash != 
		   Animator.StringToHash(strMotion))
		{
			m_UnitAnimator.SetTrigger(triggerName);
		}
	}
}
