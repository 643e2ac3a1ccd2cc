/*
 * Defines an InControl action set of eleven player actions, each created in the constructor under
 * its own name; no input bindings are attached here, so any must be added to these fields after
 * construction.
 */
using InControl;

public class MyCharacterActions : PlayerActionSet
{
	public PlayerAction Up;
	public PlayerAction Down;
	public PlayerAction Left;
	public PlayerAction Right;
	public PlayerAction Add;
	public PlayerAction Remove;
	public PlayerAction Action;
	public PlayerAction Submit;
	public PlayerAction Option;
	public PlayerAction Help;
	public PlayerAction Undo;

	public MyCharacterActions()
	{
		Up    = CreatePlayerAction( "Up" );
		Down  = CreatePlayerAction( "Down" );
		Left  = CreatePlayerAction( "Left" );
		Right = CreatePlayerAction( "Right" );
		Add = CreatePlayerAction ("Add");
		Remove = CreatePlayerAction ("Remove");
		Action = CreatePlayerAction ("Action");
		Submit = CreatePlayerAction ("Submit");
		Option = CreatePlayerAction ("Option");
		Help = CreatePlayerAction ("Help");
		Undo = CreatePlayerAction ("Undo");
	}
}
