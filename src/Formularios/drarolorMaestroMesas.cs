/*
 * Manages mesas through a two-state cycle: browse, where the panel is locked and Nuevo, Editar and
 * Eliminar are active, and edit, entered by Nuevo or Editar and left by Guardar or Cancelar.
 * BloquearControles and BloqueaMenu are always called together to keep panel and menu in step.
 * txtCodigo acts as the shared cursor: the grid double-click, Editar, Cancelar, Eliminar and
 * Guardar all read the current code from it, and CargarRegistro fills the other fields from the
 * database by that code. Every handler catches exceptions and shows them in a modal frmErrores
 * dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Mesas (clsVehiculos, que guarda cada mesa con su código como placa): lista las mesas y crea,
    /// cambia o elimina una.
    /// </summary>
    public partial class drarolorMaestroMesas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroMesas()
        {
            InitializeComponent();
        }

        private void drarolorMaestroMesas_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid is bound at load and rebound after every save or delete, so it always
                // shows the stored rows rather than local edits.
                grdDatos.DataSource = clsVehiculos.SeleccionarMesa();
                // Start in browse state with empty fields, the panel locked and only Nuevo,
                // Editar, Eliminar and Cerrar usable.
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // The error dialog is modal over this form and disposed as soon as it closes;
                // every handler repeats this pattern.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // Disabling the group also disables every editor inside it, txtCodigo included,
            // whatever its own Enabled flag says.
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
            txtCodigo.Text = "";
            txtDescripcion.Text = "";
            txtNombre.Text = "";
            txtObservaciones.Text = "";
            // New records default to active.
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtCodigo; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            DataTable dt = new DataTable();
            try
            {
                // The code is trimmed so surrounding spaces typed by the user do not miss an
                // existing row.
                dt = clsVehiculos.SeleccionarMesa(txtCodigo.Text.Trim());
                if (dt.Rows.Count == 0) return;
                // The description is read from the Modelo column and the display name from color,
                // the same positions Guardar writes them to.
                txtDescripcion.Text = dt.Rows[0]["Modelo"].ToString();
                txtNombre.Text = dt.Rows[0]["color"].ToString();
                txtObservaciones.Text = dt.Rows[0]["observaciones"].ToString();
                // A NULL estado shows as inactive instead of reaching Convert.ToBoolean.
                chkEstado.Checked = dt.Rows[0]["estado"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["estado"]);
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
                // Runs on the early return for an empty result too, so the table is always
                // disposed.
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
                // Editar leaves txtCodigo disabled on its own flag, so Nuevo must switch it back
                // on; enabling the group alone would keep it locked.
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
                // Checks the database, not the grid, so an empty form or a row deleted elsewhere
                // cannot enter edit state; the fields shown are not reloaded here.
                if (!clsVehiculos.ExisteVehiculo(txtCodigo.Text.Trim()))
                {
                    MessageBox.Show("La mesa seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                // Cancelling with an empty or unknown code, for example abandoning a Nuevo, wipes
                // the fields; otherwise CargarRegistro restores the stored values and discards
                // unsaved edits.
                if (txtCodigo.Text.Trim() == "" || !clsVehiculos.ExisteVehiculo(txtCodigo.Text.Trim()))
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
                // Code is validated before description; each failure focuses the offending field
                // and leaves the form in edit state.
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
                if (documentonuevo && txtCodigo.Text.Trim() != "" && clsVehiculos.ExisteVehiculo(txtCodigo.Text.Trim()))
                {
                    // Answering No returns with the form still in edit state and the typed values
                    // intact.
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // Una mesa usa de la tabla de vehículos solo el código, la descripción, el nombre, el estado y las observaciones.
                clsVehiculos.Guardar(txtCodigo.Text.Trim(), "01", txtDescripcion.Text, txtNombre.Text, "", "", "", "", chkEstado.Checked, txtObservaciones.Text, 0, "", "",
                    DateTime.Now, DateTime.Now, DateTime.Now, "", "", "", DateTime.Now, DateTime.Now, DateTime.Now, null, DateTime.Now);
                // After a successful save the flag is reset, the grid rebound and the fields
                // reloaded from the database so they show what was stored, then the form returns
                // to browse state.
                documentonuevo = false;
                grdDatos.DataSource = clsVehiculos.SeleccionarMesa();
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
                // With no code, or one not in the database, Eliminar returns silently with no
                // message.
                if (txtCodigo.Text.Trim() == "" || !clsVehiculos.ExisteVehiculo(txtCodigo.Text.Trim())) return;
                if (MessageBox.Show(string.Format("Desea eliminar permanentemente la mesa {0} ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                clsVehiculos.Eliminar(txtCodigo.Text.Trim());
                // The fields are cleared after deletion, and the form stays in browse state.
                LimpiarControles();
                grdDatos.DataSource = clsVehiculos.SeleccionarMesa();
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
                // A double-click always leaves edit state first, so any unsaved changes are
                // dropped before the clicked row loads.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                // GetDataRow gives null when the focused handle is not a data row, such as the
                // auto-filter row or an empty grid.
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                if (fila == null) return;
                // Grid rows carry the mesa code in the Placa column; CargarRegistro then loads the
                // rest by that code.
                txtCodigo.Text = fila["Placa"].ToString();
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
