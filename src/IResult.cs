/*
 * Outcome contract with a success flag, message text and an Error code, all settable.
 */
namespace MelveLor
{
	public interface IResult
	{
		bool Succeeded { get; set; }

		string Message { get; set; }

		Error ErrorCode { get; set; }
	}
}
