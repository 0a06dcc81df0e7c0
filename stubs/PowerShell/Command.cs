/*
 * STAND-IN of PowerShell (System.Management.Automation.Runspaces): one command of a pipeline,
 * and the pipeline's command list (System.Management.Automation.PSCommand).
 */
using System.Collections.Generic;

namespace System.Management.Automation
{
    /// <summary>
    /// The commands of a pipeline, in the order added.
    /// </summary>
    public sealed class PSCommand
    {
        internal readonly List<Runspaces.Command> List = new List<Runspaces.Command>();

        public void Clear()
        {
            List.Clear();
        }
    }
}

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
