// Stand-in for the FoxBurnerNet CD writer SDK (served by no registry here). A CD writer is a device,
// so this offers one virtual drive: "burning" writes the project's files, under the names given,
// into a folder named by the environment variable BURNER_DISC_DIR (default: "burner-disc" under
// the temp folder). The SDK's licence stays in force: InitSDKKeycode accepts no key, so Burn ends
// with an error naming the missing licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

[assembly: InternalsVisibleTo("calvato.Tests")]

namespace FoxBurnerNet
{
    public class ProcessEventArgs : EventArgs
    {
        public ProcessEventArgs(float percent)
        {
            Percent = percent;
        }

        /// <summary>Share of the data written so far, 0 to 100.</summary>
        public float Percent { get; private set; }
    }

    public class BurnDoneEventArgs : EventArgs
    {
        public BurnDoneEventArgs(string error)
        {
            Error = error;
        }

        /// <summary>Empty when the burn succeeded, else what went wrong.</summary>
        public string Error { get; private set; }
    }

    public class Burner
    {
        public delegate void FinalizeEventHandler(object sender, EventArgs e);
        public delegate void ProcessEventHandler(object sender, ProcessEventArgs e);
        public delegate void BurnDoneEventHandler(object sender, BurnDoneEventArgs e);

        /// <summary>The environment variable naming the folder the virtual drive writes into.</summary>
        public const string DiscFolderVariable = "BURNER_DISC_DIR";

        private const string DriveName = "V: Virtuelles Brennlaufwerk";
        private const long MediumSize = 700L * 1024 * 1024;

        /// <summary>
        /// For tests only: lets Burn write without a licence. No setting, file, start option or key
        /// reaches it.
        /// </summary>
        internal static bool LicensedForTests;

        private readonly List<string> dirs = new List<string>();
        private readonly List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
        private List<string> preparedDirs;
        private List<KeyValuePair<string, string>> preparedFiles;
        private int mediumStatus;
        private long mediumUsed;

        public string Device { get; set; }
        public bool OptionJoliet { get; set; }
        public bool OptionEjectAfterBurn { get; set; }
        public bool OptionFinalize { get; set; }
        public bool OptionVerifyAfterBurn { get; set; }
        public string OptionVolumeLabel { get; set; }

        public event FinalizeEventHandler FinalizeEvent;
        public event ProcessEventHandler ProcessEvent;
        public event BurnDoneEventHandler BurnDoneEvent;

