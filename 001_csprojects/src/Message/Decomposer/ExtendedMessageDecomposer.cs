/*
 * EndReached counts the complete frames in Buffer by calling FindEndIndex repeatedly, starting
 * each search just past the previous end.
 */
namespace ECR_API.Message.Decomposer
{
	public abstract class ExtendedMessageDecomposer: P2EMessageDecomposer
	{
		protected override uint EndReached()
		{
			uint result = 0;
			int startIndex = -1;
			while (0 <= (startIndex = FindEndIndex(Buffer.ToArray(), startIndex + 1)))
			{
				result++;
			}

			return result;
		}
	}
}
