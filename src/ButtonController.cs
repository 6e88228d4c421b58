/*
 * Drives one on-screen button that either steps through units or asks the shared UnitManager to
 * play a motion. A press scales the button up by 10% and a release restores it. A completed click
 * either moves to the next or previous unit, hiding the button when the manager reports an end, or
 * forwards the button type to PlayMotion. Update shows a hidden NEXT/PREV button again once the
 * index leaves that end. After navigation, MOVE buttons re-check the current unit.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{	
	public ButtonType _buttonType;
	public UnitManager _manager;

	private Vector3 _scale;
	private MeshRenderer _uiRender;
	private BoxCollider2D _collider;

	/// <summary>
	/// This is static, so a single NEXT/PREV click reaches every MOVE button, and each MOVE button
	/// clears it when it re-checks.
	/// </summary>
	static bool		_isCheckNotMoveUnit;
	static int[]	__NotMoveUnits	= {3, 4, 5, 6, 8};

	void Start()
	{
		_isCheckNotMoveUnit	= false;
		_scale				= this.transform.localScale;
		_uiRender			= GetComponent<MeshRenderer>();
		_collider			= GetComponent<BoxCollider2D>();
	}

	void Update()
	{
		if(_uiRender.enabled == false)
		{
			if(_buttonType == ButtonType.NEXT && UnitManager.__UnitPackLength - 1 > UnitManager.__NowUnitNum)
			{
				this._uiRender.enabled		= true;
				this._collider.enabled		= true;
			}
			else if(_buttonType == ButtonType.PREV && UnitManager.__NowUnitNum > 0)
			{
				this._uiRender.enabled		= true;
				this._collider.enabled		= true;
			}
		}
		
		if(_isCheckNotMoveUnit && _buttonType == ButtonType.MOVE)
		{
			CheckNotMoveUnit();
		}
	}

	void OnMouseDown()
	{
		this.transform.localScale = this._scale * 1.1f;
	}

	void OnMouseUp()
	{
		this.transform.localScale = this._scale;
	}

	void OnMouseUpAsButton()
	{
		this.transform.localScale = this._scale;
		CheckButton();
	}

	private void CheckButton()
	{
		bool isVisible;

		switch(_buttonType)
		{
		case ButtonType.NEXT:
			isVisible				= !this._manager.NextUnit();
			this._uiRender.enabled	= isVisible;
			this._collider.enabled	= isVisible;
			_isCheckNotMoveUnit = true;
			break;
		case ButtonType.PREV:
			isVisible				= !this._manager.PrevUnit();
			this._uiRender.enabled	= isVisible;
			this._collider.enabled	= isVisible;
			_isCheckNotMoveUnit = true;
			break;
		default :
			this._manager.PlayMotion(_buttonType);
			break;
		}
	}

	private void CheckNotMoveUnit()
	{
		// The loop ends with the button disabled if the current index is listed and enabled
		// otherwise; for example, index 4 matches the second entry and hides the button.
		_isCheckNotMoveUnit = false;

		for(int i=0; i<__NotMoveUnits.Length; ++i)
		{
			if(__NotMoveUnits[i] == UnitManager.__NowUnitNum)
			{
				this._uiRender.enabled	= false;
				this._collider.enabled	= false;
				break;
			}

			this._uiRender.enabled	= true;
			this._collider.enabled	= true;
		}
	}
}
