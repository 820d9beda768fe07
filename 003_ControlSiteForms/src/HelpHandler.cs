/*
 * Sits between the USB radio front panels and the remote logging station, all over one shared
 * WriteLogRigSocket. WlRpcChannel and FpHelper put a six-byte header on each outgoing payload: rig
 * designator, payload length and a rolling command sequence, each little-endian. FpHelper builds
 * the panel messages and turns the station's replies into deferred panel actions.
 * ControlSiteRigManager lists the panels as radio choices and saves each slot's choice by USB
 * serial number. It then creates one cached rig per panel, whose RigCb registers the rig's
 * incoming handler on the socket under that panel's designator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using RadioPanelUsb;
using WriteLogRigTypes;
using ControlSiteRig;
using WlRigDesignator;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Runtime.Serialization.Json;
using AudioHelper;

namespace ControlSiteForms
{
    /// <summary>
    /// Routes RPC traffic for one rig designator over the shared socket and forwards headphone
    /// setup requests to the delegate given at construction.
    /// </summary>
    class WlRpcChannel : IWlControlSite.IRpcChannel, IWlControlSite.ILocalHeadphones
    {
        public delegate void OnSetupHeadphones(bool Split, int IfMono);
        OnSetupHeadphones onSetupHeadphones;
        WriteLogRigSocket m_socket;
        IWlControlSite.OnRpcDataReceived m_rpcDataReceived;
        RigDesignator m_whichRig;
        /// <summary>
        /// Rolling sequence stamped into each sent frame; ushort arithmetic wraps, so after 65535
        /// the next value is 0.
        /// </summary>
        ushort commandSequence;
        public WlRpcChannel(WriteLogRigSocket s, RigDesignator rd, OnSetupHeadphones osh)
        {
            m_socket = s;
            m_whichRig = rd;
            onSetupHeadphones = osh;
        }


        #region IRpcChannel Members

        /// <summary>
        /// Setting this stores the handler and registers OnRpcReceived on the socket for this
        /// channel's rig, so replies reach the handler only after it is set.
        /// </summary>
        public IWlControlSite.OnRpcDataReceived rpcDataReceived
        {
            set
            {
                m_rpcDataReceived = value;
                m_socket.SetCb(m_whichRig, OnRpcReceived);
            }
        }

        /// <summary>
        /// Frame layout: bytes 0-1 rig designator, 2-3 payload length, 4-5 sequence, all
        /// little-endian, then the payload. A 3-byte payload for designator 5 with sequence 7 gives
        /// 05 00 03 00 07 00 plus the payload. The length field holds only 16 bits.
        /// </summary>
        public ushort Send(byte[] buf, out bool ok)
        {
            byte[] b = new byte[buf.Length + 6];
            int w = (int)m_whichRig;
            ushort cs = commandSequence++;

            b[0] = (byte)w;
            b[1] = (byte)(w >> 8);
            b[2] = (byte)buf.Length;
            b[3] = (byte)(buf.Length >> 8);
            b[4] = (byte)(cs);
            b[5] = (byte)(cs >> 8);
            Array.Copy(buf, 0, b, 6, buf.Length);
            ok = m_socket.Send(b);
            // The caller gets back the sequence used, so it can match the later reply; ok reports
            // whether the socket accepted the frame.
            return cs;
        }


        /// <summary>
        /// The first two bytes are the command id, low byte first, and the rest is the payload. For
        /// {0x34, 0x12, 0xAA}, cmdId is 0x1234 and the payload is {0xAA}. Buffers shorter than two
        /// bytes are dropped silently.
        /// </summary>
        void OnRpcReceived(byte[] b)
        {
            if (b.Length >= 2)
            {
                ushort cmdId = (ushort)(b[0] | (b[1] << 8));
                byte[] c = new byte[b.Length - 2];
                Array.Copy(b, 2, c, 0, b.Length - 2);
                m_rpcDataReceived(cmdId, c);
            }
        }

        #endregion

        #region ILocalHeadphones Members

        public void SetupHeadphones(bool Split, int IfMono)
        {
            onSetupHeadphones(Split, IfMono);
        }

        #endregion
    }

    /// <summary>
    /// Offers each front panel to the logging program as a selectable radio and builds one
    /// WriteLogRig per panel on request.
    /// </summary>
    class ControlSiteRigManager : IRigManager3
    {
        Dictionary<int, IFrontPanelInterface> m_fpms;
        Dictionary<int, AFgainConsolidator> m_afGains;
        Dictionary<int, int> m_flags;
        /// <summary>
        /// The keys of m_fpms in their enumeration order when the manager was built; a RadioIndex
        /// or RadioChoice is a position in this list, not a key.
        /// </summary>
        List<int> m_ordinals;
        WriteLogRigSocket m_wlSocket;
        const int E_INVALIDARG = unchecked((int)0x80070057);
        public delegate void AssignedSlot(ushort local, ushort remote);
        AssignedSlot m_AssignedSlot;
        /// <summary>
        /// The dictionaries are held by reference, not copied; m_ordinals is fixed here, so panels
        /// added later are not offered.
        /// </summary>
        public ControlSiteRigManager(
            WriteLogRigSocket s,
            Dictionary<int, IFrontPanelInterface> fpms,
            Dictionary<int, AFgainConsolidator> afgs,
            Dictionary<int, int> flags,
            AssignedSlot asSlot)
        {
            m_wlSocket = s;
            m_fpms = fpms;
            m_afGains = afgs;
            m_flags = flags;
            m_ordinals = new List<int>();
            foreach (var v in fpms)
            {
                m_ordinals.Add(v.Key);
            }
            m_AssignedSlot = asSlot;
        }

        /// Index is ignored because there is only one client

        #region IRigManager3 Members

        public int get_Count()
        {
            return 1;
        }

        public string get_Label(int Index)
        {
            return "WriteLog Remote";
        }

        /// <summary>
        /// Cache keyed by rig designator, so asking again for the same panel returns the same rig
        /// object even from another slot.
        /// </summary>
        Dictionary<RigDesignator, IWlRig> m_alreadyCreated = new Dictionary<RigDesignator, IWlRig>();
        List<WriteLogRig> m_toDisconnect = new List<WriteLogRig>();

        /// <summary>
        /// Disposes every rig created so far, empties the cache and then always throws
        /// NotSupportedException. The three-argument overload is the one that returns a rig.
        /// </summary>
        public IWlRig GetRigObject(int Index)
        {
            foreach (var v in m_toDisconnect)
            {
                v.Dispose();
            }
            m_alreadyCreated.Clear();
            throw new NotSupportedException();
        }

        public int get_Baud(int Index)
        {
            return 0;
        }

        public int get_PortBits(int Index)
        {
            return 0;
        }

        public short get_MultiRigMaxCount(int Index)
        {
            return (0);
        }

        #endregion

        #region IRadioChooser Members

        /// <summary>
        /// Only manager index 0 exists; any other index fails with E_INVALIDARG.
        /// </summary>
        public short GetNumChoices(int Index, short clearCache)
        {
            if (Index != 0)
                throw new COMException("no rig", E_INVALIDARG);
            return (short)m_fpms.Count;
        }

        public string GetRadioName(int Index, short RadioIndex)
        {
            if (Index != 0)
                throw new COMException("no rig", E_INVALIDARG);
            if (RadioIndex < 0 || RadioIndex >= m_fpms.Count)
                throw new COMException("no rig", E_INVALIDARG);
            return m_fpms[m_ordinals[RadioIndex]].Title;
        }

        /// <summary>
        /// Looks up the USB serial number saved for this slot and returns the position of the panel
        /// whose serial matches, ignoring case. The position is counted in m_fpms enumeration
        /// order, the same order used to build m_ordinals. Returns -1 when nothing is saved, the
        /// slot lies beyond the saved array, or no panel matches.
        /// </summary>
        public short GetSavedChoice(int Index, short SlotNumber)
        {
            if (Index != 0)
                throw new COMException("no rig", E_INVALIDARG);
            if (SlotNumber < 0)
                throw new COMException("no rig", E_INVALIDARG);
            string[] savedSerials = Properties.Settings.Default.SavedRadio;

            if (savedSerials != null && savedSerials.Count() > SlotNumber)
            {
                short index = 0;
                string key = savedSerials[SlotNumber];
                foreach (var v in m_fpms)
                {
                    if (string.Equals(v.Value.GetUsbSerialNumber(), key, StringComparison.OrdinalIgnoreCase))
                        return index;
                    ++index;
                }
            }
            return -1;
        }

        /// <summary>
        /// A non-negative RadioChoice picks a panel and records its serial number for the slot. A
        /// negative one reuses the slot's saved choice and fails with E_INVALIDARG if none is
        /// found.
        /// </summary>
        public IWlRig GetRigObject(int Index, short RadioChoice, short SlotNumber)
        {
            if (Index != 0)
                throw new COMException("no rig", E_INVALIDARG);
            int ch;
            if (RadioChoice >= 0)
            {
                if (RadioChoice >= m_fpms.Count)
                    throw new COMException("no rig", E_INVALIDARG);
                // Pads the saved list with empty strings up to the slot. With one saved entry and
                // SlotNumber 2, entries 1 and 2 are added as "" and entry 2 then gets the serial.
                List<string> savedSerials = new List<string>(Properties.Settings.Default.SavedRadio ?? new string[0]);
                while (savedSerials.Count <= SlotNumber)
                    savedSerials.Add("");
                savedSerials[SlotNumber] = m_fpms[m_ordinals[RadioChoice]].GetUsbSerialNumber();
                Properties.Settings.Default.SavedRadio = savedSerials.ToArray();
                ch = RadioChoice;
            }
            else
            {
                ch = GetSavedChoice(Index, SlotNumber);

            }
            if (ch < 0)
                throw new COMException("no rig", E_INVALIDARG);

            if (m_ordinals.Count <= ch)
                throw new COMException("no rig", E_INVALIDARG);

            // idx is the panel's dictionary key, and m_flags must hold an entry for the same key.
            short idx = (short)m_ordinals[ch];
            int flag = m_flags[idx];

            // Key 1 maps to Communications2 and each higher key to the next designator value, so
            // each panel gets its own designator on the shared socket.
            RigDesignator rd = (RigDesignator)((int)RigDesignator.Communications2 + idx - 1);

            IWlRig cachedRig;
            // A cache hit returns at once, so m_AssignedSlot is told only about the first slot
            // that asked for a panel.
            if (m_alreadyCreated.TryGetValue(rd, out cachedRig))
            {
                return cachedRig;
            }
            if (m_AssignedSlot != null)
                m_AssignedSlot((ushort)SlotNumber, (ushort)(idx - 1));
            // RigCb is built before the rig because the rig takes it. Setting cb.Rig afterwards
            // registers the rig's incoming handler on the socket under rd.
            RigCb cb = new RigCb(m_fpms[idx].Title, rd, m_wlSocket, m_afGains[idx]);
            var rig = new WriteLogRig(cb, flag, (short)rd);
            cb.Rig = rig;
            // Wraps the rig's native IUnknown pointer as an IWlRig runtime callable wrapper; that
            // wrapper is what gets cached and returned.
            var r = Marshal.GetTypedObjectForIUnknown(rig.GetNative(), typeof(IWlRig)) as IWlRig;
            m_alreadyCreated[rd] = r;
            // Kept so the one-argument GetRigObject can dispose every rig created here.
            m_toDisconnect.Add(rig);
            return r;
        }

        #endregion

        #region IControlsiteCallbacks Members

        /// <summary>
        /// Per-rig callbacks for a WriteLogRig: its name, raw sends on the shared socket and mono
        /// selection on the panel's AF gain consolidator.
        /// </summary>
        class RigCb : IControlsiteCallbacks
        {
            string m_name;
            WriteLogRigSocket m_socket;
            RigDesignator m_rd;
            WriteLogRig rig;
            AFgainConsolidator m_afGain;
            public RigCb(string n, RigDesignator rd, WriteLogRigSocket s, AFgainConsolidator afg)
            {
                m_name = n;
                m_socket = s;
                m_rd = rd;
                m_afGain = afg;
            }
            public WriteLogRig Rig { 
                set {
                    rig = value;
                    m_socket.SetCb(m_rd, rig.ProcessIncoming);
                }
            }

            #region IControlsiteCallbacks Members

            public string GetName()
            {
                return m_name;
            }

            /// <summary>
            /// Sends the buffer exactly as given, with no header added here.
            /// </summary>
            public bool SendRpcBuf(byte[] buf)
            {
                return m_socket.Send(buf);
            }

            public void SetMono(int ifMono)
            {
                m_afGain.SetMono(ifMono);
            }

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// Builds panel-to-station messages and decodes station replies for one rig designator. Every
    /// payload starts with a message code in byte 0 and a zero in byte 1, with fields from byte 2.
    /// m_remoteHost must be set before any send.
    /// </summary>
    class FpHelper
    {
        public WriteLogRigSocket m_remoteHost;
        public WriteLogRigSocket RemoteHost
        {
            set { m_remoteHost = value; }
        }
        public RigDesignator m_rigNumber;
        
        ushort m_commandSequence;
        /// <summary>
        /// Header as in WlRpcChannel.Send, except byte 1 is always zero, so only the low byte of
        /// m_rigNumber is sent.
        /// </summary>
        protected void SendToWriteLog(byte[] b)
        {
            ushort cs = m_commandSequence++;
            byte[] wb = new byte[b.Length + 6];
            wb[0] = (byte)m_rigNumber;
            wb[1] = 0;
            wb[2] = (byte)b.Length;
            wb[3] = (byte)(b.Length >> 8);
            wb[4] = (byte)(cs);
            wb[5] = (byte)(cs >> 8);
            Array.Copy(b, 0, wb, 6, b.Length);
            m_remoteHost.Send(wb);
        }

        public void SendRequestControlInitialize(bool forceRigRestart, ushort customizationFlags)
        {
            // Byte 2 is 1 to force a rig restart and 0 otherwise; byte 3 takes only the low eight
            // bits of customizationFlags.
            byte[] b = new byte[4];
            b[0] = (byte)ToWriteLog.REQUEST_INIT_CONTROLS;
            b[2] = (byte)(forceRigRestart ? 1 : 0);
            b[3] = (byte)( customizationFlags );
            SendToWriteLog(b);
        }

        /// <summary>
        /// The version goes out as a 32-bit little-endian value in bytes 2-5.
        /// </summary>
        public void SendLcdImageVersion(int v)
        {
            byte[] b = new byte[6];
            b[0] = (byte)ToWriteLog.LCD_IMAGE_VERSION;
            b[2] = (byte)v;
            b[3] = (byte)(v >> 8);
            b[4] = (byte)(v >> 16);
            b[5] = (byte)(v >> 24);
            SendToWriteLog(b);
        }

        /// <summary>
        /// Size is 5 + 4n for n encoders: code, zero, two switch bytes and the encoder-switch byte,
        /// then four little-endian bytes per encoder. With two encoders the payload is 13 bytes,
        /// with enc[0] at 5-8 and enc[1] at 9-12.
        /// </summary>
        public void SendControlsChanged(uint[] enc, UInt16 sw, byte encswitches)
        {
            byte[] b = new byte[1+4*(1+enc.Length)];
            b[0] = (byte)ToWriteLog.ENCODER_TRELLIS_CHANGE;
            int pos = 2;
            b[pos++] = (byte)sw;
            b[pos++] = (byte)(sw >> 8);
            b[pos++] = encswitches;
            for (int i = 0; i < enc.Length; ++i)
            {
                uint v = enc[i];
                for (int j = 0; j < 4; ++j)
                {
                    b[pos++] = (byte)(v & 0xff);
                    v >>= 8;
                }
            }
            SendToWriteLog(b);
        }

        public void SendIdle()
        {
            byte[] b = new byte[2];
            b[0] = (byte)ToWriteLog.ON_IDLE;
            SendToWriteLog(b);
        }

        /// <summary>
        /// data fills bytes 2-5, low byte first, and the command bytes follow from 6; a null or
        /// empty command gives a 6-byte payload.
        /// </summary>
        public void SendRigCommand(uint data, byte[] cmd)
        {
            byte[] b = new byte[6+(cmd==null ? 0 :cmd.Length)];
            b[0] = (byte)ToWriteLog.REQUEST_RIG_COMMAND;
            b[2] = (byte)data;
            b[3] = (byte)(data >> 8);
            b[4] = (byte)(data >> 16);
            b[5] = (byte)(data >> 24);
            if (cmd != null && cmd.Length != 0)
            {
                Array.Copy(cmd, 0, b, 6, cmd.Length);
            }
            SendToWriteLog(b);
        }

        /// <summary>
        /// The string is sent as UTF-16 little-endian from byte 2 with no length or terminator, so
        /// its length comes from the frame length.
        /// </summary>
        public void SetDriverParameters(string s)
        {
            byte[] sb = Encoding.Unicode.GetBytes(s);
            byte[] b = new byte[2+sb.Length];
            b[0] = (byte)ToWriteLog.CONFIG_DRIVER;
            Array.Copy(sb, 0, b, 2, sb.Length);
            SendToWriteLog(b);
        }


        public delegate void ExecuteFrontPanelCommand();
        public delegate void ReceivedUpdateResponse(bool success, int flags);

        /// <summary>
        /// Replies carry the code at b[2] and need b[3] zero; any code outside 1 to ENUM_BOUND - 1,
        /// or a buffer of three bytes or fewer, yields null. doNow reports init results at once.
        /// Other panel work comes back as a delegate for the caller to run later, or null when
        /// nothing is to be done.
        /// </summary>
        public ExecuteFrontPanelCommand ProcessFromWriteLog(byte[] b, IFrontPanelControls frontPanelControls, ReceivedUpdateResponse doNow)
        {
            if (b.Length > 3)
            {
                if (b[2] > 0 && b[2]  < (int)FromWriteLog.ENUM_BOUND && b[3] == 0)
                {
                    switch ((FromWriteLog)b[2])
                    {
                        // Flags are b[4..7], low byte first, or 0 if the reply is short. Bytes 01
                        // 00 00 80 give 0x80000001, a negative int. doNow runs now, and
                        // ContinueUpdating runs in the returned action.
                        case FromWriteLog.CONTINUE_UPDATING:
                            int flags = 0;
                            if (b.Length >= 8)
                            {
                                for (int i = 0; i < 4; ++i)
                                    flags |= (b[i + 4] << (i * 8));
                            }
                            doNow(true, flags);
                            return new ExecuteFrontPanelCommand(() =>
                            {
                                frontPanelControls.ContinueUpdating();
                            });
                        // Failure and flag-only replies report through doNow and return null, so
                        // the panel gets no action.
                        case FromWriteLog.REQUEST_INIT_CONTROLS_FAILED:
                            doNow(false, 0);
                            break;
                        case FromWriteLog.SLOT_INIT_FLAG_RETURN_ONLY:
                            {
                                int fl = 0;
                                if (b.Length >= 8)
                                {
                                    for (int i = 0; i < 4; ++i)
                                        fl |= (b[i + 4] << (i * 8));
                                }
                                doNow(false, fl);
                            }
                            break;
                        // Needs 9 bytes: encoder number at b[4] and a 32-bit value at b[5..8].
                        // PreSetEncoderCenter runs now, and SetEncoderCenter is deferred only when
                        // it returns true.
                        case FromWriteLog.INITIALIZE_ENCODER:
                            if (b.Length >= 9)
                            {
                                uint which = b[4];
                                uint f = 0;
                                for (int i = 0; i < 4; ++i)
                                    f |= (uint)(b[i + 5] << (i * 8));
                                if (frontPanelControls.PreSetEncoderCenter(which, f))
                                {
                                    return new ExecuteFrontPanelCommand(() =>
                                    {
                                        frontPanelControls.SetEncoderCenter(which, f);
                                    });
                                }
                            }
                            break;
                        case FromWriteLog.PRESS_BUTTON:
                            if (b.Length >= 6)
                            {
                                byte w = b[4];
                                byte s = b[5];
                                return new ExecuteFrontPanelCommand(() =>
                                {
                                    frontPanelControls.PressTrellisButton(w, s);
                                });

                            }
                            break;

                        // Needs at least one text byte: b[4] selects the object and the rest to
                        // the end is read as ASCII.
                        case FromWriteLog.SET_STRING:
                            if (b.Length > 5)
                            {
                                byte w = b[4];
                                string s = Encoding.ASCII.GetString(b, 5, b.Length - 5);
                                return new ExecuteFrontPanelCommand(() =>
                                {
                                    frontPanelControls.SetStringObject(w, s);
                                });

                            }
                            break;

                        // Needs 11 bytes: group number at b[4], then mask, object type and object
                        // index as 16-bit little-endian values.
                        case FromWriteLog.SET_TRELLIS_GROUP:
                            if (b.Length >= 11)
                            {
                                byte w = b[4];
                                UInt16 mask = (UInt16)(b[5] | (b[6] << 8));
                                UInt16 objType = (UInt16)(b[7] | (b[8] << 8));
                                UInt16 objIdx = (UInt16)(b[9] | (b[10] << 8));
                                return new ExecuteFrontPanelCommand(() =>
                                {
                                    frontPanelControls.SetTrellisGroup(w, mask, objType, objIdx);
                                });

                            }
                            break;


                        // Needs 23 bytes: encoder at b[4]; low and high object type and index
                        // pairs at 5-12; signed 16-bit multiplier at 13-14, so FF FF gives -1;
                        // then low and high limits as signed 32-bit values at 15-18 and 19-22.
                        case FromWriteLog.SET_ENCODER_MAP:
                            if (b.Length >= 23)
                            {
                                byte w = b[4];

                                UInt16 objTypeL = (UInt16)(b[5] | (b[6] << 8));
                                UInt16 objIdxL = (UInt16)(b[7] | (b[8] << 8));
                                UInt16 objTypeH = (UInt16)(b[9] | (b[10] << 8));
                                UInt16 objIdxH = (UInt16)(b[11] | (b[12] << 8));
                                Int16 mult = (Int16)(b[13] | (b[14] << 8));

                                int lowLimit = (b[15] & 0xff) | ((b[16] << 8) & 0xff00) | ((b[17] << 16) & 0xff0000) | (int)((b[18] << 24) & 0xff000000);
                                int highLimit = (b[19] & 0xff) | ((b[20] << 8) & 0xff00) | ((b[21] << 16) & 0xff0000) | (int)((b[22] << 24) & 0xff000000);
                                return new ExecuteFrontPanelCommand(() =>
                                {
                                    frontPanelControls.SetEncoderMap(w, objTypeL, objIdxL, objTypeH, objIdxH, mult, lowLimit, highLimit);
                                });
                            }
                            break;

                        // Reads up to five 6-byte triples from b[4]: object type, object index and
                        // value, each 16-bit little-endian. A 16-byte buffer yields two objects,
                        // and the array is trimmed to that count.
                        case FromWriteLog.SET_DISPLAY_OBJECTS:
                            if ( b.Length >= 4 + 6)
                            {
                                DisplayObject[] toSend = new DisplayObject[5];
                                for (int olp = 0; olp < 5; ++olp)
                                    toSend[olp] = new DisplayObject();

                                int src = 4;
                                int dest = 0;
                                while (src <  b.Length  && dest < 5)
                                {
                                    ushort t = b[src++];
                                    t |= (ushort)(b[src++] << 8);
                                    toSend[dest].objType = t;

                                     t = b[src++];
                                    t |= (ushort)(b[src++] << 8);
                                    toSend[dest].objIndex = t;

                                    t = b[src++];
                                    t |= (ushort)(b[src++] << 8);
                                    toSend[dest++].value = t;
                                }
                                if (dest < 5)
                                {
                                    var small = new DisplayObject[dest];
                                    Array.Copy(toSend, small, dest);
                                    toSend = small;
                                }
                                return new ExecuteFrontPanelCommand(() =>
                                {
                                    frontPanelControls.SetDisplayObjects(toSend);
                                });
                            }
                            break;
                        // The rest of the buffer from b[4] is read as UTF-16 little-endian; a
                        // 4-byte reply passes an empty string.
                        case FromWriteLog.SET_RIG_TYPE:
                            if (b.Length >= 4)
                            {
                                string s =  Encoding.Unicode.GetString(b, 4, b.Length - 4);
                                return new ExecuteFrontPanelCommand(() =>
                                {
                                    frontPanelControls.SetRigType(s);
                                });

                            }
                            break;
                        // data is b[4..7], low byte first. An action is returned only when result
                        // bytes follow, so an 8-byte reply returns null and RigCommandResult is
                        // never called with a null result.
                        case FromWriteLog.RIG_COMMAND_RESULTS:
                            if (b.Length >= 8)
                            {
                                uint data;
                                byte[] res;
                                int p = 4;
                                data = b[p++];
                                data |= (uint)(b[p++] << 8);
                                data |= (uint)(b[p++] << 16);
                                data |= (uint)(b[p++] << 24);
                                res = null;
                                if (b.Length > p)
                                {
                                    res = new byte[b.Length - p];
                                    Array.Copy(b, p, res, 0, b.Length - p);
                                    return new ExecuteFrontPanelCommand(() =>
                                    {
                                        frontPanelControls.RigCommandResult(data, res);
                                    });
                                }
                            }
                            break;
                        // Always returns an action. The argument is a UTF-16 string whose byte
                        // length is the 16-bit value at b[4..5], read from b[6]. With length 4 the
                        // buffer needs at least 10 bytes; if it is shorter, the argument stays
                        // null.
                        case FromWriteLog.RESET_DISPLAY_DEFAULTS:
                            string arg = null;
                            if (b.Length >= 6)
                            {
                                int slen = b[4] | (b[5] << 8);
                                if (b.Length >= slen + 6)
                                {
                                    byte[] by = new byte[slen];
                                    for (int i = 0; i < slen; ++i) 
                                        by[i] = b[i+6];
                                    arg = Encoding.Unicode.GetString(by, 0, by.Length);
                                }

                            }
                            return new ExecuteFrontPanelCommand(() =>
                            {
                                    frontPanelControls.ResetDisplayDefaults(arg);
                            });
                        // b[4] is passed through as the new encoder switch state.
                        case FromWriteLog.SET_ENCODER_SWITCH_STATE:
                            if (b.Length >= 5)
                            {
                                byte w = b[4];
                                return new ExecuteFrontPanelCommand(() =>
                                {
                                    frontPanelControls.SetEncoderSwitchState(w);
                                });
                            }
                            break;
                    }
                }
            }
            return null;
        }
    }
}
