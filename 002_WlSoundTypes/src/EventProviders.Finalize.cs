/*
 * When one of the three event providers below is finalized, it cancels each sink helper's advise
 * on the COM connection point using the cookie that helper holds. It then releases the connection
 * point and clears both fields, so a second run finds a null connection point and does nothing.
 */
namespace WlSoundTypes
{
    using System.Runtime.InteropServices;

    internal sealed partial class IWlsbNotify_EventProvider
    {
        private void Finalize()
        {
            // Locking the provider keeps this teardown from interleaving with any other code that
            // locks the same object.
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (IWlsbNotify_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }

                    // Each Unadvise has to run while the connection point is still held, so the
                    // release and the nulling come only after the loop.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }

    internal sealed partial class IContinuousRecordingEvents_EventProvider
    {
        private void Finalize()
        {
            lock (this)
            {
                // Same order as above: unadvise every cookie, release, then null both fields.
                if (m_ConnectionPoint != null)
                {
                    foreach (IContinuousRecordingEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }

                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }

    internal sealed partial class AudioControlSiteEvents_EventProvider
    {
        private void Finalize()
        {
            lock (this)
            {
                // Same order as above: unadvise every cookie, release, then null both fields.
                if (m_ConnectionPoint != null)
                {
                    foreach (AudioControlSiteEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }

                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
