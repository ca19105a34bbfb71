/*
 * Keeps the IVA rates, each with a code, description, percentage, five account fields and an
 * active flag. The grid lists every rate, and the form switches between query mode, with fields
 * locked and Nuevo, Editar and Eliminar enabled, and edit mode, with only Guardar and Cancelar
 * enabled. txtCodigo holds the key of the rate on screen, and all lookups and saves use it
 * trimmed. Rates are never deleted: Eliminar unchecks Activo and saves through Guardar, so
 * deactivation goes through the same validation and refresh as a normal save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Tarifas de IVA (clsIvas): lista las tarifas con sus cuentas y crea, cambia o desactiva una.
    /// </summary>
    public partial class drarolorMaestroIvas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroIvas()
        {
            // Builds the ribbon buttons, the field group and the grid, and wires the Load,
            // ItemClick and DoubleClick handlers below. It must run before any control is touched.
            InitializeComponent();
        }

        /// <summary>
        /// Loads the grid with every rate, then leaves the fields blank and locked in query mode.
        /// </summary>
        private void drarolorMaestroIvas_Load(object sender, EventArgs e)
        {
            try
            {
                grdDatos.DataSource = clsIvas.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // Any failure is handed to frmErrores, shown modally over this form, and disposed
                // once it closes. Every handler here does the same, so none of them rethrows.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // groupControl1 contains the code, description, percentage, the account fields and
            // Activo, so this one switch locks or unlocks them all.
            groupControl1.Enabled = !bloquea;
        }

        /// <summary>
        /// true deja el menú en edición (solo Guardar y Cancelar); false lo deja en consulta.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            bbGuardar.Enabled = bloquea;
            bbCancelar.Enabled = bloquea;
            bbNuevo.Enabled = !bloquea;
            bbEditar.Enabled = !bloquea;
            bbEliminar.Enabled = !bloquea;
        }

        private void LimpiarControles()
        {
            // Defaults for a blank entry: the percentage is set to 0 and Activo is checked, so a
            // new rate starts active.
            txtCodigo.Text = "";
            txtDescripcion.Text = "";
            txtPorcentaje.EditValue = 0;
            txtCuenta.Text = "";
            txtVenta.Text = "";
            txtDevVenta.Text = "";
            txtCompra.Text = "";
            txtDevCompra.Text = "";
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtCodigo; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // dt starts as an empty table so the finally block always has a table to dispose, even
            // if Seleccionar throws.
            DataTable dt = new DataTable();
            try
            {
                dt = clsIvas.Seleccionar(txtCodigo.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtDescripcion.Text = dt.Rows[0]["Descripcion"].ToString();
                // An empty Porcentaje, which includes DBNull since its ToString is empty, shows as
                // "0". Any other value passes through as its text, for example 16 becomes "16".
                txtPorcentaje.EditValue = dt.Rows[0]["Porcentaje"].ToString() == "" ? "0" : dt.Rows[0]["Porcentaje"].ToString();
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();
                txtVenta.Text = dt.Rows[0]["Venta"].ToString();
                txtDevVenta.Text = dt.Rows[0]["DevVenta"].ToString();
                txtCompra.Text = dt.Rows[0]["Compra"].ToString();
                txtDevCompra.Text = dt.Rows[0]["DevCompra"].ToString();
                // A DBNull Estado shows as inactive. The DBNull test comes first because
                // Convert.ToBoolean cannot convert DBNull.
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
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                documentonuevo = true;
                // The code box is editable only for a new entry.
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
                if (!clsIvas.ExisteIva(txtCodigo.Text.Trim()))
                {
                    MessageBox.Show("La tarifa seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtCodigo.Enabled = false;
                // The code is locked, so the cursor starts on the description.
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
                // Drops the edits. A blank or unsaved code, such as a cancelled new entry, clears
                // the form; a stored code is reloaded from clsIvas.
                if (txtCodigo.Text.Trim() == "" || !clsIvas.ExisteIva(txtCodigo.Text.Trim()))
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
                // The code and description are required; the percentage may stay at its default of
                // 0 and the accounts may be empty.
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
                if (documentonuevo && txtCodigo.Text.Trim() != "" && clsIvas.ExisteIva(txtCodigo.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The percentage is parsed from the editor's value as text in the current culture:
                // the 0 set by LimpiarControles gives "0" → 0.0, and the "16" set by
                // CargarRegistro gives 16.0. The code is sent trimmed, and the other texts as
                // typed.
                clsIvas.Guardar(txtCodigo.Text.Trim(), double.Parse(txtPorcentaje.EditValue.ToString()), txtDescripcion.Text, txtCuenta.Text, txtVenta.Text, txtDevVenta.Text, txtCompra.Text, txtDevCompra.Text, chkEstado.Checked);
                documentonuevo = false;
                // Refreshes the grid and reloads the rate so the form shows the stored values,
                // then returns to query mode.
                grdDatos.DataSource = clsIvas.Seleccionar();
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
                // A blank or unknown code does nothing, and a No answer cancels.
                if (txtCodigo.Text.Trim() == "" || !clsIvas.ExisteIva(txtCodigo.Text.Trim())) return;
                // la tarifa no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar la tarifa {0} para que no siga siendo utilizado ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // Clearing the flag keeps Guardar from asking about an existing code. All fields
                // on screen are saved again with Activo unchecked. If Guardar's checks fail, such
                // as an empty description, it warns and saves nothing.
                documentonuevo = false;
                chkEstado.Checked = false;
                Guardar();
                grdDatos.DataSource = clsIvas.Seleccionar();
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
                // Returns to query mode first, which discards any unsaved edit, and then loads the
                // focused row through its Codigo column.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // GetDataRow gives null when the focused handle is not a data row, such as the
                // auto filter row this grid shows.
                if (fila == null) return;
                txtCodigo.Text = fila["Codigo"].ToString();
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
            this.Close();
        }
    }
}
