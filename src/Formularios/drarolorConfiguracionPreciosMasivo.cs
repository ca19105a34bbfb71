using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SELRAZO.Formularios
{
    public partial class drarolorConfiguracionPreciosMasivo : Form
    {
        // Propiedades públicas
        public List<DatosFacturacionWeb> DatosConfigurados { get; private set; }
        /// <summary>
        /// DatosConfigurados stays null until Generar Facturas runs validation, and it is rebuilt
        /// on each attempt.
        /// </summary>
        public bool ConfiguracionConfirmada { get; private set; } = false;

        // Variables privadas
        private List<DatosFacturacionWeb> listaClientes;
        /// <summary>
        /// Column names here must equal the FieldName values of the grid columns, or the cells show
        /// empty.
        /// </summary>
        private DataTable dtConfiguracion;

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        /// <param name="clientes">Lista de clientes seleccionados para configurar precios</param>
        public drarolorConfiguracionPreciosMasivo(List<DatosFacturacionWeb> clientes)
        {
            // InitializeComponent must run first because CargarDatos binds dtConfiguracion to
            // grdConfiguracion. A null clientes list makes both CargarDatos and
            // ConfigurarFormulario show an error box instead of throwing.
            InitializeComponent();
            listaClientes = clientes;
            CargarDatos();
            ConfigurarFormulario();
        }

        /// <summary>
        /// Configura el formulario inicial
        /// </summary>
        private void ConfigurarFormulario()
        {
            try
            {
                // Configurar título con cantidad de clientes
                lblTitulo.Text = string.Format("Configurar precios para {0} clientes seleccionados", listaClientes.Count);

                // Configurar el formato monetario para las columnas de precios
                ConfigurarFormatoMonetario();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error configurando formulario: {0}", ex.Message), 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Configura el formato monetario para las columnas de precios
        /// </summary>
        private void ConfigurarFormatoMonetario()
        {
            // Configurar formato para columnas de precios
            colPrecioFactura.DisplayFormat.FormatType = FormatType.Numeric;
            // "c2" uses the current culture's currency symbol and separators. This affects display
            // only; the stored decimals are not rounded by it.
            colPrecioFactura.DisplayFormat.FormatString = "c2"; // Formato monetario con 2 decimales
            
            colPrecioGasto.DisplayFormat.FormatType = FormatType.Numeric;
            colPrecioGasto.DisplayFormat.FormatString = "c2"; // Formato monetario con 2 decimales
            
            colTotalFacturas.DisplayFormat.FormatType = FormatType.Numeric;
            colTotalFacturas.DisplayFormat.FormatString = "c2"; // Formato monetario con 2 decimales
            
            colTotalGastos.DisplayFormat.FormatType = FormatType.Numeric;
            colTotalGastos.DisplayFormat.FormatString = "c2"; // Formato monetario con 2 decimales
        }

        /// <summary>
        /// Carga los datos en el grid
        /// </summary>
        private void CargarDatos()
        {
            try
            {
                // Crear DataTable para el grid
                dtConfiguracion = new DataTable();
                dtConfiguracion.Columns.Add("NIT", typeof(string));
                dtConfiguracion.Columns.Add("Cliente", typeof(string));
                dtConfiguracion.Columns.Add("Periodo", typeof(string));
                dtConfiguracion.Columns.Add("TieneFacturas", typeof(bool));
                dtConfiguracion.Columns.Add("CantFacturas", typeof(int));
                dtConfiguracion.Columns.Add("PrecioFactura", typeof(decimal));
                dtConfiguracion.Columns.Add("TotalFacturas", typeof(decimal));
                dtConfiguracion.Columns.Add("TieneGastos", typeof(bool));
                dtConfiguracion.Columns.Add("CantGastos", typeof(int));
                dtConfiguracion.Columns.Add("PrecioGasto", typeof(decimal));
                dtConfiguracion.Columns.Add("TotalGastos", typeof(decimal));

                // Llenar datos desde las listas de clientes
                foreach (var cliente in listaClientes)
                {
                    // Totals start from the prices stored in Clientes, not from values on the
                    // incoming DatosFacturacionWeb.
                    DataRow row = dtConfiguracion.NewRow();
                    row["NIT"] = cliente.NIT;
                    row["Cliente"] = cliente.RazonSocial;
                    row["Periodo"] = cliente.Periodo;
                    row["TieneFacturas"] = cliente.TieneFacturas;
                    row["CantFacturas"] = cliente.DocumentosExitososFacturas;
                    
                    // Obtener PrecioTransmision de la tabla CLIENTES usando el NIT
                    decimal precioTransmision = ObtenerPrecioTransmisionPorNIT(cliente.NIT);
                    row["PrecioFactura"] = precioTransmision;
                    // Decimal Math.Round defaults to round-half-to-even. For example, 12.345 × 3 =
                    // 37.035 becomes 37.04, and 12.345 × 1 = 12.345 becomes 12.34.
                    row["TotalFacturas"] = Math.Round(precioTransmision * cliente.DocumentosExitososFacturas, 2);
                    
                    row["TieneGastos"] = cliente.TieneGastos;
                    row["CantGastos"] = cliente.DocumentosExitososGastos;
                    
                    // Obtener PrecioGastos de la tabla CLIENTES usando el NIT
                    decimal precioGastos = ObtenerPrecioGastosPorNIT(cliente.NIT);
                    row["PrecioGasto"] = precioGastos;
                    row["TotalGastos"] = Math.Round(precioGastos * cliente.DocumentosExitososGastos, 2);
                    
                    dtConfiguracion.Rows.Add(row);
                }

                // Binding happens after every row is added, so a lookup failure that throws leaves
                // the grid unbound.
                grdConfiguracion.DataSource = dtConfiguracion;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error cargando datos: {0}", ex.Message),
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Obtiene el PrecioTransmision de la tabla CLIENTES usando el NIT
        /// </summary>
        /// <param name="nitCompleto">NIT del cliente (puede incluir guion y dígito)</param>
        /// <returns>PrecioTransmision o 0 si no se encuentra</returns>
        private decimal ObtenerPrecioTransmisionPorNIT(string nitCompleto)
        {
            try
            {
                // Limpiar el NIT removiendo el guion y dígito de verificación
                string nitLimpio = LimpiarNIT(nitCompleto);
                
                // Buscar en la tabla CLIENTES
                using (clsAccesoDatos db = new clsAccesoDatos())
                {
                    // Clientes is keyed by the NIT without its check digit, hence LimpiarNIT. Each
                    // client costs two separate queries, one per price column.
                    string sql = "SELECT PrecioTransmision FROM Clientes WHERE IdCliente = @IdCliente";
                    SqlParameter[] parametros = { new SqlParameter("@IdCliente", nitLimpio) };
                    
                    DataTable dt = db.EjecutarQry(sql, parametros);
                    
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Only the first row is used if IdCliente matches more than one.
                        object precioTransmision = dt.Rows[0]["PrecioTransmision"];
                        if (precioTransmision != null && precioTransmision != DBNull.Value)
                        {
                            return Convert.ToDecimal(precioTransmision);
                        }
                    }
                }
                
                // Si no se encuentra, devolver 0
                return 0;
            }
            catch (Exception ex)
            {
                // Log del error pero no interrumpir el flujo
                System.Diagnostics.Debug.WriteLine(string.Format("Error obteniendo PrecioTransmision para NIT {0}: {1}", nitCompleto, ex.Message));
                // A missing client, a NULL price and a query failure all come back as 0. The row
                // then shows zero totals and later triggers the omit prompt.
                return 0;
            }
        }

        /// <summary>
        /// Obtiene el PrecioGastos de la tabla CLIENTES usando el NIT
        /// </summary>
        /// <param name="nitCompleto">NIT del cliente (puede incluir guion y dígito)</param>
        /// <returns>PrecioGastos o 0 si no se encuentra</returns>
        private decimal ObtenerPrecioGastosPorNIT(string nitCompleto)
        {
            try
            {
                // Limpiar el NIT removiendo el guion y dígito de verificación
                string nitLimpio = LimpiarNIT(nitCompleto);
                
                // Buscar en la tabla CLIENTES
                using (clsAccesoDatos db = new clsAccesoDatos())
                {
                    string sql = "SELECT PrecioGastos FROM Clientes WHERE IdCliente = @IdCliente";
                    SqlParameter[] parametros = { new SqlParameter("@IdCliente", nitLimpio) };
                    
                    DataTable dt = db.EjecutarQry(sql, parametros);
                    
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        object precioGastos = dt.Rows[0]["PrecioGastos"];
                        if (precioGastos != null && precioGastos != DBNull.Value)
                        {
                            return Convert.ToDecimal(precioGastos);
                        }
                    }
                }
                
                // Si no se encuentra, devolver 0
                return 0;
            }
            catch (Exception ex)
            {
                // Log del error pero no interrumpir el flujo
                System.Diagnostics.Debug.WriteLine(string.Format("Error obteniendo PrecioGastos para NIT {0}: {1}", nitCompleto, ex.Message));
                return 0;
            }
        }

        /// <summary>
        /// Limpia el NIT removiendo el guion y dígito de verificación
        /// </summary>
        /// <param name="nit">NIT completo</param>
        /// <returns>NIT limpio sin guion ni dígito de verificación</returns>
        private string LimpiarNIT(string nit)
        {
            // Null or empty is returned unchanged, so the query receives that value as IdCliente.
            if (string.IsNullOrEmpty(nit))
                return nit;

            // Si tiene guion, tomar solo la parte antes del guion
            if (nit.Contains("-"))
            {
                // "900123456-7" becomes "900123456". With more than one hyphen, only the text
                // before the first is kept.
                return nit.Split('-')[0].Trim();
            }

            // Si no tiene guion, devolver el NIT tal como está
            return nit.Trim();
        }

        /// <summary>
        /// Evento cuando se cambia un valor en el grid
        /// </summary>
        private void vwConfiguracion_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Each price edit is written to Clientes immediately. Closing with Cancelar does
                // not undo prices already saved.
                if (e.Column.FieldName == "PrecioFactura" || e.Column.FieldName == "PrecioGasto")
                {
                    // Recalcular totales automáticamente
                    RecalcularTotales(e.RowHandle);
                    
                    // Guardar el nuevo precio en la tabla CLIENTES
                    GuardarPrecioEnBD(e.RowHandle, e.Column.FieldName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error al cambiar valor: {0}", ex.Message),
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Guarda el precio actualizado en la tabla CLIENTES
        /// </summary>
        private void GuardarPrecioEnBD(int rowHandle, string columna)
        {
            try
            {
                // rowHandle comes from the grid view, so the row is resolved through the view
                // rather than by index into dtConfiguracion.
                DataRow row = vwConfiguracion.GetDataRow(rowHandle);
                if (row == null) return;
                
                string nitCompleto = row["NIT"].ToString();
                string nitLimpio = LimpiarNIT(nitCompleto);
                
                using (clsAccesoDatos db = new clsAccesoDatos())
                {
                    string sql = "";
                    decimal nuevoPrecio = 0;
                    
                    // Callers pass only "PrecioFactura" or "PrecioGasto", filtered in
                    // vwConfiguracion_CellValueChanged.
                    if (columna == "PrecioFactura")
                    {
                        // A cleared cell holds DBNull. Convert.ToDecimal then throws, and the
                        // error box below appears without any update.
                        nuevoPrecio = Convert.ToDecimal(row["PrecioFactura"]);
                        sql = "UPDATE Clientes SET PrecioTransmision = @Precio WHERE IdCliente = @IdCliente";
                    }
                    else if (columna == "PrecioGasto")
                    {
                        nuevoPrecio = Convert.ToDecimal(row["PrecioGasto"]);
                        sql = "UPDATE Clientes SET PrecioGastos = @Precio WHERE IdCliente = @IdCliente";
                    }
                    
                    // IdCliente uses the cleaned NIT so the UPDATE targets the same row the load
                    // query read.
                    SqlParameter[] parametros = {
                        new SqlParameter("@Precio", nuevoPrecio),
                        new SqlParameter("@IdCliente", nitLimpio)
                    };
                    
                    // Zero affected rows, meaning no matching client, is not reported to the user.
                    int filasAfectadas = db.EjecutarComando(sql, parametros);
                    
                    if (filasAfectadas > 0)
                    {
                        System.Diagnostics.Debug.WriteLine(string.Format("Precio actualizado para cliente {0}: {1}", nitCompleto, nuevoPrecio));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error guardando precio en BD: {0}", ex.Message), 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recalcula los totales de una fila
        /// </summary>
        private void RecalcularTotales(int rowHandle)
        {
            try
            {
                // Both totals are recomputed whichever price changed. A DBNull price or count
                // throws in Convert and ends in the warning box.
                DataRow row = vwConfiguracion.GetDataRow(rowHandle);
                if (row == null) return;

                // Recalcular total facturas
                decimal precioFactura = Convert.ToDecimal(row["PrecioFactura"]);
                // Example: PrecioFactura 1500.50 with CantFacturas 4 gives TotalFacturas 6002.00.
                int cantFacturas = Convert.ToInt32(row["CantFacturas"]);
                row["TotalFacturas"] = Math.Round(precioFactura * cantFacturas, 2);

                // Recalcular total gastos
                decimal precioGasto = Convert.ToDecimal(row["PrecioGasto"]);
                int cantGastos = Convert.ToInt32(row["CantGastos"]);
                row["TotalGastos"] = Math.Round(precioGasto * cantGastos, 2);

                // Refrescar el grid
                vwConfiguracion.RefreshData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error recalculando totales: {0}", ex.Message), 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Evento del botón Generar Facturas
        /// </summary>
        private void btnGenerarFacturas_Click(object sender, EventArgs e)
        {
            try
            {
                // ConfiguracionConfirmada becomes true only when validation returns true.
                if (ValidarYGuardarConfiguracion())
                {
                    ConfiguracionConfirmada = true;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error al generar facturas: {0}", ex.Message), 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Evento del botón Cancelar
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Clicking Cancelar saves nothing further, but prices already edited remain in
            // Clientes.
            ConfiguracionConfirmada = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Valida y guarda la configuración
        /// </summary>
        private bool ValidarYGuardarConfiguracion()
        {
            try
            {
                // Forzar actualización del grid para obtener valores actualizados
                vwConfiguracion.PostEditor();
                // PostEditor and UpdateCurrentRow push a value still being typed into
                // dtConfiguracion. Without them, the last edited price would not be in the totals
                // read below.
                vwConfiguracion.UpdateCurrentRow();

                // Crear lista de configurados
                DatosConfigurados = new List<DatosFacturacionWeb>();

                // Rows are read in dtConfiguracion order, not in the order the grid is displayed
                // or sorted.
                for (int i = 0; i < dtConfiguracion.Rows.Count; i++)
                {
                    DataRow row = dtConfiguracion.Rows[i];
                    string nit = row["NIT"].ToString();
                    
                    // Buscar el cliente original
                    var clienteOriginal = listaClientes.FirstOrDefault(c => c.NIT == nit);
                    // Rows are matched to clients by the full NIT string. With duplicate NITs,
                    // FirstOrDefault makes every duplicate row copy the first client's counts.
                    if (clienteOriginal == null) continue;

                    // Obtener valores configurados
                    decimal totalFacturas = Convert.ToDecimal(row["TotalFacturas"]);
                    decimal totalGastos = Convert.ToDecimal(row["TotalGastos"]);

                    // Validar que tenga al menos un valor configurado; si no, se omite
                    if (totalFacturas == 0 && totalGastos == 0)
                    {
                        // A row is skipped whenever both totals are 0. This covers a zero or
                        // missing price, and also a nonzero price with zero successful documents.
                        string mensaje = string.Format("El cliente {0} no tiene valores configurados. ¿Desea omitirlo?", row["Cliente"]);
                        var resultado = MessageBox.Show(mensaje, "Validación", 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        
                        // Answering No stops the whole validation, and DatosConfigurados keeps
                        // only the rows added so far.
                        if (resultado == DialogResult.No)
                            return false;

                        continue;
                    }

                    // Crear datos configurados
                    var datosConfigurados = new DatosFacturacionWeb
                    {
                        NIT = clienteOriginal.NIT,
                        RazonSocial = clienteOriginal.RazonSocial,
                        NombreComercial = clienteOriginal.NombreComercial,
                        Periodo = clienteOriginal.Periodo,
                        TotalDocumentosFacturas = clienteOriginal.TotalDocumentosFacturas,
                        DocumentosExitososFacturas = clienteOriginal.DocumentosExitososFacturas,
                        TotalDocumentosGastos = clienteOriginal.TotalDocumentosGastos,
                        DocumentosExitososGastos = clienteOriginal.DocumentosExitososGastos,
                        ValorTotalFacturas = totalFacturas,
                        ValorTotalGastos = totalGastos
                    };

                    // ValorTotalFacturas and ValorTotalGastos carry the rounded grid totals. They
                    // are not recomputed from the current price in Clientes.
                    DatosConfigurados.Add(datosConfigurados);
                }

                // Validar que al menos un cliente tenga configuración
                if (DatosConfigurados.Count == 0)
                {
                    // This also triggers when every row was skipped with Yes.
                    MessageBox.Show("No hay clientes configurados para procesar.", 
                        "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error validando configuración: {0}", ex.Message), 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
