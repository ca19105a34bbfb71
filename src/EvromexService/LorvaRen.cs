#pragma warning disable 1591

namespace SELRAZO.EvromexService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegistrarEmpresaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistrarEmpresa", Namespace="http://localhost/", Order=0)]
        public SELRAZO.EvromexService.RegistrarEmpresaRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost/")]
    public class RegistrarEmpresaRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string usuario;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string contrasenia;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string nit;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string razonsocial;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string nombrecomercial;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string direccion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string telefono;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string celular;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string mensualidad;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string regulariza;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string tipotpv;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegistrarEmpresaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistrarEmpresaResponse", Namespace="http://localhost/", Order=0)]
        public SELRAZO.EvromexService.RegistrarEmpresaResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost/")]
    public class RegistrarEmpresaResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RegistrarEmpresaResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class IngresoEmpresaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IngresoEmpresa", Namespace="http://localhost/", Order=0)]
        public SELRAZO.EvromexService.IngresoEmpresaRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost/")]
    public class IngresoEmpresaRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string usuario;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string contrasenia;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string nit;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string razonsocial;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string nombrecomercial;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string direccion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string telefono;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string celular;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string mensualidad;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string regulariza;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string tipotpv;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string claveproducto;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string nombreequipo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string osversion;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class IngresoEmpresaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IngresoEmpresaResponse", Namespace="http://localhost/", Order=0)]
        public SELRAZO.EvromexService.IngresoEmpresaResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost/")]
    public class IngresoEmpresaResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string IngresoEmpresaResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegistrarLicenciaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistrarLicencia", Namespace="http://localhost/", Order=0)]
        public SELRAZO.EvromexService.RegistrarLicenciaRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegistrarLicenciaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegistrarLicenciaResponse", Namespace="http://localhost/", Order=0)]
        public SELRAZO.EvromexService.RegistrarLicenciaResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost/")]
    public class RegistrarLicenciaResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RegistrarLicenciaResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidarLicenciaMensualRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ValidarLicenciaMensual", Namespace="http://localhost/", Order=0)]
        public SELRAZO.EvromexService.ValidarLicenciaMensualRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost/")]
    public class ValidarLicenciaMensualRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string usuario;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string contrasenia;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string nit;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidarLicenciaMensualResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ValidarLicenciaMensualResponse", Namespace="http://localhost/", Order=0)]
        public SELRAZO.EvromexService.ValidarLicenciaMensualResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost/")]
    public class ValidarLicenciaMensualResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ValidarLicenciaMensualResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://localhost/")]
    public class RegistrarLicenciaRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string usuario;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string contrasenia;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string nit;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string razonsocial;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string nombrecomercial;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string direccion;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string telefono;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string celular;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string departamento;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string ciudad;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string licenciatemporal;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string responsable;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string correoresponsable;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string telefonoponsable;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string motivolicencia;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string claveproducto;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string clavemes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string nombreequipo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string osversion;
        
        public RegistrarLicenciaRequestBody() {
        }
        
        public RegistrarLicenciaRequestBody(string usuario, string contrasenia, string nit, string razonsocial, string nombrecomercial, string direccion, string telefono, string celular, string departamento, string ciudad, string licenciatemporal, string responsable, string correoresponsable, string telefonoponsable, string motivolicencia, string claveproducto, string clavemes, string nombreequipo, string osversion) {
            this.usuario = usuario;
            this.contrasenia = contrasenia;
            this.nit = nit;
            this.razonsocial = razonsocial;
            this.nombrecomercial = nombrecomercial;
            this.direccion = direccion;
            this.telefono = telefono;
            this.celular = celular;
            this.departamento = departamento;
            this.ciudad = ciudad;
            this.licenciatemporal = licenciatemporal;
            this.responsable = responsable;
            this.correoresponsable = correoresponsable;
            this.telefonoponsable = telefonoponsable;
            this.motivolicencia = motivolicencia;
            this.claveproducto = claveproducto;
            this.clavemes = clavemes;
            this.nombreequipo = nombreequipo;
            this.osversion = osversion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LorvaRenSoapClient : System.ServiceModel.ClientBase<LorvaRenSoap>, LorvaRenSoap {
        
        public LorvaRenSoapClient() {
        }
        
        public LorvaRenSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LorvaRenSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LorvaRenSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LorvaRenSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegistrarEmpresaResponse LorvaRenSoap.RegistrarEmpresa(RegistrarEmpresaRequest request) {
            return base.Channel.RegistrarEmpresa(request);
        }
        
        public string RegistrarEmpresa(string usuario, string contrasenia, string nit, string razonsocial, string nombrecomercial, string direccion, string telefono, string celular, string mensualidad, string regulariza, string tipotpv) {
            RegistrarEmpresaRequest inValue = new RegistrarEmpresaRequest();
            inValue.Body = new RegistrarEmpresaRequestBody();
            inValue.Body.usuario = usuario;
            inValue.Body.contrasenia = contrasenia;
            inValue.Body.nit = nit;
            inValue.Body.razonsocial = razonsocial;
            inValue.Body.nombrecomercial = nombrecomercial;
            inValue.Body.direccion = direccion;
            inValue.Body.telefono = telefono;
            inValue.Body.celular = celular;
            inValue.Body.mensualidad = mensualidad;
            inValue.Body.regulariza = regulariza;
            inValue.Body.tipotpv = tipotpv;
            RegistrarEmpresaResponse retVal = ((LorvaRenSoap)(this)).RegistrarEmpresa(inValue);
            return retVal.Body.RegistrarEmpresaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IngresoEmpresaResponse LorvaRenSoap.IngresoEmpresa(IngresoEmpresaRequest request) {
            return base.Channel.IngresoEmpresa(request);
        }
        
        public string IngresoEmpresa(string usuario, string contrasenia, string nit, string razonsocial, string nombrecomercial, string direccion, string telefono, string celular, string mensualidad, string regulariza, string tipotpv, string claveproducto, string nombreequipo, string osversion) {
            IngresoEmpresaRequest inValue = new IngresoEmpresaRequest();
            inValue.Body = new IngresoEmpresaRequestBody();
            inValue.Body.usuario = usuario;
            inValue.Body.contrasenia = contrasenia;
            inValue.Body.nit = nit;
            inValue.Body.razonsocial = razonsocial;
            inValue.Body.nombrecomercial = nombrecomercial;
            inValue.Body.direccion = direccion;
            inValue.Body.telefono = telefono;
            inValue.Body.celular = celular;
            inValue.Body.mensualidad = mensualidad;
            inValue.Body.regulariza = regulariza;
            inValue.Body.tipotpv = tipotpv;
            inValue.Body.claveproducto = claveproducto;
            inValue.Body.nombreequipo = nombreequipo;
            inValue.Body.osversion = osversion;
            IngresoEmpresaResponse retVal = ((LorvaRenSoap)(this)).IngresoEmpresa(inValue);
            return retVal.Body.IngresoEmpresaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegistrarLicenciaResponse LorvaRenSoap.RegistrarLicencia(RegistrarLicenciaRequest request) {
            return base.Channel.RegistrarLicencia(request);
        }
        
        public string RegistrarLicencia(string usuario, string contrasenia, string nit, string razonsocial, string nombrecomercial, string direccion, string telefono, string celular, string departamento, string ciudad, string licenciatemporal, string responsable, string correoresponsable, string telefonoponsable, string motivolicencia, string claveproducto, string clavemes, string nombreequipo, string osversion) {
            RegistrarLicenciaRequest inValue = new RegistrarLicenciaRequest();
            inValue.Body = new RegistrarLicenciaRequestBody();
            inValue.Body.usuario = usuario;
            inValue.Body.contrasenia = contrasenia;
            inValue.Body.nit = nit;
            inValue.Body.razonsocial = razonsocial;
            inValue.Body.nombrecomercial = nombrecomercial;
            inValue.Body.direccion = direccion;
            inValue.Body.telefono = telefono;
            inValue.Body.celular = celular;
            inValue.Body.departamento = departamento;
            inValue.Body.ciudad = ciudad;
            inValue.Body.licenciatemporal = licenciatemporal;
            inValue.Body.responsable = responsable;
            inValue.Body.correoresponsable = correoresponsable;
            inValue.Body.telefonoponsable = telefonoponsable;
            inValue.Body.motivolicencia = motivolicencia;
            inValue.Body.claveproducto = claveproducto;
            inValue.Body.clavemes = clavemes;
            inValue.Body.nombreequipo = nombreequipo;
            inValue.Body.osversion = osversion;
            RegistrarLicenciaResponse retVal = ((LorvaRenSoap)(this)).RegistrarLicencia(inValue);
            return retVal.Body.RegistrarLicenciaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidarLicenciaMensualResponse LorvaRenSoap.ValidarLicenciaMensual(ValidarLicenciaMensualRequest request) {
            return base.Channel.ValidarLicenciaMensual(request);
        }
        
        public string ValidarLicenciaMensual(string usuario, string contrasenia, string nit) {
            ValidarLicenciaMensualRequest inValue = new ValidarLicenciaMensualRequest();
            inValue.Body = new ValidarLicenciaMensualRequestBody();
            inValue.Body.usuario = usuario;
            inValue.Body.contrasenia = contrasenia;
            inValue.Body.nit = nit;
            ValidarLicenciaMensualResponse retVal = ((LorvaRenSoap)(this)).ValidarLicenciaMensual(inValue);
            return retVal.Body.ValidarLicenciaMensualResult;
        }
    }
}
#pragma warning restore 1591
