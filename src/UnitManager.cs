/*
 * Keeps a pack of units and shows one at a time, publishing the count and the current index as
 * statics that buttons read. Next and Prev deactivate the current unit, step the index, activate
 * the new unit and return true on reaching either end. DIE hides the unit, spawns a timed particle
 * effect and blocks navigation until the coroutine shows the unit again.
 */
using UnityEngine;
using System.Collections;

public class UnitManager : MonoBehaviour 
{
	private const float		DieDuration				= 0.5f;

	public UnitController[] m_UnitPack;
	public GameObject[]		m_DieParticles;
	static public string	__TriggerName_Idle		= "Idle";
	static public string	__TriggerName_Jump		= "Jump";
	static public string	__TriggerName_Attack	= "Attack";
	static public string	__TriggerName_Move		= "Move";

	static public int		__UnitPackLength;
	static public int		__NowUnitNum;
	
	private	bool	m_IsPlayDieMotion;

	void Awake()
	{
		m_IsPlayDieMotion	= false;
		__UnitPackLength	= m_UnitPack.Length;
		__NowUnitNum		= 0;
	}

	public bool NextUnit()
	{
		bool isEnd		= false;

		// While a death plays, the index stays put and false is returned, so the caller keeps its
		// button visible.
		if(m_IsPlayDieMotion)
		{
			return isEnd;
		}

		m_UnitPack[__NowUnitNum].gameObject.SetActive(false);
		// Assumes the index is below the last one, which holds while the NEXT button is hidden at
		// the end.
		__NowUnitNum	++;
		m_UnitPack[__NowUnitNum].gameObject.SetActive(true);

		if(__NowUnitNum == __UnitPackLength - 1)
		{
			isEnd		= true;
		}

		return isEnd;
	}
	
	public bool PrevUnit()
	{
		bool isEnd		= false;

		if(m_IsPlayDieMotion)
		{
			return isEnd;
		}

		m_UnitPack[__NowUnitNum].gameObject.SetActive(false);
		__NowUnitNum	--;
		m_UnitPack[__NowUnitNum].gameObject.SetActive(true);

		if(__NowUnitNum == 0)
		{
			isEnd		= true;
		}

		return isEnd;
	}

	public void PlayMotion(ButtonType type)
	{
		switch(type)
		{
		case ButtonType.IDLE:
			m_UnitPack[__NowUnitNum].PlayAni(__TriggerName_Idle);
			break;
		case ButtonType.JUMP:
			m_UnitPack[__NowUnitNum].PlayAni(__TriggerName_Jump);
			break;
		case ButtonType.ATTACK:
			m_UnitPack[__NowUnitNum].PlayAni(__TriggerName_Attack);
			break;
		case ButtonType.MOVE:
			m_UnitPack[__NowUnitNum].PlayAni(__TriggerName_Move);
			break;
		case ButtonType.DIE:
			// Repeated DIE clicks are ignored while the unit is already hidden.
			if(m_UnitPack[__NowUnitNum].gameObject.activeSelf)
			{
				m_UnitPack[__NowUnitNum].gameObject.SetActive(false);
				GameObject effect	= Instantiate(m_DieParticles[__NowUnitNum], 
												  m_UnitPack[__NowUnitNum].transform.position, 
												  Quaternion.identity) as GameObject;
				Destroy(effect, DieDuration);
				m_IsPlayDieMotion	= true;
				StartCoroutine(PlayDieMotion());
			}
			break;
		}
	}

	IEnumerator PlayDieMotion()
	{
		// The unit reappears 0.7 s later, while the effect is destroyed after 0.5 s.
		yield return new WaitForSeconds(0.7f);
		m_IsPlayDieMotion	= false;
		m_UnitPack[__NowUnitNum].gameObject.SetActive(true);
	}
}
