// Stand-in for the logging program's published rig types that the control site implements or hands back.
using System.Runtime.InteropServices;

namespace WriteLogRigTypes
{
    // A COM-imported class here, not an interface: Mono wraps a native rig pointer only as a class.
    [ComImport, Guid("3d0b8a52-6f1e-4c7a-9b25-8e4f17c2a6d9")]
    public class IWlRig
    {
    }

    public interface IRigManager3 : IWlControlSite.ISetupRigManager
    {
        int get_Count();
        string get_Label(int Index);
        IWlRig GetRigObject(int Index);
        int get_Baud(int Index);
        int get_PortBits(int Index);
        short get_MultiRigMaxCount(int Index);
    }
}
