/*
 * Builds withholding lines for one invoice. On load it proposes the invoice subtotal as the base
 * and fills the grid with the withholding taxes plus a checkbox column. On accept it copies the
 * receipt detail given to the constructor and appends one debit row for each checked tax. The
 * caller reads gdtdetalle after the dialog closes; it is null after cancel, or if accept never
 * completed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Aplica retenciones a la factura de una línea del recibo: cada retención marcada agrega al
    /// detalle una línea débito por su valor sobre la base, con el concepto contable de venta del
    /// impuesto. El detalle resultante queda en gdtdetalle (null si se cancela).
    /// </summary>
    public partial class drarolorImpuestosRecibos : DevExpress.XtraEditors.XtraForm
    {
        public DataTable gdtdetalle = null;
        private readonly string gFactura;
        private readonly DataTable gdtRecibo;

        public drarolorImpuestosRecibos(string paraFactura, string paraNit, DataTable paradtDetalle)
        {
            InitializeComponent();
            gFactura = paraFactura;
            // Kept by reference, but only a copy is ever modified, so the caller's table is
            // untouched even when the user accepts.
            gdtRecibo = paradtDetalle;
        }

        private void drarolorImpuestosRecibos_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = string.Format("Retenciones de la factura {0}", gFactura);
                // La base propuesta es el subtotal de la factura.
                DataTable dtFactura = clsFacturacion.Seleccionar(gFactura);
                // Only the first returned row is used; no rows or a DBNull subtotal gives a base
                // of 0.
                txtBase.EditValue = dtFactura.Rows.Count > 0 && dtFactura.Rows[0]["subtotal"] != DBNull.Value ? decimal.Parse(dtFactura.Rows[0]["subtotal"].ToString()) : 0m;

                DataTable dtImpuestos = clsImpuestos.SeleccionarImpuestosRetencionConceptoContable();
                // Walks backward so RemoveAt does not shift rows that have not been visited yet;
                // rows with an empty Codigo are dropped.
                for (int i = dtImpuestos.Rows.Count - 1; i >= 0; i--)
                    if (dtImpuestos.Rows[i]["Codigo"].ToString() == "") dtImpuestos.Rows.RemoveAt(i);
                dtImpuestos.Columns.Add("Aplicar", typeof(bool));
                // Set explicitly so every row starts unchecked instead of DBNull.
                foreach (DataRow dr in dtImpuestos.Rows) dr["Aplicar"] = false;
                dtImpuestos.Columns["Aplicar"].SetOrdinal(0);
                grdImpuestos.DataSource = dtImpuestos;
                // Only the Aplicar checkbox is editable, so the user picks taxes but cannot alter
                // the percentage or concept that the new lines are built from.
                foreach (DevExpress.XtraGrid.Columns.GridColumn columna in vwImpuestos.Columns)
                    columna.OptionsColumn.AllowEdit = columna.FieldName == "Aplicar";
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a checkbox still in edit mode to the DataTable; without these two calls
                // the last click could be missing from the rows read below.
                vwImpuestos.PostEditor();
                vwImpuestos.UpdateCurrentRow();
                // A null or empty base becomes 0, which still adds a row for each checked tax,
                // each with Valor 0.
                decimal decBase = decimal.Parse(txtBase.EditValue == null || txtBase.EditValue.ToString() == "" ? "0" : txtBase.EditValue.ToString());
                DataTable dtImpuestos = (DataTable)grdImpuestos.DataSource;
                // Works on a copy, so an exception partway leaves both the caller's table and
                // gdtdetalle unchanged.
                DataTable dtDetalle = gdtRecibo.Copy();
                foreach (DataRow drImpuesto in dtImpuestos.Rows)
                {
                    // DBNull is tested first because Convert.ToBoolean throws on it.
                    if (drImpuesto["Aplicar"] == DBNull.Value || !Convert.ToBoolean(drImpuesto["Aplicar"])) continue;
                    decimal decPorcentaje = decimal.Parse(drImpuesto["Porcentaje"].ToString());
                    DataRow drNueva = dtDetalle.NewRow();
                    drNueva["ID"] = "";
                    drNueva["Factura"] = "";
                    drNueva["Descripcion"] = string.Format("{0} factura {1}", drImpuesto["Descripcion"], gFactura);
                    // The tax's Venta column becomes the accounting concept of the new line.
                    drNueva["IdConceptoContable"] = drImpuesto["Venta"].ToString();
                    drNueva["Naturaleza"] = "D";
                    drNueva["porcentaje"] = decPorcentaje;
                    drNueva["base"] = decBase;
                    // Rounded to 2 decimals with Math.Round's default to-even rule: a base of
                    // 1000000 at 2.5 gives 25000.00, and a base of 12.5 at 1 gives 0.125, which
                    // rounds to 0.12.
                    drNueva["Valor"] = Math.Round(decBase * decPorcentaje / 100, 2);
                    drNueva["Documento"] = gFactura;
                    drNueva["Anulado"] = false;
                    dtDetalle.Rows.Add(drNueva);
                }
                gdtdetalle = dtDetalle;
                this.Close();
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
            gdtdetalle = null;
            this.Close();
        }
    }
}
