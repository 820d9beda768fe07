/*
 * Forwards the audio site's login, connection-ended and failure callbacks from COM to .NET
 * delegates. The provider creates one instance per handler and sets only the matching delegate.
 * The other two methods do nothing when the COM source calls them on that instance.
 */
using System.Runtime.InteropServices;

namespace WlSoundTypes
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class AudioControlSiteEvents_SinkHelper : AudioControlSiteEvents
    {
        /// <summary>
        /// Cookie returned by Advise; the provider uses it to unadvise this sink on remove.
        /// </summary>
        public int m_dwCookie;
        public AudioControlSiteEvents_LoginCompleteEventHandler m_LoginCompleteDelegate;
        public AudioControlSiteEvents_ConnectionEndedEventHandler m_ConnectionEndedDelegate;
        public AudioControlSiteEvents_FailureMessageEventHandler m_FailureMessageDelegate;
        public void LoginComplete()
        {
            if (m_LoginCompleteDelegate != null)
            {
                m_LoginCompleteDelegate();
            }
        }

        /// <summary>
        /// The reason string is handed to the handler unchanged, whether null or empty.
        /// </summary>
        public void ConnectionEnded(string reason)
        {
            if (m_ConnectionEndedDelegate != null)
            {
                m_ConnectionEndedDelegate(reason);
            }
        }

        public void FailureMessage(string message)
        {
            if (m_FailureMessageDelegate != null)
            {
                m_FailureMessageDelegate(message);
            }
        }

        internal AudioControlSiteEvents_SinkHelper()
        {
        }
    }
}
