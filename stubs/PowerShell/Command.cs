/*
 * STAND-IN of PowerShell (System.Management.Automation.Runspaces): one command of a pipeline.
 */
namespace System.Management.Automation.Runspaces
{
    /// <summary>
    /// A command of a pipeline: a script text (AddScript) or a command name (AddCommand).
    /// </summary>
    public sealed class Command
    {
        private readonly string m_sCommandText;
        private readonly bool m_bIsScript;

        public Command(string command, bool isScript)
        {
            m_sCommandText = command;
            m_bIsScript = isScript;
        }

        public string CommandText
        {
            get { return m_sCommandText; }
        }

        public bool IsScript
        {
            get { return m_bIsScript; }
        }
    }
}
