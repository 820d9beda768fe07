// Stand-in for the sound component (a COM server and a sound device): keeps the state its calls set and sends its notifications.
namespace SoundComponent
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using WlSoundTypes;

    public sealed class SoundBoard : Iwlsb, IAudioDevicePerRadio, IWlSbRemoteControl, IAudioControlSite, IConnectionPointContainer
    {
        private readonly Dictionary<Guid, ConnectionPoint> connectionPoints = new Dictionary<Guid, ConnectionPoint>();
        private readonly Dictionary<uint, float> volumes = new Dictionary<uint, float>();
        private int[] deviceIndices = new int[4];
        private short continuousRecording;
        private bool micRecording;
        private bool connected;
        private uint micTargetRate, rxTargetRate;

        public SoundBoard()
        {
            foreach (Type source in new[] { typeof(IWlsbNotify), typeof(IContinuousRecordingEvents), typeof(AudioControlSiteEvents) })
            {
                connectionPoints.Add(source.GUID, new ConnectionPoint(source.GUID, this));
            }
        }

        /// <summary>
        /// Hands out a new component as a COM object of the creatable class T (wlsbClass,
        /// AudioDevicePerRadioClass or AudioControlSiteClass), in place of COM activation.
        /// </summary>
        public static T CreateInstance<T>() where T : class
        {
            return (T)AsComObject(new SoundBoard(), typeof(T));
        }

        /// <summary>
        /// Binds the event interface T (IWlsbNotify_Event, ...) of a component to the event
        /// provider that its ComEventInterface attribute names, as the runtime does for the events
        /// of a creatable class. Mono hands the interfaces that a COM call returns back as the
        /// managed objects behind them, so the provider is given the component itself, whose
        /// connection points are handed out as COM objects.
        /// </summary>
        public static T Events<T>(object component)
        {
            ComEventInterfaceAttribute binding = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            IntPtr unknown = Marshal.GetIUnknownForObject(component);
            try
            {
                object container = Marshal.GetObjectForIUnknown(unknown);
                return (T)Activator.CreateInstance(binding.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { container }, null);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        private static object AsComObject(object target, Type comClass)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(target);
            try
            {
                return Marshal.GetTypedObjectForIUnknown(unknown, comClass);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        /// <summary>
        /// This stub throws NotImplementedException, where a COM connection point container returns
        /// an enumerator over its connection points.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (!connectionPoints.TryGetValue(riid, out ConnectionPoint connectionPoint))
            {
                throw new COMException("The component has no such source interface.", ConnectionPoint.CONNECT_E_NOCONNECTION);
            }

            ppCP = (IConnectionPoint)AsComObject(connectionPoint, typeof(ConnectionPointClass));
        }

        private static void Log(string text)
        {
            Console.WriteLine("[sound component] " + text);
        }

        private static void LogDevice(string role, string device, int exclusive)
        {
            Log($"{role} device: {device}" + (exclusive != 0 ? " (exclusive)" : ""));
        }

        private void Notify<T>(Action<T> call)
        {
            connectionPoints[typeof(T).GUID].Notify(call);
        }

        // IWriteLogSoundControl
        public short TransmitChannel { get; set; }
        public string WaveDir { get; set; }
        public string SnapshotDir { get; set; }
        public short BackCopy { get; set; }
        public short EchoMicrophone { get; set; }
        public int RecFileSeq { get; set; }
        public short StopLoopDuringXmit { get; set; }
        public string RecordingDir { get; set; }
        public object this[int Channel, int ProcType] => null;

        public short ContinuousRecording
        {
            get => continuousRecording;
            set
            {
                bool starting = continuousRecording == 0 && value != 0;
                continuousRecording = value;
                if (starting)
                {
                    StartRecordingFile();
                }
            }
        }

        /// <summary>
        /// Playback of message n ends at once here, so it is complete when the call returns.
        /// </summary>
        public void SendWave(short n, string MessageString, string CalcString, int Cookie)
        {
            Log($"plays message {n} \"{MessageString}\" on channel {TransmitChannel}");
            Notify<IWlsbNotify>(sink => sink.MessageComplete(Cookie));
        }

        public void AbortWave()
        {
            Log("aborts playback");
        }

        public void Snapshot(short Length)
        {
            Log($"saves a snapshot of {Length} s to {SnapshotDir}");
        }

        public void StartMicRecord(short n)
        {
            micRecording = true;
            Notify<IWlsbNotify>(sink => sink.MicRecordingStarted());
        }

        public void FinishMicRecord(short Confirm)
        {
            if (micRecording)
            {
                micRecording = false;
                Notify<IWlsbNotify>(sink => sink.MicRecordingStopped());
            }
        }

        public void BreakRecording()
        {
            if (continuousRecording != 0)
            {
                RecFileSeq++;
                StartRecordingFile();
            }
        }

        private void StartRecordingFile()
        {
            if (string.IsNullOrEmpty(RecordingDir))
            {
                Notify<IContinuousRecordingEvents>(sink => sink.FailureMessage("No recording directory is set."));
                return;
            }

            string fileName = Path.Combine(RecordingDir, RecFileSeq.ToString("D4") + ".wav");
            Notify<IContinuousRecordingEvents>(sink => sink.FileStarted(fileName));
        }

        // Iwlsb
        public void SetDeviceIndices(int Mixer, int waveOut, int waveIn, int micWaveIn)
        {
            deviceIndices = new[] { Mixer, waveOut, waveIn, micWaveIn };
        }

        public void GetDeviceIndices(out int Mixer, out int waveOut, out int waveIn, out int micWaveIn)
        {
            Mixer = deviceIndices[0];
            waveOut = deviceIndices[1];
            waveIn = deviceIndices[2];
            micWaveIn = deviceIndices[3];
        }

        /// <summary>
        /// Nothing plays or records through a device here, so every level is silence.
        /// </summary>
        public void GetVULevels(out int pMicLevel, out int pLeftLine, out int pRightLine)
        {
            pMicLevel = pLeftLine = pRightLine = 0;
        }

        public void SetDeviceNames(string waveOut, string waveIn, string micWaveIn)
        {
            Log($"devices: wave out {waveOut}, wave in {waveIn}, microphone wave in {micWaveIn}");
        }

        // IAudioDevicePerRadio
        public void SetLeftTransmitDevice(string newVal, short exclusive) => LogDevice("left transmit", newVal, exclusive);
        public void SetLeftReceiveDevice(string newVal, short exclusive) => LogDevice("left receive", newVal, exclusive);
        public void SetRightTransmitDevice(string newVal, short exclusive) => LogDevice("right transmit", newVal, exclusive);
        public void SetRightReceiveDevice(string newVal, short exclusive) => LogDevice("right receive", newVal, exclusive);
        public void SetMicrophoneDevice(string newVal, short exclusive) => LogDevice("microphone", newVal, exclusive);
        public void SetHeadphoneDevice(string newVal, short exclusive) => LogDevice("headphone", newVal, exclusive);

        public void FindMixerFormat()
        {
            Log("finds the mixer format");
        }

        // IWlSbRemoteControl
        public void Start(ushort port, string password)
        {
            Log($"remote control started on port {port}");
        }

        public void Stop()
        {
            Log("remote control stopped");
        }

        // IAudioControlSite
        public void SetMicrophoneDevice(string newVal, ushort exclusive) => LogDevice("microphone", newVal, exclusive);
        public void SetHeadphoneDevice(string newVal, ushort exclusive) => LogDevice("headphone", newVal, exclusive);

        public void Connect(string webAddr, ushort port, string password, string CertText)
        {
            if (connected)
            {
                Notify<AudioControlSiteEvents>(sink => sink.FailureMessage("Already connected."));
                return;
            }

            connected = true;
            Log($"connected to {webAddr}:{port}");
            Notify<AudioControlSiteEvents>(sink => sink.LoginComplete());
        }

        public void Disconnect()
        {
            if (connected)
            {
                connected = false;
                Notify<AudioControlSiteEvents>(sink => sink.ConnectionEnded("Disconnected."));
            }
        }

        public void StartRx()
        {
            Log("receive audio started");
        }

        public void StartMic()
        {
            Log("microphone audio started");
        }

        public void SetWireParameters(ushort micCompand, ushort rxCompand, uint micTargetRate, uint rxTargetRate)
        {
            this.micTargetRate = micTargetRate;
            this.rxTargetRate = rxTargetRate;
        }

        public void GetActualRates(ref uint pMicRate, ref uint pRxRate)
        {
            pMicRate = micTargetRate;
            pRxRate = rxTargetRate;
        }

        public void SetChannelVolume(uint chan, float val)
        {
            volumes[chan] = val;
        }

        public float GetChannelVolume(uint chan)
        {
            return volumes.TryGetValue(chan, out float val) ? val : 1f;
        }
    }
}
