// Stand-in for the logging program's control-site rig callbacks, which a control-site rig calls back into.
namespace ControlSiteRig
{
    public interface IControlsiteCallbacks
    {
        string GetName();
        bool SendRpcBuf(byte[] buf);
        void SetMono(int ifMono);
    }
}
