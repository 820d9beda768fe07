using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region FormRateGraphOptions Site/Control Enum Definition
 #endregion
}
