using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogAdif Site/Control Enum Definition
 #endregion
}
