/*
 * Delegate for handlers that receive a block of raw bytes.
 */
namespace ECR_API
{
    public delegate void CommDataReceivedEventHandler(byte[] data);
}
