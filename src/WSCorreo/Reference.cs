namespace SELRAZO.WSCorreo {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LorvaRenSoap", Namespace="http://localhost/")]
    public partial class LorvaRen : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback EnviarCorreoOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnviarCorreoLicenciaOperationCompleted;
        
        /// <remarks/>
        public LorvaRen() {
            this.Url = global::SELRAZO.Properties.Settings.Default.RIBI_WSCorreo_LorvaRen;
        }
        
        /// <remarks/>
        public event EnviarCorreoCompletedEventHandler EnviarCorreoCompleted;
        
        /// <remarks/>
        public event EnviarCorreoLicenciaCompletedEventHandler EnviarCorreoLicenciaCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/EnviarCorreo", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string EnviarCorreo(string usuario, string contrasenia, string empresa, string mensaje, string destinatario, string copias) {
            object[] results = this.Invoke("EnviarCorreo", new object[] {
                        usuario,
                        contrasenia,
                        empresa,
                        mensaje,
                        destinatario,
                        copias});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void EnviarCorreoAsync(string usuario, string contrasenia, string empresa, string mensaje, string destinatario, string copias) {
            this.EnviarCorreoAsync(usuario, contrasenia, empresa, mensaje, destinatario, copias, null);
        }
        
        /// <remarks/>
        public void EnviarCorreoAsync(string usuario, string contrasenia, string empresa, string mensaje, string destinatario, string copias, object userState) {
            if ((this.EnviarCorreoOperationCompleted == null)) {
                this.EnviarCorreoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnviarCorreoOperationCompleted);
            }
            this.InvokeAsync("EnviarCorreo", new object[] {
                        usuario,
                        contrasenia,
                        empresa,
                        mensaje,
                        destinatario,
                        copias}, this.EnviarCorreoOperationCompleted, userState);
        }
        
        private void OnEnviarCorreoOperationCompleted(object arg) {
            if ((this.EnviarCorreoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnviarCorreoCompleted(this, new EnviarCorreoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/EnviarCorreoLicencia", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string EnviarCorreoLicencia(string usuario, string contrasenia, string mensaje) {
            object[] results = this.Invoke("EnviarCorreoLicencia", new object[] {
                        usuario,
                        contrasenia,
                        mensaje});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void EnviarCorreoLicenciaAsync(string usuario, string contrasenia, string mensaje) {
            this.EnviarCorreoLicenciaAsync(usuario, contrasenia, mensaje, null);
        }
        
        /// <remarks/>
        public void EnviarCorreoLicenciaAsync(string usuario, string contrasenia, string mensaje, object userState) {
            if ((this.EnviarCorreoLicenciaOperationCompleted == null)) {
                this.EnviarCorreoLicenciaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnviarCorreoLicenciaOperationCompleted);
            }
            this.InvokeAsync("EnviarCorreoLicencia", new object[] {
                        usuario,
                        contrasenia,
                        mensaje}, this.EnviarCorreoLicenciaOperationCompleted, userState);
        }
        
        private void OnEnviarCorreoLicenciaOperationCompleted(object arg) {
            if ((this.EnviarCorreoLicenciaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnviarCorreoLicenciaCompleted(this, new EnviarCorreoLicenciaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public partial class EnviarCorreoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnviarCorreoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class EnviarCorreoLicenciaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnviarCorreoLicenciaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class EnviarLicenciaMaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EnviarLicenciaMaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void EnviarCorreoCompletedEventHandler(object sender, EnviarCorreoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void EnviarLicenciaMaryCompletedEventHandler(object sender, EnviarLicenciaMaryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void EnviarCorreoLicenciaCompletedEventHandler(object sender, EnviarCorreoLicenciaCompletedEventArgs e);
}
