/*
 * Contract for a unit of work started through its parameterless Run.
 */
namespace ECR_API
{
    interface Task
    {
        void Run();
    }
}
