/*
 * Contract for types exposing a readable and writable display message.
 */
namespace ECR_API.Message
{
    public interface MessageDisplayable
    {
        string DisplayMessage { get; set; }
    }
}
