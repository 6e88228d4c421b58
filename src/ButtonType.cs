/// <summary>
/// Viewer buttons; the value of each is its index in UnitViewer.buttons.
/// </summary>
public enum ButtonType
{
	IDLE,
	JUMP,
	ATTACK,
	MOVE,
	DIE,
	NEXT,
	PREV,
}
