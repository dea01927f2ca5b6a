/*
 * Writes timestamped lines from named loggers into one daily log file per directory and keeps
 * older days as zip archives. A Logger fixes its level when built, and a child logger takes its
 * parent's level when its own setting is empty. Every call first checks isLoggable, then write
 * formats the line and hands it to the shared LogFile. When the date changes, LogFile opens the
 * new day's file and then rotates: it moves surplus old logs into zip archives and deletes surplus
 * archives. LogFile objects are cached per full directory path, so loggers pointing at the same
 * directory share one writer and the retention counts of whichever settings created it first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;

namespace SOLVEFEN.TimApi.Utility.Logger
{
    /// <summary>
    /// Logger writing records into the log directory of the terminal settings.
    /// The loggers TimApi.Terminal, TimApi.Backend, TimApi.StateMachine and TimApi.Comm
    /// take their level from LogTerminal, LogBackend, LogStateMachine and LogComm (INFO if unset).
    /// One file per day (TimApi_yyyyMMdd.log); LogRetainFileCount older files are kept, older ones
    /// go into zip archives of LogFileCountPerArchive files each, of which LogRetainArchiveCount are kept.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Code run by LogMethod between the entry and exit records.
        /// </summary>
        public delegate void CodeBlock();
        public delegate T CodeBlock<T>();

        /// <summary>
        /// Logger of the first terminal, used by static methods
        /// </summary>
        public static Logger StaticLogger;

        private readonly string name;
        private readonly ImmutableTerminalSettings settings;
        /// <summary>
        /// Computed once in the constructor, so later changes to the settings have no effect on
        /// this logger.
        /// </summary>
        private readonly Level level;
        private readonly LogFile file;

        /// <summary>
        /// For the four names in LevelSetting, the level comes from the matching setting. Any other
        /// name gets null there, which becomes INFO.
        /// </summary>
        public Logger(string name, ImmutableTerminalSettings settings)
        {
            this.name = name;
            this.settings = settings;
            this.level = LevelFromString(LevelSetting(name, settings));
            this.file = LogFile.Get(settings);
        }

        /// <summary>
        /// Unlike the root constructor, an empty or null setting, including any name not in
        /// LevelSetting, inherits the parent's level instead of falling back to INFO.
        /// </summary>
        public Logger(string name, Logger parent)
        {
            this.name = name;
            this.settings = parent.settings;
            string setting = LevelSetting(name, settings);
            this.level = string.IsNullOrEmpty(setting) ? parent.level : LevelFromString(setting);
            this.file = parent.file;
        }

        private static string LevelSetting(string name, ImmutableTerminalSettings settings)
        {
            switch (name)
            {
                case "TimApi.Terminal": return settings.LogTerminal;
                case "TimApi.Backend": return settings.LogBackend;
                case "TimApi.StateMachine": return settings.LogStateMachine;
                case "TimApi.Comm": return settings.LogComm;
                default: return null;
            }
        }

        /// <summary>
        /// Level from its name (SEVERE, FINE, ...) or from a .NET log level name
        /// (trace, debug, information, warning, error, critical, none); INFO otherwise.
        /// </summary>
        public static Level LevelFromString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return Level.INFO;
            }
            // Input is trimmed and lowercased first, so " Debug " gives FINE.
            switch (value.Trim().ToLowerInvariant())
            {
                case "trace": return Level.FINEST;
                case "debug": return Level.FINE;
                case "information": return Level.INFO;
                case "error": return Level.SEVERE;
                case "critical": return Level.SEVERE;
                case "none": return Level.OFF;
            }
            // Any other name goes to a case-insensitive Enum.TryParse, so "severe" gives
            // Level.SEVERE. Enum.TryParse also accepts numeric strings.
            Level level;
            if (Enum.TryParse(value.Trim(), true, out level))
            {
                return level;
            }
            return Level.INFO;
        }

        public bool isLoggable(Level level)
        {
            // A message passes when its numeric Level value is at least the logger's. OFF on
            // either side blocks it.
            return this.level != Level.OFF && level != Level.OFF && (int)level >= (int)this.level;
        }

        public void entering(string cls, string method, params object[] args)
        {
            // The check comes first so the arguments are only formatted, and their ToString only
            // called, when FINER records are written.
            if (isLoggable(Level.FINER))
            {
                write(Level.FINER, "ENTRY " + cls + "." + method + formatArgs(args));
            }
        }

        public void exiting(string cls, string method)
        {
            if (isLoggable(Level.FINER))
            {
                write(Level.FINER, "RETURN " + cls + "." + method);
            }
        }

        public void info(string message)
        {
            log(Level.INFO, message);
        }

        public void exception(string message, Exception e)
        {
            log(Level.SEVERE, message, e);
        }

        public void log(Level level, string message)
        {
            if (isLoggable(level))
            {
                write(level, message);
            }
        }

        public void log(Level level, string message, Exception e)
        {
            if (isLoggable(level))
            {
                write(level, message + Environment.NewLine + e);
            }
        }

        public void log(Level level, string message, string param)
        {
            if (isLoggable(level))
            {
                // "Opened {0}" with "COM3" gives "Opened COM3", while "Opened" with "COM3" gives
                // "Opened COM3" by appending.
                write(level, message.Contains("{0}") ? string.Format(message, param) : message + " " + param);
            }
        }

        public void log(Level level, string message, byte[] data, int length)
        {
            if (isLoggable(level))
            {
                // BitConverter writes hyphenated hex, so three bytes 1, 2, 255 give "[3]
                // 01-02-FF".
                write(level, message + " [" + length + "] " + BitConverter.ToString(data, 0, length));
            }
        }

        public void LogMethod(string cls, string method, CodeBlock block, params object[] args)
        {
            LogMethod(cls, method, Level.SEVERE, block, args);
        }

        /// <summary>
        /// Runs block between entering and exiting; an exception is logged at exceptionLevel and rethrown.
        /// </summary>
        public void LogMethod(string cls, string method, Level exceptionLevel, CodeBlock block, params object[] args)
        {
            // The RETURN record is written only on success. On failure the exception is logged at
            // exceptionLevel and rethrown with a bare throw, which keeps its stack trace.
            entering(cls, method, args);
            try
            {
                block();
            }
            catch (Exception e)
            {
                log(exceptionLevel, cls + "." + method + " failed", e);
                throw;
            }
            exiting(cls, method);
        }

        public T LogMethod<T>(string cls, string method, CodeBlock<T> block, params object[] args)
        {
            return LogMethod<T>(cls, method, Level.SEVERE, block, args);
        }

        public T LogMethod<T>(string cls, string method, Level exceptionLevel, CodeBlock<T> block, params object[] args)
        {
            T result = default(T);
            // The result is captured by the anonymous delegate. If block throws, the exception
            // propagates, so the default value is never returned for a failed call.
            LogMethod(cls, method, exceptionLevel, delegate { result = block(); }, args);
            return result;
        }

        private static string formatArgs(object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder(" {");
            for (int i = 0; i < args.Length; i++)
            {
                // Arguments 5 and null give " {5, null}"; with no arguments the suffix is empty.
                sb.Append(i == 0 ? "" : ", ").Append(args[i] == null ? "null" : args[i].ToString());
            }
            return sb.Append('}').ToString();
        }

        private void write(Level level, string message)
        {
            // Each line holds a timestamp with milliseconds, the level padded to seven characters,
            // the managed thread id and the logger name.
            file.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level.ToString().PadRight(7)
                + " [" + Thread.CurrentThread.ManagedThreadId + "] " + name + ": " + message);
        }

        /// <summary>
        /// The daily log file of one log directory, shared by all loggers writing there.
        /// </summary>
        private class LogFile
        {
            /// <summary>
            /// Keyed by full path, so "." and the absolute path of the working directory map to the
            /// same LogFile.
            /// </summary>
            private static readonly Dictionary<string, LogFile> files = new Dictionary<string, LogFile>();

            private readonly string dir;
            private readonly int retainFileCount;
            private readonly int fileCountPerArchive;
            private readonly int retainArchiveCount;
            private string currentPath;
            private StreamWriter writer;

            private LogFile(string dir, ImmutableTerminalSettings settings)
            {
                this.dir = dir;
                this.retainFileCount = settings.LogRetainFileCount;
                this.fileCountPerArchive = settings.LogFileCountPerArchive;
                this.retainArchiveCount = settings.LogRetainArchiveCount;
            }

            public static LogFile Get(ImmutableTerminalSettings settings)
            {
                // An empty or null LogDir means the current working directory.
                string dir = Path.GetFullPath(string.IsNullOrEmpty(settings.LogDir) ? "." : settings.LogDir);
                lock (files)
                {
                    LogFile file;
                    if (!files.TryGetValue(dir, out file))
                    {
                        file = new LogFile(dir, settings);
                        files.Add(dir, file);
                    }
                    return file;
                }
            }

            public void Write(string line)
            {
                // The per-instance lock orders writes from all loggers and threads that share this
                // directory.
                lock (this)
                {
                    try
                    {
                        // The path is rebuilt on every write. It differs from currentPath on the
                        // first write, which is null, and whenever the date has changed.
                        string path = Path.Combine(dir, "TimApi_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
                        if (path != currentPath)
                        {
                            if (writer != null)
                            {
                                writer.Dispose();
                            }
                            Directory.CreateDirectory(dir);
                            // Append continues an existing file for the same day, ReadWrite
                            // sharing lets other processes open it, and UTF8Encoding(false) writes
                            // no byte order mark.
                            writer = new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), new UTF8Encoding(false));
                            currentPath = path;
                            // Rotation runs after currentPath is set, so it can exclude the file
                            // just opened. It runs only once per new file, not on every write.
                            Rotate();
                        }
                        writer.WriteLine(line);
                        // Each line is flushed at once, since the writer is only disposed when the
                        // day changes.
                        writer.Flush();
                    }
                    catch (Exception)
                    {
                        // logging never fails the caller
                    }
                }
            }

            private void Rotate()
            {
                // The yyyyMMdd names sort chronologically under ordinal order, oldest first. With
                // retainFileCount 3 and five older logs, the first two are archived.
                List<string> logs = new List<string>(Directory.GetFiles(dir, "TimApi_*.log"));
                logs.Remove(currentPath);
                logs.Sort(StringComparer.Ordinal);
                for (int i = 0; i < logs.Count - retainFileCount; i++)
                {
                    Archive(logs[i]);
                }

                // Archives are named after the first log put into them, so this sorts oldest first
                // too. Only the newest retainArchiveCount archives survive.
                List<string> archives = new List<string>(Directory.GetFiles(dir, "TimApi_*.zip"));
                archives.Sort(StringComparer.Ordinal);
                for (int i = 0; i < archives.Count - retainArchiveCount; i++)
                {
                    File.Delete(archives[i]);
                }
            }

            private void Archive(string log)
            {
                // The newest archive receives the log unless it already holds fileCountPerArchive
                // entries. In that case, or when no archive exists, TimApi_X.log starts a new
                // TimApi_X.zip.
                List<string> archives = new List<string>(Directory.GetFiles(dir, "TimApi_*.zip"));
                archives.Sort(StringComparer.Ordinal);
                string archive = archives.Count > 0 ? archives[archives.Count - 1] : null;
                if (archive != null)
                {
                    using (ZipArchive zip = OpenZip(archive, ZipArchiveMode.Read))
                    {
                        if (zip.Entries.Count >= fileCountPerArchive)
                        {
                            archive = null;
                        }
                    }
                }
                if (archive == null)
                {
                    archive = Path.Combine(dir, Path.GetFileNameWithoutExtension(log) + ".zip");
                }
                // Update mode with OpenOrCreate either extends the chosen archive or creates a new
                // one.
                using (ZipArchive zip = OpenZip(archive, ZipArchiveMode.Update))
                using (Stream entry = zip.CreateEntry(Path.GetFileName(log)).Open())
                using (Stream source = File.OpenRead(log))
                {
                    source.CopyTo(entry);
                }
                // Runs only after the zip is written and disposed. An exception before this leaves
                // the log in place, and Write's catch absorbs the exception.
                File.Delete(log);
            }

            private static ZipArchive OpenZip(string path, ZipArchiveMode mode)
            {
                // Read mode requires an existing file. The ZipArchive owns the FileStream and
                // closes it when disposed.
                return new ZipArchive(new FileStream(path, mode == ZipArchiveMode.Read ? FileMode.Open : FileMode.OpenOrCreate), mode);
            }
        }
    }
}
