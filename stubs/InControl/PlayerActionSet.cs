// Stand-in for InControl's action sets: an action is created by name within its set. No device
// is read here.
namespace InControl
{
	public class PlayerAction
	{
		public string Name { get; private set; }

		public PlayerAction(string name) { Name = name; }
	}

	public abstract class PlayerActionSet
	{
		protected PlayerAction CreatePlayerAction(string name) { return new PlayerAction(name); }
	}
}
