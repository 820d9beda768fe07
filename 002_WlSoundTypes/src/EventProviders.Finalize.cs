namespace WlSoundTypes
{
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class IWlsbNotify_EventProvider
    {
        private void Finalize()
        {
            bool lockTaken = default;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint != null)
                {
                    foreach (IWlsbNotify_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }

                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }

    internal sealed partial class IContinuousRecordingEvents_EventProvider
    {
        private void Finalize()
        {
            bool lockTaken = default;
            try
            {
                Monitor.Enter(this, ref lockTaken);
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
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }

    internal sealed partial class AudioControlSiteEvents_EventProvider
    {
        private void Finalize()
        {
            bool lockTaken = default;
            try
            {
                Monitor.Enter(this, ref lockTaken);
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
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }
}
