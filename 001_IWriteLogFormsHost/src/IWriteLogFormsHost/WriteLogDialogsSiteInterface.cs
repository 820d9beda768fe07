using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogDialogs Site/Control Enum Definition
 #endregion
}
