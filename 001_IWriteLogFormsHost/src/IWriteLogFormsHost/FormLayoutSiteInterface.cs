using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region FormLayout Site/Control Enum Definition
 #endregion
}
