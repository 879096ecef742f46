// Stand-in for the video host's COM interop assembly Lnl.Video.Api.Interop: the host
// program can't be had, so this holds only the types that ObbeFen uses, with no logic.
namespace Lnl.Video.Api.Interop
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public interface IIVOC_CamConfig
    {
        void SetConnectionInfo(string ip, string userName, string password, string path, uint port);
        string GetCameraCapabilities();
        string GetCameraConfigCapabilities();
        string GetCameraFirmwareVersion();
        string GetChannelParams();
        string GetDefaultEventConfig(int procId);
        void ClearCameraConfig();
        void SetDiagnosticMode(int bOn);
        string GetLastErrorInfo(int level);
        void IsConnObjectSupported();
        void AddCameraEvent(string xmlConfig, int processorId, int conditionId);
        void SetChannelConfig(string xmlConfig);
        void SendCameraConfig(int lWidth, int lHeight, int rotation);
        IVAlarmDataTranslator GetIVAlarmTranslator();
    }

    [ComVisible(true)]
    public interface IVAlarmDataTranslator
    {
    }

    [ComVisible(true)]
    public class IVAlarmDataTranslatorClass : IVAlarmDataTranslator
    {
    }
}
