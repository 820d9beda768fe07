/*
 * Drives three sound classes from SoundBoard in turn: the sound board, a per-radio audio device
 * and a remote audio control site. Each instance comes from SoundBoard.CreateInstance, and its
 * event interfaces come from SoundBoard.Events on that same instance. Handlers are attached before
 * the calls on that object, and each handler only prints. The message text comes from the first
 * argument, or CQ TEST if there is none, and both the board and the radio send it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using SoundComponent;
using WlSoundTypes;

namespace SoundExample
{
    /// <summary>
    /// Obtains the sound component through its interfaces, plays a message, selects devices,
    /// records and links a remote audio site, printing the notifications that come back.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            string message = args.Length > 0 ? args[0] : "CQ TEST";

            wlsbClass sb = SoundBoard.CreateInstance<wlsbClass>();
            // Marshal.IsComObject is true only for a runtime callable wrapper, so this shows
            // whether CreateInstance returned a COM object or a managed one.
            Console.WriteLine("wlsbClass is a COM object: {0}", Marshal.IsComObject(sb));
            IWlsbNotify_Event notify = SoundBoard.Events<IWlsbNotify_Event>(sb);
            IContinuousRecordingEvents_Event recording = SoundBoard.Events<IContinuousRecordingEvents_Event>(sb);
            notify.MessageComplete += cookie => Console.WriteLine("MessageComplete {0}", cookie);
            notify.MicRecordingStarted += () => Console.WriteLine("MicRecordingStarted");
            notify.MicRecordingStopped += () => Console.WriteLine("MicRecordingStopped");
            recording.FileStarted += fileName => Console.WriteLine("FileStarted {0}", fileName);
            recording.FailureMessage += text => Console.WriteLine("recording FailureMessage {0}", text);

            // This is the same board object seen through its control interface, so the directory
            // and channel apply to the SendWave below.
            IWriteLogSoundControl control = sb;
            control.WaveDir = Path.GetTempPath();
            control.TransmitChannel = 1;
            sb.SetDeviceIndices(0, 2, 1, 1);
            sb.SetDeviceNames("Speakers", "Line In", "Microphone");
            // The indices are read back right after SetDeviceIndices(0, 2, 1, 1), so the printout
            // shows what the board kept.
            sb.GetDeviceIndices(out int mixer, out int waveOut, out int waveIn, out int micWaveIn);
            Console.WriteLine("device indices: mixer {0}, wave out {1}, wave in {2}, microphone {3}", mixer, waveOut, waveIn, micWaveIn);
            sb.SendWave(1, message, "", 42);
            sb.StartMicRecord(2);
            sb.FinishMicRecord(1);
            control.ContinuousRecording = 1;
            control.RecordingDir = Path.Combine(Path.GetTempPath(), "recordings");
            control.BreakRecording();
            sb.Start(9012, "secret");
            sb.Stop();

            AudioDevicePerRadioClass radio = SoundBoard.CreateInstance<AudioDevicePerRadioClass>();
            SoundBoard.Events<IWlsbNotify_Event>(radio).MessageComplete += cookie => Console.WriteLine("radio MessageComplete {0}", cookie);
            radio.SetLeftTransmitDevice("Speakers", 0);
            radio.SetHeadphoneDevice("Headset", 1);
            ((IAudioDevicePerRadio)radio).SendWave(3, message, "", 43);

            AudioControlSiteClass site = SoundBoard.CreateInstance<AudioControlSiteClass>();
            AudioControlSiteEvents_Event siteEvents = SoundBoard.Events<AudioControlSiteEvents_Event>(site);
            siteEvents.LoginComplete += () => Console.WriteLine("LoginComplete");
            siteEvents.ConnectionEnded += text => Console.WriteLine("ConnectionEnded {0}", text);
            site.SetWireParameters(1, 1, 8000, 16000);
            site.Connect("localhost", 9013, "secret", "");
            // Both rates start at 0 and are passed by ref, so the printout shows whatever
            // GetActualRates writes, or 0 for any rate it leaves alone.
            uint micRate = 0, rxRate = 0;
            site.GetActualRates(ref micRate, ref rxRate);
            Console.WriteLine("actual rates: microphone {0}, receive {1}", micRate, rxRate);
            site.SetChannelVolume(0, 0.5f);
            Console.WriteLine("channel 0 volume: {0}", site.GetChannelVolume(0));
            site.Disconnect();
        }
    }
}
