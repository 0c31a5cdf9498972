// The parts of the C4 server's svcutil output that Reference.cs lacks: the wire enums RaldezaSchemaType and
// DatabaseType, and the service contract with the message contracts of its Execute operation. Written in the
// same style from the data contracts and from what the client wrapper (C4SoapClient) sends.
namespace C4Service {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RaldezaSchemaType", Namespace="http://coreservice.example")]
    internal enum RaldezaSchemaType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Core = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hbys = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inpatient = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Logger = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseType", Namespace="http://coreservice.example")]
    internal enum DatabaseType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Oracle = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Postgre = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MsSql = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://coreservice.example", ConfigurationName="C4Service.IC4Servis")]
    internal interface IC4Servis {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://coreservice.example/IC4Servis/TestService", ReplyAction="http://coreservice.example/IC4Servis/TestServiceResponse")]
        System.Threading.Tasks.Task<TestServiceResponse> TestServiceAsync(TestServiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://coreservice.example/IC4Servis/Execute", ReplyAction="http://coreservice.example/IC4Servis/ExecuteResponse")]
        System.Threading.Tasks.Task<ExecuteResponse> ExecuteAsync(ExecuteRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    internal interface IC4ServisChannel : IC4Servis, System.ServiceModel.IClientChannel {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Execute", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class ExecuteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public C4BaseGiris giris;
        
        public ExecuteRequest() {
        }
        
        public ExecuteRequest(C4BaseGiris giris) {
            this.giris = giris;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExecuteResponse", WrapperNamespace="http://coreservice.example", IsWrapped=true)]
    internal class ExecuteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://coreservice.example", Order=0)]
        public C4BaseCevap ExecuteResult;
        
        public ExecuteResponse() {
        }
        
        public ExecuteResponse(C4BaseCevap ExecuteResult) {
            this.ExecuteResult = ExecuteResult;
        }
    }
}
