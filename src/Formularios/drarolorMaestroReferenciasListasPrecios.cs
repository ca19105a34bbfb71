/*
 * Edits special prices as rows of valor, cliente, referencia and a validity range, in one of two
 * modes fixed at construction. A non-empty referencia loads and saves the rows of that referencia;
 * otherwise the rows of the cliente are used. Load sets the title and calls CargarPrecios, which
 * binds the grid and locks the key column for the mode. Grid events fill in new rows and look up
 * names as ids are typed. Guardar checks every live row, hands the whole table to the business
 * layer in the same mode and reloads it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Precios especiales por cliente (clsReferenciasListasPrecios): abierta desde una referencia
    /// lista sus precios por cliente, abierta desde un cliente lista sus precios por referencia;
    /// cada fila tiene valor y vigencia. Se agregan, cambian o quitan filas y se guardan juntas.
    /// </summary>
    public partial class drarolorMaestroReferenciasListasPrecios : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Empty when the form works by cliente. Every branch tests this first, so a referencia
        /// wins when both ids are given.
        /// </summary>
        private readonly string gidreferencia;
        private readonly string gidcliente;

        public drarolorMaestroReferenciasListasPrecios(string IdReferencia, string IdCliente)
        {
            InitializeComponent();
            // Null becomes empty so the != "" mode checks never see null. With both ids null the
            // form runs in cliente mode with an empty id.
            gidreferencia = IdReferencia ?? "";
            gidcliente = IdCliente ?? "";
        }

        private void drarolorMaestroReferenciasListasPrecios_Load(object sender, EventArgs e)
        {
            try
            {
                if (gidreferencia != "")
                    lblTitulo.Text = "Referencia: " + gidreferencia + " - " + clsReferencias.SeleccionarNombre(gidreferencia);
                else
                    lblTitulo.Text = "Cliente: " + gidcliente + " - " + clsClientes.SeleccionarNombres(gidcliente);
                CargarPrecios();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void CargarPrecios()
        {
            // The grid is bound to whatever the query returns, and Guardar later casts this
            // DataSource back to a DataTable.
            if (gidreferencia != "")
                grdListas.DataSource = clsReferenciasListasPrecios.SeleccionarXReferencia(gidreferencia);
            else
                grdListas.DataSource = clsReferenciasListasPrecios.SeleccionarXCliente(gidcliente);
            // Name columns are read-only because CellValueChanged fills them from the ids. The id
            // fixed by the mode is locked too, so only the other id can be typed.
            vwListas.Columns["nombrereferencia"].OptionsColumn.AllowEdit = false;
            vwListas.Columns["nombrecliente"].OptionsColumn.AllowEdit = false;
            if (gidreferencia != "") vwListas.Columns["idreferencia"].OptionsColumn.AllowEdit = false;
            else vwListas.Columns["idcliente"].OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Una fila nueva queda con la referencia o el cliente de la ficha y vigente desde hoy por un año.
        /// </summary>
        private void vwListas_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            if (gidreferencia != "")
            {
                vwListas.SetRowCellValue(e.RowHandle, "idreferencia", gidreferencia);
                vwListas.SetRowCellValue(e.RowHandle, "nombrereferencia", clsReferencias.SeleccionarNombre(gidreferencia));
            }
            else
            {
                vwListas.SetRowCellValue(e.RowHandle, "idcliente", gidcliente);
                vwListas.SetRowCellValue(e.RowHandle, "nombrecliente", clsClientes.SeleccionarNombres(gidcliente));
            }
            // valor starts at 0 and the dates at today and today plus one year, so a new row
            // already passes the checks in Guardar.
            vwListas.SetRowCellValue(e.RowHandle, "valor", 0);
            vwListas.SetRowCellValue(e.RowHandle, "fechainicio", DateTime.Today);
            vwListas.SetRowCellValue(e.RowHandle, "fechafin", DateTime.Today.AddYears(1));
        }

        /// <summary>
        /// Al escribir el cliente o la referencia de una fila se muestra su nombre.
        /// </summary>
        private void vwListas_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                string valor = e.Value == null ? "" : e.Value.ToString();
                // FieldName is lowercased, so the column names match in any case. The name columns
                // written here match no case and lead to nothing more.
                switch (e.Column.FieldName.ToLower())
                {
                    case "idcliente":
                        vwListas.SetRowCellValue(e.RowHandle, "nombrecliente", clsClientes.SeleccionarNombres(valor));
                        break;
                    case "idreferencia":
                        vwListas.SetRowCellValue(e.RowHandle, "nombrereferencia", clsReferencias.SeleccionarNombre(valor));
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Commits the edit still open in the focused row to the DataTable. Without it that
                // row would be checked and saved with its old values.
                vwListas.UpdateCurrentRow();
                DataTable dt = (DataTable)grdListas.DataSource;
                foreach (DataRow fila in dt.Rows)
                {
                    // Reading a field of a deleted row throws, so those rows are skipped.
                    if (fila.RowState == DataRowState.Deleted) continue;
                    if (fila["idcliente"].ToString().Trim() == "" || fila["idreferencia"].ToString().Trim() == "")
                    {
                        MessageBox.Show("Cada precio debe tener su cliente y su referencia", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // DBNull turns into "" through ToString, so an empty cell stops the save with
                    // a message and nothing is written.
                    if (fila["valor"].ToString().Trim() == "" || fila["fechainicio"].ToString() == "" || fila["fechafin"].ToString() == "")
                    {
                        MessageBox.Show("Cada precio debe tener su valor y su vigencia", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // AcceptChanges removes the rows marked deleted and marks the rest Unchanged, so
                // the table handed on holds only the rows still shown.
                dt.AcceptChanges();
                if (gidreferencia != "")
                    clsReferenciasListasPrecios.GuardarXReferencia(gidreferencia, dt);
                else
                    clsReferenciasListasPrecios.GuardarXCliente(gidcliente, dt);
                // Reloading rebinds the grid and applies the column locks again.
                CargarPrecios();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }
    }
}
