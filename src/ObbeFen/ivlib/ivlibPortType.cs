using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;

namespace ObbeFen.ivlib
{
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [ServiceContract(Namespace = "urn:ivlib", ConfigurationName = "ivlib.ivlibPortType")]
    public interface ivlibPortType
    {
        [OperationContract(Action = "", ReplyAction = "*")]
        GetLibraryCapabilitiesResponse GetLibraryCapabilities(GetLibraryCapabilitiesRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        GetDeviceCapabilitiesResponse GetDeviceCapabilities(GetDeviceCapabilitiesRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        InitializeEngineResponse InitializeEngine(InitializeEngineRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        TerminateEngineResponse TerminateEngine(TerminateEngineRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        GetEngineConfigurationResponse GetEngineConfiguration(GetEngineConfigurationRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        TerminateEngineResponse ChangeEngineConfiguration(ChangeEngineConfigurationRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        TerminateEngineResponse KillAllEngines(KillAllEnginesRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        TerminateEngineResponse SetDiagnosticsMode(SetDiagnosticsModeRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        GetXSLTResponse GetXSLT(GetXSLTRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        GetAllConfiguredEnginesResponse GetAllConfiguredEngines(GetAllConfiguredEnginesRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        GetFirmwareRevisionResponse GetFirmwareRevision(GetFirmwareRevisionRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        GetLastErrorResponse GetLastError(GetLastErrorRequest request);

        [OperationContract(Action = "", ReplyAction = "*")]
        GetSystemLogResponse GetSystemLog(GetSystemLogRequest request);
    }
}
