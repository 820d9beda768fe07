/*
 * Runs a USB front panel from a background thread and relays its inputs to a remote station host.
 * Run checks its preconditions and starts head. Head registers ProcessFromWriteLog as the host
 * callback, asks the host for control and waits for the reply. It then polls the panel in a loop.
 * On each pass it runs one queued command, reads the encoders, trellis buttons and encoder
 * switches, and sends any change to the host with rate limiting, a delayed resend and idle
 * messages. Host commands come in through ProcessFromWriteLog and the IFrontPanelControls methods.
 * Work for the on-screen form is passed to the invoker's UI thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WriteLogRigTypes;
using WlRigDesignator;

namespace ControlSiteForms
{
    internal class FrontPanelRC1101 : IFrontPanelInterface, IFrontPanelUsb, IFrontPanelControls
    {
        private RadioPanelUsb.FrontPanel m_frontPanel;

        private FpHelper m_fph = new FpHelper();
        private delegate void DoUpdateAgain();
        /// <summary>
        /// Set by Stop; the polling loop and the connection wait check it, so they end at their
        /// next check, not at once.
        /// </summary>
        private bool m_stop;
        /// <summary>
        /// True only while head's polling loop runs; GetIdString and SetIdString use it to choose
        /// between a direct call and a queued one.
        /// </summary>
        private bool m_running;
        /// <summary>
        /// Until ContinueUpdating sets this, inputs are read and tracked but no change is sent to
        /// the host.
        /// </summary>
        private bool m_continueUpdating;
        /// <summary>
        /// Written by the connection completion callback before waitHandle is signalled; head
        /// returns without polling when it is false.
        /// </summary>
        private bool m_connectionCompletionStatus = true;
        /// <summary>
        /// While true, encoder 3 works as local audio gain and its absolute value is kept within 0
        /// to 100.
        /// </summary>
        private bool m_afGainDefault = true;
        /// <summary>
        /// Zero means no brightness was set, so head skips applying it at start.
        /// </summary>
        private byte m_brightness;
        private const int SEND_IDLE_TIMER = 10;
        private const int AF_GAIN_ENCODER = 3;
        private const int FOLLOWUP_FREQUENCY_TIMER_MSEC = 950;
        private const int MESSAGE_MIN_MSEC = 50;
        private const int NUMBER_OF_ENCODERS = 7;
        private List<FpHelper.ExecuteFrontPanelCommand> m_queue = new List<FpHelper.ExecuteFrontPanelCommand>();
        /// <summary>
        /// An auto-reset event that serves two waits: the connection reply in head and the queued
        /// read in GetIdString.
        /// </summary>
        private readonly System.Threading.EventWaitHandle waitHandle = new System.Threading.AutoResetEvent(false);
        private UpdateSlotStatusDisplay m_updateSlotStatusDisplay;
        private UpdateAfGain m_updateAfGain;
        private IFrontPanelForm m_onScreen;
        private System.Windows.Forms.Form m_invoker;
        private MainForm.WindowTopLeft m_wtl;
        private IFrontPanelControls m_fpc;
        /// <summary>
        /// Base value for each encoder, added to the relative count the panel reports. It is
        /// allocated only when head starts, so methods that index it need the loop to have started.
        /// </summary>
        private uint[] m_encCenters;
        /// <summary>
        /// Pending centers stored by PreSetEncoderCenter and taken, once each, by SetEncoderCenter;
        /// locked because calls come from other threads.
        /// </summary>
        private Dictionary<uint, uint> m_encCenterCommands = new Dictionary<uint, uint>();

        public FrontPanelRC1101(System.Windows.Forms.Form invoker, MainForm.WindowTopLeft wtl)
        {
            m_invoker = invoker;
            m_wtl = wtl;
        }

        public UpdateSlotStatusDisplay updateSlotStatusDisplay { set { m_updateSlotStatusDisplay = value; } }
        public UpdateAfGain updateAfGain { set { m_updateAfGain = value; } }
        public RigDesignator RigDesignator { set { m_fph.m_rigNumber = value; } }
        public RadioPanelUsb.FrontPanel FrontPanel { get { return m_frontPanel; } set { m_frontPanel = value; } }
        public WriteLogRigSocket RemoteHost { set { m_fph.m_remoteHost = value; } }

        public string Title
        {
            // Falls back to the USB serial number when the ID string is null or empty.
            get
            {
                string ret = GetIdString();
                if (String.IsNullOrEmpty(ret))
                {
                    ret = GetUsbSerialNumber();
                }
                return ret;
            }
        }


        public void Stop()
        {
            // The form references are cleared first, so the loop and the host callbacks stop
            // posting work to the UI, and work already posted finds no form and does nothing.
            m_fpc = null;
            m_invoker = null;
            m_stop = true;
            if (m_onScreen != null)
            {
                m_onScreen.Stop();
            }
            m_onScreen = null;
        }

        public void Run()
        {
            // Both the verified host and the panel must be set before the thread starts, or this
            // throws.
            if ((m_fph.m_remoteHost == null) || (!m_fph.m_remoteHost.PasswordVerified))
            {
                throw new System.Exception("Cannot run front panel without remote host verified");
            }
            if (m_frontPanel == null)
            {
                throw new System.Exception("Cannot run without FrontPanel");
            }
            var t = new System.Threading.Thread(() =>
            {
                head();
            });
            t.Start();
        }

        public string GetUsbSerialNumber()
        {
            // The cast needs the panel to be an FT232H; any other type throws
            // InvalidCastException.
            return MainForm.FpListItem.Prefix + ((RadioPanelUsb.FT232H) m_frontPanel).GetUsbSerialNumber();
        }

        private void head()
        {
            DoUpdateAgain doAgain = null;
            m_encCenters = new uint[NUMBER_OF_ENCODERS];
            DateTime lastMsgSent = DateTime.MinValue;
            DoUpdateAgain doQueue = null;
            // The callback is registered before the control request is sent, so the reply cannot
            // arrive unhandled.
            m_fph.m_remoteHost.SetCb(m_fph.m_rigNumber, ProcessFromWriteLog);
            m_fph.SendRequestControlInitialize(true, 1);
            // Waits in one-second slices so that Stop can end the wait even when the host never
            // answers.
            for (; ; )
            {
                if (waitHandle.WaitOne(1000))
                {
                    if (!m_connectionCompletionStatus)
                    {
                        return;
                    }
                    break;
                }
                if (m_stop)
                {
                    return;
                }
            }
            m_running = true;
            if (m_brightness != 0)
            {
                m_frontPanel.SetTrellisBrightness(m_brightness);
            }
            Int16[] curEncs = new Int16[NUMBER_OF_ENCODERS];
            Int16[] prevEncs = new Int16[NUMBER_OF_ENCODERS];
            // The previous values start at -1, 0xffff and 0xff, so the first successful read
            // almost always counts as a change and sends the full state.
            for (int i = 0; i < prevEncs.Length; i++)
            {
                prevEncs[i] = -1;
            }
            UInt16 trellis = 0;
            UInt16 prevTrellis = 0xffff;
            byte encSw = 0;
            byte prevEncSw = 0xff;
            while (!m_stop)
            {
                FpHelper.ExecuteFrontPanelCommand cmd = null;
                // One command is taken per pass under the lock and run outside it, so
                // ProcessFromWriteLog can keep adding commands meanwhile.
                lock (this)
                {
                    if (m_queue.Any())
                    {
                        cmd = m_queue.First();
                        m_queue.RemoveAt(0);
                    }
                }
                if (cmd != null)
                {
                    cmd.Invoke();
                }
                UInt16 mask = 0;
                bool ret = m_frontPanel.GetInputState(curEncs, ref mask, ref trellis, ref encSw);
                DateTime timeNow = DateTime.Now;
                if (ret)
                {
                    if (m_continueUpdating)
                    {
                        // Finds the highest encoder index whose count changed, or -1 if none did.
                        // For example, if only encoder 2 moved, i is 2 and the update carries
                        // encoders 0 to 2.
                        int i = NUMBER_OF_ENCODERS - 1;
                        while (i >= 0)
                        {
                            if (prevEncs[i] != curEncs[i])
                            {
                                break;
                            }
                            --i;
                        }
                        if ((i >= 0)
                            || (trellis != prevTrellis)
                            || (encSw != prevEncSw))
                        {
                            var update = new uint[i + 1];
                            for (int ij = 0; ij <= i; ij++)
                            {
                                // The absolute value is center plus relative count; a center of
                                // 1400000 and a count of -5 give 1399995.
                                update[ij] = (uint)((int)m_encCenters[ij] + curEncs[ij]);
                            }
                            // Copies taken so the closure keeps this pass's switch values; the
                            // locals are overwritten on the next read.
                            UInt16 sw = trellis;
                            byte encs = encSw;
                            DoUpdateAgain du = () =>
                            {
                                m_fph.SendControlsChanged(update, sw, encs);
                            };
                            if (m_invoker != null && m_fpc != null)
                            {
                                // The on-screen form is updated only when an encoder changed.
                                if (i >= 0)
                                {
                                    m_invoker.BeginInvoke((Action)(() =>
                                    {
                                        for (uint j = 0; j <= i; j++)
                                        {
                                            m_fpc?.SetEncoderCenter(j, update[j]);
                                        }
                                    }));
                                }
                            }
                            // The gain handler gets the raw count and center before clamping. For
                            // example, a center of 100 and a count of +7 give 107, so the panel
                            // and local center are reset to 100; a total below 0 resets them to 0.
                            if (prevEncs[AF_GAIN_ENCODER] != curEncs[AF_GAIN_ENCODER])
                            {
                                if (m_afGainDefault && i >= AF_GAIN_ENCODER)
                                {
                                    if (m_updateAfGain != null)
                                    {
                                        m_updateAfGain(curEncs[AF_GAIN_ENCODER], m_encCenters[AF_GAIN_ENCODER]);
                                        int newAfGain = (int)m_encCenters[AF_GAIN_ENCODER] + curEncs[AF_GAIN_ENCODER];
                                        if (newAfGain > 100)
                                        {
                                            m_frontPanel.SetEncoderCenter(AF_GAIN_ENCODER, 100);
                                            m_encCenters[AF_GAIN_ENCODER] = 100;
                                        }
                                        else if (newAfGain < 0)
                                        {
                                            m_frontPanel.SetEncoderCenter(AF_GAIN_ENCODER, 0);
                                            m_encCenters[AF_GAIN_ENCODER] = 0;
                                        }
                                    }
                                }
                            }
                            // Within 50 ms of the last send, the update is held in doQueue. A
                            // newer update replaces it, so only the latest is sent.
                            if ((timeNow - lastMsgSent).TotalMilliseconds < MESSAGE_MIN_MSEC)
                            {
                                doQueue = du;
                            }
                            else
                            {
                                du();
                                doQueue = null;
                                lastMsgSent = timeNow;
                            }
                            // Remembers the last update so it can be sent once more after a quiet
                            // spell.
                            doAgain = du;
                        }
                    }
                    // The previous values are updated on every good read, even while sending is
                    // off, so changes seen then are never sent later.
                    Array.Copy(curEncs, prevEncs, curEncs.Length);
                    prevTrellis = trellis;
                    prevEncSw = encSw;
                }
                // A held update goes out once 50 ms have passed. The resend happens only when
                // nothing is held and more than 950 ms have passed since the last send.
                if (doQueue != null)
                {
                    if ((timeNow - lastMsgSent).TotalMilliseconds >= MESSAGE_MIN_MSEC)
                    {
                        doQueue();
                        lastMsgSent = timeNow;
                        doQueue = null;
                    }
                }
                else if (doAgain != null)
                {
                    if ((timeNow - lastMsgSent).TotalMilliseconds > FOLLOWUP_FREQUENCY_TIMER_MSEC)
                    {
                        doAgain();
                        doAgain = null;
                        lastMsgSent = timeNow;
                    }
                }
                // Runs when no control message has gone out for more than 10 seconds.
                if ((timeNow - lastMsgSent).TotalSeconds > SEND_IDLE_TIMER)
                {
                    m_fph.SendIdle();
                    lastMsgSent = timeNow;
                }
            }
            m_running = false;
        }

        protected void ProcessFromWriteLog(byte[] b)
        {
            // Runs on the host socket's thread. The completion callback stores the result and
            // reports an empty status on success or "Slot Control Rejected" on failure. Any
            // returned command is queued for the polling loop before head is released, so its
            // first pass runs ContinueUpdating and sends the full state.
            bool completed = false;
            var cmd = m_fph.ProcessFromWriteLog(b, this, (ok, flags) =>
            {
                m_connectionCompletionStatus = ok;
                if (m_updateSlotStatusDisplay != null)
                {
                    m_updateSlotStatusDisplay(ok ? "" : "Slot Control Rejected", !ok, flags);
                }
                completed = true;
            });
            if (cmd != null)
            {
                lock (this)
                {
                    m_queue.Add(cmd);
                }
            }
            if (completed)
            {
                waitHandle.Set();
            }
       }

        public string GetIdString()
        {
            // While the loop runs, the read is queued and this call blocks until the loop runs it,
            // so it must not be called from the polling thread.
            if (!m_running)
            {
                return FrontPanel.GetIdString();
            }
            string ret = null;
            var cmd = new FpHelper.ExecuteFrontPanelCommand(() =>
            {
                ret = FrontPanel.GetIdString();
                waitHandle.Set();
            });
            lock (this)
            {
                // The event is reset under the same lock as the enqueue, so an earlier signal
                // cannot release this wait before the read is done.
                waitHandle.Reset();
                m_queue.Add(cmd);
            }
            waitHandle.WaitOne();
            return ret;
        }

        public void SetIdString(string id)
        {
            if (!m_running)
            {
                FrontPanel.SetIdString(id);
                return;
            }
            // The write is queued and not awaited; the caller does not learn when it completes.
            lock (this)
            {
                m_queue.Add(new FpHelper.ExecuteFrontPanelCommand(() =>
                {
                    FrontPanel.SetIdString(id);
                }));
            }
        }

        public byte Brightness
        {
            get { return m_brightness;  }
            set { 
                // Stored before queuing so head applies it at start-up; the queued action reads
                // the field when it runs, so it uses the latest value.
                m_brightness = value;
                lock (this)
                {
                    m_queue.Add(new FpHelper.ExecuteFrontPanelCommand(() =>
                    {
                        FrontPanel.SetTrellisBrightness(m_brightness);
                    }));
                }
            }
        }
        public void SetRigType(string s)
        {
            // A form opens only once, and only for "K3" or "K2"; other strings are ignored. It is
            // built on the UI thread, and setting m_fpc there turns on mirroring to it.
            if (m_onScreen == null && m_invoker != null)
            {
                if (s == "K3")
                {
                    m_invoker.BeginInvoke((Action)(() =>
                    {
                        var f = new K3Form(m_wtl, m_fph, null, false);
                        m_fpc = f.FrontPanelControls;
                        m_onScreen = f;
                        f.Run();
                    }));
                }
                else if (s == "K2")
                {
                    m_invoker.BeginInvoke((Action)(() =>
                    {
                        var f = new K2Form(m_wtl, m_fph, null, false);
                        m_fpc = f.FrontPanelControls;
                        m_onScreen = f;
                        f.Run();
                    }));
                }
            }
        }

        public void RigCommandResult(UInt32 data, byte[] res)
        {
            if (m_fpc != null && m_invoker != null)
            {
                // Results go to the on-screen form on the UI thread, and only while a form and an
                // invoker exist.
                m_invoker.BeginInvoke((Action)(() =>
                {
                    m_fpc?.RigCommandResult(data, res);
                }));
            }
        }

        public bool PressTrellisButton(byte which, byte set)
        {
            return m_frontPanel.PressTrellisButton(which, set);
        }

        public bool SetDisplayObjects(RadioPanelUsb.DisplayObject[] toDisplay)
        {
            return m_frontPanel.SetDisplayObjects(toDisplay);
        }

        public bool ResetDisplayDefaults(String fn)
        {
            // Returns encoder 3 to local audio gain with its center at 100.
            m_afGainDefault = true;
            m_frontPanel.SetEncoderCenter(AF_GAIN_ENCODER, 100);
            m_encCenters[AF_GAIN_ENCODER] = 100;
            string r = "";
            if (!String.IsNullOrEmpty(fn))
            {
                m_frontPanel.SetLcdImageFileName(fn, ref r);
            }
            bool ret = m_frontPanel.ResetDisplayDefaults();
            // Blocks the caller for 8 seconds when the image file call replied "ok", else 3
            // seconds, before the image version is read and sent to the host.
            System.Threading.Thread.Sleep(r == "ok" ? 8000 : 3000);
            int v = 0;
            m_frontPanel.GetLcdImageVersion(ref v);
            m_fph.SendLcdImageVersion(v);
            return ret;
        }

        public bool SetEncoderSwitchState(byte mask)
        {
            return m_frontPanel.SetEncoderSwitchState(mask);
        }

        public bool SetEncoderCenter(uint which, uint freq10Hz)
        {
            // The center applied comes from the entry stored by PreSetEncoderCenter, which
            // overwrites the freq10Hz argument. With no entry, this returns true and does nothing.
            // The entry is then removed, so each pre-set value is applied once.
            lock (m_encCenterCommands)
            {
                if (!m_encCenterCommands.TryGetValue(which, out freq10Hz))
                {
                    return true;
                }
                m_encCenterCommands.Remove(which);
            }
            bool ret = m_frontPanel.SetEncoderCenter(which, freq10Hz);
            m_encCenters[which] = freq10Hz;
            if (m_fpc != null && m_invoker != null)
            {
                m_invoker.BeginInvoke((Action)(() =>
                {
                    m_fpc?.SetEncoderCenter(which, freq10Hz);
                }));
            }
            return ret;
        }

        public bool PreSetEncoderCenter(uint which, uint freq10Hz)
        {
            lock (m_encCenterCommands)
            {
                // A later pre-set for the same encoder replaces an earlier one that has not yet
                // been applied.
                m_encCenterCommands[which] = freq10Hz;
            }
            return true;
        }

        public bool SetEncoderMap(byte which, UInt16 displayObjLowType, UInt16 displayObjLowIndex, UInt16 displayObjHighType, UInt16 displayObjHighIndex, short mult, int lowLimit, int highLimit)
        {
            // For encoder 3, a map to the audio gain object keeps local gain handling and is not
            // sent to the panel. Any other map hands encoder 3 to the panel and turns off the 0 to
            // 100 clamp.
            if (which == AF_GAIN_ENCODER)
            {
                if (displayObjLowType == RadioPanelUsb.DisplayObject.AUDIO_GAIN_OBJECT)
                {
                    m_afGainDefault = true;
                    return true;
                }
                m_afGainDefault = false;
            }
            return m_frontPanel.SetEncoderMap(which, displayObjLowType, displayObjLowIndex, displayObjHighType, displayObjHighIndex, mult, lowLimit, highLimit);
        }

        public bool SetStringObject(byte which, String displayString)
        {
            // The second attempt is made only when the first returns false.
            return m_frontPanel.SetStringObject(which, displayString) || m_frontPanel.SetStringObject(which, displayString);
        }

        public bool SetTrellisGroup(byte which, UInt16 mask, UInt16 displayObjType, UInt16 objIndex)
        {
            return m_frontPanel.SetTrellisGroup(which, mask, displayObjType, objIndex);
        }
        public void ContinueUpdating()
        {
            // Once set, nothing in this class clears it, so sending stays on until the loop ends.
            m_continueUpdating = true;
        }
    }
}
