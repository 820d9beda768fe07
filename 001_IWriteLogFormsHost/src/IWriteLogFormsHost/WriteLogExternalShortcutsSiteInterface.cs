using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogExternalShortcuts Site/Control Enum Definition
 #endregion
}
