/*
 * Runs queued tasks one at a time, in FIFO order, on a single worker thread. `AddTask` enqueues a
 * task and wakes the worker. `Start` either launches the worker or revives one that is still
 * stopping. `Stop` only marks the executor as stopping; the worker drains the queue and then sets
 * the state to Idle itself.
 */
using System;

using System.Collections.Generic;

using ECR_API.Tasks;

namespace ECR_API
{
    public sealed class TaskExecutor
    {
        /// <summary>
        /// Transitions: Idle to Running by `Start`, Running to Stopping by `Stop`, Stopping back to
        /// Running by `Start`, and Stopping to Idle by the worker once the queue is empty.
        /// </summary>
        internal enum ExecutorState { Running, Stopping, Idle };

        internal ExecutorState State
        {
            get
            {
                return state;
            }
        }
        /// <summary>
        /// Volatile because the worker and callers read it outside the lock.
        /// </summary>
        private volatile ExecutorState state = ExecutorState.Idle;

        private Queue<Task> taskQueue = new Queue<Task>();

        internal TaskExecutor()
        { }

        /// <summary>
        /// Adds a new task to the queue. It will be run by the executor when turn becomes.
        /// </summary>
        /// <param name="task">Task to run.</param>
        /// <exception cref="InvalidOperationException">if the executor is not running.</exception>
        internal void AddTask(Task task)
        {
            // Tasks are refused once `Stop` has been called, even though queued tasks are still
            // draining.
            if (state == ExecutorState.Running)
            {
                lock (taskQueue)
                {
                    taskQueue.Enqueue(task);

                    System.Threading.Monitor.Pulse(taskQueue);
                }
            }
            else
                throw new InvalidOperationException("Task cannot be added when executor is stopped!");
        }

        /// <summary>
        /// Starts the executor thread.
        /// </summary>
        internal void Start()
        {
            lock (taskQueue)
            {
                // The old worker is still alive here, so it is reused instead of starting a second
                // thread.
                if (state == ExecutorState.Stopping)
                {
                    state = ExecutorState.Running;
                    return;
                }
            }

            if (state != ExecutorState.Idle)
                throw new InvalidOperationException("Executor is not in " + ExecutorState.Idle.ToString() + " state! It can not be started in " + State.ToString() + " state!");

            state = ExecutorState.Running;

            // This is a foreground thread, so it keeps the process alive until the state reaches
            // Idle.
            new System.Threading.Thread(new System.Threading.ThreadStart(
            () =>
            {
                while (state != ExecutorState.Idle)
                {
                    Task task = null;
                    lock (taskQueue)
                    {
                        // Remaining tasks are still dequeued while stopping. The 100 ms wait
                        // timeout lets the worker notice `Stop`, which sends no pulse.
                        if (taskQueue.Count > 0)
                            task = taskQueue.Dequeue();
                        else if (state == ExecutorState.Stopping)
                        {
                            state = ExecutorState.Idle;
                            break;
                        }
                        else
                            System.Threading.Monitor.Wait(taskQueue, 100);
                    }

                    // The task runs outside the lock, so a slow handler does not block `AddTask`.
                    if (task != null)
                        task.Run();
                }
            })).Start();
        }

        /// <summary>
        /// Stops the executor after the queued tasks have been run.
        /// </summary>
        internal void Stop()
        {
            // Calling this while Idle or already Stopping does nothing. It returns without waiting
            // for the queue to drain.
            if (state == ExecutorState.Running)
            {
                state = ExecutorState.Stopping;
            }
        }
    }
}
