/*
 * Lists the sellers in the grid and edits one at a time through clsVendedores, using the same
 * browsing and editing modes, new-record flag and reload-by-key pattern as the other master forms.
 * The fingerprint, its entry flag and the creation date are read in CargarRegistro, kept in
 * fields, and written back unchanged by Guardar, so saving from this form never alters them.
 * Sellers are never deleted: Eliminar clears Activo and saves through Guardar. A constructor that
 * takes a seller's document opens the form directly on that seller, or ready to create one.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Vendedores y meseros (clsVendedores): lista los vendedores y crea, cambia o desactiva uno;
    /// la huella registrada se conserva al editar.
    /// </summary>
    public partial class drarolorMaestroVendedores : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;
        // Huella, marca de ingreso con huella y fecha de creación del vendedor cargado: esta ficha no las cambia.
        private byte[] ghuella = null;
        private bool gingresohuella = false;
        /// <summary>
        /// For a seller that has not been saved yet, this holds the time LimpiarControles last ran,
        /// and that time is what Guardar stores as the creation date.
        /// </summary>
        private DateTime gfechacreacion = DateTime.Now;
        // Vendedor pedido al abrir la ficha desde un documento.
        private string gidvendedor = "";

        public drarolorMaestroVendedores()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Abre la ficha sobre un vendedor; si no existe queda lista para crearlo con ese documento.
        /// </summary>
        public drarolorMaestroVendedores(string IdVendedor)
        {
            InitializeComponent();
            // A null document becomes "", which Load treats as no seller requested.
            gidvendedor = IdVendedor ?? "";
        }

        private void drarolorMaestroVendedores_Load(object sender, EventArgs e)
        {
            try
            {
                grdDatos.DataSource = clsVendedores.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
                // With a requested document, the code box is filled after LimpiarControles has
                // emptied the form. An existing seller is shown in browsing mode. An unknown one
                // puts the form straight into editing with the new-record flag, leaving the code
                // box enabled so the document can still be changed.
                if (gidvendedor != "")
                {
                    txtIdVendedor.Text = gidvendedor;
                    if (clsVendedores.ExisteVendedor(gidvendedor))
                        CargarRegistro();
                    else
                    {
                        BloquearControles(false);
                        BloqueaMenu(true);
                        documentonuevo = true;
                        txtNombres.Focus();
                    }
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

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // Disables every field and checkbox in the group at once; txtIdVendedor's own Enabled
            // flag is managed separately by Nuevo and Editar.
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
            txtIdVendedor.Text = "";
            txtNombres.Text = "";
            // New sellers start with 0 commission and Activo checked. The fingerprint fields are
            // reset so a new seller does not inherit the previously loaded seller's fingerprint.
            txtComision.EditValue = 0;
            txtTelefono.Text = "";
            txtCelular.Text = "";
            txtEmail.Text = "";
            txtDireccion.Text = "";
            txtSeguridad.Text = "";
            chkOperario.Checked = false;
            chkEstado.Checked = true;
            ghuella = null;
            gingresohuella = false;
            gfechacreacion = DateTime.Now;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtIdVendedor; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // An empty table exists from the start so the finally block can dispose it even when
            // the query throws.
            DataTable dt = new DataTable();
            try
            {
                dt = clsVendedores.Seleccionar(txtIdVendedor.Text.Trim());
                // An unknown document leaves every field, including the kept fingerprint and
                // creation date, as it was.
                if (dt.Rows.Count == 0) return;
                txtNombres.Text = dt.Rows[0]["Nombres"].ToString();
                // A null commission converts to "", so it is replaced by "0"; Guardar later parses
                // this value and would fail on an empty string.
                txtComision.EditValue = dt.Rows[0]["Comision"].ToString() == "" ? "0" : dt.Rows[0]["Comision"].ToString();
                txtTelefono.Text = dt.Rows[0]["Telefono"].ToString();
                txtCelular.Text = dt.Rows[0]["Celular"].ToString();
                txtEmail.Text = dt.Rows[0]["Email"].ToString();
                txtDireccion.Text = dt.Rows[0]["Direccion"].ToString();
                txtSeguridad.Text = dt.Rows[0]["Seguridad"].ToString();
                // Null flags read as unchecked; only a stored true checks Operario or Activo.
                chkOperario.Checked = dt.Rows[0]["Operario"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["Operario"]);
                chkEstado.Checked = dt.Rows[0]["Estado"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["Estado"]);
                // The fingerprint is kept as the stored byte array, or null when the column is
                // null, and goes back to Guardar untouched.
                ghuella = dt.Rows[0]["huellas"] == DBNull.Value ? null : (byte[])dt.Rows[0]["huellas"];
                gingresohuella = dt.Rows[0]["ingresohuella"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["ingresohuella"]);
                // A missing creation date falls back to the current time, which Guardar then
                // stores for this seller.
                gfechacreacion = dt.Rows[0]["fechacreacion"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(dt.Rows[0]["fechacreacion"]);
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
                txtIdVendedor.Enabled = true;
                txtIdVendedor.Focus();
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
                // The existence check uses the document last loaded into the form, since the
                // fields cannot be typed in while browsing.
                if (!clsVendedores.ExisteVendedor(txtIdVendedor.Text.Trim()))
                {
                    MessageBox.Show("El vendedor seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtIdVendedor.Enabled = false;
                txtNombres.Focus();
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
                // Returning to browsing reloads the stored seller and discards typed changes. An
                // unsaved or blank document clears the form instead, which also drops the kept
                // fingerprint and date.
                if (txtIdVendedor.Text.Trim() == "" || !clsVendedores.ExisteVendedor(txtIdVendedor.Text.Trim()))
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
                // The document and the names must be non-blank after trimming. The second message
                // speaks of a description but refers to the names field.
                if (txtIdVendedor.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdVendedor.Focus();
                    return;
                }
                if (txtNombres.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNombres.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtIdVendedor.Text.Trim() != "" && clsVendedores.ExisteVendedor(txtIdVendedor.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdVendedor.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The commission is parsed as a decimal and then cast to int, which drops the
                // fraction: 12.75 is saved as 12. The fingerprint, its entry flag and the creation
                // date are passed back as loaded.
                clsVendedores.Guardar(txtIdVendedor.Text.Trim(), txtNombres.Text, txtTelefono.Text, txtDireccion.Text, txtCelular.Text, txtEmail.Text, chkEstado.Checked,
                    (int)decimal.Parse(txtComision.EditValue.ToString()), txtSeguridad.Text, chkOperario.Checked, gfechacreacion, ghuella, gingresohuella);
                documentonuevo = false;
                grdDatos.DataSource = clsVendedores.Seleccionar();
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
                // Nothing happens without a document or for one the database does not hold.
                if (txtIdVendedor.Text.Trim() == "" || !clsVendedores.ExisteVendedor(txtIdVendedor.Text.Trim())) return;
                // el vendedor no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar el vendedor {0} para que no siga siendo utilizado ?", txtIdVendedor.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // The new-record flag is cleared so Guardar does not ask whether to overwrite.
                // Guardar then writes every field currently shown, with Activo now unchecked, and
                // applies its usual checks.
                documentonuevo = false;
                chkEstado.Checked = false;
                Guardar();
                // The grid is requeried once Guardar returns, whether or not Guardar's checks let
                // the save through.
                grdDatos.DataSource = clsVendedores.Seleccionar();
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
                // A double-click forces browsing mode and drops any edit in progress before
                // loading the clicked seller.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // No data row at the focused handle, such as in an empty grid, means nothing is
                // loaded.
                if (fila == null) return;
                // The grid identifies sellers by its Documento column, which becomes the key that
                // CargarRegistro looks up.
                txtIdVendedor.Text = fila["Documento"].ToString();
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
