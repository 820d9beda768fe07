using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region ReceiveText Site/Control Enum Definition
 #endregion
}
