/*
 * Round-trips a dynamicresults score through XmlSerializer and checks the shape of the XML. The
 * operating class goes out as a class element with attributes. Each breakdown entry becomes its
 * own element, with band, mode and type as attributes and the count as text. Reading the XML back
 * must restore the fields checked below.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using UDP;
using Xunit;

namespace BackEnd.Tests
{
    public class ScoreXmlTests
    {
        [Fact]
        public void ScoreWithClassAndBreakdownSerialisesToTheScoreXmlAndReadsBack()
        {
            var results = new dynamicresults
            {
                contest = "TEST",
                call = "K1ABC",
                score = 1512,
                OperatingClassInfo = new dynamicresultsClass_ { ops = "SINGLE-OP", mode = "CW" },
                breakdown = new dynamicresultsBreakdown
                {
                    qso = new[] { new dynamicresultsBreakdownQso { band = "20", mode = "CW", Value = 30 }, new dynamicresultsBreakdownQso { band = "40", mode = "CW", Value = 12 } },
                    point = new[] { new dynamicresultsBreakdownPoint { band = "total", mode = "ALL", Value = 126 } },
                    mult = new[] { new dynamicresultsBreakdownMult { band = "total", mode = "ALL", type = "prefix", Value = 12 } },
                },
            };
            var serializer = new XmlSerializer(typeof(dynamicresults));
            var writer = new StringWriter();
            serializer.Serialize(writer, results);

            XElement root = XDocument.Parse(writer.ToString()).Root;
            Assert.Equal("dynamicresults", root.Name.LocalName);
            Assert.Equal("1512", (string)root.Element("score"));
            // OperatingClassInfo is written under the element name class, not under its property
            // name.
            Assert.Equal("SINGLE-OP", (string)root.Element("class").Attribute("ops"));
            XElement breakdown = root.Element("breakdown");
            // Children appear grouped in the order qso, point, mult, with one element per array
            // item.
            Assert.Equal(new[] { "qso", "qso", "point", "mult" }, breakdown.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("<qso band=\"20\" mode=\"CW\">30</qso>", breakdown.Elements("qso").First().ToString());
            Assert.Equal("<point band=\"total\" mode=\"ALL\">126</point>", breakdown.Element("point").ToString());
            Assert.Equal("<mult band=\"total\" mode=\"ALL\" type=\"prefix\">12</mult>", breakdown.Element("mult").ToString());

            // Deserialising the same text checks that the mapping works in both directions.
            var back = (dynamicresults)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal("K1ABC", back.call);
            // Score reads back as an unsigned value.
            Assert.Equal(1512u, back.score);
            Assert.Equal("CW", back.OperatingClassInfo.mode);
            Assert.Equal(new[] { "20 CW 30", "40 CW 12" }, back.breakdown.qso.Select(q => q.band + " " + q.mode + " " + q.Value));
            Assert.Equal("total ALL 126", back.breakdown.point.Single().band + " " + back.breakdown.point[0].mode + " " + back.breakdown.point[0].Value);
            Assert.Equal("total ALL prefix 12", back.breakdown.mult.Single().band + " " + back.breakdown.mult[0].mode + " " + back.breakdown.mult[0].type + " " + back.breakdown.mult[0].Value);
        }
    }
}
