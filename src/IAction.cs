/*
 * A parameterless callback; the registration screen hands one to the language picker.
 */
namespace MelveLor
{
	public interface IAction
	{
		void perform();
	}
}
