/*
 * Maintains accounting concepts from one ribbon form: the grid lists every row returned by
 * clsConceptosContables.Seleccionar(), and the panel shows one concept keyed by the code in
 * txtCodigo. The form switches between a browse state (panel disabled; Nuevo, Editar and Eliminar
 * enabled) and an edit state (panel enabled; only Guardar and Cancelar enabled) by calling
 * BloquearControles and BloqueaMenu as a pair. The documentonuevo flag is set only by Nuevo and
 * cleared by every other action, and Guardar reads it to decide whether to warn about an existing
 * code. After each save or delete the grid is reloaded, and every handler shows exceptions in a
 * modal frmErrores dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Conceptos contables (clsConceptosContables): cuentas de venta, compra, egreso, gasto y
    /// recibo de cada concepto; lista, crea, cambia o elimina uno.
    /// </summary>
    public partial class drarolorMaestroConceptosContables : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroConceptosContables()
        {
            InitializeComponent();
        }

        private void drarolorMaestroConceptosContables_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid is filled first, then the panel is cleared and the form starts in
                // browse state; if Seleccionar throws, the later steps are skipped and the grid
                // stays empty.
                grdDatos.DataSource = clsConceptosContables.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // The dialog is modal to this form and is disposed once the user closes it; the
                // form itself still opens.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // Disabling the group box disables every editor inside it, txtCodigo included, but
            // txtCodigo.Enabled is set on its own by Nuevo and Editar, and a false value set by
            // Editar stays until Nuevo sets it again.
            groupControl1.Enabled = !bloquea;
        }

        /// <summary>
        /// true deja el menú en edición (solo Guardar y Cancelar); false lo deja en consulta.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            // Guardar and Cancelar are always the opposite of Nuevo, Editar and Eliminar, so only
            // one group is usable at a time; bbCerrar is never touched and stays enabled in both
            // states.
            bbGuardar.Enabled = bloquea;
            bbCancelar.Enabled = bloquea;
            bbNuevo.Enabled = !bloquea;
            bbEditar.Enabled = !bloquea;
            bbEliminar.Enabled = !bloquea;
        }

        private void LimpiarControles()
        {
            txtCodigo.Text = "";
            txtDescripcion.Text = "";
            txtVenta.Text = "";
            txtDevVenta.Text = "";
            txtCompra.Text = "";
            txtDevCompra.Text = "";
            txtEgreso.Text = "";
            txtGasto.Text = "";
            txtRecibo.Text = "";
            // txtCosto gets the number 0 rather than empty text because its numeric n2 mask needs
            // a value, and chkEstado starts checked, so a new concept defaults to active.
            txtCosto.EditValue = 0;
            chkInventario.Checked = false;
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtCodigo; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // The table is disposed in finally, which also runs on the early return when no row
            // matches.
            DataTable dt = new DataTable();
            try
            {
                dt = clsConceptosContables.Seleccionar(txtCodigo.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtDescripcion.Text = dt.Rows[0]["Descripcion"].ToString();
                txtVenta.Text = dt.Rows[0]["Venta"].ToString();
                txtDevVenta.Text = dt.Rows[0]["DevVenta"].ToString();
                txtCompra.Text = dt.Rows[0]["compra"].ToString();
                txtDevCompra.Text = dt.Rows[0]["DevCompra"].ToString();
                txtEgreso.Text = dt.Rows[0]["Egreso"].ToString();
                txtGasto.Text = dt.Rows[0]["Gasto"].ToString();
                txtRecibo.Text = dt.Rows[0]["Recibo"].ToString();
                // A null or empty cost reads as "" through ToString, so it is shown as "0" to keep
                // the numeric editor filled.
                txtCosto.EditValue = dt.Rows[0]["costo"].ToString() == "" ? "0" : dt.Rows[0]["costo"].ToString();
                // The DBNull test comes first so a null flag shows as unchecked instead of making
                // Convert.ToBoolean throw; the same holds for Estado below.
                chkInventario.Checked = dt.Rows[0]["inventario"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["inventario"]);
                chkEstado.Checked = dt.Rows[0]["Estado"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["Estado"]);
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
                dt.Dispose();
            }
        }
        //--------------> Fin de rutinas para uso comun

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // txtCodigo is enabled again here because Editar may have left it disabled, and
                // documentonuevo = true marks the next Guardar as an insert.
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                documentonuevo = true;
                txtCodigo.Enabled = true;
                txtCodigo.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Editar works on whatever code is in txtCodigo, set by a grid double-click or a
                // save, and checks the store rather than the grid.
                if (!clsConceptosContables.ExisteConceptoContable(txtCodigo.Text.Trim()))
                {
                    MessageBox.Show("El concepto seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtCodigo.Enabled = false;
                txtDescripcion.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                // An empty code, or a new code never saved, clears the panel; a stored code is
                // reloaded, so any unsaved edits are dropped.
                if (txtCodigo.Text.Trim() == "" || !clsConceptosContables.ExisteConceptoContable(txtCodigo.Text.Trim()))
                {
                    LimpiarControles();
                    return;
                }
                CargarRegistro();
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
            Guardar();
        }

        private void Guardar()
        {
            try
            {
                // Code is checked before description, and focus moves to the first field that
                // fails, with nothing sent to the store.
                if (txtCodigo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCodigo.Focus();
                    return;
                }
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtCodigo.Text.Trim() != "" && clsConceptosContables.ExisteConceptoContable(txtCodigo.Text.Trim()))
                {
                    // Only a new entry asks: answering Yes sends the same Guardar call, which then
                    // writes over the existing record; an edit never asks, since its code is
                    // expected to exist.
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // Only the code is trimmed; the other texts go as typed, inventario goes as the
                // string "1" or "0", and cost as the editor value's text.
                clsConceptosContables.Guardar(txtCodigo.Text.Trim(), txtDescripcion.Text, chkEstado.Checked, txtVenta.Text, txtDevVenta.Text, txtCompra.Text, txtDevCompra.Text,
                    txtEgreso.Text, txtGasto.Text, txtRecibo.Text, chkInventario.Checked ? "1" : "0", txtCosto.EditValue.ToString());
                // After a save the flag is cleared, the grid is reloaded and the record is read
                // back, so the panel shows what was stored before the form returns to browse
                // state.
                documentonuevo = false;
                grdDatos.DataSource = clsConceptosContables.Seleccionar();
                CargarRegistro();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbEliminar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // An empty or unknown code returns with no message; a known one is deleted only
                // after the user confirms.
                if (txtCodigo.Text.Trim() == "" || !clsConceptosContables.ExisteConceptoContable(txtCodigo.Text.Trim())) return;
                if (MessageBox.Show(string.Format("Desea eliminar permanentemente el concepto contable {0} ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                clsConceptosContables.EliminarConceptoContable(txtCodigo.Text.Trim());
                // After deleting, the panel is cleared and the grid reloaded; the menu stays in
                // browse state.
                LimpiarControles();
                grdDatos.DataSource = clsConceptosContables.Seleccionar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void grdDatos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double-click always returns the form to browse state, even mid-edit, so values
                // typed in the panel and not saved are replaced by the chosen record.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // GetDataRow gives null when the focused row is not a data row, such as the
                // auto-filter row or an empty grid.
                if (fila == null) return;
                // The list's IdConceptoContable column becomes the code, and CargarRegistro then
                // reads the full record from the store.
                txtCodigo.Text = fila["IdConceptoContable"].ToString();
                CargarRegistro();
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
            // bbCerrar is enabled in both states, so the form can close during an edit and the
            // unsaved values are lost.
            this.Close();
        }
    }
}
