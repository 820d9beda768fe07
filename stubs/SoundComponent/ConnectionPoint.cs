// Stand-in for a connection point of the sound component: the sinks advised on one source interface.
namespace SoundComponent
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ComImport, Guid("AE0BC0F2-6BAE-4466-9BB2-3C1C66731CA5")]
    internal class ConnectionPointClass
    {
    }

    internal sealed class ConnectionPoint : IConnectionPoint
    {
        internal const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private readonly Guid iid;
        private readonly IConnectionPointContainer container;
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int lastCookie;

        internal ConnectionPoint(Guid iid, IConnectionPointContainer container)
        {
            this.iid = iid;
            this.container = container;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = iid;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = container;
        }

        /// <summary>
        /// In this stub, any object is stored as a sink. A COM connection point instead queries the
        /// sink for its source interface and refuses a sink without it with
        /// CONNECT_E_CANNOTCONNECT.
        /// </summary>
        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (sinks)
            {
                pdwCookie = ++lastCookie;
                sinks.Add(pdwCookie, pUnkSink);
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (sinks)
            {
                if (!sinks.Remove(dwCookie))
                {
                    throw new COMException("No sink is advised with this cookie.", CONNECT_E_NOCONNECTION);
                }
            }
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calls every advised sink through its source interface T.
        /// </summary>
        internal void Notify<T>(Action<T> call)
        {
            object[] current;
            lock (sinks)
            {
                current = sinks.Values.ToArray();
            }

            foreach (T sink in current)
            {
                call(sink);
            }
        }
    }
}
