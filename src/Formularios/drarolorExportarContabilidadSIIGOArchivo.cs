/*
 * Lets the user pick a document type and a date range, loads the matching accounting rows into a
 * grid, and saves that grid as an .xlsx file. On load, the type combo is bound to a fixed
 * three-row table and both dates are set to the current moment. Committing a type choice runs the
 * query; a configuration value decides whether SIIGO voucher codes then replace each row's own
 * voucher. Export writes whatever rows the grid holds at that time. Each handler catches its own
 * exceptions and shows them in a modal error dialog instead of letting them propagate.
 */
using System;
using System.ComponentModel;

using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Views.Grid;

namespace SELRAZO.Formularios
{
    public partial class drarolorExportarContabilidadSIIGOArchivo : System.Windows.Forms.Form
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnExportarExcel;
        private DevExpress.XtraEditors.SimpleButton btnconsultar;
        private DevExpress.XtraEditors.SimpleButton btnSalir;
        private System.Windows.Forms.ComboBox cmbTipoDocumento;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.SaveFileDialog sfdRuta;
        private DevExpress.XtraEditors.DateEdit dtmFechaInicio;
        private DevExpress.XtraEditors.DateEdit dtmFechaFin;
        private System.ComponentModel.IContainer components = null;

        public drarolorExportarContabilidadSIIGOArchivo()
        {
            InitializeComponent();


        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void drarolorExportarContabilidad_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // The "tipo" values become the combo's SelectedValue, which later goes into the
                // export file name; "descripcion" is only the text the user sees.
                dt.Columns.Add("tipo", typeof(string));
                dt.Columns.Add("descripcion", typeof(string));

                dt.Rows.Add("compras", "Compras");
                dt.Rows.Add("ventas", "Ventas");
                dt.Rows.Add("notasclientes", "Notas clientes");

                dt.AcceptChanges();

                this.cmbTipoDocumento.DataSource = dt;
                this.cmbTipoDocumento.ValueMember = "tipo";
                this.cmbTipoDocumento.DisplayMember = "descripcion";

                // Starts with no type selected, so no query runs until the user commits a choice.
                this.cmbTipoDocumento.SelectedIndex = -1;

                this.dtmFechaFin.DateTime = DateTime.Now;
                this.dtmFechaInicio.DateTime = DateTime.Now;

            }
            catch (Exception ex)
            {

                // The dialog is shown modally over this form and disposed once the user closes it.
                frmErrores vfrmErrores = new frmErrores(ex);
                vfrmErrores.BringToFront();
                vfrmErrores.ShowDialog(this);
                vfrmErrores.Dispose();

            }
        }

        private void cmbTipoDocumento_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only the exact string "1" selects the SIIGO variant; any other value uses the
            // general query.
            if (clsConfiguracion.SeleccionarValor("contabilidadsiigo") == "1")
                consultardocumentos_siigo();
            else
                consultardocumentos();

        }

        /// <summary>
        /// The SIIGO query: the accounting rows of the general query, each under the SIIGO voucher
        /// type chosen for its numbering series (Consecutivos.comprobantesiigo). A series without
        /// one keeps its own voucher.
        /// </summary>
        private void consultardocumentos_siigo()
        {
            // Runs the general query first and then edits the grid's bound table in place, so the
            // grid shows the replaced codes without rebinding.
            consultardocumentos();
            DataTable tabla = grdDetalle.DataSource as DataTable;
            if (tabla == null) return;

            try
            {
                DataTable comprobantes = ReglasNegocio.SIIGO.clsTipoComprobanteSIIGO.SeleccionarComprobantesConsecutivos();
                foreach (DataRow fila in tabla.Rows)
                {
                    // Single quotes are doubled so that a voucher containing an apostrophe stays a
                    // valid filter literal; if several series match, only the first one's code is
                    // used.
                    DataRow[] siigo = comprobantes.Select(string.Format("Comprobante='{0}'", fila["Comprobante"].ToString().Replace("'", "''")));
                    if (siigo.Length > 0) fila["Comprobante"] = siigo[0]["code"];
                }
            }
            catch (Exception ex)
            {
                frmErrores vfrmErrores = new frmErrores(ex);
                vfrmErrores.BringToFront();
                vfrmErrores.ShowDialog(this);
                vfrmErrores.Dispose();
            }
        }

        /// <summary>
        /// Writes the rows on screen to the Excel file that SIIGO imports, at the path the user
        /// picks.
        /// </summary>
        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty grid the handler returns before any save dialog appears.
                if (vwDetalle.RowCount == 0) return;

                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                // Type "ventas" gives "ContabilidadSIIGO_ventas_" followed by the start date as
                // eight digits (year, month, day); with no type selected, SelectedValue is null
                // and the middle part is empty.
                sfdRuta.FileName = "ContabilidadSIIGO_" + cmbTipoDocumento.SelectedValue + "_" + dtmFechaInicio.DateTime.ToString("yyyyMMdd");
                if (sfdRuta.ShowDialog() == DialogResult.OK)
                    grdDetalle.ExportToXlsx(sfdRuta.FileName);
            }
            catch (Exception ex)
            {
                frmErrores vfrmErrores = new frmErrores(ex);
                vfrmErrores.BringToFront();
                vfrmErrores.ShowDialog(this);
                vfrmErrores.Dispose();
            }
        }
    }
}
