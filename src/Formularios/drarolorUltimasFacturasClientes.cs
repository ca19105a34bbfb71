/*
 * On load, the data layer is queried for the customer's latest invoices, and the results are bound
 * to the upper grid. The lower grid shows the lines of whichever invoice is focused. VerDetalle is
 * the one place that refreshes the lower grid. It runs once after the first bind and again on
 * every focus change. Errors on either path go to the error dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows the customer's last issued invoices, newest first, with the lines of the focused one.
    /// </summary>
    public partial class drarolorUltimasFacturasClientes : Form
    {
        /// <summary>
        /// This holds the customer id from the constructor, matched against the invoices' Nit
        /// column.
        /// </summary>
        string IdCliente = "";

        public drarolorUltimasFacturasClientes(string pIdCliente, string pNombres)
        {
            InitializeComponent();
            IdCliente = pIdCliente;
            Text = "Últimas facturas: " + pIdCliente + " - " + pNombres;
        }

        private void drarolorUltimasFacturasClientes_Load(object sender, EventArgs e)
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                // The id goes in as a SQL parameter rather than joined text. The query keeps at
                // most 20 rows and drops those with Anulado set. ISNULL lets rows with a null
                // espera count as 0, and it shows a null total as 0.
                grdFacturas.DataSource = objDatos.EjecutarQry(@"select top 20 f1.Numero, f1.Fecha, f1.placa as Mesa, ISNULL(f1.total, 0) as Total
                                                                from Facturas1 f1
                                                                where f1.Nit=@nit and f1.Anulado=0 and ISNULL(f1.espera,0)=0
                                                                order by f1.Fecha desc", new SqlParameter("nit", IdCliente));
                vwFacturas.Columns["Total"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // The c0 format shows currency with no decimals in the current culture.
                vwFacturas.Columns["Total"].DisplayFormat.FormatString = "c0";
                // This fills the lower grid for whatever row is focused after binding.
                VerDetalle();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // The data-access object is disposed on every path, including after the error
                // dialog closes.
                objDatos.Dispose();
            }
        }

        private void VerDetalle()
        {
            DataRow dr = vwFacturas.GetFocusedDataRow();
            // With no focused row, for example when no invoices were found, an empty number is
            // passed instead of reading from a null row.
            grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePosDia(dr == null ? "" : dr["Numero"].ToString());
        }

        private void vwFacturas_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                // Each focus change re-runs the detail query for the newly focused invoice.
                VerDetalle();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
