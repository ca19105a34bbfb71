/*
 * Lists the templates of one document type in a grid and edits one template's code, description
 * and active flag, with every lookup and write going through clsPlantillas. Two pieces of state
 * drive it. The lock pair switches between browsing and editing: BloquearControles enables the
 * edit group, and BloqueaMenu swaps Guardar/Cancelar against Nuevo/Editar/Eliminar. documentonuevo
 * tells Guardar whether to confirm overwriting an existing code. txtCodigo holds the shared key
 * that CargarRegistro, Editar, Cancelar and Eliminar all read, so each path that changes the shown
 * record sets it first. Every handler shows exceptions in frmErrores instead of letting them
 * escape.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Plantillas (clsPlantillas): guarda un documento como plantilla de su tipo (egresos, salidas,
    /// cotizaciones, ...) para cargarlo después; lista las plantillas del tipo y crea, cambia o
    /// desactiva una.
    /// </summary>
    public partial class drarolorMaestroPlantillas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;
        // Tipo de documento de las plantillas (E, SA, OC, G, CO, ...) y documento con que se abrió la ficha.
        private string gtipo = "";
        /// <summary>
        /// An empty value means the form was opened without a document, so Load only fills the list
        /// and leaves the form browsing.
        /// </summary>
        private string gnumero = "";

        /// <summary>
        /// Leaves gtipo and gnumero empty, so Load lists templates for an empty type and opens no
        /// record.
        /// </summary>
        public drarolorMaestroPlantillas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Abre la ficha para guardar como plantilla el documento dado, del tipo dado.
        /// </summary>
        public drarolorMaestroPlantillas(string Numero, string Tipo)
        {
            InitializeComponent();
            // Null arguments become empty strings, so the comparisons in Load and the calls into
            // clsPlantillas never receive null.
            gnumero = Numero ?? "";
            gtipo = Tipo ?? "";
        }

        private void drarolorMaestroPlantillas_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid is filled before the form is reset to browse mode. The branch below
                // overrides that reset only when a document number was given, refilling the code
                // box after LimpiarControles has cleared it.
                grdDatos.DataSource = clsPlantillas.SeleccionarTipoPlantilla(gtipo);
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
                if (gnumero != "")
                {
                    txtCodigo.Text = gnumero;
                    // A saved template is shown read-only. Otherwise the form goes straight into
                    // entry with the number prefilled and documentonuevo set, so Guardar treats it
                    // as a new record.
                    if (clsPlantillas.ExistePlantilla(gnumero))
                        CargarRegistro();
                    else
                    {
                        BloquearControles(false);
                        BloqueaMenu(true);
                        documentonuevo = true;
                        txtDescripcion.Focus();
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
            // The whole group, including txtCodigo, follows this flag; Nuevo and Editar then set
            // txtCodigo.Enabled on top of it.
            groupControl1.Enabled = !bloquea;
        }

        /// <summary>
        /// true deja el menú en edición (solo Guardar y Cancelar); false lo deja en consulta.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            // Only one set of buttons is enabled at a time, so a save or cancel can only follow
            // Nuevo, Editar or Load's new-document path.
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
            // New templates start active.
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
                // The code is trimmed here and in every other lookup, so surrounding spaces never
                // produce a different key. With no matching row the method returns early and the
                // description and check box keep their previous values.
                dt = clsPlantillas.Seleccionar(txtCodigo.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtDescripcion.Text = dt.Rows[0]["Descripcion"].ToString();
                // A null Estado reads as inactive instead of reaching Convert.ToBoolean.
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
                // The table is disposed even when loading fails; its values have already been
                // copied into the controls.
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
                // Clearing after unlocking leaves an empty, active template ready for a fresh
                // code.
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
                // Editing needs a saved template, so an empty box or a code that was typed but
                // never saved is refused.
                if (!clsPlantillas.ExistePlantilla(txtCodigo.Text.Trim()))
                {
                    MessageBox.Show("La plantilla seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                // A code with no saved template, such as a half-typed new one, clears the form; a
                // saved one is reloaded from the store, which discards the unsaved edits.
                if (txtCodigo.Text.Trim() == "" || !clsPlantillas.ExistePlantilla(txtCodigo.Text.Trim()))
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
                if (documentonuevo && txtCodigo.Text.Trim() != "" && clsPlantillas.ExistePlantilla(txtCodigo.Text.Trim()))
                {
                    // Answering No keeps the form in edit mode with documentonuevo still true.
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The trimmed code, the description as typed, the active flag and the form's type
                // are passed, so every template saved here belongs to gtipo. The steps after it
                // run only on success: the grid is refreshed, the record is reloaded so the form
                // shows what was stored, and the form returns to browse mode.
                clsPlantillas.Guardar(txtCodigo.Text.Trim(), txtDescripcion.Text, chkEstado.Checked, gtipo);
                documentonuevo = false;
                grdDatos.DataSource = clsPlantillas.SeleccionarTipoPlantilla(gtipo);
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
                // Nothing happens for an empty code or one with no saved template.
                if (txtCodigo.Text.Trim() == "" || !clsPlantillas.ExistePlantilla(txtCodigo.Text.Trim())) return;
                // la plantilla no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar la plantilla {0} para que no siga siendo utilizado ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // Deactivation reuses Guardar. With documentonuevo false the overwrite prompt is
                // skipped, and only the active flag differs from the stored record. The form is in
                // browse mode here, so the check box is changed in code rather than by the user.
                documentonuevo = false;
                chkEstado.Checked = false;
                Guardar();
                grdDatos.DataSource = clsPlantillas.SeleccionarTipoPlantilla(gtipo);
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
                // A double-click first drops any edit in progress back to browse mode, then loads
                // the focused row through its Codigo column.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // GetDataRow gives null when no data row is focused, for example on an empty grid.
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
