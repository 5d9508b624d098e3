namespace DALSALIO.MellaVex {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MellaVex.IServiceRalbeTia")]
    public interface IServiceRalbeTia {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceRalbeTia/LicenseRequest", ReplyAction="*")]
        string LicenseRequest(string client, string xmlString, string appName, string userName);
    }
}
