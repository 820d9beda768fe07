using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region MFCMIFC80 Site/Control Enum Definition
 #endregion
}
