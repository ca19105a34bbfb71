namespace SELRAZO.EvromexService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://localhost/", ConfigurationName="EvromexService.LorvaRenSoap")]
    public interface LorvaRenSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/RegistrarEmpresa", ReplyAction="*")]
        SELRAZO.EvromexService.RegistrarEmpresaResponse RegistrarEmpresa(SELRAZO.EvromexService.RegistrarEmpresaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/IngresoEmpresa", ReplyAction="*")]
        SELRAZO.EvromexService.IngresoEmpresaResponse IngresoEmpresa(SELRAZO.EvromexService.IngresoEmpresaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/RegistrarLicencia", ReplyAction="*")]
        SELRAZO.EvromexService.RegistrarLicenciaResponse RegistrarLicencia(SELRAZO.EvromexService.RegistrarLicenciaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost/ValidarLicenciaMensual", ReplyAction="*")]
        SELRAZO.EvromexService.ValidarLicenciaMensualResponse ValidarLicenciaMensual(SELRAZO.EvromexService.ValidarLicenciaMensualRequest request);
    }
}
