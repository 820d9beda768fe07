using System;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region ExploreConfig Site/Control Enum Definition
 #endregion
}
