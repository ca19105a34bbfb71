/*
 * Windows form for keeping discount records through clsDescuentos: a grid lists them all, and a
 * panel shows one record for viewing or editing. The form has two modes. In browse mode the panel
 * is locked and Nuevo, Editar and Eliminar are enabled; in edit mode the panel is open and only
 * Guardar and Cancelar are enabled. BloquearControles and BloqueaMenu are always called together
 * with opposite arguments to switch modes. The text in txtPorcentaje is the key for every
 * clsDescuentos lookup, and documentonuevo tells Guardar whether the entry came from Nuevo. Every
 * handler sends its exceptions to a modal frmErrores and then disposes it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Descuentos (clsDescuentos): lista los porcentajes de descuento y crea, cambia o elimina uno;
    /// el porcentaje es su código.
    /// </summary>
    public partial class drarolorMaestroDescuentos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroDescuentos()
        {
            InitializeComponent();
        }

        private void drarolorMaestroDescuentos_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid is filled with every record first, and then the panel is cleared and
                // the form left in browse mode.
                grdDatos.DataSource = clsDescuentos.Seleccionar();
                LimpiarControles();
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

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // Disabling the group container also disables every edit field inside it, so true
            // makes the whole panel read-only.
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
            txtPorcentaje.Text = "";
            txtDescripcion.Text = "";
            txtCuentaContable.Text = "";
            // Records start out active by default.
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtPorcentaje; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            DataTable dt = new DataTable();
            try
            {
                // The lookup uses the trimmed key text; an empty result returns early and leaves
                // the description, account and state fields as they were.
                dt = clsDescuentos.Seleccionar(txtPorcentaje.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtDescripcion.Text = dt.Rows[0]["descripcion"].ToString();
                txtCuentaContable.Text = dt.Rows[0]["cuentacontable"].ToString();
                // A null Estado shows as unchecked instead of being passed to Convert.ToBoolean.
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
                // The table is disposed here even on the early return for a missing code.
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
                // Only Nuevo enables the key field; Editar disables it, so an edit cannot change
                // which record is saved.
                txtPorcentaje.Enabled = true;
                txtPorcentaje.Focus();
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
                // Editing needs a code in the panel that already exists in the store; otherwise
                // the form stays in browse mode after the message.
                if (txtPorcentaje.Text.Trim() == "" || !clsDescuentos.ExistePorcentaje(txtPorcentaje.Text.Trim()))
                {
                    MessageBox.Show("El descuento seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtPorcentaje.Enabled = false;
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
                // If the panel holds an existing code, its stored values are reloaded and unsaved
                // edits are discarded; otherwise, as after a cancelled new entry, the panel is
                // just cleared.
                if (txtPorcentaje.Text.Trim() == "" || !clsDescuentos.ExistePorcentaje(txtPorcentaje.Text.Trim()))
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
                // The checks run in order: empty code, empty description, then the numeric range.
                // Each failure puts the focus on the field at fault and keeps edit mode.
                if (txtPorcentaje.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPorcentaje.Focus();
                    return;
                }
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }
                decimal porcentaje;
                // The range accepted is above 0 up to 100: "0" and "150" are rejected and "100"
                // passes. TryParse uses the current culture's decimal separator.
                if (!decimal.TryParse(txtPorcentaje.Text.Trim(), out porcentaje) || porcentaje <= 0 || porcentaje > 100)
                {
                    MessageBox.Show("Debe ingresar un porcentaje entre 0 y 100", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPorcentaje.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtPorcentaje.Text.Trim() != "" && clsDescuentos.ExistePorcentaje(txtPorcentaje.Text.Trim()))
                {
                    // Answering No leaves the form in edit mode with nothing saved; Yes falls
                    // through to the same save call that an edit uses.
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtPorcentaje.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The parsed decimal, not the key text, is what gets saved.
                clsDescuentos.Guardar(porcentaje, txtDescripcion.Text, chkEstado.Checked, txtCuentaContable.Text);
                documentonuevo = false;
                // After the save the grid is refreshed, the panel is reloaded with the stored
                // values, and the form goes back to browse mode.
                grdDatos.DataSource = clsDescuentos.Seleccionar();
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
                // With no existing record this returns without a message, unlike Editar.
                if (txtPorcentaje.Text.Trim() == "" || !clsDescuentos.ExistePorcentaje(txtPorcentaje.Text.Trim())) return;
                if (MessageBox.Show(string.Format("Desea eliminar permanentemente el descuento {0} ?", txtPorcentaje.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // After the delete the panel is cleared and the grid reloaded, so the removed
                // record disappears from both.
                clsDescuentos.Eliminar(decimal.Parse(txtPorcentaje.Text.Trim()));
                LimpiarControles();
                grdDatos.DataSource = clsDescuentos.Seleccionar();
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
                // Double-clicking abandons any edit in progress without asking and switches back
                // to browse mode before loading the row.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // GetDataRow gives null when the focused handle is not a data row; the panel then
                // keeps its current contents.
                if (fila == null) return;
                // The row's porcentaje value becomes the key that CargarRegistro uses to fetch the
                // full record.
                txtPorcentaje.Text = fila["porcentaje"].ToString();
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
