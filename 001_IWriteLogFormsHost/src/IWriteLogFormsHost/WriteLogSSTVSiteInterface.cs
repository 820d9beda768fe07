using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogSSTV Site/Control Enum Definition
 #endregion
}
