/*
 * Callback that takes a text string through its single perform method.
 */
namespace MelveLor
{
	public interface IKbAction
	{
		void perform(string text);
	}
}
