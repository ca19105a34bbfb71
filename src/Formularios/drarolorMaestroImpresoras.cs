/*
 * Keeps the list of printers the program knows by name, each tied to one printer installed on this
 * machine. The combo offers the installed printer names, and the grid lists every stored record.
 * The form switches between a query mode, with fields locked and only Nuevo, Editar and Eliminar
 * enabled, and an edit mode, with fields open and only Guardar and Cancelar enabled. txtNombre
 * holds the key of the record on screen, and every lookup, save and delete uses it trimmed.
 * documentonuevo records whether Guardar is finishing a new entry or an edit.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Impresoras (clsImpresoras): nombre con que el programa conoce cada impresora y la impresora
    /// del equipo a la que envía; lista, crea, cambia o elimina una.
    /// </summary>
    public partial class drarolorMaestroImpresoras : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroImpresoras()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the printer choices before the first record can be shown. It then loads the grid
        /// with every stored record and leaves the form blank and in query mode.
        /// </summary>
        private void drarolorMaestroImpresoras_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (string impresora in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                    cmbImpresora.Items.Add(impresora);
                grdDatos.DataSource = clsImpresoras.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // Any failure is handed to frmErrores, shown modally over this form, and disposed
                // once it closes. Every handler below does the same, so none of them rethrows.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // groupControl1 holds the editable fields, so one switch locks or unlocks them all.
            // true means locked, for query mode.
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
            txtNombre.Text = "";
            cmbImpresora.Text = "";
            txtMarca.Text = "";
            chkRedireccionada.Checked = false;
            chkComandaEnPantalla.Checked = false;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtNombre; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // dt starts as an empty table so the finally block always has a table to dispose, even
            // when Seleccionar throws before assigning its result.
            DataTable dt = new DataTable();
            try
            {
                // The name is trimmed the same way Guardar saves it, so surrounding spaces typed
                // by the user don't change the lookup.
                dt = clsImpresoras.Seleccionar(txtNombre.Text.Trim());
                if (dt.Rows.Count == 0) return;
                cmbImpresora.Text = dt.Rows[0]["impresora"].ToString();
                txtMarca.Text = dt.Rows[0]["marca"].ToString();
                // A DBNull column shows as unchecked. The DBNull test comes first because
                // Convert.ToBoolean cannot convert DBNull.
                chkRedireccionada.Checked = dt.Rows[0]["redireccionada"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["redireccionada"]);
                chkComandaEnPantalla.Checked = dt.Rows[0]["comandaenpantalla"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["comandaenpantalla"]);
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
                // Unlocks and clears the fields for a blank entry. The flag makes Guardar ask
                // before overwriting a name that already exists.
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                documentonuevo = true;
                txtNombre.Enabled = true;
                txtNombre.Focus();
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
                // Only a stored name can be edited. The fields are not reloaded here, so they keep
                // what the last double-click or save put there.
                if (!clsImpresoras.ExisteImpresora(txtNombre.Text.Trim()))
                {
                    MessageBox.Show("La impresora seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtNombre.Enabled = false;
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
                // Cancel returns to query mode and drops the edits. A blank or unsaved name, such
                // as a cancelled new entry, clears the form; a stored name is reloaded from
                // clsImpresoras.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                if (txtNombre.Text.Trim() == "" || !clsImpresoras.ExisteImpresora(txtNombre.Text.Trim()))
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
                // The name and the machine printer are required; the brand and both checkboxes may
                // stay empty.
                if (txtNombre.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNombre.Focus();
                    return;
                }
                if (cmbImpresora.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar la impresora del equipo", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbImpresora.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtNombre.Text.Trim() != "" && clsImpresoras.ExisteImpresora(txtNombre.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtNombre.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The same call serves both new and edited records. The name and printer are sent
                // trimmed, the brand exactly as typed.
                clsImpresoras.Guardar(txtNombre.Text.Trim(), cmbImpresora.Text.Trim(), chkRedireccionada.Checked, txtMarca.Text, chkComandaEnPantalla.Checked);
                documentonuevo = false;
                // Refreshes the grid and reloads the record so the form shows what was stored,
                // then locks it back into query mode.
                grdDatos.DataSource = clsImpresoras.Seleccionar();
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
                // A blank or unknown name does nothing, and a No answer cancels. After deletion
                // the fields are cleared and the grid reloaded, and the form stays in query mode.
                if (txtNombre.Text.Trim() == "" || !clsImpresoras.ExisteImpresora(txtNombre.Text.Trim())) return;
                if (MessageBox.Show(string.Format("Desea eliminar permanentemente la impresora {0} ?", txtNombre.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                clsImpresoras.Eliminar(txtNombre.Text.Trim());
                LimpiarControles();
                grdDatos.DataSource = clsImpresoras.Seleccionar();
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
                // Returns to query mode first, which discards any unsaved edit. It then loads the
                // focused row through its nombre column.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // GetDataRow gives null when the focused handle is not a data row, for example
                // when no row is focused.
                if (fila == null) return;
                txtNombre.Text = fila["nombre"].ToString();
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
