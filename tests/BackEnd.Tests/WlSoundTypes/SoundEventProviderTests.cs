/*
 * Checks the event providers that turn the sound component's COM connection points into .NET
 * events. Handlers added through a provider are advised as sinks on the connection point, and
 * removing them unadvises one sink at a time. The connection point is released once the last
 * handler goes or the provider is disposed. Container records each connection-point lookup so that
 * those releases can be counted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using SoundComponent;
using WlSoundTypes;
using Xunit;

namespace BackEnd.Tests
{
    public class SoundEventProviderTests
    {
        /// <summary>
        /// Hands the provider the board's connection points as COM objects and keeps the object
        /// behind each one it handed out.
        /// </summary>
        class Container : IConnectionPointContainer
        {
            public readonly SoundBoard Board = new SoundBoard();
            public readonly List<object> Lookups = new List<object>();
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                Board.FindConnectionPoint(ref riid, out ppCP);
                // The Release below gives back the reference taken by GetIUnknownForObject.
                IntPtr unknown = Marshal.GetIUnknownForObject(ppCP);
                Lookups.Add(Marshal.GetObjectForIUnknown(unknown));
                Marshal.Release(unknown);
            }
        }

        /// <summary>
        /// Whether no COM reference to the connection point is left.
        /// </summary>
        static bool Released(object connectionPoint)
        {
            return Marshal.Release(Marshal.GetIUnknownForObject(connectionPoint)) == 0;
        }

        [Fact]
        public void EachProviderRelaysTheComponentsNotifications()
        {
            var got = new List<string>();
            wlsbClass sb = SoundBoard.CreateInstance<wlsbClass>();
            SoundBoard.Events<IWlsbNotify_Event>(sb).MessageComplete += cookie => got.Add("MessageComplete " + cookie);
            SoundBoard.Events<IContinuousRecordingEvents_Event>(sb).FileStarted += name => got.Add("FileStarted " + name);
            AudioControlSiteClass site = SoundBoard.CreateInstance<AudioControlSiteClass>();
            AudioControlSiteEvents_Event siteEvents = SoundBoard.Events<AudioControlSiteEvents_Event>(site);
            siteEvents.LoginComplete += () => got.Add("LoginComplete");
            siteEvents.ConnectionEnded += text => got.Add("ConnectionEnded " + text);

            // The last argument is the cookie handed back in MessageComplete.
            sb.SendWave(1, "CQ", "", 42);
            IWriteLogSoundControl control = sb;
            control.RecordingDir = "rec";
            control.RecFileSeq = 7;
            // Turning continuous recording on starts a file in RecordingDir named from RecFileSeq
            // padded to four digits, here 0007.wav.
            control.ContinuousRecording = 1;
            site.Connect("localhost", 1, "pw", "");
            site.Disconnect();

            // Notifications from both objects arrive in the order that the calls caused them.
            Assert.Equal(new[] { "MessageComplete 42", "FileStarted " + System.IO.Path.Combine("rec", "0007.wav"), "LoginComplete", "ConnectionEnded Disconnected." }, got);
        }

        [Fact]
        public void EveryAddAdvisesItsOwnSinkAndRemoveTakesOneAway()
        {
            var got = new List<string>();
            wlsbClass sb = SoundBoard.CreateInstance<wlsbClass>();
            IWlsbNotify_Event events = SoundBoard.Events<IWlsbNotify_Event>(sb);
            IWlsbNotify_MessageCompleteEventHandler twice = cookie => got.Add("twice " + cookie);
            events.MessageComplete += cookie => got.Add("once " + cookie);
            events.MessageComplete += twice;
            // Adding the same delegate twice advises two sinks, so one removal still leaves one
            // firing for cookie 5.
            events.MessageComplete += twice;
            events.MessageComplete -= twice;
            sb.SendWave(1, "CQ", "", 5);
            events.MessageComplete -= twice;
            sb.SendWave(1, "CQ", "", 6);

            // Handlers fire in the order they were added.
            Assert.Equal(new[] { "once 5", "twice 5", "once 6" }, got);
        }

        [Fact]
        public void LastRemoveReleasesTheConnectionPointAndTheNextAddLooksItUpAgain()
        {
            var got = new List<string>();
            var container = new Container();
            var events = new IWlsbNotify_EventProvider(container);
            IWlsbNotify_MicRecordingStartedEventHandler started = () => got.Add("started");
            IWlsbNotify_MicRecordingStoppedEventHandler stopped = () => got.Add("stopped");
            events.MicRecordingStarted += started;
            events.MicRecordingStopped += stopped;
            // Removing one of two handlers keeps the connection point, so StartMicRecord reaches
            // no handler while FinishMicRecord still does.
            events.MicRecordingStarted -= started;
            container.Board.StartMicRecord(1);
            container.Board.FinishMicRecord(1);
            Assert.False(Released(container.Lookups[0]));

            events.MicRecordingStopped -= stopped;
            // Removing the last handler releases the connection point that was looked up.
            Assert.True(Released(container.Lookups[0]));
            events.MicRecordingStarted += started;
            container.Board.StartMicRecord(1);

            // The next add looks the connection point up again rather than reusing the released
            // one.
            Assert.Equal(2, container.Lookups.Count);
            Assert.Equal(new[] { "stopped", "started" }, got);
        }

        [Fact]
        public void DisposeUnadvisesEverySinkAndReleasesTheConnectionPoint()
        {
            var got = new List<string>();
            var container = new Container();
            var events = new AudioControlSiteEvents_EventProvider(container);
            events.LoginComplete += () => got.Add("login");
            events.FailureMessage += text => got.Add(text);
            // After Dispose, neither connection attempt reaches a handler, and the connection
            // point has been released.
            events.Dispose();
            container.Board.Connect("localhost", 1, "pw", "");
            container.Board.Connect("localhost", 1, "pw", "");

            Assert.Empty(got);
            Assert.True(Released(container.Lookups[0]));
        }
    }
}
