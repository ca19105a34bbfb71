/*
 * Fills an invoice grid through clsFacturacion for the stored register and user and the two picked
 * days, and it does so on load and on each query click. Each refill, and each change of the
 * focused invoice, rebinds the line grid from that invoice's "Numero". Accept copies that number
 * into CodigoRetornado and closes the form. Cancel blanks it and closes. Query errors are shown in
 * a modal frmErrores, which is disposed afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the register's issued invoices between two days, with the lines of the focused one,
    /// and returns the number of the invoice picked in CodigoRetornado ("" when none).
    /// </summary>
    public partial class drarolorFacturacionPosDiaP : Form
    {
        public enum Tipo
        {
            Imprimircopiafacturaposbar
        }

        public string CodigoRetornado = "";

        string IdCaja = "";
        string IdUsuario = "";
        Tipo gTipo;

        public drarolorFacturacionPosDiaP(string pIdCaja, string pIdUsuario, Tipo pTipo)
        {
            InitializeComponent();
            IdCaja = pIdCaja;
            IdUsuario = pIdUsuario;
            gTipo = pTipo;
        }

        private void drarolorFacturacionPosDiaP_Load(object sender, EventArgs e)
        {
            // Both bounds start at the current moment, so the first query is run with the same
            // value as its start and end.
            dtmDesde.DateTime = DateTime.Now;
            dtmHasta.DateTime = DateTime.Now;
            Consultar();
        }

        private void Consultar()
        {
            try
            {
                grdFacturas.DataSource = clsFacturacion.SeleccionarFacturasPOSReemprimir(IdUsuario, IdCaja, dtmDesde.DateTime, dtmHasta.DateTime);
                // This is set after binding, once the view has its Total column; "c0" shows
                // currency with no decimals, so 15000.4 is shown as 15000 with the culture's
                // symbol.
                vwFacturas.Columns["Total"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["Total"].DisplayFormat.FormatString = "c0";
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

        private void VerDetalle()
        {
            DataRow dr = vwFacturas.GetFocusedDataRow();
            // With no focused row, as with an empty result, an empty number is passed, so the line
            // grid is still rebound and no lines from an earlier invoice remain.
            grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePosDia(dr == null ? "" : dr["Numero"].ToString());
        }

        private void vwFacturas_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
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

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            Consultar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DataRow dr = vwFacturas.GetFocusedDataRow();
            // With nothing focused, the form stays open and CodigoRetornado keeps its value.
            if (dr == null) return;
            CodigoRetornado = dr["Numero"].ToString();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CodigoRetornado = "";
            Close();
        }
    }
}
