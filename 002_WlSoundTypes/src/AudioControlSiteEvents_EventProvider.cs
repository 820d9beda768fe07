/*
 * Routes the audio site's LoginComplete, ConnectionEnded and FailureMessage events from the COM
 * object's connection point to .NET handlers. The first subscription looks up the connection point
 * through Init. Each subscription then advises its own sink helper and adds it to a shared list.
 * Unsubscribing unadvises the matching sink, and removing the last sink releases the connection
 * point and clears the list. A lock on the instance serializes every add and remove.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace WlSoundTypes
{
    internal sealed partial class AudioControlSiteEvents_EventProvider : AudioControlSiteEvents_Event, IDisposable
    {
        /// <summary>
        /// A weak reference to the COM source, so subscribing does not extend its lifetime; it is
        /// dereferenced only in Init.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One entry per live subscription, whatever the event; null while nothing is subscribed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Always set or cleared together with the list: Init sets both and the last remove nulls
        /// both.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Runs only under the lock and only when the connection point is null, so repeated adds
        /// reuse one lookup.
        /// </summary>
        private void Init()
        {
            Guid eventsGuid = typeof(AudioControlSiteEvents).GUID;
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out m_ConnectionPoint);
            // A new, empty list accompanies each fresh connection point.
            m_aEventSinkHelpers = new ArrayList();
        }

        public event AudioControlSiteEvents_LoginCompleteEventHandler LoginComplete
        {
            add
            {
                // Takes the instance lock shared by all six accessors.
                lock (this)
                {
                    // True on the first subscription and again after the last unsubscription
                    // released the connection point.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    AudioControlSiteEvents_SinkHelper sinkHelper = new AudioControlSiteEvents_SinkHelper();
                    // Advise registers the sink with the COM source and yields the cookie that
                    // ties this subscription to its sink.
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    // Each sink forwards exactly one handler.
                    sinkHelper.m_LoginCompleteDelegate = value;
                    // Listed only after a successful Advise, so remove can always unadvise a
                    // listed sink by its cookie.
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            // Looks for the first sink whose LoginComplete delegate equals value and unsubscribes
            // only that one. A handler that was never added, or a remove with no subscriptions,
            // does nothing.
            remove
            {
                int count, index;
                AudioControlSiteEvents_SinkHelper sinkHelper;
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        // The count is captured before RemoveAt, so a count of 1 means the removed
                        // sink was the last one.
                        count = m_aEventSinkHelpers.Count;
                        index = 0;
                        if (0 < count)
                        {
                            do
                            {
                                sinkHelper = (AudioControlSiteEvents_SinkHelper)m_aEventSinkHelpers[index];
                                // Sinks for other events have a null delegate here and are passed
                                // over; equality matches on target and method.
                                if (sinkHelper.m_LoginCompleteDelegate != null && sinkHelper.m_LoginCompleteDelegate.Equals(value))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    // Stops the COM source from calling this sink, using the
                                    // cookie stored at add time.
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count > 1)
                                    {
                                        break;
                                    }

                                    // Example: with only one LoginComplete handler, count is 1.
                                    // Its removal releases the connection point and nulls both
                                    // fields, so the next add of any event calls Init again.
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
        /// Follows the same pattern as LoginComplete with the m_ConnectionEndedDelegate slot; the
        /// reason string passes straight to the handler.
        /// </summary>
        public event AudioControlSiteEvents_ConnectionEndedEventHandler ConnectionEnded
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    AudioControlSiteEvents_SinkHelper sinkHelper = new AudioControlSiteEvents_SinkHelper();
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_ConnectionEndedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            remove
            {
                int count, index;
                AudioControlSiteEvents_SinkHelper sinkHelper;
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
                                sinkHelper = (AudioControlSiteEvents_SinkHelper)m_aEventSinkHelpers[index];
                                if (sinkHelper.m_ConnectionEndedDelegate != null && sinkHelper.m_ConnectionEndedDelegate.Equals(value))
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
        /// Follows the same pattern with m_FailureMessageDelegate. All three events share one list,
        /// so the last remove of any kind tears down the connection point.
        /// </summary>
        public event AudioControlSiteEvents_FailureMessageEventHandler FailureMessage
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    AudioControlSiteEvents_SinkHelper sinkHelper = new AudioControlSiteEvents_SinkHelper();
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_FailureMessageDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            remove
            {
                int count, index;
                AudioControlSiteEvents_SinkHelper sinkHelper;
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
                                sinkHelper = (AudioControlSiteEvents_SinkHelper)m_aEventSinkHelpers[index];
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
        /// Stores the container weakly and looks up nothing yet. The cast throws
        /// InvalidCastException when the object is not an IConnectionPointContainer.
        /// </summary>
        public AudioControlSiteEvents_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Invokes Finalize itself and then tells the garbage collector not to finalize this object
        /// again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
