/*
 * STAND-IN of PowerShell (System.Management.Automation), which can't run under Mono here: the
 * served packages are reference assemblies or need .NET 8. It holds only the members the add-in
 * calls and runs the commands the add-in sends (cd, import-module, get-wmsstation,
 * get-wmssession, close-wmssession, Out-String) against the simulated server of the stations
 * data file (see WmsServer).
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Management.Automation.Runspaces;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management.Automation
{
    /// <summary>
    /// One pipeline of commands with the state of its own runspace: the current folder and
    /// whether the station module has been imported.
    /// </summary>
    public sealed class PowerShell : IDisposable
    {
        /// <summary>
        /// The cmdlets of the station module; they exist only once it is imported.
        /// </summary>
        private static readonly string[] MODULE_CMDLETS = { "get-wmsstation", "get-wmssession", "close-wmssession" };
        private readonly PSCommand m_Commands = new PSCommand();
        private readonly PSDataStreams m_Streams = new PSDataStreams();
        private string m_sCurrentFolder = Environment.CurrentDirectory;
        private bool m_bModuleImported;
        private volatile bool m_bStopping;

        private PowerShell()
        {
        }

        public static PowerShell Create()
        {
            return new PowerShell();
        }

        /// <summary>
        /// The pipeline's commands; Clear empties it for the next Invoke.
        /// </summary>
        public PSCommand Commands
        {
            get { return m_Commands; }
        }

        /// <summary>
        /// Error and warning records the commands wrote; they stay until the caller clears them.
        /// </summary>
        public PSDataStreams Streams
        {
            get { return m_Streams; }
        }

        public PowerShell AddScript(string script)
        {
            m_Commands.List.Add(new Command(script, true));
            return this;
        }

        public PowerShell AddCommand(string cmdlet)
        {
            m_Commands.List.Add(new Command(cmdlet, false));
            return this;
        }

        /// <summary>
        /// Commands added without AddStatement form one pipeline, and it stays on the instance, so
        /// a caller that never clears it sends all its earlier commands again with each Invoke.
        /// As in a pipeline, each command runs once, in the order added, and gets the objects the
        /// command before it wrote. A script ignores them and runs as a statement of its own: the
        /// folder changes and the import run first again, and each query writes the server's
        /// state of now. Only the objects of the last command come back, so an Out-String added
        /// last formats just the objects of the query added before it. A failing command writes an
        /// error record and the pipeline goes on.
        /// </summary>
        public Collection<PSObject> Invoke()
        {
            m_bStopping = false;
            List<PSObject> lObjects = new List<PSObject>();
            foreach (Command cmd in m_Commands.List)
            {
                if (m_bStopping)
                {
                    break;
                }
                lObjects = Run(cmd, lObjects);
            }
            return new Collection<PSObject>(lObjects);
        }

        /// <summary>
        /// Stops a running Invoke before its next command; with nothing running it does nothing.
        /// </summary>
        public void Stop()
        {
            m_bStopping = true;
        }

        /// <summary>
        /// Stops the pipeline and drops its commands; the runspace holds nothing else to release.
        /// </summary>
        public void Dispose()
        {
            Stop();
            m_Commands.Clear();
        }

        private List<PSObject> Run(Command cmd, List<PSObject> lInput)
        {
            List<PSObject> lOutput = new List<PSObject>();
            List<string> lWords = cmd.IsScript ? SplitWords(cmd.CommandText) : new List<string> { cmd.CommandText };
            string sName = lWords.Count > 0 ? lWords[0] : string.Empty;
            string sKey = sName.ToLowerInvariant();
            if (!m_bModuleImported && Array.IndexOf(MODULE_CMDLETS, sKey) >= 0)
            {
                sKey = string.Empty;
            }
            try
            {
                switch (sKey)
                {
                    case "cd":
                        ChangeFolder(Argument(lWords));
                        break;
                    case "import-module":
                        ImportModule(Argument(lWords));
                        break;
                    case "get-wmsstation":
                        foreach (ListObject station in WmsServer.Open().GetStations())
                        {
                            lOutput.Add(new PSObject(station));
                        }
                        break;
                    case "get-wmssession":
                        foreach (ListObject session in WmsServer.Open().GetSessions())
                        {
                            lOutput.Add(new PSObject(session));
                        }
                        break;
                    case "close-wmssession":
                        WmsServer.Open().CloseSession(SessionIdParameter(lWords));
                        break;
                    case "out-string":
                        if (lInput.Count > 0)
                        {
                            lOutput.Add(new PSObject(OutString(lInput)));
                        }
                        break;
                    default:
                        throw new InvalidOperationException(string.Format(
                            "The term '{0}' is not recognized as the name of a cmdlet, function, script file, or operable program. "
                            + "Check the spelling of the name, or if a path was included, verify that the path is correct and try again.",
                            sName));
                }
            }
            catch (Exception ex)
            {
                m_Streams.Error.Add(new ErrorRecord(ex.Message));
            }
            return lOutput;
        }

        private void ChangeFolder(string sPath)
        {
            string sFolder = ResolvePath(sPath);
            if (!Directory.Exists(sFolder))
            {
                throw new DirectoryNotFoundException(string.Format("Cannot find path '{0}' because it does not exist.", sFolder));
            }
            m_sCurrentFolder = sFolder;
        }

        private void ImportModule(string sPath)
        {
            if (!File.Exists(ResolvePath(sPath)))
            {
                throw new FileNotFoundException(string.Format(
                    "The specified module '{0}' was not loaded because no valid module file was found in any module directory.", sPath));
            }
            m_bModuleImported = true;
        }

        /// <summary>
        /// A path relative to the current folder; '\' is read as '/'.
        /// </summary>
        private string ResolvePath(string sPath)
        {
            return Path.GetFullPath(Path.Combine(m_sCurrentFolder, sPath.Replace('\\', '/')));
        }

        private static string Argument(List<string> lWords)
        {
            return lWords.Count > 1 ? lWords[1] : string.Empty;
        }

        private static int SessionIdParameter(List<string> lWords)
        {
            int i = lWords.FindIndex(w => string.Equals(w, "-sessionid", StringComparison.OrdinalIgnoreCase));
            if (i < 0 || i + 1 >= lWords.Count)
            {
                throw new ArgumentException("Missing an argument for parameter 'SessionId'. Specify a parameter of type 'System.Int32' and try again.");
            }
            int iSessionId;
            if (!int.TryParse(lWords[i + 1], out iSessionId))
            {
                throw new ArgumentException(string.Format(
                    "Cannot bind parameter 'SessionId'. Cannot convert value \"{0}\" to type \"System.Int32\".", lWords[i + 1]));
            }
            return iSessionId;
        }

        /// <summary>
        /// Splits a script into words: blanks separate them, quotes group them, and $Env:NAME is
        /// replaced by that environment variable (empty when unset) except inside single quotes.
        /// </summary>
        private static List<string> SplitWords(string sScript)
        {
            List<string> lWords = new List<string>();
            foreach (Match m in Regex.Matches(sScript, "\"([^\"]*)\"|'([^']*)'|([^\\s\"']+)"))
            {
                if (m.Groups[2].Success)
                {
                    lWords.Add(m.Groups[2].Value);
                }
                else
                {
                    string sWord = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[3].Value;
                    lWords.Add(Regex.Replace(sWord, @"\$env:(\w+)",
                        v => Environment.GetEnvironmentVariable(v.Groups[1].Value) ?? string.Empty, RegexOptions.IgnoreCase));
                }
            }
            return lWords;
        }

        /// <summary>
        /// Formats objects into one string as a list: two blank lines first, then each object
        /// after a blank line as "Label : value" lines, labels padded to its longest label, and
        /// two blank lines at the end. So every object starts with "\r\n\r\nId" and the text
        /// before the first one is not empty. Other objects give one ToString() line each.
        /// </summary>
        private static string OutString(List<PSObject> lObjects)
        {
            StringBuilder sb = new StringBuilder("\r\n\r\n");
            foreach (PSObject obj in lObjects)
            {
                ListObject list = obj.BaseObject as ListObject;
                if (list == null)
                {
                    sb.Append(obj.ToString()).Append("\r\n");
                    continue;
                }
                int iWidth = 0;
                foreach (KeyValuePair<string, string> property in list)
                {
                    iWidth = Math.Max(iWidth, property.Key.Length);
                }
                sb.Append("\r\n");
                foreach (KeyValuePair<string, string> property in list)
                {
                    sb.Append(property.Key.PadRight(iWidth)).Append(" : ").Append(property.Value).Append("\r\n");
                }
            }
            sb.Append("\r\n\r\n");
            return sb.ToString();
        }
    }
}
