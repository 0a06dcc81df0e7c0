/*
 * STAND-IN of PowerShell (System.Management.Automation): the objects a pipeline gives back and
 * the error and warning streams, with only the members the add-in calls.
 */
using System.Collections;
using System.Collections.Generic;

namespace System.Management.Automation
{
    /// <summary>
    /// An object written by a command; ToString gives the text of the object it wraps.
    /// </summary>
    public class PSObject
    {
        private readonly object m_oBaseObject;

        public PSObject(object obj)
        {
            m_oBaseObject = obj;
        }

        internal object BaseObject
        {
            get { return m_oBaseObject; }
        }

        public override string ToString()
        {
            return m_oBaseObject.ToString();
        }
    }

    public sealed class PSDataStreams
    {
        private readonly PSDataCollection<ErrorRecord> m_Error = new PSDataCollection<ErrorRecord>();
        private readonly PSDataCollection<WarningRecord> m_Warning = new PSDataCollection<WarningRecord>();

        public PSDataCollection<ErrorRecord> Error
        {
            get { return m_Error; }
        }

        /// <summary>
        /// None of the simulated commands warns, so this stays empty.
        /// </summary>
        public PSDataCollection<WarningRecord> Warning
        {
            get { return m_Warning; }
        }
    }

    /// <summary>
    /// Records in the order written. Like the real collection, its enumerator reads by position up
    /// to the count of now and does not fail when the collection changes, so a caller may Clear it
    /// inside a loop over it: the loop then ends after the record in hand.
    /// </summary>
    public class PSDataCollection<T> : IEnumerable<T>
    {
        private readonly List<T> m_Items = new List<T>();

        public int Count
        {
            get { lock (m_Items) { return m_Items.Count; } }
        }

        public void Add(T item)
        {
            lock (m_Items)
            {
                m_Items.Add(item);
            }
        }

        public void Clear()
        {
            lock (m_Items)
            {
                m_Items.Clear();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; ; i++)
            {
                T item;
                lock (m_Items)
                {
                    if (i >= m_Items.Count)
                    {
                        yield break;
                    }
                    item = m_Items[i];
                }
                yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// An error a command wrote; ToString gives its message.
    /// </summary>
    public class ErrorRecord
    {
        private readonly string m_sMessage;

        internal ErrorRecord(string sMessage)
        {
            m_sMessage = sMessage;
        }

        public override string ToString()
        {
            return m_sMessage;
        }
    }

    /// <summary>
    /// A warning a command wrote; ToString gives its message.
    /// </summary>
    public class WarningRecord
    {
        private readonly string m_sMessage;

        public WarningRecord(string message)
        {
            m_sMessage = message;
        }

        public override string ToString()
        {
            return m_sMessage;
        }
    }
}
