/*
 * Checks that calls made through each sound interface reach the component. Control properties and
 * device indices read back as set, and a per-radio SendWave raises MessageComplete with its
 * cookie. Site rates and volumes round-trip, and remote-control Start reports its port on the
 * console.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using SoundComponent;
using WlSoundTypes;
using Xunit;

namespace BackEnd.Tests
{
    public class SoundInterfaceTests
    {
        [Fact]
        public void CallsThroughEachInterfaceReachTheComponent()
        {
            wlsbClass sb = SoundBoard.CreateInstance<wlsbClass>();
            Assert.True(Marshal.IsComObject(sb));
            IWriteLogSoundControl control = sb;
            control.WaveDir = "waves";
            control.RecFileSeq = 12;
            sb.SetDeviceIndices(4, 3, 2, 1);
            sb.GetDeviceIndices(out int mixer, out int waveOut, out int waveIn, out int micWaveIn);
            Assert.Equal("waves", control.WaveDir);
            Assert.Equal(12, control.RecFileSeq);
            Assert.Equal(new[] { 4, 3, 2, 1 }, new[] { mixer, waveOut, waveIn, micWaveIn });

            int completed = 0;
            AudioDevicePerRadioClass radio = SoundBoard.CreateInstance<AudioDevicePerRadioClass>();
            SoundBoard.Events<IWlsbNotify_Event>(radio).MessageComplete += cookie => completed = cookie;
            ((IAudioDevicePerRadio)radio).SendWave(2, "TEST", "", 77);
            Assert.Equal(77, completed);

            AudioControlSiteClass site = SoundBoard.CreateInstance<AudioControlSiteClass>();
            // The last two arguments are the rates that GetActualRates returns.
            site.SetWireParameters(1, 2, 8000, 16000);
            uint micRate = 0, rxRate = 0;
            site.GetActualRates(ref micRate, ref rxRate);
            site.SetChannelVolume(3, 0.25f);
            Assert.Equal(new uint[] { 8000, 16000 }, new[] { micRate, rxRate });
            Assert.Equal(0.25f, site.GetChannelVolume(3));

            // Console output is captured and restored in finally, so a throwing Start leaves the
            // console intact for later tests.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                ((IWlSbRemoteControl)sb).Start(9012, "pw");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("port 9012", output.ToString());
        }
    }
}
