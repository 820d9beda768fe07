using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region TestCOMServer Site/Control Enum Definition
 #endregion
}
