/*
 * Connects .NET handlers for the continuous-recording events to a COM object's connection point. A
 * lazily initialized connection point and one list of sink helpers are shared by FileStarted,
 * FailureMessage and Heartbeat. Each add advises a new sink that holds only that handler. Each
 * remove unadvises the matching sink and tears the connection point down when no sinks remain. A
 * lock on the instance guards the shared fields.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace WlSoundTypes
{

    internal sealed partial class IContinuousRecordingEvents_EventProvider : IContinuousRecordingEvents_Event, IDisposable
    {
        /// <summary>
        /// A weak reference, so this provider never keeps the COM source alive by itself; only Init
        /// dereferences it.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sinks for all three events in subscription order; null whenever no handler is
        /// subscribed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set by Init and cleared by the last remove, always together with the list.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Called with the lock held and only when no connection point exists, so one lookup serves
        /// every add until all handlers are gone.
        /// </summary>
        private void Init()
        {
            Guid eventsGuid = typeof(IContinuousRecordingEvents).GUID;
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public event IContinuousRecordingEvents_FileStartedEventHandler FileStarted
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    IContinuousRecordingEvents_SinkHelper sinkHelper = new IContinuousRecordingEvents_SinkHelper();
                    // The cookie from Advise is the only way to unadvise this sink later, so it is
                    // stored on the sink right away.
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    // Each sink holds this one handler.
                    sinkHelper.m_FileStartedDelegate = value;
                    // Adds the sink only after Advise succeeded, so every listed sink has a live
                    // cookie.
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            // Unsubscribes the first sink whose FileStarted delegate equals value. Unknown values
            // and removes made while nothing is subscribed leave all state alone.
            remove
            {
                int count, index;
                IContinuousRecordingEvents_SinkHelper sinkHelper;
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        // The count is read before RemoveAt, so count equal to 1 identifies
                        // removal of the only remaining sink.
                        count = m_aEventSinkHelpers.Count;
                        index = 0;
                        if (0 < count)
                        {
                            do
                            {
                                sinkHelper = (IContinuousRecordingEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Only sinks created for FileStarted have this delegate set, so
                                // sinks of the other two events are skipped.
                                if (sinkHelper.m_FileStartedDelegate != null && sinkHelper.m_FileStartedDelegate.Equals(value))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    // Ends the COM subscription for this sink; the list entry is
                                    // already gone.
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1)
                                    {
                                        break;
                                    }

                                    // Example: one FileStarted and one Heartbeat handler give
                                    // count 2, so removing one only breaks out. Removing the
                                    // second then finds count 1 and reaches this release, after
                                    // which the next add calls Init again.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }

                                index++;
                            }
                            while (index < count);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same subscription pattern as FileStarted, storing value in
        /// m_FailureMessageDelegate; the message text is passed through to the handler.
        /// </summary>
        public event IContinuousRecordingEvents_FailureMessageEventHandler FailureMessage
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    IContinuousRecordingEvents_SinkHelper sinkHelper = new IContinuousRecordingEvents_SinkHelper();
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_FailureMessageDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            remove
            {
                int count, index;
                IContinuousRecordingEvents_SinkHelper sinkHelper;
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        count = m_aEventSinkHelpers.Count;
                        index = 0;
                        if (0 < count)
                        {
                            do
                            {
                                sinkHelper = (IContinuousRecordingEvents_SinkHelper)m_aEventSinkHelpers[index];
                                if (sinkHelper.m_FailureMessageDelegate != null && sinkHelper.m_FailureMessageDelegate.Equals(value))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1)
                                    {
                                        break;
                                    }

                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }

                                index++;
                            }
                            while (index < count);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same pattern for Heartbeat. Sinks of all three events share the list and the
        /// connection point.
        /// </summary>
        public event IContinuousRecordingEvents_HeartbeatEventHandler Heartbeat
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    IContinuousRecordingEvents_SinkHelper sinkHelper = new IContinuousRecordingEvents_SinkHelper();
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_HeartbeatDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            remove
            {
                int count, index;
                IContinuousRecordingEvents_SinkHelper sinkHelper;
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        count = m_aEventSinkHelpers.Count;
                        index = 0;
                        if (0 < count)
                        {
                            do
                            {
                                sinkHelper = (IContinuousRecordingEvents_SinkHelper)m_aEventSinkHelpers[index];
                                if (sinkHelper.m_HeartbeatDelegate != null && sinkHelper.m_HeartbeatDelegate.Equals(value))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1)
                                    {
                                        break;
                                    }

                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }

                                index++;
                            }
                            while (index < count);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only a weak reference to the container, cast to IConnectionPointContainer; the
        /// cast throws InvalidCastException for an object without that interface.
        /// </summary>
        public IContinuousRecordingEvents_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Calls Finalize directly and then suppresses finalization, so that work does not run
        /// again when the object is collected.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
