namespace LicenseActivate.LACEndUserAPI {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://license.x-formation.com/soap/type/enduser/version/2", ConfigurationName="LACEndUserAPI.LAC_EnduserPort")]
    public interface LAC_EnduserPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#CreateLicenseRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        LicenseActivate.LACEndUserAPI.Soap_Response CreateLicenseRequest(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#CreateLicenseRequest", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> CreateLicenseRequestAsync(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#GetLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        LicenseActivate.LACEndUserAPI.Soap_Response GetLicense(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#GetLicense", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> GetLicenseAsync(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#LicenseRemovalRequested", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        LicenseActivate.LACEndUserAPI.Soap_Response LicenseRemovalRequested(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#LicenseRemovalRequested", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> LicenseRemovalRequestedAsync(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#LicenseRemovalConfirm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        LicenseActivate.LACEndUserAPI.Soap_Response LicenseRemovalConfirm(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#LicenseRemovalConfirm", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> LicenseRemovalConfirmAsync(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#DeactivateLicense", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        LicenseActivate.LACEndUserAPI.Soap_Response DeactivateLicense(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#DeactivateLicense", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> DeactivateLicenseAsync(string activationKey, string hostid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#SendActivationKeysByEmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        LicenseActivate.LACEndUserAPI.Soap_Response SendActivationKeysByEmail(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://license.x-formation.com/soap/type/enduser/version/2#SendActivationKeysByEmail", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> SendActivationKeysByEmailAsync(string email);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LAC_EnduserPortClient : System.ServiceModel.ClientBase<LicenseActivate.LACEndUserAPI.LAC_EnduserPort>, LicenseActivate.LACEndUserAPI.LAC_EnduserPort {
        
    public LAC_EnduserPortClient() {
    }
    
    public LAC_EnduserPortClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public LAC_EnduserPortClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public LAC_EnduserPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public LAC_EnduserPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public LicenseActivate.LACEndUserAPI.Soap_Response CreateLicenseRequest(string activationKey, string hostid) {
      return base.Channel.CreateLicenseRequest(activationKey, hostid);
    }
    
    public System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> CreateLicenseRequestAsync(string activationKey, string hostid) {
      return base.Channel.CreateLicenseRequestAsync(activationKey, hostid);
    }
    
    public LicenseActivate.LACEndUserAPI.Soap_Response GetLicense(string activationKey, string hostid) {
      return base.Channel.GetLicense(activationKey, hostid);
    }
    
    public System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> GetLicenseAsync(string activationKey, string hostid) {
      return base.Channel.GetLicenseAsync(activationKey, hostid);
    }
    
    public LicenseActivate.LACEndUserAPI.Soap_Response LicenseRemovalRequested(string activationKey, string hostid) {
      return base.Channel.LicenseRemovalRequested(activationKey, hostid);
    }
    
    public System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> LicenseRemovalRequestedAsync(string activationKey, string hostid) {
      return base.Channel.LicenseRemovalRequestedAsync(activationKey, hostid);
    }
    
    public LicenseActivate.LACEndUserAPI.Soap_Response LicenseRemovalConfirm(string activationKey, string hostid) {
      return base.Channel.LicenseRemovalConfirm(activationKey, hostid);
    }
    
    public System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> LicenseRemovalConfirmAsync(string activationKey, string hostid) {
      return base.Channel.LicenseRemovalConfirmAsync(activationKey, hostid);
    }
    
    public LicenseActivate.LACEndUserAPI.Soap_Response DeactivateLicense(string activationKey, string hostid) {
      return base.Channel.DeactivateLicense(activationKey, hostid);
    }
    
    public System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> DeactivateLicenseAsync(string activationKey, string hostid) {
      return base.Channel.DeactivateLicenseAsync(activationKey, hostid);
    }
    
    public LicenseActivate.LACEndUserAPI.Soap_Response SendActivationKeysByEmail(string email) {
      return base.Channel.SendActivationKeysByEmail(email);
    }
    
    public System.Threading.Tasks.Task<LicenseActivate.LACEndUserAPI.Soap_Response> SendActivationKeysByEmailAsync(string email) {
      return base.Channel.SendActivationKeysByEmailAsync(email);
    }
  }
}
