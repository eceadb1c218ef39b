/*
 * Contract for handling a timed event and for adding one or several.
 */
namespace BlastBall
{
	public interface IAppEventHandler
	{
		void HandleEvent(TimedAppEvent appEvent);
		void AddEvent(TimedAppEvent appEvent);
		void AddEvents(TimedAppEvent[] appEvent);
	}
}
