using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace ObbeFen.ivlib
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    public class ivlibPortTypeClient : ClientBase<ivlibPortType>, ivlibPortType
    {
        public ivlibPortTypeClient()
        {
        }

        public ivlibPortTypeClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public ivlibPortTypeClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ivlibPortTypeClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ivlibPortTypeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public GetLibraryCapabilitiesResponse GetLibraryCapabilities(GetLibraryCapabilitiesRequest request)
        {
            return base.Channel.GetLibraryCapabilities(request);
        }

        public GetDeviceCapabilitiesResponse GetDeviceCapabilities(GetDeviceCapabilitiesRequest request)
        {
            return base.Channel.GetDeviceCapabilities(request);
        }

        public InitializeEngineResponse InitializeEngine(InitializeEngineRequest request)
        {
            return base.Channel.InitializeEngine(request);
        }

        public TerminateEngineResponse TerminateEngine(TerminateEngineRequest request)
        {
            return base.Channel.TerminateEngine(request);
        }

        public GetEngineConfigurationResponse GetEngineConfiguration(GetEngineConfigurationRequest request)
        {
            return base.Channel.GetEngineConfiguration(request);
        }

        public TerminateEngineResponse ChangeEngineConfiguration(ChangeEngineConfigurationRequest request)
        {
            return base.Channel.ChangeEngineConfiguration(request);
        }

        public TerminateEngineResponse KillAllEngines(KillAllEnginesRequest request)
        {
            return base.Channel.KillAllEngines(request);
        }

        public TerminateEngineResponse SetDiagnosticsMode(SetDiagnosticsModeRequest request)
        {
            return base.Channel.SetDiagnosticsMode(request);
        }

        public GetXSLTResponse GetXSLT(GetXSLTRequest request)
        {
            return base.Channel.GetXSLT(request);
        }

        public GetAllConfiguredEnginesResponse GetAllConfiguredEngines(GetAllConfiguredEnginesRequest request)
        {
            return base.Channel.GetAllConfiguredEngines(request);
        }

        public GetFirmwareRevisionResponse GetFirmwareRevision(GetFirmwareRevisionRequest request)
        {
            return base.Channel.GetFirmwareRevision(request);
        }

        public GetLastErrorResponse GetLastError(GetLastErrorRequest request)
        {
            return base.Channel.GetLastError(request);
        }

        public GetSystemLogResponse GetSystemLog(GetSystemLogRequest request)
        {
            return base.Channel.GetSystemLog(request);
        }
    }
}