        /// <summary>The folder the virtual drive writes into.</summary>
        public static string DiscFolder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable(DiscFolderVariable);
                return string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "burner-disc") : dir;
            }
        }

        /// <summary>Accepts no key: the SDK's licence stays in force.</summary>
        public void InitSDKKeycode(string keycode)
        {
        }

        /// <summary>Starts a new project of the given type (data disc); drops what was added before.</summary>
        public void CreateProject(int projectType)
        {
            ClearAll();
        }

        public void ClearAll()
        {
            dirs.Clear();
            files.Clear();
            preparedDirs = null;
            preparedFiles = null;
        }

        /// <summary>Adds the folder name below the disc folder parent (paths use '\').</summary>
        public void CreateDir(string name, string parent)
        {
            dirs.Add(DiscPath(parent + "\\" + name));
        }

        /// <summary>Adds the file source as destName in the disc folder destDir; the flag and the number are not used.</summary>
        public void AddFile(string source, string destDir, string destName, bool flag, int number)
        {
            files.Add(new KeyValuePair<string, string>(source, DiscPath(destDir + "\\" + destName)));
        }

        /// <summary>Fixes the folders and files added so far as what Burn writes.</summary>
        public void Prepare()
        {
            preparedDirs = new List<string>(dirs);
            preparedFiles = new List<KeyValuePair<string, string>>(files);
        }

        /// <summary>
        /// Writes the prepared project on a worker thread, raising ProcessEvent, FinalizeEvent (with
        /// OptionFinalize) and BurnDoneEvent on the caller's synchronization context when it has one.
        /// </summary>
        public void Burn()
        {
            SynchronizationContext context = SynchronizationContext.Current;
            List<string> burnDirs = preparedDirs;
            List<KeyValuePair<string, string>> burnFiles = preparedFiles;
            bool finalize = OptionFinalize;
            Thread worker = new Thread(delegate()
            {
                string error = Write(context, burnDirs, burnFiles, finalize);
                Raise(context, delegate { OnBurnDone(new BurnDoneEventArgs(error)); });
            });
            worker.IsBackground = true;
            worker.Start();
        }

        private string Write(SynchronizationContext context, List<string> burnDirs, List<KeyValuePair<string, string>> burnFiles, bool finalize)
        {
            if (!LicensedForTests)
                return "Keine gültige Lizenz des Brenner-SDK: der Lizenzschlüssel wurde nicht angenommen.";
            if (burnFiles == null)
                return "Das Projekt wurde nicht vorbereitet (Prepare).";
            if (mediumStatus == 2)
                return "Die CD ist abgeschlossen und kann nicht beschrieben werden.";
            try
            {
                long total = 0, written = 0;
                foreach (KeyValuePair<string, string> file in burnFiles)
                    total += new FileInfo(file.Key).Length;
                foreach (string dir in burnDirs)
                    Directory.CreateDirectory(Path.Combine(DiscFolder, dir));
                Raise(context, delegate { OnProcess(new ProcessEventArgs(0)); });
                byte[] buffer = new byte[64 * 1024];
                foreach (KeyValuePair<string, string> file in burnFiles)
                {
                    string target = Path.Combine(DiscFolder, file.Value);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (FileStream input = File.OpenRead(file.Key))
                    using (FileStream output = File.Create(target))
                    {
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, read);
                            written += read;
                            float percent = total == 0 ? 100 : written * 100f / total;
                            Raise(context, delegate { OnProcess(new ProcessEventArgs(percent)); });
                        }
                    }
                }
                if (total == 0)
                    Raise(context, delegate { OnProcess(new ProcessEventArgs(100)); });
                mediumUsed += total;
                mediumStatus = 1;
                if (finalize)
                {
                    Raise(context, delegate { OnFinalize(EventArgs.Empty); });
                    mediumStatus = 2;
                }
                return "";
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return ex.Message;
            }
        }

        /// <summary>Maps a disc path with '\' separators to a path relative to the disc folder.</summary>
        private static string DiscPath(string path)
        {
            List<string> parts = new List<string>();
            foreach (string part in path.Split('\\', '/'))
            {
                if (part.Length > 0)
                    parts.Add(part);
            }
            return Path.Combine(parts.ToArray());
        }

        private static void Raise(SynchronizationContext context, SendOrPostCallback call)
        {
            if (context != null)
                context.Send(call, null);
            else
                call(null);
        }

        protected virtual void OnProcess(ProcessEventArgs e)
        {
            if (ProcessEvent != null)
                ProcessEvent(this, e);
        }

        protected virtual void OnFinalize(EventArgs e)
        {
            if (FinalizeEvent != null)
                FinalizeEvent(this, e);
        }

        protected virtual void OnBurnDone(BurnDoneEventArgs e)
        {
            if (BurnDoneEvent != null)
                BurnDoneEvent(this, e);
        }

        /// <summary>Ends the written session (nothing more to do on the virtual drive).</summary>
        public void CloseSession()
        {
        }

        /// <summary>Releases the drive (nothing more to do on the virtual drive).</summary>
        public void CloseDevice()
        {
        }

        /// <summary>Takes the written disc out; the virtual drive then holds an empty writable one.</summary>
        public void EjectDevice()
        {
            mediumStatus = 0;
            mediumUsed = 0;
        }

        /// <summary>Number of writers; there is the one virtual drive.</summary>
        public short GetDevicesNo(bool writersOnly)
        {
            return 1;
        }

        /// <summary>Name of writer index, starting with its drive letter.</summary>
        public string GetDevicesDevice(short index)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException("index");
            return DriveName;
        }

        /// <summary>0 = empty, 1 = written and open, 2 = closed.</summary>
        public int GetMediumInfoStatus()
        {
            return mediumStatus;
        }

        public long GetMediumInfoSize()
        {
            return MediumSize;
        }

        public long GetMediumInfoUsedSize()
        {
            return mediumUsed;
        }

        public long GetMediumInfoFreeSize()
        {
            return MediumSize - mediumUsed;
        }

        public string GetMediumInfoType()
        {
            return "CD-R";
        }
    }
}
