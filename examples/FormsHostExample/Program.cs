/*
 * Runs the host side of the forms host library in a fixed order, with Loaded first and Unload
 * last. Main takes a call sign from the first argument and exercises each site class's events in
 * both directions. It then builds a score document and checks it through an XmlSerializer round
 * trip. The same dynamicresults object goes to SubmitScore as XML text and to Broadcast as the
 * object itself. NativeHost.Charts runs on a separate single-threaded apartment thread, and Main
 * waits for it before unloading.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using IWriteLogFormsHost;
using UDP;

namespace FormsHostExample
{
    /// <summary>
    /// Does the host's part for the forms host library: one method per feature, each printing what it
    /// sent and what came back.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // The call sign goes into the score document and to Shortcuts; only the first argument
            // is read.
            string call = args.Length > 0 ? args[0] : "W1AW";
            NativeHost.Loaded();
            SiteEvents();
            // The object returned is the one built in ScoreXml, not the copy it reads back.
            dynamicresults results = ScoreXml(call);
            // SubmitScore takes text, so the object is serialized again here with a fresh
            // XmlSerializer.
            NativeHost.SubmitScore(Serialize(results));
            NativeHost.Broadcast(results);
            NativeHost.ContestState();
            NativeHost.Shortcuts(call);
            NativeHost.ControlSiteSlots();
            NativeHost.Profile();
            // The apartment state has to be set before Start, because it cannot be changed once
            // the thread runs, and Join holds Unload back until Charts returns.
            var charts = new Thread(NativeHost.Charts);
            charts.SetApartmentState(ApartmentState.STA);
            charts.Start();
            charts.Join();
            NativeHost.Unload();
        }

        static string Serialize(dynamicresults results)
        {
            // StringWriter reports UTF-16 as its encoding, so the XML declaration in the returned
            // text names utf-16.
            var xml = new StringWriter();
            new XmlSerializer(typeof(dynamicresults)).Serialize(xml, results);
            return xml.ToString();
        }

        /// <summary>
        /// The host raises events through the COM sinks and a form's handlers receive them; a form
        /// raises events through the multicaster and the host, subscribed to the site, receives them.
        /// </summary>
        static unsafe void SiteEvents()
        {
            // One site object plays both roles: handlers attached through the form-side interface
            // are on the same instance the host then calls through the notify interface.
            var linkage = new WriteLogEventLinkageSiteClass();
            IWriteLogEventLinkageSite form = linkage;
            form.OnFrequencyChangedEvent += f => Console.WriteLine("form received frequency {0}", f);
            form.OnBandMapClickQSYEvent += (f, m) => Console.WriteLine("form received band map QSY {0} {1}", f, m);
            IWriteLogEventLinkageSiteNotifyEvents host = linkage;
            Console.WriteLine("host raises OnFrequencyChanged(14025.5)");
            host.OnFrequencyChanged(14025.5);
            Console.WriteLine("host raises OnBandMapClickQSY(7012.3, CW)");
            host.OnBandMapClickQSY(7012.3, "CW");

            var shortcuts = new WriteLogExternalShortcutsSiteClass();
            shortcuts.OnShortcutEvent += i => Console.WriteLine("form received shortcut {0}", i);
            Console.WriteLine("host raises OnShortcut(2)");
            ((IWriteLogExternalShortcutsSiteNotifyEvents)shortcuts).OnShortcut(2);

            var text = new ReceiveTextSiteClass();
            // The host passes a pointer to its own int; the handler writes 5 through it, so the
            // host sees the cancel request once the call returns.
            text.OnQueryFormClosedEvent += (reason, cancel) => { Console.WriteLine("form received close query, reason {0}: cancels", reason); *cancel = 5; };
            text.OnQSOEvent += (int n, ref bool processed) => { Console.WriteLine("form received QSO {0}: processes it", n); processed = true; };
            IReceiveTextSiteNotifyEvents textHost = text;
            // This is a local on the stack, so taking its address needs no fixed statement.
            int cancelFlag = 0;
            Console.WriteLine("host raises OnQueryFormClosed(3, 0)");
            textHost.OnQueryFormClosed(3, &cancelFlag);
            Console.WriteLine("host got cancel flag {0}", cancelFlag);
            bool done = false;
            Console.WriteLine("host raises OnQSO(42, false)");
            // The ref parameter lets the handler's assignment reach done.
            textHost.OnQSO(42, ref done);
            Console.WriteLine("host got processed {0}", done);

            // Here the direction is reversed: the host subscribes, and ProcessOnOKEvents is how
            // the form raises OK to its subscribers.
            IExploreConfigSite config = new ExploreConfigSiteClass();
            config.OnOKEvent += () => Console.WriteLine("host received ExploreConfig OK");
            Console.WriteLine("form raises ExploreConfig OK");
            config.ProcessOnOKEvents();
        }

        /// <summary>
        /// Builds the score XML with its class and breakdown, prints it and reads it back.
        /// </summary>
        static dynamicresults ScoreXml(string call)
        {
            // The figures agree with each other: 30 + 12 = 42 QSOs at 3 points each give 126
            // points, and 126 points × 12 prefix multipliers give the score of 1512.
            var results = new dynamicresults
            {
                soft = "FormsHostExample",
                version = "1.0",
                contest = "TEST",
                call = call,
                score = 1512,
                timestamp = "2024-11-23 14:05:00",
                OperatingClassInfo = new dynamicresultsClass_ { ops = "SINGLE-OP", mode = "CW", power = "LOW", bands = "ALL", transmitter = "ONE", assisted = "NON-ASSISTED" },
                breakdown = new dynamicresultsBreakdown
                {
                    qso = new[] { new dynamicresultsBreakdownQso { band = "20", mode = "CW", Value = 30 }, new dynamicresultsBreakdownQso { band = "40", mode = "CW", Value = 12 } },
                    point = new[] { new dynamicresultsBreakdownPoint { band = "total", mode = "ALL", Value = 126 } },
                    mult = new[] { new dynamicresultsBreakdownMult { band = "total", mode = "ALL", type = "prefix", Value = 12 } },
                },
            };
            var serializer = new XmlSerializer(typeof(dynamicresults));
            var xml = new StringWriter();
            serializer.Serialize(xml, results);
            Console.WriteLine(xml);
            // Deserializing the printed text with the same serializer checks that the attributes
            // and arrays survive the trip.
            var back = (dynamicresults)serializer.Deserialize(new StringReader(xml.ToString()));
            // With the default call this prints W1AW, score 1512, 2 qso entries, and first 30 on
            // 20 m.
            Console.WriteLine("read back: {0} score {1}, {2} qso entries, first {3} on {4} m", back.call, back.score, back.breakdown.qso.Length, back.breakdown.qso[0].Value, back.breakdown.qso[0].band);
            return results;
        }
    }
}
