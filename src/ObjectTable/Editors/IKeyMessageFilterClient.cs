/*
 * The receiver of the key messages a KeyMessageFilter sees.
 */
using System.Windows.Forms;
using ObjectTable.Win32;

namespace ObjectTable.Editors
{
    /// <summary>
    /// Receives key messages from a KeyMessageFilter.
    /// </summary>
    public interface IKeyMessageFilterClient
    {
        bool ProcessKeyMessage(Control target, WindowMessage msg, int wParam, int lParam);
    }
}
