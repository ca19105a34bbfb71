/*
 * Shows a report of Rappi orders received in a date range, with a state filter, summary counts and
 * a grid of orders. When the form loads, the date pickers are set to today, the state combo is set
 * to its first item and the grid is configured; then the orders are queried. The query result is
 * kept as an untouched original, and a copy of it is processed, filtered and counted. Any
 * exception during loading is shown in a modal error form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SELRAZO.Formularios
{
    public partial class drarolorReportePedidosRappi : Form
    {
        /// <summary>
        /// dtPedidos is the working copy that is processed and filtered, while dtPedidosOriginal
        /// keeps the rows exactly as the query returned them.
        /// </summary>
        private DataTable dtPedidos;
        private DataTable dtPedidosOriginal;

        private Panel panelHeader;
        private Label lblTitle;
        private Panel panelFilters;
        private GroupBox groupBoxFiltros;
        private Button btnExportarExcel;
        private Button btnLimpiar;
        private Button btnFiltrar;
        private ComboBox cmbEstado;
        private Label lblEstado;
        private DateTimePicker dtpFechaHasta;
        private Label lblFechaHasta;
        private DateTimePicker dtpFechaDesde;
        private Label lblFechaDesde;
        private Panel panelStats;
        private Panel panelStatRechazados;
        private Label lblRechazadosCount;
        private Label lblRechazadosTitle;
        private Panel panelStatAceptados;
        private Label lblAceptadosCount;
        private Label lblAceptadosTitle;
        private Panel panelStatTotal;
        private Label lblTotalCount;
        private Label lblTotalTitle;
        private Panel panelGrid;
        private DataGridView dgvPedidos;
        private DataGridViewTextBoxColumn colOrderId;
        private DataGridViewTextBoxColumn colFechaRecepcion;
        private DataGridViewTextBoxColumn colEstado;
        private DataGridViewTextBoxColumn colValorTotal;
        private DataGridViewTextBoxColumn colCliente;
        private DataGridViewButtonColumn colVerDetalle;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel lblRegistros;
        private System.ComponentModel.IContainer components = null;

        public drarolorReportePedidosRappi()
        {
            InitializeComponent();
            // The form's Tag is set to a fixed value right after its controls are built.
            this.Tag = "999";
        }

        #region Eventos

        private void drarolorReportePedidosRappi_Load(object sender, EventArgs e)
        {
            try
            {
                // The controls must be set up first, because CargarDatos reads the pickers' dates
                // and relies on the grid columns being configured.
                InicializarFormulario();
                CargarDatos();
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }

        private void InicializarFormulario()
        {
            dtpFechaDesde.Value = DateTime.Now;
            dtpFechaHasta.Value = DateTime.Now;
            // This needs the combo to have at least one item; an empty list throws here, and the
            // Load handler catches and reports it.
            cmbEstado.SelectedIndex = 0;

            // Configurar DataGridView
            ConfigurarDataGridView();
        }

        /// <summary>
        /// The columns are found by their Name, so a column renamed in the designer would make
        /// these lookups fail. The FillWeight values set relative widths, so the client column gets
        /// nearly twice the share of the state column.
        /// </summary>
        private void ConfigurarDataGridView()
        {
            // Columnas básicas
            dgvPedidos.Columns["colOrderId"].FillWeight = 100;
            dgvPedidos.Columns["colFechaRecepcion"].FillWeight = 120;
            dgvPedidos.Columns["colEstado"].FillWeight = 80;
            dgvPedidos.Columns["colValorTotal"].FillWeight = 100;
            dgvPedidos.Columns["colCliente"].FillWeight = 150;
            dgvPedidos.Columns["colVerDetalle"].FillWeight = 80;

            // Formatear columna de valor como moneda
            dgvPedidos.Columns["colValorTotal"].DefaultCellStyle.Format = "C2";
            dgvPedidos.Columns["colValorTotal"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvPedidos.Columns["colEstado"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        private void CargarDatos()
        {
            try
            {
                lblStatus.Text = "Cargando datos...";
                // This lets the status label repaint before the query blocks the UI thread.
                Application.DoEvents();

                string qry = @"
                    SELECT 
                        OrderId,
                        FechaRecepcion,
                        JsonCompleto,
                        Estado
                    FROM RappiPedidos 
                    WHERE FechaRecepcion BETWEEN @FechaDesde AND @FechaHasta
                    ORDER BY FechaRecepcion DESC";

                var parametros = new System.Data.SqlClient.SqlParameter[]
                {
                    new System.Data.SqlClient.SqlParameter("@FechaDesde", SqlDbType.DateTime) { Value = dtpFechaDesde.Value.Date },
                    new System.Data.SqlClient.SqlParameter("@FechaHasta", SqlDbType.DateTime) { Value = dtpFechaHasta.Value.Date.AddDays(1).AddSeconds(-1) }
                };

                dtPedidosOriginal = AccesoDatos.clsAccesoDatos.EjecutarQryParameter(qry, parametros);

                // A null result becomes an empty table with the same four columns, so the copy,
                // processing and filter steps below always get a table with the expected shape.
                if (dtPedidosOriginal == null)
                {
                    dtPedidosOriginal = new DataTable();
                    dtPedidosOriginal.Columns.Add("OrderId", typeof(string));
                    dtPedidosOriginal.Columns.Add("FechaRecepcion", typeof(DateTime));
                    dtPedidosOriginal.Columns.Add("JsonCompleto", typeof(string));
                    dtPedidosOriginal.Columns.Add("Estado", typeof(string));
                }

                // Later steps work on the copy, so the original rows stay available if the filters
                // are applied again.
                dtPedidos = dtPedidosOriginal.Copy();
                ProcesarDatos();
                AplicarFiltros();
                ActualizarEstadisticas();

                lblStatus.Text = "Datos cargados correctamente";
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Error al cargar datos";
                MostrarError(ex);
            }
        }

        private void MostrarError(Exception ex)
        {
            // The error form is shown modally, owned by this form, and disposed of once it is
            // closed.
            frmErrores frmerror = new frmErrores(ex);
            frmerror.BringToFront();
            frmerror.ShowDialog(this);
            frmerror.Dispose();
        }

        #endregion
    }
}
