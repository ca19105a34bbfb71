using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using SELRAZO.AccesoDatos;
using SELRAZO.Properties;
using ribiLicencia;
using DIANCore;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosCarniceria : Form
    {
        /// <summary>
        /// Adds one weighed item from the scale barcode as a new detail row, with the quantity passed
        /// in and the catalogue price (PrecioVenta1); callers pass 0 or a line total as pprecio, so
        /// it is not used as the unit price. It returns false when the reference is unknown or inactive, when saving
        /// the new invoice fails, or on any exception. On every path the finally block resets
        /// guardaractivado.
        /// </summary>
        public bool CargarInfoReferenciaBalanza(string pidrefer, decimal pcantidad, decimal pprecio)
        {
            DataTable dtinfor = new DataTable();
            DataTable mytable = new DataTable();
            try
            {
                // No matching reference shows a warning and clears the detail controls. It then
                // selects the barcode box so the next scan replaces the bad one.
                dtinfor = clsReferencias.SeleccionarFacturacionPOS(pidrefer);
                if (dtinfor.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("La referencia ingresada {0} no existe, por favor verifique!", pidrefer), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoBarraBalanza.Focus();
                    txtCodigoBarraBalanza.SelectAll();
                    return false;
                }
                // "Estado" holds a bit, so an inactive reference reads as the text "False".
                if (dtinfor.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoBarraBalanza.Focus();
                    txtCodigoBarraBalanza.SelectAll();
                    return false;
                }
                // An empty value here would make decimal.Parse below throw, so it is set to zero
                // first.
                if (dtinfor.Rows[0]["impoconsumo"].ToString() == "") //campo nuevo impuesto al consumo
                    dtinfor.Rows[0]["impoconsumo"] = "0";
                mytable = (DataTable)grdDetalle.DataSource;
                DataRow myrow = mytable.NewRow();
                myrow["IdReferencia"] = dtinfor.Rows[0]["IdReferencia"].ToString();
                myrow["Descripcion"] = dtinfor.Rows[0]["Referencia"].ToString().TrimStart().TrimEnd();
                myrow["Cantidad"] = pcantidad;
                myrow["Valor"] = decimal.Parse(dtinfor.Rows[0]["PrecioVenta1"].ToString());
                myrow["impoconsumo"] = decimal.Parse(dtinfor.Rows[0]["impoconsumo"].ToString());
                // Each empty tax column becomes zero instead of failing the parse.
                myrow["IVA"] = dtinfor.Rows[0]["IVA"].ToString() == "" ? Decimal.Zero : decimal.Parse(dtinfor.Rows[0]["IVA"].ToString());
                myrow["ipc"] = dtinfor.Rows[0]["ipc"].ToString() == "" ? Decimal.Zero : decimal.Parse(dtinfor.Rows[0]["ipc"].ToString());
                myrow["icui"] = dtinfor.Rows[0]["icui"].ToString() == "" ? Decimal.Zero : decimal.Parse(dtinfor.Rows[0]["icui"].ToString());
                myrow["ibua"] = dtinfor.Rows[0]["ibua"].ToString() == "" ? Decimal.Zero : decimal.Parse(dtinfor.Rows[0]["ibua"].ToString());
                myrow["estado"] = "0";
                // An empty "tipo" is read as false.
                myrow["tipo"] = bool.Parse(dtinfor.Rows[0]["tipo"].ToString() == "" ? "False" : dtinfor.Rows[0]["tipo"].ToString());
                myrow["costo"] = decimal.Parse(dtinfor.Rows[0]["costoreal"].ToString());
                myrow["idbodega"] = dtinfor.Rows[0]["idbodega"].ToString();
                // The key is "_" plus the first 15 hex digits of a new GUID, 16 characters in all.
                // Each added row therefore gets a distinct local key even when the same reference
                // is weighed twice.
                string vconsecutivo = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                myrow["idregistro"] = vconsecutivo;
                myrow["Descuento"] = decimal.Parse(dtinfor.Rows[0]["Descuento"].ToString());
                myrow["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                mytable.Rows.Add(myrow);

                grdDetalle.DataSource = mytable;

                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();
                chkespera.Checked = true;
                // An empty number means the document has not been saved yet. Totals are computed
                // before the first save so that the saved invoice already includes this row. If
                // the save fails, the row stays in the grid and false is returned.
                if (txtNumero.Text == "")
                {
                    Totalizar();
                    if (!GuardarFactura())
                        return false;
                }
                Totalizar();
                grdDetalle.ClearSelection();
                // RowCount is at least 1 here because a row was just added. Scrolling to it keeps
                // the newest item visible.
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                // Selecciona la última fila
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;

                txtCodigoBarraBalanza.Focus();

                return true;
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
                return false;
            }
            finally
            {
                guardaractivado = false;
                dtinfor.Dispose();
                mytable.Dispose();
            }
        }

        /// <summary>
        /// The grid follows the current line of each table it is bound to. On Windows the first
        /// line that reaches an empty grid becomes its current cell; under Mono the grid hears of
        /// the line only after it moved, so the line is made current here, and the handlers that
        /// read CurrentCell find it.
        /// </summary>
        private void grdDetalle_DataSourceChanged(object sender, EventArgs e)
        {
            if (grdDetalle.DataSource == null || grdDetalle.BindingContext == null) return;
            CurrencyManager cm = (CurrencyManager)grdDetalle.BindingContext[grdDetalle.DataSource];
            cm.ListChanged -= grdDetalle_FilaAgregada;
            cm.ListChanged += grdDetalle_FilaAgregada;
        }

        private void grdDetalle_FilaAgregada(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (grdDetalle.CurrentCell != null || grdDetalle.RowCount == 0) return;
            int fila = Math.Max(0, Math.Min(((CurrencyManager)sender).Position, grdDetalle.RowCount - 1));
            foreach (DataGridViewColumn columna in grdDetalle.Columns)
            {
                if (!columna.Visible) continue;
                grdDetalle.CurrentCell = grdDetalle[columna.Index, fila];
                return;
            }
        }

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            //Eliminar registro
            if (e.KeyData == Keys.Delete) EliminarRegistro();
        }

        //método para generar el CUFE/QR
        public string GeneraCufeQR(string numeroFactura)
        {
            string claveTecnica;
            string connectionString;
            try
            {
                // 1. Primero intentar obtener la clave técnica del consecutivo asociado a la factura
                claveTecnica = "";
                connectionString = null;
                
                // Consultar si existe una clave técnica específica para esta factura
                using (clsAccesoDatos acceso = new clsAccesoDatos())
                {
                    string query = @"
                SELECT c.clavetecnica 
                FROM Consecutivos c 
                INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                WHERE f.Numero = @documento";
                        
                    SqlParameter[] parametros = new SqlParameter[] 
                    {
                new SqlParameter("@documento", numeroFactura)
                    };
                        
                    DataTable dt = acceso.EjecutarQry(query, parametros);
                    if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                    {
                        claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                    }
                }

                // Si no se encuentra la clave técnica del consecutivo, usar la del archivo de configuración
                if (string.IsNullOrEmpty(claveTecnica))
                {
                    claveTecnica = System.Configuration.ConfigurationManager.AppSettings["clave_tecnica_dian"];
                    if (string.IsNullOrEmpty(claveTecnica))
                        throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                }

                var billingManager = new BillingManager(claveTecnica);

                // 2. Wait for the result of the invoice process
                var result = Task.Run(async () => await billingManager.ProcesarFactura(numeroFactura)).Result;
                        
                // 3. Check if the process was successful
                
                if (!result.Success)
                {
                    // Si falla, muestra el popup y regresa string vacío inmediatamente
                    using (var fr = new frmErrores(new Exception(result.Error)))
                    {
                        fr.ShowDialog();
                    }
                    return string.Empty;
                }

                return result.CUFE; 
            }
            catch (Exception ex)
            {
                using (var fr = new frmErrores(ex))
                {
                    fr.ShowDialog();
                }
                // Siempre retorna un string
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends the invoice in the background and returns before the transmission finishes. Errors
        /// from the background work appear later in a dialog.
        /// </summary>
        public void TrasmitirFE(string numeroFactura)
        {
            try
            {
                // 1. Primero asegúrate de inicializar el servicio DIAN correctamente con clave técnica
                if (_dianService == null)
                {
                    // Obtener el ID del consecutivo asociado a esta factura
                    string claveTecnica = "";
                    string consecutivoConnection = null;
                    
                    // Primero consultar si existe una clave técnica específica en la tabla de consecutivos
                    using (clsAccesoDatos acceso = new clsAccesoDatos())
                    {
                        string query = @"
                    SELECT c.clavetecnica 
                    FROM Consecutivos c 
                    INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                    WHERE f.Numero = @documento";
                        
                        SqlParameter[] parametros = new SqlParameter[] 
                        {
                    new SqlParameter("@documento", numeroFactura)
                        };                        
                        DataTable dt = acceso.EjecutarQry(query, parametros);
                        
                        if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                        {
                            claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                        }
                    }

                    // Si no se encuentra la clave técnica del consecutivo, usar la del archivo de configuración
                    if (string.IsNullOrEmpty(claveTecnica))
                    {
                        claveTecnica = System.Configuration.ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                        }
                    }

                    _dianService = new DIANService(claveTecnica);
                    
                    // Configurar la ruta para que los PDFs se generen en la misma ruta que los XML
                    string rutaPDFs = Path.Combine(Application.StartupPath, "PDFs");
                    _dianService.ConfigurarRutaPDF(rutaPDFs);
                }

                // Ejecutar en un segundo plano
                Task.Run(async () =>
                {
                    try
                    {
                        // Asegurarnos de que el servicio tenga la clave técnica correcta para este proceso
                        string claveTecnica = "";
                        
                        // Obtener la clave técnica específica de la factura en este nuevo contexto
                        using (clsAccesoDatos acceso = new clsAccesoDatos())
                        {
                            string query = @"
                        SELECT c.clavetecnica 
                        FROM Consecutivos c 
                        INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                        WHERE f.Numero = @documento";
                            
                            SqlParameter[] parametros = new SqlParameter[] 
                            {
                        new SqlParameter("@documento", numeroFactura)
                            };
                            
                            DataTable dt = acceso.EjecutarQry(query, parametros);
                            if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                            {
                                claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                            }
                        }

                        // Si no se encuentra la clave técnica del consecutivo, usar la del archivo de configuración
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            claveTecnica = System.Configuration.ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        }

                        // Reinicializar el servicio DIAN con la clave correcta
                        DIANService servicioFactura = new DIANService(claveTecnica);

                        // Configurar la ruta para que los PDFs se generen en la misma ruta que los XML (en este nuevo contexto)
                        string rutaPDFs = Path.Combine(Application.StartupPath, "PDFs");
                        servicioFactura.ConfigurarRutaPDF(rutaPDFs);

                        // Transmitir la factura
                        string respuesta = await servicioFactura.TransmitirFactura(numeroFactura);
                        
                        // Both "OK" and "CONTINGENCIA" count as success. Any other answer is
                        // raised as an exception so that it reaches the error dialog below.
                        if (respuesta == "OK" || respuesta == "CONTINGENCIA")
                        {
                            try
                            {
                                // Asegurarse nuevamente que la ruta esté configurada
                                rutaPDFs = System.Configuration.ConfigurationManager.AppSettings["RutaPDFs"] ?? Path.Combine(Application.StartupPath, "PDFs");
                                servicioFactura.ConfigurarRutaPDF(rutaPDFs);
                            }
                            catch (Exception pdfEx)
                            {
                                Console.WriteLine($"Error generando PDF: {pdfEx.Message}");
                            }

                            // Actualizar UI en el hilo principal
                            if (!this.IsDisposed && this.IsHandleCreated)
                            this.BeginInvoke(new Action(() => 
                            {
                                this.Refresh();
                            }));
                        }
                        else
                        {
                            throw new Exception($"Error en la transmisión de la factura {numeroFactura}: {respuesta}");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error form is created on the UI thread, because Windows Forms
                        // controls must not be created from a pool thread. Once the form is
                        // closed, the error goes through the first open form.
                        Control destino = (!this.IsDisposed && this.IsHandleCreated) ? (Control) this : ((Application.OpenForms.Count > 0) ? Application.OpenForms[0] : null);
                        if (destino != null)
                        destino.BeginInvoke(new Action(() =>
                        {
                            using (var fr = new frmErrores(ex))
                            {
                                fr.BringToFront();
                                fr.ShowDialog();
                            }
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                using (var fr = new frmErrores(ex))
                {
                    fr.BringToFront();
                    fr.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Loads a saved pre-bill into the empty document so it can be continued as a new invoice.
        /// </summary>
        private void CrearPrecuenta()
        {
            DataTable dtresult = new DataTable();
            DataTable dtdetalleresult = new DataTable();
            try
            {
                // A split account in progress blocks loading a pre-bill.
                if (gsepararcuenta) return;
                drarolorFacturacionAnuladas fr = new drarolorFacturacionAnuladas();
                fr.StartPosition = FormStartPosition.CenterScreen;
                fr.BringToFront();
                fr.ShowDialog();
                // An empty code means the picker was closed without a choice.
                if (fr.CodigoRetornado == "")
                    return;
                string pcodigo = fr.CodigoRetornado;
                fr.Dispose();
                if (pcodigo == "")
                    return;
                // A pre-bill is only loaded into an empty grid, so its lines are never mixed with
                // items already on the open document.
                if ((this.grdDetalle.DataSource as DataTable).Rows.Count > 0)
                {
                    MessageBox.Show("No se puede cargar la pre cuenta porque hay productos cargados en el documento abierto, por favor verifique!", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dtresult = clsFacturacion.Seleccionar(pcodigo);
                if (dtresult.Rows.Count == 0)
                    return;
                txtIdMesero.Text = dtresult.Rows[0]["Vendedor"] + " - " + clsVendedores.SeleccionarNombres(dtresult.Rows[0]["Vendedor"].ToString());
                gIdMesero = dtresult.Rows[0]["Vendedor"].ToString();
                txtIdCliente.Text = dtresult.Rows[0]["Nit"].ToString();
                txtNombreCliente.Text = clsClientes.SeleccionarNombres(dtresult.Rows[0]["Nit"].ToString());
               
                dtdetalleresult = clsFacturacion.SeleccionarDetalleFactura(pcodigo);
                for (int i = 0; i < dtdetalleresult.Rows.Count; i++)
                {
                    // Clearing the line IDs and the invoice number detaches the lines from the
                    // pre-bill they came from. Resetting the kitchen-order fields marks each line
                    // as not yet sent.
                    dtdetalleresult.Rows[i]["ID"] = "";
                    dtdetalleresult.Rows[i]["Numero"] = "";
                    dtdetalleresult.Rows[i]["comandaenviada"] = false;
                    dtdetalleresult.Rows[i]["fechaenviocomanda"] = DBNull.Value;
                }
                // After AcceptChanges the edited rows report RowState Unchanged instead of
                // Modified.
                dtdetalleresult.AcceptChanges();
                grdDetalle.DataSource = dtdetalleresult;
                // grescatada marks that the current document came from a recovered pre-bill.
                grescatada = true;
                Totalizar();
                
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtdetalleresult.Dispose();
                dtresult.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
