/*
 * Application-wide message filter that forwards key-down and key-up messages, and their system-key
 * forms, to a client. The client receives the control that owns the target window along with the
 * message, wParam and lParam.
 */
using System.Windows.Forms;
using System.Security.Permissions;
using ObjectTable.Win32;

namespace ObjectTable.Editors {
    internal class KeyMessageFilter : IMessageFilter {
        
        // client object
        private IKeyMessageFilterClient client;

        public KeyMessageFilter(IKeyMessageFilterClient client) {
            this.client = client;
        }

        public IKeyMessageFilterClient Client {
            get { return client; }
            set { client = value; }
        }

        #region IMessageFilter Members

        /// <summary>
        /// Returns false at once when no client is set or the message isn't one of the four key
        /// messages. The finally block resets retValue, so this method always returns false and
        /// every message goes on to its window. ProcessKeyMessage still runs for its effect, and
        /// any exception it throws is swallowed.
        /// </summary>
        public bool PreFilterMessage(ref Message m) {
            // check if has to send messages
            if (this.Client == null) {
                return false;
            }

            // process only key down/up and syskey down/up messages
            if (m.Msg != (int)WindowMessage.WM_KEYDOWN && 
                m.Msg != (int)WindowMessage.WM_SYSKEYDOWN && 
                m.Msg != (int)WindowMessage.WM_KEYUP && 
                m.Msg != (int)WindowMessage.WM_SYSKEYUP) {

                return false;
            }
            
            // if reaches this point then a key message arrived in this app
            new UIPermission(UIPermissionWindow.AllWindows).Demand();
            // The UIPermission demand before this line throws SecurityException when all-window UI
            // permission isn't granted. FromChildHandle returns the control for the handle or its
            // nearest control parent, or null if there is none, and the client receives that value
            // as is.
            System.Windows.Forms.Control c = System.Windows.Forms.Control.FromChildHandle(m.HWnd);
            bool retValue = false;
            try {
                retValue = this.Client.ProcessKeyMessage(c, (WindowMessage)m.Msg, 
                                        m.WParam.ToInt32(), m.LParam.ToInt32());
            }
            catch {
                // do nothing here because exceptions maybe cause the filter deinstalled
            }
            finally {
                retValue = false;
            }
            return retValue;
        }

        #endregion
    }
}
