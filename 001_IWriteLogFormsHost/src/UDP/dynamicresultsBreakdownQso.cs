using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace UDP
{
	[Serializable]
	[GeneratedCode("xsd", "4.6.1055.0")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	[DebuggerStepThrough]
	public class dynamicresultsBreakdownQso
	{
		private string bandField;

		private string modeField;

		private uint valueField;

		[XmlAttribute]
		public string band
		{
			get
			{
				return bandField;
			}
			set
			{
				bandField = value;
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

		[XmlText]
		public uint Value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}
	}
}
