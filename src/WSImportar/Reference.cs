namespace SELRAZO.WSImportar {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SELRAZOSoap", Namespace="http://localhost/")]
    public partial class SELRAZO : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GuardarFacturasOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardarEntradasOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardarSalidasOperationCompleted;
        
        private System.Threading.SendOrPostCallback GuardarComprasOperationCompleted;
        
        private System.Threading.SendOrPostCallback RedimirBonoOperationCompleted;
        
        /// <remarks/>
        public SELRAZO() {
            this.Url = global::SELRAZO.Properties.Settings.Default.SELRAZO_WSImportar_LorvaRen;
        }
        
        /// <remarks/>
        public event GuardarFacturasCompletedEventHandler GuardarFacturasCompleted;
        
        /// <remarks/>
        public event GuardarEntradasCompletedEventHandler GuardarEntradasCompleted;
        
        /// <remarks/>
        public event GuardarSalidasCompletedEventHandler GuardarSalidasCompleted;
        
        /// <remarks/>
        public event GuardarComprasCompletedEventHandler GuardarComprasCompleted;
        
        /// <remarks/>
        public event RedimirBonoCompletedEventHandler RedimirBonoCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/GuardarFacturas", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GuardarFacturas(string mes, string prefijo, string numero, System.DateTime fecha, string observaciones, string idbodega, string nit, string vendedor, string idcaja, decimal descuento, string ordenservicio, System.DateTime fechavencimiento, System.Data.DataTable detalle, System.Data.DataTable formaspago, decimal totalitems, decimal valoriva, decimal valorimpoconsumo, decimal subtotal, decimal valordescuento, decimal totalanticipo, decimal reteiva, decimal reteica, decimal total, decimal propina, decimal valorpropina, decimal porcretefuente, string idimpuesto, decimal retefuente, string tipoempresa, string tipocliente, bool calculareteiva, bool calculareteica, string vale, string idusuario, System.Data.DataTable referencias, System.Data.DataTable cliente, decimal totalipc) {
            object[] results = this.Invoke("GuardarFacturas", new object[] {
                        mes,
                        prefijo,
                        numero,
                        fecha,
                        observaciones,
                        idbodega,
                        nit,
                        vendedor,
                        idcaja,
                        descuento,
                        ordenservicio,
                        fechavencimiento,
                        detalle,
                        formaspago,
                        totalitems,
                        valoriva,
                        valorimpoconsumo,
                        subtotal,
                        valordescuento,
                        totalanticipo,
                        reteiva,
                        reteica,
                        total,
                        propina,
                        valorpropina,
                        porcretefuente,
                        idimpuesto,
                        retefuente,
                        tipoempresa,
                        tipocliente,
                        calculareteiva,
                        calculareteica,
                        vale,
                        idusuario,
                        referencias,
                        cliente,
                        totalipc});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GuardarFacturasAsync(string mes, string prefijo, string numero, System.DateTime fecha, string observaciones, string idbodega, string nit, string vendedor, string idcaja, decimal descuento, string ordenservicio, System.DateTime fechavencimiento, System.Data.DataTable detalle, System.Data.DataTable formaspago, decimal totalitems, decimal valoriva, decimal valorimpoconsumo, decimal subtotal, decimal valordescuento, decimal totalanticipo, decimal reteiva, decimal reteica, decimal total, decimal propina, decimal valorpropina, decimal porcretefuente, string idimpuesto, decimal retefuente, string tipoempresa, string tipocliente, bool calculareteiva, bool calculareteica, string vale, string idusuario, System.Data.DataTable referencias, System.Data.DataTable cliente, decimal totalipc) {
            this.GuardarFacturasAsync(mes, prefijo, numero, fecha, observaciones, idbodega, nit, vendedor, idcaja, descuento, ordenservicio, fechavencimiento, detalle, formaspago, totalitems, valoriva, valorimpoconsumo, subtotal, valordescuento, totalanticipo, reteiva, reteica, total, propina, valorpropina, porcretefuente, idimpuesto, retefuente, tipoempresa, tipocliente, calculareteiva, calculareteica, vale, idusuario, referencias, cliente, totalipc, null);
        }
        
        /// <remarks/>
        public void GuardarFacturasAsync(string mes, string prefijo, string numero, System.DateTime fecha, string observaciones, string idbodega, string nit, string vendedor, string idcaja, decimal descuento, string ordenservicio, System.DateTime fechavencimiento, System.Data.DataTable detalle, System.Data.DataTable formaspago, decimal totalitems, decimal valoriva, decimal valorimpoconsumo, decimal subtotal, decimal valordescuento, decimal totalanticipo, decimal reteiva, decimal reteica, decimal total, decimal propina, decimal valorpropina, decimal porcretefuente, string idimpuesto, decimal retefuente, string tipoempresa, string tipocliente, bool calculareteiva, bool calculareteica, string vale, string idusuario, System.Data.DataTable referencias, System.Data.DataTable cliente, decimal totalipc, object userState) {
            if ((this.GuardarFacturasOperationCompleted == null)) {
                this.GuardarFacturasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGuardarFacturasOperationCompleted);
            }
            this.InvokeAsync("GuardarFacturas", new object[] {
                        mes,
                        prefijo,
                        numero,
                        fecha,
                        observaciones,
                        idbodega,
                        nit,
                        vendedor,
                        idcaja,
                        descuento,
                        ordenservicio,
                        fechavencimiento,
                        detalle,
                        formaspago,
                        totalitems,
                        valoriva,
                        valorimpoconsumo,
                        subtotal,
                        valordescuento,
                        totalanticipo,
                        reteiva,
                        reteica,
                        total,
                        propina,
                        valorpropina,
                        porcretefuente,
                        idimpuesto,
                        retefuente,
                        tipoempresa,
                        tipocliente,
                        calculareteiva,
                        calculareteica,
                        vale,
                        idusuario,
                        referencias,
                        cliente,
                        totalipc}, this.GuardarFacturasOperationCompleted, userState);
        }
        
        private void OnGuardarFacturasOperationCompleted(object arg) {
            if ((this.GuardarFacturasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GuardarFacturasCompleted(this, new GuardarFacturasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/GuardarEntradas", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GuardarEntradas(string mes, System.DateTime fecha, string observaciones, string idbodega, string idusuario, System.Data.DataTable detalle, System.Data.DataTable referencias) {
            object[] results = this.Invoke("GuardarEntradas", new object[] {
                        mes,
                        fecha,
                        observaciones,
                        idbodega,
                        idusuario,
                        detalle,
                        referencias});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GuardarEntradasAsync(string mes, System.DateTime fecha, string observaciones, string idbodega, string idusuario, System.Data.DataTable detalle, System.Data.DataTable referencias) {
            this.GuardarEntradasAsync(mes, fecha, observaciones, idbodega, idusuario, detalle, referencias, null);
        }
        
        /// <remarks/>
        public void GuardarEntradasAsync(string mes, System.DateTime fecha, string observaciones, string idbodega, string idusuario, System.Data.DataTable detalle, System.Data.DataTable referencias, object userState) {
            if ((this.GuardarEntradasOperationCompleted == null)) {
                this.GuardarEntradasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGuardarEntradasOperationCompleted);
            }
            this.InvokeAsync("GuardarEntradas", new object[] {
                        mes,
                        fecha,
                        observaciones,
                        idbodega,
                        idusuario,
                        detalle,
                        referencias}, this.GuardarEntradasOperationCompleted, userState);
        }
        
        private void OnGuardarEntradasOperationCompleted(object arg) {
            if ((this.GuardarEntradasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GuardarEntradasCompleted(this, new GuardarEntradasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/GuardarSalidas", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GuardarSalidas(string mes, System.DateTime fecha, string observaciones, string idbodega, string recibe, string idusuario, System.Data.DataTable detalle, System.Data.DataTable referencias) {
            object[] results = this.Invoke("GuardarSalidas", new object[] {
                        mes,
                        fecha,
                        observaciones,
                        idbodega,
                        recibe,
                        idusuario,
                        detalle,
                        referencias});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GuardarSalidasAsync(string mes, System.DateTime fecha, string observaciones, string idbodega, string recibe, string idusuario, System.Data.DataTable detalle, System.Data.DataTable referencias) {
            this.GuardarSalidasAsync(mes, fecha, observaciones, idbodega, recibe, idusuario, detalle, referencias, null);
        }
        
        /// <remarks/>
        public void GuardarSalidasAsync(string mes, System.DateTime fecha, string observaciones, string idbodega, string recibe, string idusuario, System.Data.DataTable detalle, System.Data.DataTable referencias, object userState) {
            if ((this.GuardarSalidasOperationCompleted == null)) {
                this.GuardarSalidasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGuardarSalidasOperationCompleted);
            }
            this.InvokeAsync("GuardarSalidas", new object[] {
                        mes,
                        fecha,
                        observaciones,
                        idbodega,
                        recibe,
                        idusuario,
                        detalle,
                        referencias}, this.GuardarSalidasOperationCompleted, userState);
        }
        
        private void OnGuardarSalidasOperationCompleted(object arg) {
            if ((this.GuardarSalidasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GuardarSalidasCompleted(this, new GuardarSalidasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/GuardarCompras", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GuardarCompras(string mes, System.DateTime fecha, string observaciones, string idbodega, string numfactura, string nit, System.DateTime vencimiento, System.Data.DataTable detalle, string ordencompra, string idimpuesto, decimal descuento, decimal reteiva, decimal reteica, decimal porcretefuente, decimal retefuente, decimal totaliva, decimal total, string tipoempresa, string tipoproveedor, bool calculareteiva, bool calculareteica, decimal subtotal, decimal totaldescuento, decimal valorindustriacomercio, string idusuario, System.Data.DataTable referencias, System.Data.DataTable proveedor, decimal totalipc) {
            object[] results = this.Invoke("GuardarCompras", new object[] {
                        mes,
                        fecha,
                        observaciones,
                        idbodega,
                        numfactura,
                        nit,
                        vencimiento,
                        detalle,
                        ordencompra,
                        idimpuesto,
                        descuento,
                        reteiva,
                        reteica,
                        porcretefuente,
                        retefuente,
                        totaliva,
                        total,
                        tipoempresa,
                        tipoproveedor,
                        calculareteiva,
                        calculareteica,
                        subtotal,
                        totaldescuento,
                        valorindustriacomercio,
                        idusuario,
                        referencias,
                        proveedor,
                        totalipc});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GuardarComprasAsync(string mes, System.DateTime fecha, string observaciones, string idbodega, string numfactura, string nit, System.DateTime vencimiento, System.Data.DataTable detalle, string ordencompra, string idimpuesto, decimal descuento, decimal reteiva, decimal reteica, decimal porcretefuente, decimal retefuente, decimal totaliva, decimal total, string tipoempresa, string tipoproveedor, bool calculareteiva, bool calculareteica, decimal subtotal, decimal totaldescuento, decimal valorindustriacomercio, string idusuario, System.Data.DataTable referencias, System.Data.DataTable proveedor, decimal totalipc) {
            this.GuardarComprasAsync(mes, fecha, observaciones, idbodega, numfactura, nit, vencimiento, detalle, ordencompra, idimpuesto, descuento, reteiva, reteica, porcretefuente, retefuente, totaliva, total, tipoempresa, tipoproveedor, calculareteiva, calculareteica, subtotal, totaldescuento, valorindustriacomercio, idusuario, referencias, proveedor, totalipc, null);
        }
        
        /// <remarks/>
        public void GuardarComprasAsync(string mes, System.DateTime fecha, string observaciones, string idbodega, string numfactura, string nit, System.DateTime vencimiento, System.Data.DataTable detalle, string ordencompra, string idimpuesto, decimal descuento, decimal reteiva, decimal reteica, decimal porcretefuente, decimal retefuente, decimal totaliva, decimal total, string tipoempresa, string tipoproveedor, bool calculareteiva, bool calculareteica, decimal subtotal, decimal totaldescuento, decimal valorindustriacomercio, string idusuario, System.Data.DataTable referencias, System.Data.DataTable proveedor, decimal totalipc, object userState) {
            if ((this.GuardarComprasOperationCompleted == null)) {
                this.GuardarComprasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGuardarComprasOperationCompleted);
            }
            this.InvokeAsync("GuardarCompras", new object[] {
                        mes,
                        fecha,
                        observaciones,
                        idbodega,
                        numfactura,
                        nit,
                        vencimiento,
                        detalle,
                        ordencompra,
                        idimpuesto,
                        descuento,
                        reteiva,
                        reteica,
                        porcretefuente,
                        retefuente,
                        totaliva,
                        total,
                        tipoempresa,
                        tipoproveedor,
                        calculareteiva,
                        calculareteica,
                        subtotal,
                        totaldescuento,
                        valorindustriacomercio,
                        idusuario,
                        referencias,
                        proveedor,
                        totalipc}, this.GuardarComprasOperationCompleted, userState);
        }
        
        private void OnGuardarComprasOperationCompleted(object arg) {
            if ((this.GuardarComprasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GuardarComprasCompleted(this, new GuardarComprasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://localhost/RedimirBono", RequestNamespace="http://localhost/", ResponseNamespace="http://localhost/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RedimirBono(string codigo, decimal valorredimido, string puntoventaredimido) {
            object[] results = this.Invoke("RedimirBono", new object[] {
                        codigo,
                        valorredimido,
                        puntoventaredimido});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RedimirBonoAsync(string codigo, decimal valorredimido, string puntoventaredimido) {
            this.RedimirBonoAsync(codigo, valorredimido, puntoventaredimido, null);
        }
        
        /// <remarks/>
        public void RedimirBonoAsync(string codigo, decimal valorredimido, string puntoventaredimido, object userState) {
            if ((this.RedimirBonoOperationCompleted == null)) {
                this.RedimirBonoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRedimirBonoOperationCompleted);
            }
            this.InvokeAsync("RedimirBono", new object[] {
                        codigo,
                        valorredimido,
                        puntoventaredimido}, this.RedimirBonoOperationCompleted, userState);
        }
        
        private void OnRedimirBonoOperationCompleted(object arg) {
            if ((this.RedimirBonoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RedimirBonoCompleted(this, new RedimirBonoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public partial class GuardarFacturasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GuardarFacturasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class GuardarEntradasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GuardarEntradasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class GuardarSalidasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GuardarSalidasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class GuardarComprasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GuardarComprasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class RedimirBonoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RedimirBonoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class SeleccionarBonoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SeleccionarBonoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class VenderBonoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal VenderBonoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class SeleccionarHuellaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SeleccionarHuellaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SeleccionarMeserosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SeleccionarMeserosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class RegistrarEntradaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegistrarEntradaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class RegistrarSalidaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegistrarSalidaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class RegistrarHuellaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegistrarHuellaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class SalidaPendientePorRegistrarCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SalidaPendientePorRegistrarCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GuardarComprasCompletedEventHandler(object sender, GuardarComprasCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GuardarEntradasCompletedEventHandler(object sender, GuardarEntradasCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GuardarFacturasCompletedEventHandler(object sender, GuardarFacturasCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GuardarSalidasCompletedEventHandler(object sender, GuardarSalidasCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SeleccionarBonoCompletedEventHandler(object sender, SeleccionarBonoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void RedimirBonoCompletedEventHandler(object sender, RedimirBonoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void VenderBonoCompletedEventHandler(object sender, VenderBonoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SeleccionarHuellaCompletedEventHandler(object sender, SeleccionarHuellaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SeleccionarMeserosCompletedEventHandler(object sender, SeleccionarMeserosCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void RegistrarEntradaCompletedEventHandler(object sender, RegistrarEntradaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void RegistrarSalidaCompletedEventHandler(object sender, RegistrarSalidaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void RegistrarHuellaCompletedEventHandler(object sender, RegistrarHuellaCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SalidaPendientePorRegistrarCompletedEventHandler(object sender, SalidaPendientePorRegistrarCompletedEventArgs e);
}
