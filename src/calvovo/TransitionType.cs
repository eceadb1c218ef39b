// Transition type
namespace calvovo
{
	/// <summary>
	/// None means switch with no animation.
	/// </summary>
	public enum TransitionType { None, Mirror, Move, Fade }
}
