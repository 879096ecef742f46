#pragma warning disable 1591

namespace ObbeFen.ivlib {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLibraryCapabilitiesResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetLibraryCapabilitiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string capabilities;
        
        public GetLibraryCapabilitiesResponse() {
        }
        
        public GetLibraryCapabilitiesResponse(string capabilities) {
            this.capabilities = capabilities;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceCapabilitiesResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetDeviceCapabilitiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string capabilities;
        
        public GetDeviceCapabilitiesResponse() {
        }
        
        public GetDeviceCapabilitiesResponse(string capabilities) {
            this.capabilities = capabilities;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InitializeEngine", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class InitializeEngineRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string InitializationXML;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string ImageSourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string OutputDestId;
        
        public InitializeEngineRequest() {
        }
        
        public InitializeEngineRequest(string InitializationXML, string ImageSourceId, string OutputDestId) {
            this.InitializationXML = InitializationXML;
            this.ImageSourceId = ImageSourceId;
            this.OutputDestId = OutputDestId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InitializeEngineResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class InitializeEngineResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string engineId;
        
        public InitializeEngineResponse() {
        }
        
        public InitializeEngineResponse(string engineId) {
            this.engineId = engineId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TerminateEngine", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class TerminateEngineRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string engineId;
        
        public TerminateEngineRequest() {
        }
        
        public TerminateEngineRequest(string engineId) {
            this.engineId = engineId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEngineConfiguration", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetEngineConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string engineId;
        
        public GetEngineConfigurationRequest() {
        }
        
        public GetEngineConfigurationRequest(string engineId) {
            this.engineId = engineId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEngineConfigurationResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetEngineConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string configuration;
        
        public GetEngineConfigurationResponse() {
        }
        
        public GetEngineConfigurationResponse(string configuration) {
            this.configuration = configuration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ChangeEngineConfiguration", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class ChangeEngineConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string engineId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string configuration;
        
        public ChangeEngineConfigurationRequest() {
        }
        
        public ChangeEngineConfigurationRequest(string engineId, string configuration) {
            this.engineId = engineId;
            this.configuration = configuration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDiagnosticsMode", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class SetDiagnosticsModeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string engineId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public int Enable;
        
        public SetDiagnosticsModeRequest() {
        }
        
        public SetDiagnosticsModeRequest(string engineId, int Enable) {
            this.engineId = engineId;
            this.Enable = Enable;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetXSLT", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetXSLTRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int XSLTType;
        
        public GetXSLTRequest() {
        }
        
        public GetXSLTRequest(int XSLTType) {
            this.XSLTType = XSLTType;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetXSLTResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetXSLTResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string XSLT;
        
        public GetXSLTResponse() {
        }
        
        public GetXSLTResponse(string XSLT) {
            this.XSLT = XSLT;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllConfiguredEnginesResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetAllConfiguredEnginesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string configuredengines;
        
        public GetAllConfiguredEnginesResponse() {
        }
        
        public GetAllConfiguredEnginesResponse(string configuredengines) {
            this.configuredengines = configuredengines;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFirmwareRevisionResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetFirmwareRevisionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string firmwarerevision;
        
        public GetFirmwareRevisionResponse() {
        }
        
        public GetFirmwareRevisionResponse(string firmwarerevision) {
            this.firmwarerevision = firmwarerevision;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLastErrorResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetLastErrorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string lastError;
        
        public GetLastErrorResponse() {
        }
        
        public GetLastErrorResponse(string lastError) {
            this.lastError = lastError;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemLogResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetSystemLogResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string systemlog;
        
        public GetSystemLogResponse() {
        }
        
        public GetSystemLogResponse(string systemlog) {
            this.systemlog = systemlog;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLibraryCapabilities", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetLibraryCapabilitiesRequest {
        
        public GetLibraryCapabilitiesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceCapabilities", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetDeviceCapabilitiesRequest {
        
        public GetDeviceCapabilitiesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TerminateEngineResponse", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class TerminateEngineResponse {
        
        public TerminateEngineResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="KillAllEngines", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class KillAllEnginesRequest {
        
        public KillAllEnginesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllConfiguredEngines", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetAllConfiguredEnginesRequest {
        
        public GetAllConfiguredEnginesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFirmwareRevision", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetFirmwareRevisionRequest {
        
        public GetFirmwareRevisionRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLastError", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetLastErrorRequest {
        
        public GetLastErrorRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemLog", WrapperNamespace="urn:ivlib", IsWrapped=true)]
    public class GetSystemLogRequest {
        
        public GetSystemLogRequest() {
        }
    }
}

#pragma warning restore 1591
