/*
 * Callers post messages or arm timers under one shared lock and pulse it. The single background
 * worker moves expired timers into the FIFO queue, takes the head and calls OnMessage outside the
 * lock. An exception from a handler is logged at WARNING and the loop goes on. Dispose clears the
 * worker reference, which makes the running thread exit on its next wakeup, and a later
 * MessageHandlerInit starts a fresh thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace SOLVEFEN.TimApi.Utility {
    /// <summary>
    /// One worker thread delivering posted messages and expired timers to MessageTarget.OnMessage,
    /// in the order they were posted or expired. A timer is keyed by message type and target.
    /// Between Dispose and the next MessageHandlerInit nothing is queued.
    /// </summary>
    public static class MessageHandler
    {
        /// <summary>
        /// One pending delivery; timer marks entries made by SetTimer, and due is a clock reading
        /// in milliseconds that only timers use.
        /// </summary>
        private class Entry
        {
            public Message message;
            public MessageTarget target;
            public bool timer;
            public long due;
        }

        private static readonly object sync = new object();
        /// <summary>
        /// Monotonic elapsed time, so timer deadlines do not move when the wall clock changes.
        /// </summary>
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        private static readonly List<Entry> queue = new List<Entry>();
        private static readonly List<Entry> timers = new List<Entry>();
        /// <summary>
        /// Identity of the current worker; null means not running, and a thread that no longer
        /// matches it exits.
        /// </summary>
        private static Thread worker;
        private static Logger.Logger logger;

        public static void MessageHandlerInit(Logger.Logger logger)
        {
            lock (sync)
            {
                // A second init while running does nothing and keeps the first logger.
                if (worker != null)
                {
                    return;
                }
                MessageHandler.logger = logger;
                worker = new Thread(Run);
                // Background thread, so it does not keep the process alive.
                worker.IsBackground = true;
                worker.Name = "TimApi.MessageHandler";
                worker.Start();
            }
        }

        public static void MsgSend(Message msg, MessageTarget target)
        {
            lock (sync)
            {
                // Messages posted before init or after Dispose are dropped without error.
                if (worker == null)
                {
                    return;
                }
                queue.Add(new Entry { message = msg, target = target });
                Monitor.PulseAll(sync);
            }
        }

        public static void MsgSend(MessageType type, MessageTarget target)
        {
            MsgSend(new Message(type), target);
        }

        public static void SetTimer(int ms, MessageType type, MessageTarget target)
        {
            lock (sync)
            {
                // Any timer of the same type and target is removed first, so at most one exists
                // per key.
                ClearTimer(type, target);
                if (worker == null)
                {
                    return;
                }
                // Example: ms 500 at clock 1200 gives due 1700.
                timers.Add(new Entry { message = new Message(type), target = target, timer = true, due = clock.ElapsedMilliseconds + ms });
                Monitor.PulseAll(sync);
            }
        }

        public static void ClearTimer(MessageType type, MessageTarget target)
        {
            lock (sync)
            {
                Predicate<Entry> match = e => e.timer && e.message.type == type && ReferenceEquals(e.target, target);
                timers.RemoveAll(match);
                // Expired timers already moved to the queue still carry timer=true, so they are
                // withdrawn too; plain posted messages of that type stay.
                queue.RemoveAll(match);
            }
        }

        public static void Dispose()
        {
            lock (sync)
            {
                // The worker is not joined, so an OnMessage already running finishes before the
                // thread notices and exits.
                worker = null;
                queue.Clear();
                timers.Clear();
                Monitor.PulseAll(sync);
            }
        }

        private static void Run()
        {
            Thread self = Thread.CurrentThread;
            while (true)
            {
                Entry entry;
                Logger.Logger log;
                lock (sync)
                {
                    while (true)
                    {
                        // A thread left over after Dispose and a re-init stops here instead of
                        // competing with the new worker.
                        if (worker != self)
                        {
                            return;
                        }
                        long now = clock.ElapsedMilliseconds;
                        long next = long.MaxValue;
                        // Earliest deadline first, so expired timers are appended after already
                        // posted messages in due order.
                        timers.Sort((a, b) => a.due.CompareTo(b.due));
                        while (timers.Count > 0 && timers[0].due <= now)
                        {
                            queue.Add(timers[0]);
                            timers.RemoveAt(0);
                        }
                        if (timers.Count > 0)
                        {
                            next = timers[0].due;
                        }
                        if (queue.Count > 0)
                        {
                            entry = queue[0];
                            queue.RemoveAt(0);
                            break;
                        }
                        // Sleeps until the next deadline or a pulse, with no limit if no timer is
                        // armed; example: due 1700 at now 1200 waits 500 ms.
                        Monitor.Wait(sync, next == long.MaxValue ? Timeout.Infinite : (int)Math.Min(next - now, int.MaxValue));
                    }
                    // The logger is read under the lock and used outside it.
                    log = logger;
                }

                try
                {
                    if (log != null && log.isLoggable(Logger.Level.FINEST))
                    {
                        log.log(Logger.Level.FINEST, "Message " + Message.Name(entry.message.type) + " -> "
                            + entry.target.GetClassName() + " (" + entry.target.GetStateName() + ")");
                    }
                    // Runs without the lock held; the returned bool is ignored.
                    entry.target.OnMessage(entry.message);
                }
                catch (Exception e)
                {
                    if (log != null)
                    {
                        log.log(Logger.Level.WARNING, "OnMessage failed for " + Message.Name(entry.message.type), e);
                    }
                }
            }
        }
    }
}
