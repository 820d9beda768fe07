/*
 * Subscribes .NET handlers to the IWlsbNotify events of a COM object through its connection point.
 * The first add on any of the three events calls Init to look up the connection point. Every add
 * then creates a new sink helper, advises it and records it in a shared list. Remove finds the
 * sink whose delegate equals the handler and unadvises it; when that was the last sink, it
 * releases the connection point so the next add starts over with Init. Every add and remove locks
 * this instance, because all three events share the list and the connection point.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace WlSoundTypes
{

    internal sealed partial class IWlsbNotify_EventProvider : IWlsbNotify_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not keep the COM source object alive; its Target is
        /// read only inside Init.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscribed handler across all three events; it is null before
        /// the first add and again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Non-null exactly while the list is non-null: Init sets both together and the last remove
        /// clears both together.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Runs under the lock and only when m_ConnectionPoint is null, so the lookup and the new
        /// list happen once per run of subscriptions.
        /// </summary>
        private void Init()
        {
            Guid eventsGuid = typeof(IWlsbNotify).GUID;
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
        }

        public event IWlsbNotify_MessageCompleteEventHandler MessageComplete
        {
            add
            {
                // Locking on this serializes every add and remove of all three events.
                lock (this)
                {
                    // Null on the first add and after the last handler was removed; in both cases
                    // the connection point must be fetched again.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    IWlsbNotify_SinkHelper sinkHelper = new IWlsbNotify_SinkHelper();
                    // Advise gives the sink to the COM source and returns the cookie for this
                    // subscription; if it throws, the sink never reaches the list.
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    // Each sink carries a single handler.
                    sinkHelper.m_MessageCompleteDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            // Removes only the first sink whose delegate equals value, so a handler added twice
            // needs two removes. A value never added, or a remove before any add, changes nothing.
            remove
            {
                int count, index;
                IWlsbNotify_SinkHelper sinkHelper;
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        // The count is taken before RemoveAt, so a count of 1 means the list has
                        // just become empty.
                        count = m_aEventSinkHelpers.Count;
                        index = 0;
                        if (0 < count)
                        {
                            do
                            {
                                sinkHelper = (IWlsbNotify_SinkHelper)m_aEventSinkHelpers[index];
                                // Delegate equality compares target and method, so a new delegate
                                // built from the same method on the same object still matches.
                                if (sinkHelper.m_MessageCompleteDelegate != null && sinkHelper.m_MessageCompleteDelegate.Equals(value))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    // After Unadvise with the stored cookie, the COM source stops
                                    // calling this sink.
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // Example: with one sink for MessageComplete and one for
                                    // MicRecordingStarted, count is 2. Removing either sink keeps
                                    // the connection point for the other.
                                    if (count > 1)
                                    {
                                        break;
                                    }

                                    // The last sink is gone, so the COM reference to the
                                    // connection point is released and both fields are cleared. A
                                    // later add then runs Init again.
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
        /// Uses the same add and remove scheme as MessageComplete, but fills and matches the
        /// m_MicRecordingStartedDelegate slot of each sink.
        /// </summary>
        public event IWlsbNotify_MicRecordingStartedEventHandler MicRecordingStarted
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    IWlsbNotify_SinkHelper sinkHelper = new IWlsbNotify_SinkHelper();
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_MicRecordingStartedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            remove
            {
                int count, index;
                IWlsbNotify_SinkHelper sinkHelper;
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
                                sinkHelper = (IWlsbNotify_SinkHelper)m_aEventSinkHelpers[index];
                                if (sinkHelper.m_MicRecordingStartedDelegate != null && sinkHelper.m_MicRecordingStartedDelegate.Equals(value))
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
        /// Uses the same scheme for m_MicRecordingStoppedDelegate; sinks of all three events share
        /// one list, so removing the last of any kind releases the connection point.
        /// </summary>
        public event IWlsbNotify_MicRecordingStoppedEventHandler MicRecordingStopped
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    IWlsbNotify_SinkHelper sinkHelper = new IWlsbNotify_SinkHelper();
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_MicRecordingStoppedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            remove
            {
                int count, index;
                IWlsbNotify_SinkHelper sinkHelper;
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
                                sinkHelper = (IWlsbNotify_SinkHelper)m_aEventSinkHelpers[index];
                                if (sinkHelper.m_MicRecordingStoppedDelegate != null && sinkHelper.m_MicRecordingStoppedDelegate.Equals(value))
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
        /// Only stores the container; nothing is looked up until the first add. The cast throws
        /// InvalidCastException when the object does not implement IConnectionPointContainer.
        /// </summary>
        public IWlsbNotify_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Runs Finalize directly, then GC.SuppressFinalize keeps the garbage collector from
        /// running it a second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
