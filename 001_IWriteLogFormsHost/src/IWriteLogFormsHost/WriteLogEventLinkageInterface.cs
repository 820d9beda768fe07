using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogEventLinkage Site/Control Enum Definition
 #endregion
}
