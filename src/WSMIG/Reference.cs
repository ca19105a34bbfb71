namespace SELRAZO.WSMIG {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LorvaRenSoap", Namespace="http://localhost/")]
    public partial class LorvaRen : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RegistrarLicenciaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidarEmpresaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidarLicenciaMensualOperationCompleted;
        
        /// <remarks/>
        public LorvaRen() {
            this.Url = global::SELRAZO.Properties.Settings.Default.RIBI_WSMIG_LorvaRen;
        }
        
        /// <remarks/>
        public event RegistrarLicenciaCompletedEventHandler RegistrarLicenciaCompleted;
        
        /// <remarks/>
        public event ValidarEmpresaCompletedEventHandler ValidarEmpresaCompleted;
        
        /// <remarks/>
        public event ValidarLicenciaMensualCompletedEventHandler ValidarLicenciaMensualCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/RegistrarLicencia", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegistrarLicencia(string usuario, string contrasenia, string nit, string razonsocial, string nombrecomercial, string direccion, string telefono, string celular, string departamento, string ciudad, string licenciatemporal, string responsable, string correoresponsable, string telefonoponsable, string motivolicencia, string claveproducto, string clavemes, string nombreequipo, string osversion) {
            object[] results = this.Invoke("RegistrarLicencia", new object[] {
                        usuario,
                        contrasenia,
                        nit,
                        razonsocial,
                        nombrecomercial,
                        direccion,
                        telefono,
                        celular,
                        departamento,
                        ciudad,
                        licenciatemporal,
                        responsable,
                        correoresponsable,
                        telefonoponsable,
                        motivolicencia,
                        claveproducto,
                        clavemes,
                        nombreequipo,
                        osversion});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegistrarLicenciaAsync(string usuario, string contrasenia, string nit, string razonsocial, string nombrecomercial, string direccion, string telefono, string celular, string departamento, string ciudad, string licenciatemporal, string responsable, string correoresponsable, string telefonoponsable, string motivolicencia, string claveproducto, string clavemes, string nombreequipo, string osversion) {
            this.RegistrarLicenciaAsync(usuario, contrasenia, nit, razonsocial, nombrecomercial, direccion, telefono, celular, departamento, ciudad, licenciatemporal, responsable, correoresponsable, telefonoponsable, motivolicencia, claveproducto, clavemes, nombreequipo, osversion, null);
        }
        
        /// <remarks/>
        public void RegistrarLicenciaAsync(string usuario, string contrasenia, string nit, string razonsocial, string nombrecomercial, string direccion, string telefono, string celular, string departamento, string ciudad, string licenciatemporal, string responsable, string correoresponsable, string telefonoponsable, string motivolicencia, string claveproducto, string clavemes, string nombreequipo, string osversion, object userState) {
            if ((this.RegistrarLicenciaOperationCompleted == null)) {
                this.RegistrarLicenciaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegistrarLicenciaOperationCompleted);
            }
            this.InvokeAsync("RegistrarLicencia", new object[] {
                        usuario,
                        contrasenia,
                        nit,
                        razonsocial,
                        nombrecomercial,
                        direccion,
                        telefono,
                        celular,
                        departamento,
                        ciudad,
                        licenciatemporal,
                        responsable,
                        correoresponsable,
                        telefonoponsable,
                        motivolicencia,
                        claveproducto,
                        clavemes,
                        nombreequipo,
                        osversion}, this.RegistrarLicenciaOperationCompleted, userState);
        }
        
        private void OnRegistrarLicenciaOperationCompleted(object arg) {
            if ((this.RegistrarLicenciaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegistrarLicenciaCompleted(this, new RegistrarLicenciaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/ValidarEmpresa", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ValidarEmpresa(string usuario, string contrasenia, string nit) {
            object[] results = this.Invoke("ValidarEmpresa", new object[] {
                        usuario,
                        contrasenia,
                        nit});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void ValidarEmpresaAsync(string usuario, string contrasenia, string nit) {
            this.ValidarEmpresaAsync(usuario, contrasenia, nit, null);
        }
        
        /// <remarks/>
        public void ValidarEmpresaAsync(string usuario, string contrasenia, string nit, object userState) {
            if ((this.ValidarEmpresaOperationCompleted == null)) {
                this.ValidarEmpresaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidarEmpresaOperationCompleted);
            }
            this.InvokeAsync("ValidarEmpresa", new object[] {
                        usuario,
                        contrasenia,
                        nit}, this.ValidarEmpresaOperationCompleted, userState);
        }
        
        private void OnValidarEmpresaOperationCompleted(object arg) {
            if ((this.ValidarEmpresaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidarEmpresaCompleted(this, new ValidarEmpresaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/ValidarLicenciaMensual", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ValidarLicenciaMensual(string usuario, string contrasenia, string nit) {
            object[] results = this.Invoke("ValidarLicenciaMensual", new object[] {
                        usuario,
                        contrasenia,
                        nit});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ValidarLicenciaMensualAsync(string usuario, string contrasenia, string nit) {
            this.ValidarLicenciaMensualAsync(usuario, contrasenia, nit, null);
        }
        
        /// <remarks/>
        public void ValidarLicenciaMensualAsync(string usuario, string contrasenia, string nit, object userState) {
            if ((this.ValidarLicenciaMensualOperationCompleted == null)) {
                this.ValidarLicenciaMensualOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidarLicenciaMensualOperationCompleted);
            }
            this.InvokeAsync("ValidarLicenciaMensual", new object[] {
                        usuario,
                        contrasenia,
                        nit}, this.ValidarLicenciaMensualOperationCompleted, userState);
        }
        
        private void OnValidarLicenciaMensualOperationCompleted(object arg) {
            if ((this.ValidarLicenciaMensualCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidarLicenciaMensualCompleted(this, new ValidarLicenciaMensualCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegistrarLicenciaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegistrarLicenciaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ValidarEmpresaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ValidarEmpresaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ValidarLicenciaMensualCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ValidarLicenciaMensualCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegistrarEmpresaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegistrarEmpresaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IngresoEmpresaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IngresoEmpresaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InactivarLicenciaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InactivarLicenciaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void RegistrarEmpresaCompletedEventHandler(object sender, RegistrarEmpresaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void IngresoEmpresaCompletedEventHandler(object sender, IngresoEmpresaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void RegistrarLicenciaCompletedEventHandler(object sender, RegistrarLicenciaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InactivarLicenciaCompletedEventHandler(object sender, InactivarLicenciaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ValidarEmpresaCompletedEventHandler(object sender, ValidarEmpresaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ValidarLicenciaMensualCompletedEventHandler(object sender, ValidarLicenciaMensualCompletedEventArgs e);
}
