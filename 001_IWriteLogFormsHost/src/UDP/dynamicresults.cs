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
	[GeneratedCode("xsd", "4.6.1055.0")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	[DebuggerStepThrough]
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class dynamicresults
	{
		private string softField;

		private string versionField;

		private string contestField;

		private string callField;

		private string clubField;

		private uint scoreField;

		private string timestampField;

		private dynamicresultsClass_ class_Field;

		private dynamicresultsBreakdown breakdownField;

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string soft
		{
			get
			{
				return softField;
			}
			set
			{
				softField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string version
		{
			get
			{
				return versionField;
			}
			set
			{
				versionField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string contest
		{
			get
			{
				return contestField;
			}
			set
			{
				contestField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string call
		{
			get
			{
				return callField;
			}
			set
			{
				callField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string club
		{
			get
			{
				return clubField;
			}
			set
			{
				clubField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public uint score
		{
			get
			{
				return scoreField;
			}
			set
			{
				scoreField = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string timestamp
		{
			get
			{
				return timestampField;
			}
			set
			{
				timestampField = value;
			}
		}

		[XmlElement("class")]
		public dynamicresultsClass_ OperatingClassInfo
		{
			get
			{
				return class_Field;
			}
			set
			{
				class_Field = value;
			}
		}

		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public dynamicresultsBreakdown breakdown
		{
			get
			{
				return breakdownField;
			}
			set
			{
				breakdownField = value;
			}
		}
	}
}
