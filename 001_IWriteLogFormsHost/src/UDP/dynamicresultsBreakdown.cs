using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace UDP
{
	[Serializable]
	[DebuggerStepThrough]
	[GeneratedCode("xsd", "4.6.1055.0")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	public class dynamicresultsBreakdown
	{
		private dynamicresultsBreakdownQso[] qsoField;

		private dynamicresultsBreakdownPoint[] pointField;

		private dynamicresultsBreakdownMult[] multField;

		[XmlElement("qso", Form = XmlSchemaForm.Unqualified)]
		public dynamicresultsBreakdownQso[] qso
		{
			get
			{
				return qsoField;
			}
			set
			{
				qsoField = value;
			}
		}

		[XmlElement("point", Form = XmlSchemaForm.Unqualified)]
		public dynamicresultsBreakdownPoint[] point
		{
			get
			{
				return pointField;
			}
			set
			{
				pointField = value;
			}
		}

		[XmlElement("mult", Form = XmlSchemaForm.Unqualified)]
		public dynamicresultsBreakdownMult[] mult
		{
			get
			{
				return multField;
			}
			set
			{
				multField = value;
			}
		}
	}
}
