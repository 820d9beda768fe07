/*
 * Forwards continuous-recording callbacks from the COM source to .NET delegates. One instance
 * exists per subscribed handler, and only the delegate for that handler's event is set. Calls for
 * the other two events still reach the instance and are dropped.
 */
using System.Runtime.InteropServices;

namespace WlSoundTypes
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IContinuousRecordingEvents_SinkHelper : IContinuousRecordingEvents
    {
        /// <summary>
        /// Connection-point cookie set by the provider after Advise and passed to Unadvise when the
        /// handler is removed.
        /// </summary>
        public int m_dwCookie;
        public IContinuousRecordingEvents_FileStartedEventHandler m_FileStartedDelegate;
        public IContinuousRecordingEvents_FailureMessageEventHandler m_FailureMessageDelegate;
        public IContinuousRecordingEvents_HeartbeatEventHandler m_HeartbeatDelegate;
        /// <summary>
        /// The file name reaches the handler exactly as the COM source sent it, including null or
        /// empty values.
        /// </summary>
        public void FileStarted(string fileName)
        {
            if (m_FileStartedDelegate != null)
            {
                m_FileStartedDelegate(fileName);
            }
        }

        public void FailureMessage(string message)
        {
            if (m_FailureMessageDelegate != null)
            {
                m_FailureMessageDelegate(message);
            }
        }

        /// <summary>
        /// Carries no data; the handler learns only that the call came in.
        /// </summary>
        public void Heartbeat()
        {
            if (m_HeartbeatDelegate != null)
            {
                m_HeartbeatDelegate();
            }
        }

        internal IContinuousRecordingEvents_SinkHelper()
        {
        }
    }
}
