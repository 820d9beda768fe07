/*
 * Receives IWlsbNotify calls from the COM source and forwards each one to a .NET delegate. The
 * event provider creates one instance per subscribed handler, advises it on the connection point,
 * stores the cookie and sets exactly one of the three delegates. The other two methods on that
 * instance therefore do nothing.
 */
using System.Runtime.InteropServices;

namespace WlSoundTypes
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IWlsbNotify_SinkHelper : IWlsbNotify
    {
        /// <summary>
        /// Cookie returned by Advise for this sink; the provider hands it back to Unadvise when the
        /// handler is removed.
        /// </summary>
        public int m_dwCookie;
        public IWlsbNotify_MessageCompleteEventHandler m_MessageCompleteDelegate;
        public IWlsbNotify_MicRecordingStartedEventHandler m_MicRecordingStartedDelegate;
        public IWlsbNotify_MicRecordingStoppedEventHandler m_MicRecordingStoppedDelegate;
        /// <summary>
        /// The Cookie is passed through unchanged; on sinks made for the other two events this
        /// delegate is null and the call is a no-op.
        /// </summary>
        public void MessageComplete(int Cookie)
        {
            if (m_MessageCompleteDelegate != null)
            {
                m_MessageCompleteDelegate(Cookie);
            }
        }

        public void MicRecordingStarted()
        {
            if (m_MicRecordingStartedDelegate != null)
            {
                m_MicRecordingStartedDelegate();
            }
        }

        public void MicRecordingStopped()
        {
            if (m_MicRecordingStoppedDelegate != null)
            {
                m_MicRecordingStoppedDelegate();
            }
        }

        internal IWlsbNotify_SinkHelper()
        {
        }
    }
}
