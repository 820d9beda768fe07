using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace UDP
{
	[Serializable]
	[GeneratedCode("xsd", "4.6.1055.0")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	[DebuggerStepThrough]
	public class dynamicresultsClass_
	{
		private string opsField;

		private string modeField;

		private string powerField;

		private string bandsField;

		private string transmitterField;

		private string assistedField;

		[XmlAttribute]
		public string ops
		{
			get
			{
				return opsField;
			}
			set
			{
				opsField = value;
			}
		}

		[XmlAttribute]
		public string mode
		{
			get
			{
				return modeField;
			}
			set
			{
				modeField = value;
			}
		}

		[XmlAttribute]
		public string power
		{
			get
			{
				return powerField;
			}
			set
			{
				powerField = value;
			}
		}

		[XmlAttribute]
		public string bands
		{
			get
			{
				return bandsField;
			}
			set
			{
				bandsField = value;
			}
		}

		[XmlAttribute]
		public string transmitter
		{
			get
			{
				return transmitterField;
			}
			set
			{
				transmitterField = value;
			}
		}

		[XmlAttribute]
		public string assisted
		{
			get
			{
				return assistedField;
			}
			set
			{
				assistedField = value;
			}
		}
	}
}
