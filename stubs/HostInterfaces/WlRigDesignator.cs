// Stand-in for the logging program's rig designators: which rig, front panel or channel a frame on the control site's socket is for.
namespace WlRigDesignator
{
    public enum RigDesignator
    {
        Communications1 = 1,
        Communications2 = 2,
        FrontPanel1 = 0x81,
    }
}
