/*
 * ECR error carrying only a message about a bad message argument.
 */
namespace ECR_API.Exceptions
{
    public class ECRMessageArgumentException : ECRException
    {
        public ECRMessageArgumentException(string message) : base(message) { }
    }
}
