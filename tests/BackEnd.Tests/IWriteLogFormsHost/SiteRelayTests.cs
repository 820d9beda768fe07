/*
 * Checks the event sites of the forms host. Each sink method forwards its arguments to the
 * matching .NET event, and ref and pointer results pass back from the handlers. Each Process
 * method raises only its own event. The first test finds the site classes by reflection and hooks
 * every eligible event with a compiled recorder, so new sites or events are picked up without
 * edits here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using IWriteLogFormsHost;
using Xunit;

namespace BackEnd.Tests
{
    public class SiteRelayTests
    {
        [Fact]
        public void EachProcessMethodRaisesOnlyItsOwnEventOnEverySite()
        {
            // Site classes are found by their name suffix in the assembly that defines
            // IExploreConfigSite.
            var sites = typeof(IExploreConfigSite).Assembly.GetTypes().Where(t => t.Name.EndsWith("SiteClass")).ToList();
            Assert.Equal(15, sites.Count);
            int checkedEvents = 0;
            foreach (Type type in sites)
            {
                object site = Activator.CreateInstance(type);
                var raised = new List<string>();
                // Events with pointer parameters are left out, because expression trees reject
                // pointer types.
                var events = type.GetEvents().Where(e => !e.EventHandlerType.GetMethod("Invoke").GetParameters().Any(p => p.ParameterType.IsPointer)).ToList();
                foreach (EventInfo e in events)
                {
                    var parameters = e.EventHandlerType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                    Action<string> record = raised.Add;
                    // The handler ignores its arguments and records "Type.Event", so one recorder
                    // serves every delegate signature.
                    var body = Expression.Invoke(Expression.Constant(record), Expression.Constant(type.Name + "." + e.Name));
                    e.AddEventHandler(site, Expression.Lambda(e.EventHandlerType, body, parameters).Compile());
                }
                foreach (EventInfo e in events)
                {
                    // Process methods are named Process + event name + s, as in
                    // ProcessOnQSOEvents.
                    MethodInfo process = type.GetMethod("Process" + e.Name + "s");
                    raised.Clear();
                    // By-ref parameters get a default instance of their element type and all
                    // others get null, which reflection turns into the default for value types.
                    process.Invoke(site, process.GetParameters().Select(p => p.ParameterType.IsByRef ? Activator.CreateInstance(p.ParameterType.GetElementType()) : null).ToArray());
                    // Exactly one entry shows that the method raised its own event once and no
                    // other.
                    Assert.Equal(new[] { type.Name + "." + e.Name }, raised);
                    checkedEvents++;
                }
            }
            // The fifteen sites expose 32 such events between them.
            Assert.Equal(32, checkedEvents);
        }

        [Fact]
        public void ForwardingSinksPassTheirArgumentsToTheHandlers()
        {
            var got = new List<string>();
            var linkage = new WriteLogEventLinkageSiteClass();
            linkage.OnTXStateChangedEvent += s => got.Add("TX " + s);
            linkage.OnCWTouchESMEvent += () => got.Add("ESM");
            linkage.OnBandMapClickQSYEvent += (f, m) => got.Add("QSY " + f + " " + m);
            linkage.OnFrequencyChangedEvent += f => got.Add("Freq " + f);
            linkage.OnModeChangedEvent += m => got.Add("Mode " + (m ?? "null"));
            IWriteLogEventLinkageSiteNotifyEvents linkageSink = linkage;
            linkageSink.OnTXStateChanged(true);
            linkageSink.OnCWTouchESM();
            linkageSink.OnBandMapClickQSY(7012.5, "CW");
            linkageSink.OnFrequencyChanged(14025.25);
            // A null mode reaches the handler as null.
            linkageSink.OnModeChanged(null);

            var packet = new WriteLogPacketSiteClass();
            packet.OnBSMGPSPacketEvent += (la, lo, al) => got.Add("GPS " + la + " " + lo + " " + al);
            packet.OnPacketX25LogEvent += (f, t, x, ft) => got.Add("X25 " + f + " " + t + " " + x + " " + ft);
            packet.OnPacketSpotReceivedEvent += (c, cm, f, la, lo, m, b, d) => got.Add("Spot " + c + " " + cm + " " + f + " " + la + " " + lo + " " + m + " " + b + " " + d);
            packet.OnPacketMessageLogEvent += (f, t, x, ft) => got.Add("Msg " + f + " " + t + " " + x + " " + ft);
            packet.OnPacketSpotLogEvent += (c, cm, f, la, lo, d) => got.Add("SpotLog " + c + " " + cm + " " + f + " " + la + " " + lo + " " + d);
            IWriteLogPacketSiteNotifyEvents packetSink = packet;
            packetSink.OnBSMGPSPacket(41.5, -72.25, "120m");
            packetSink.OnPacketX25Log("K1ABC", "W1AW", "hello", 2);
            packetSink.OnPacketSpotReceived("DL1XX", "cq", 14010.5, 50.5, 8.25, "CW", "20", "1200Z");
            packetSink.OnPacketMessageLog("N0CALL", "ALL", "test", 3);
            packetSink.OnPacketSpotLog("JA1YY", "up 1", 21020, 35.5, 139.5, "1300Z");

            var shortcuts = new WriteLogExternalShortcutsSiteClass();
            shortcuts.OnShortcutEvent += i => got.Add("Shortcut " + i);
            ((IWriteLogExternalShortcutsSiteNotifyEvents)shortcuts).OnShortcut(-4);

            var text = new ReceiveTextSiteClass();
            text.OnQSOEvent += (int n, ref bool done) => got.Add("QSO " + n);
            text.OnSectionEntryEvent += (string c, string s, ref bool done) => got.Add("Section " + c + " " + s);
            IReceiveTextSiteNotifyEvents textSink = text;
            bool processed = false;
            textSink.OnQSO(42, ref processed);
            textSink.OnSectionEntry("VE3ZZ", "ON", ref processed);

            Assert.Equal(new[]
            {
                "TX True", "ESM", "QSY 7012.5 CW", "Freq 14025.25", "Mode null",
                "GPS 41.5 -72.25 120m", "X25 K1ABC W1AW hello 2", "Spot DL1XX cq 14010.5 50.5 8.25 CW 20 1200Z",
                "Msg N0CALL ALL test 3", "SpotLog JA1YY up 1 21020 35.5 139.5 1300Z",
                "Shortcut -4", "QSO 42", "Section VE3ZZ ON",
            }, got);
        }

        [Fact]
        public unsafe void QueryFormClosedNormalisesTheCancelFlagToZeroOrOne()
        {
            var text = new ReceiveTextSiteClass();
            IReceiveTextSiteNotifyEvents sink = text;
            int flag = 5;
            // With no handler, the flag of 5 still comes back as 1, so any nonzero value is turned
            // into 1.
            sink.OnQueryFormClosed(1, &flag);
            Assert.Equal(1, flag);

            var seen = new List<string>();
            text.OnQueryFormClosedEvent += (reason, cancel) => { seen.Add(reason + ":" + *cancel); *cancel = 7; };
            flag = 0;
            // The handler sees the input 0, and its 7 is turned into 1 on the way out.
            sink.OnQueryFormClosed(2, &flag);
            Assert.Equal(1, flag);

            text.OnQueryFormClosedEvent += (reason, cancel) => { seen.Add(reason + ":" + *cancel); *cancel = 0; };
            flag = 9;
            // Handlers share one flag. The input 9 reaches the first handler as 1, the second sees
            // the first's 7, and the second's 0 is what comes back.
            sink.OnQueryFormClosed(3, &flag);
            Assert.Equal(0, flag);
            Assert.Equal(new[] { "2:0", "3:1", "3:7" }, seen);
        }

        [Fact]
        public void RefResultsComeBackFromTheHandlers()
        {
            var text = new ReceiveTextSiteClass();
            IReceiveTextSiteNotifyEvents sink = text;
            bool processed = true;
            // Without handlers, a ref result keeps the value the caller passed in.
            sink.OnQSO(1, ref processed);
            Assert.True(processed);
            bool cancel = true;
            text.ProcessOnQueryFormClosedEvents(0, ref cancel);
            Assert.True(cancel);

            var seen = new List<bool>();
            // Both handlers see the same ref value, so the second observes what the first wrote.
            text.OnQSOEvent += (int n, ref bool done) => { seen.Add(done); done = n > 10; };
            text.OnQSOEvent += (int n, ref bool done) => seen.Add(done);
            text.OnSectionEntryEvent += (string c, string s, ref bool done) => done = s == "ON";
            processed = false;
            sink.OnQSO(42, ref processed);
            Assert.True(processed);
            // With processed true from the last call, the first handler sees true and writes false
            // because 3 is not over 10. The second handler then sees false.
            sink.OnQSO(3, ref processed);
            Assert.False(processed);
            sink.OnSectionEntry("VE3ZZ", "ON", ref processed);
            Assert.True(processed);
            Assert.Equal(new[] { false, true, true, false }, seen);
        }
    }
}
