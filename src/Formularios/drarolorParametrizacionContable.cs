/*
 * Lists the accounting parameters in a grid and creates or changes one through a ribbon form with
 * two modes: browse (fields disabled, Nuevo and Editar enabled) and edit (fields enabled, only
 * Guardar and Cancelar enabled). BloquearControles and BloqueaMenu are always called together with
 * opposite arguments to switch modes. documentonuevo records whether the pending save began with
 * Nuevo. The trimmed code in txtDefinicion is the key that links the grid, CargarRegistro and the
 * ExisteConfiguracion and Guardar calls on clsParametrizacionContable. Every handler catches its
 * exceptions and shows them in frmErrores.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Parámetros de la interfaz contable (clsParametrizacionContable): lista cada definición con
    /// su valor y crea o cambia una.
    /// </summary>
    public partial class drarolorParametrizacionContable : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorParametrizacionContable()
        {
            InitializeComponent();
        }

        private void drarolorParametrizacionContable_Load(object sender, EventArgs e)
        {
            try
            {
                // Seleccionar without a code fills the grid. The form then starts in browse mode
                // with empty fields.
                grdDatos.DataSource = clsParametrizacionContable.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // explicitly after the dialog returns.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // Disabling the group control disables all three text boxes at once. The Enabled value
            // set on txtDefinicion in Nuevo and Editar only takes effect while the group is
            // enabled.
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
        }

        private void LimpiarControles()
        {
            txtDefinicion.Text = "";
            txtDescripcion.Text = "";
            txtValor.Text = "";
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtDefinicion; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // The table is created before the try so that the finally block always has an object
            // to dispose, even when Seleccionar throws.
            DataTable dt = new DataTable();
            try
            {
                // The code is trimmed here, in Guardar and in ExisteConfiguracion, so " A1 " and
                // "A1" refer to the same record.
                dt = clsParametrizacionContable.Seleccionar(txtDefinicion.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtDescripcion.Text = dt.Rows[0]["Descripcion"].ToString();
                txtValor.Text = dt.Rows[0]["Valor"].ToString();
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
                // Guardar reads this flag to decide whether to check the code for a duplicate
                // before saving.
                documentonuevo = true;
                // Editar disables the code field, so Nuevo must enable it again before the user
                // can type a new code.
                txtDefinicion.Enabled = true;
                txtDefinicion.Focus();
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
                // The lookup uses whatever code is in the field, which is filled by a grid
                // double-click or by a save. When the field is empty or holds an unknown code, the
                // form stays in browse mode.
                if (!clsParametrizacionContable.ExisteConfiguracion(txtDefinicion.Text.Trim()))
                {
                    MessageBox.Show("El parámetro seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtDefinicion.Enabled = false;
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
                // Returning to browse mode throws away unsaved typing. If the code was never
                // stored, for example "X1" typed after Nuevo, the fields are cleared. Otherwise
                // the stored description and value are reloaded.
                if (txtDefinicion.Text.Trim() == "" || !clsParametrizacionContable.ExisteConfiguracion(txtDefinicion.Text.Trim()))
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
                // The code is checked before the description, so when both are blank the user is
                // sent to the code field first.
                if (txtDefinicion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDefinicion.Focus();
                    return;
                }
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtDefinicion.Text.Trim() != "" && clsParametrizacionContable.ExisteConfiguracion(txtDefinicion.Text.Trim()))
                {
                    // Answering No leaves the form in edit mode with the entered values, so the
                    // user can change the code and save again.
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtDefinicion.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // Only the code is trimmed. The description and the value are passed as typed, and
                // the value may be empty.
                clsParametrizacionContable.Guardar(txtDefinicion.Text.Trim(), txtDescripcion.Text, txtValor.Text);
                documentonuevo = false;
                // The grid is refreshed first. CargarRegistro then re-reads the saved row, so the
                // fields show what was actually stored.
                grdDatos.DataSource = clsParametrizacionContable.Seleccionar();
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

        private void grdDatos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double-click switches back to browse mode before loading the row. Any edit in
                // progress is dropped without a prompt.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                // GetDataRow returns null when no data row has focus, for example on an empty
                // grid, and the handler then stops with the fields unchanged.
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                if (fila == null) return;
                // Only the code is copied from the grid row. CargarRegistro then fetches the
                // description and value for that code.
                txtDefinicion.Text = fila["Definicion"].ToString();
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
            // Closing is not blocked by edit mode, so unsaved changes are lost.
            this.Close();
        }
    }
}
