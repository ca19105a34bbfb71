/*
 * Supplier master form. On Load it fills the lookup lists and the supplier grid, then shows one
 * supplier at a time, keyed by the text in txtNit. BloquearControles and BloqueaMenu are called as
 * a pair to switch between a locked browsing state and an editing state. txtNit.Enabled doubles as
 * the new-versus-edit flag that Guardar reads: Nuevo sets it true and Editar sets it false. The
 * navigation buttons, Cancel and a grid double-click all write a Nit into txtNit and then call
 * CargarProveedor. Guardar validates the fields, checks the verification digit against CalcularDV
 * and sends every field to clsProveedores.Guardarinmel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using SELRAZO.ReglasNegocio;
using SELRAZO.Informes;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroProveedores : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Opens in browse mode: the fields are locked, New, Edit and navigation are on, and Save
        /// and Cancel are off. txtNit starts empty, so the CargarProveedor call at the end of Load
        /// finds no row and leaves the fields blank.
        /// </summary>
        public drarolorMaestroProveedores()
        {
            InitializeComponent();
            // Tag is read by bbAyuda_ItemClick and passed to the training form.
            Tag = "39";
            BloquearControles(true);
            BloqueaMenu(false);
        }

        /// <summary>
        /// Opens on a given supplier. If the Nit exists, the form is in browse mode and Load's
        /// final CargarProveedor call fills it from txtNit. Otherwise the form starts in edit mode
        /// with the Nit already typed, so the supplier can be created. txtNit stays enabled in that
        /// case, and Guardar treats the record as new.
        /// </summary>
        public drarolorMaestroProveedores(string IdProveedor)
        {
            InitializeComponent();
            Tag = "39";
            // Written before the existence check so the Nit shows in both branches.
            txtNit.Text = IdProveedor;
            if (clsProveedores.ExisteProveedor(IdProveedor))
            {
                txtNit.Text = IdProveedor;
                BloqueaMenu(false);
                BloquearControles(true);
            }
            else
            {
                BloqueaMenu(true);
                BloquearControles(false);
                chkEstado.Checked = true;
                txtRazonSocial.Focus();
            }
        }

        /// <summary>
        /// The order matters here: departments are bound before cities because the city list is
        /// filtered by the selected department. The supplier is loaded last so every lookup it sets
        /// already has its data.
        /// </summary>
        private void drarolorMaestroProveedores_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the "INMO" terminal type changes the window title; any other value keeps
                // the Designer text.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "INMO":
                        Text = "Maestro de propietarios";
                        break;
                }
                cmbIdBanco.DataSource = clsBancos.Seleccionar();
                cmbIdBanco.ValueMember = "IdBanco";
                cmbIdBanco.DisplayMember = "Banco";
                // Binding a list selects its first row, so the index is reset to -1 to leave no
                // bank picked.
                cmbIdBanco.SelectedIndex = -1;

                cmbDepartamento.Properties.DataSource = clsDepartamentos.Seleccionar();
                cmbDepartamento.Properties.ValueMember = "IdDepartamento";
                cmbDepartamento.Properties.DisplayMember = "Departamento";
                // PopulateViewColumns creates the grid columns now, so the Estado column can be
                // hidden by name. A result without that column throws, and the rest of Load is
                // skipped.
                cmbDepartamento.Properties.PopulateViewColumns();
                cmbDepartamento.Properties.View.Columns["Estado"].Visible = false;
                // Setting EditValue raises EditValueChanged. The Designer routes that event to
                // cmbDepartamento_SelectionChangeCommitted, which also binds the cities, sets the
                // city and sets the ReteICA toggle.
                cmbDepartamento.EditValue = "05";

                // The city list is filtered by the department just set, then the default city is
                // chosen.
                cmbIdCiudad.Properties.DataSource = clsCiudades.SeleccionarIdDepartamento(cmbDepartamento.EditValue.ToString());
                cmbIdCiudad.Properties.ValueMember = "IdCiudad";
                cmbIdCiudad.Properties.DisplayMember = "Ciudad";
                cmbIdCiudad.Properties.PopulateViewColumns();
                cmbIdCiudad.Properties.View.Columns["Estado"].Visible = false;
                // This raises cmbIdCiudad_EditValueChanged, which recomputes the ReteICA toggle
                // for this department and city pair.
                cmbIdCiudad.EditValue = "001";

                cmbIdTipoDocumento.DataSource = clsTipoDocumento.Seleccionar();
                cmbIdTipoDocumento.ValueMember = "IdTipoTercero";
                cmbIdTipoDocumento.DisplayMember = "Descripcion";
                cmbIdTipoDocumento.SelectedIndex = -1;

                cmbIdActivdadEconomica.Properties.DataSource = clsActividadEconomicas.Seleccionar();
                cmbIdActivdadEconomica.Properties.ValueMember = "IdActividadEconomica";
                cmbIdActivdadEconomica.Properties.DisplayMember = "Descripcion";
                cmbIdActivdadEconomica.Properties.PopulateViewColumns();
                // The Id, Descripcion and TarifaPorcentual columns must exist in the activity
                // table; a missing one throws and ends Load in the error dialog.
                cmbIdActivdadEconomica.Properties.View.Columns["IdActividadEconomica"].Caption = "Id";
                cmbIdActivdadEconomica.Properties.View.Columns["IdActividadEconomica"].Width = 35;
                cmbIdActivdadEconomica.Properties.View.Columns["Descripcion"].Width = 130;
                cmbIdActivdadEconomica.Properties.View.Columns["TarifaPorcentual"].Width = 40;
                // null leaves no activity selected; Guardar then sends an empty string for it.
                cmbIdActivdadEconomica.EditValue = null;

                // Load binds every classification, while LimpiarControles rebinds only the active
                // ones. After New, only active classifications are offered.
                cmbclasificacion.DataSource = clsProveedoresClasificacion.SeleccionarClasificaciones();
                cmbclasificacion.ValueMember = "id";
                cmbclasificacion.DisplayMember = "descripcion";
                cmbclasificacion.SelectedIndex = -1;

                grdProveedor.DataSource = clsProveedores.Seleccionar();
                // Column widths are fitted after the data is bound, so they size to the real
                // content.
                grdDetalle.BestFitColumns();
                dtmFechaCreacion.DateTime = DateTime.Now;
                // Loads the supplier whose Nit the constructor put in txtNit. If no row matches,
                // the method returns early.
                CargarProveedor();
            }
            catch (Exception ex)
            {

                // Handlers in this form report errors the same way: a modal error dialog owned by
                // this form, disposed once it closes. The rest of the try block is skipped.
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// true disables the three field groups and false enables them. The grid, the ribbon and
        /// txtNit's own Enabled flag are left as they are.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    groupControl2.Enabled = false;
                    groupControl3.Enabled = false;
                    grpclasificacion.Enabled = false;
                }
                else
                {
                    groupControl2.Enabled = true;
                    groupControl3.Enabled = true;
                    grpclasificacion.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// true is editing mode: Save, Cancel and the DV button are on, and New, Edit and the four
        /// navigation buttons are off. false is the reverse. History, Export, Help and Close are
        /// never changed here.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    bbGuardar.Enabled = true;
                    bbCancelar.Enabled = true;

                    bbNuevo.Enabled = false;
                    bbEditar.Enabled = false;

                    bbPrimero.Enabled = false;
                    bbAnterior.Enabled = false;
                    bbSiguiente.Enabled = false;
                    bbUltimo.Enabled = false;

                    btnCalcularDV.Enabled = true;
                }
                else
                {
                    bbGuardar.Enabled = false;
                    bbCancelar.Enabled = false;

                    bbNuevo.Enabled = true;
                    bbEditar.Enabled = true;

                    bbPrimero.Enabled = true;
                    bbAnterior.Enabled = true;
                    bbSiguiente.Enabled = true;
                    bbUltimo.Enabled = true;

                    btnCalcularDV.Enabled = false;
                }
            }
            catch (Exception ex)
            {

                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// Resets every field for a new supplier. Nuevo calls it after unlocking the form, and
        /// Cancel calls it when there is no record to return to.
        /// </summary>
        private void LimpiarControles()
        {
            try
            {
                txtNit.Text = "";
                txtRazonSocial.Text = "";
                txtNombre1.Text = ""; txtNombre2.Text = "";
                txtApellido1.Text = ""; txtApellido2.Text = "";
                txtContacto1.Text = ""; txtContacto2.Text = ""; txtContacto3.Text = "";
                txtTelefono1.Text = ""; txtTelefono2.Text = ""; txtTelefono3.Text = "";
                txtCelular.Text = "";
                txtDireccion.Text = "";
                txtDV.Text = "";
                txtNumero.Text = "";
                txtCuenta.Text = "";
                txtFax.Text = "";
                txtEmail.Text = "";
                txtDiasCredito.Text = "";
                txtCxP.Text = "";
                // The creation date editor is disabled in the Designer, so only code like this
                // sets it.
                dtmFechaCreacion.DateTime = DateTime.Now;
                cmbIdBanco.SelectedIndex = -1;
                // This raises the department handler, which rebinds the cities for that department
                // before the default city is set on the next line.
                cmbDepartamento.EditValue = "05";
                cmbIdCiudad.EditValue = "001";
                cmbIdTipoDocumento.SelectedIndex = -1;

                cmbIdActivdadEconomica.EditValue = null;
                cmbIdActivdadEconomica.Text = "";

                // The list is rebound to active classifications only. SelectedIndex -1 then clears
                // the first row that binding selects.
                cmbclasificacion.DataSource = clsProveedoresClasificacion.SeleccionarClasificacionesActivos();
                cmbclasificacion.ValueMember = "id";
                cmbclasificacion.DisplayMember = "descripcion";
                cmbclasificacion.SelectedIndex = -1;
                cmbclasificacion.Refresh();
                chkEstado.Checked = true;
                chkRetefuente.Checked = false;
                // Both toggles get a real bool rather than null, because Guardar reads them with
                // bool.Parse(EditValue.ToString()).
                tgautoretenedor.EditValue = false;

                tgaplicareteica.EditValue = false;
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }
        //funcion para calcular el digito de verificación dian
        public string CalcularDV(string Documento)
        {
            // Returns one digit from 0 to 9 for a Nit. Any non-digit left after cleaning makes
            // int.Parse throw FormatException. Guardar and btnCalcularDV catch that and report it,
            // so nothing is saved.
            int Valor = 0;
            int Modulo = 0;
            string num = "";
            int id = 0;
            // Separators are removed first, so "900.123.456" becomes "900123456".
            Documento = LimpiarSeparadoresDV(Documento);
            // Padding to 15 characters gives every digit a fixed weight by position. Longer input
            // is not cut, so only its first 15 characters are weighted.
            num = Documento.PadLeft(15, '0');

            // Weighted sum, traced for "900123456" padded to "000000900123456": 9*41 + 1*23 + 2*19
            // + 3*17 + 4*13 + 5*7 + 6*3 = 586. The largest possible sum is 9 times the weight
            // total 529, which is 4761, so int cannot overflow.
            Valor = int.Parse(num.Substring(0, 1)) * 71;
            Valor = Valor + (int.Parse(num.Substring(1, 1)) * 67);
            Valor = Valor + (int.Parse(num.Substring(2, 1)) * 59);
            Valor = Valor + (int.Parse(num.Substring(3, 1)) * 53);
            Valor = Valor + (int.Parse(num.Substring(4, 1)) * 47);
            Valor = Valor + (int.Parse(num.Substring(5, 1)) * 43);
            Valor = Valor + (int.Parse(num.Substring(6, 1)) * 41);
            Valor = Valor + (int.Parse(num.Substring(7, 1)) * 37);
            Valor = Valor + (int.Parse(num.Substring(8, 1)) * 29);
            Valor = Valor + (int.Parse(num.Substring(9, 1)) * 23);
            Valor = Valor + (int.Parse(num.Substring(10, 1)) * 19);
            Valor = Valor + (int.Parse(num.Substring(11, 1)) * 17);
            Valor = Valor + (int.Parse(num.Substring(12, 1)) * 13);
            Valor = Valor + (int.Parse(num.Substring(13, 1)) * 7);
            Valor = Valor + (int.Parse(num.Substring(14, 1)) * 3);
            // For the example, 586 % 11 = 3.
            Modulo = Valor % 11;

            // Remainders 0 and 1 map to themselves, and any other remainder r gives 11 - r. The
            // example's remainder 3 gives the digit 8. The result always fits the one-character
            // txtDV.
            switch (Modulo)
            {
                case 0:
                    id = 0;
                    break;
                case 1:
                    id = 1;
                    break;
                default:
                    id = 11 - Modulo;
                    break;
            }
            return id.ToString();
        }
        /// <summary>
        /// Removes commas, dots, hyphens and spaces, so "900.123.456" becomes "900123456". Other
        /// characters are kept.
        /// </summary>
        public string LimpiarSeparadoresDV(string Numero)
        {
            Numero = Numero.Replace(",", "");
            Numero = Numero.Replace(".", "");
            Numero = Numero.Replace("-", "");
            Numero = Numero.Replace(" ", "");
            return Numero;
        }
        #region Menu

        /// <summary>
        /// Unlocks the form and switches the menu to editing before clearing the fields. It then
        /// enables txtNit, which tells Guardar the record is new.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                txtNit.Enabled = true;
                chkEstado.Checked = true;
                txtNit.Focus();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// Leaves editing and reloads the current Nit from the database, discarding unsaved
        /// changes. A blank or unknown Nit clears the form instead.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable Datos = new DataTable();
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);

                if (txtNit.Text.Trim() == "")
                {
                    LimpiarControles();
                    return;
                }

                Datos = clsProveedores.Seleccionar(txtNit.Text);
                if (Datos.Rows.Count == 0)
                {
                    LimpiarControles();
                    return;
                }
                // txtNit is rewritten with the stored Nit before loading, so the displayed key
                // matches the database row.
                txtNit.Text = Datos.Rows[0]["Nit"].ToString();
                CargarProveedor();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Jumps to the first supplier that clsProveedores returns. An empty result keeps the
        /// current record on screen.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable Datos = new DataTable();
            try
            {
                Datos = clsProveedores.SeleccionarPrimerRegistro();
                if (Datos.Rows.Count == 0) return;
                txtNit.Text = Datos.Rows[0]["Nit"].ToString();
                CargarProveedor();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                // Disposes the table returned by the query, which replaced the one created above.
                Datos.Dispose();
            }
        }

        /// <summary>
        /// The current Nit is the reference point for the previous record. When nothing is
        /// returned, the form stays where it is.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable Datos = new DataTable();
            try
            {
                Datos = clsProveedores.SeleccionarAnteriorRegistro(txtNit.Text);
                if (Datos.Rows.Count == 0) return;
                txtNit.Text = Datos.Rows[0]["Nit"].ToString();
                CargarProveedor();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Same as the previous-record handler, but asks for the record after the current Nit.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable Datos = new DataTable();
            try
            {
                Datos = clsProveedores.SeleccionarSiguienteRegistro(txtNit.Text);
                if (Datos.Rows.Count == 0) return;
                txtNit.Text = Datos.Rows[0]["Nit"].ToString();
                CargarProveedor();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Jumps to the last supplier. An empty result keeps the current record.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable Datos = new DataTable();
            try
            {
                Datos = clsProveedores.SeleccionarUltimoRegistro();
                if (Datos.Rows.Count == 0) return;
                txtNit.Text = Datos.Rows[0]["Nit"].ToString();
                CargarProveedor();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Unlocks the fields for the supplier on screen. It does not reload it, so the values
        /// already shown are what gets saved.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                // Disabling txtNit stops the key from changing. It also makes Guardar skip its
                // duplicate-Nit question, so the save is treated as an update.
                txtNit.Enabled = false;
                txtRazonSocial.Focus();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// Guardar catches its own errors, so this outer catch only covers failures outside that
        /// method.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Guardar();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// Opens the supplier report without blocking this form; the ribbon shows this button as
        /// "Exportar".
        /// </summary>
        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                drarolorInformeProveedores informe = new drarolorInformeProveedores();
                informe.StartPosition = FormStartPosition.CenterScreen;
                informe.BringToFront();
                informe.Show();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            drarolorCapacitacion Capacitacion = new drarolorCapacitacion(Tag.ToString());
            Capacitacion.Show();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the history modally for the current Nit, even when it is blank, and disposes the
        /// form after it closes.
        /// </summary>
        private void bbHistorial_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            drarolorHistoricoCliente Historico = new drarolorHistoricoCliente(txtNit.Text, drarolorHistoricoCliente.TipoTerceros.Proveedores);
            Historico.ShowDialog();
            Historico.Dispose();
        }

        // Funciones propias
        private void Guardar()
        {
            // Validates the fields, settles the verification digit, gathers the lookup ids and
            // checked options, saves, and then returns the form to browse mode. Any return or
            // exception before the save leaves the form in editing mode.
            try
            {
                #region Validaciones
                // Only whitespace counts as empty; the Nit itself is saved untrimmed from
                // txtNit.Text.
                if ((txtNit.Text.Trim().Length == 0))
                {
                    MessageBox.Show("Debe ingresar un nit válido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNit.Focus();
                    return;
                }
                if ((txtRazonSocial.Text.Trim().Length == 0))
                {
                    MessageBox.Show("Debe ingresar una razón social válido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRazonSocial.Focus();
                    return;
                }

                // A document type is required both here and in btnCalcularDV_Click.
                if (cmbIdTipoDocumento.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar el tipo documento!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A blank digit is filled in from CalcularDV, for example 8 for Nit 900123456.
                if (txtDV.Text.Trim() == "")
                    txtDV.Text = CalcularDV(txtNit.Text.Trim());
                else
                {
                    // When the typed digit differs, the user chooses. Answering No keeps the typed
                    // digit, and saving continues.
                    var identificacion = CalcularDV(txtNit.Text.Trim());
                    if (txtDV.Text != identificacion)
                    {
                        if (MessageBox.Show(string.Format("El dígito de verificación ingresado por el usuario es diferente al que arroja el sisteme: {0}, desea reemplazarlo?", identificacion), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            txtDV.Text = identificacion;
                    }
                }
                // The duplicate check runs only for new records, because Editar disables txtNit.
                // Answering Yes lets an existing Nit go on to the same save call; No stops and
                // returns focus to the Nit.
                if ((txtNit.Enabled == true))
                    if (clsProveedores.ExisteProveedor(txtNit.Text.Trim()))
                        if (MessageBox.Show(string.Format("El nit {0} ya existe, desea actualizar el registro ?", txtNit.Text.Trim()), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            txtNit.Focus();
                            return;
                        }
                #endregion

                // Each lookup with no selection is sent as an empty string, not null.
                var idciudad = "";
                if (cmbIdCiudad.EditValue != null)
                    idciudad = cmbIdCiudad.EditValue.ToString();

                var idbanco = "";
                // A bank at any list position is saved; with none picked (index -1) the id stays empty.
                if (cmbIdBanco.SelectedIndex >= 0)
                    idbanco = cmbIdBanco.SelectedValue.ToString();

                var iddepartamento = "";
                if (cmbDepartamento.EditValue != null)
                    iddepartamento = cmbDepartamento.EditValue.ToString();

                var idtipodocumento = "";
                if (cmbIdTipoDocumento.SelectedValue != null)
                    idtipodocumento = cmbIdTipoDocumento.SelectedValue.ToString();

                var actividad = "";
                if (cmbIdActivdadEconomica.EditValue != null)
                    actividad = cmbIdActivdadEconomica.EditValue.ToString();

                var clasificacion = "";
                if (cmbclasificacion.SelectedValue != null)
                    clasificacion = cmbclasificacion.SelectedValue.ToString();

                // A blank credit term becomes "0" so Convert.ToInt32 gets a number; the box then
                // shows 0.
                if (txtDiasCredito.Text.Trim() == "")
                    txtDiasCredito.Text = "0";

                // Collects ToString() of each checked option, in list order.
                var opciones = new List<string>();
                for (var i = 0; i < lstclasificacion.CheckedItems.Count; i++)
                {
                    opciones.Add(lstclasificacion.CheckedItems[i].ToString());
                }

                // The toggles are parsed from their EditValue text, which LimpiarControles and
                // CargarProveedor always set to a bool.
                clsProveedores.Guardarinmel(
                    txtNit.Text,
                    txtRazonSocial.Text,
                    txtContacto1.Text,
                    txtContacto2.Text,
                    txtContacto3.Text,
                    txtNombre1.Text,
                    txtNombre2.Text,
                    txtApellido1.Text,
                    txtApellido2.Text,
                    idbanco,
                    txtNumero.Text,
                    txtCuenta.Text,
                    txtCelular.Text,
                    actividad,
                    txtDireccion.Text,
                    txtTelefono1.Text,
                    txtTelefono2.Text,
                    txtTelefono3.Text,
                    txtFax.Text,
                    txtEmail.Text,
                    chkEstado.Checked,
                    bool.Parse(tgautoretenedor.EditValue.ToString()),
                    idciudad,
                    Convert.ToInt32(txtDiasCredito.Text),
                    iddepartamento,
                    idtipodocumento,
                    txtCxP.Text,
                    txtDV.Text,
                    chkRetefuente.Checked,
                    clasificacion,
                    opciones,
                    bool.Parse(tgaplicareteica.EditValue.ToString()),
                    dtmFechaCreacion.DateTime);
                // The grid is reloaded so it includes the saved row, then the form goes back to
                // browse mode. This only happens when the save did not throw.
                grdProveedor.DataSource = clsProveedores.Seleccionar();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// Fills every field from the row whose Nit is in txtNit. If there is no row, the fields
        /// keep their previous values. Department must be set before city, and ReteICA last,
        /// because the department and city change handlers overwrite the city and the toggle.
        /// </summary>
        private void CargarProveedor()
        {
            DataTable Datos = new System.Data.DataTable();
            DataTable Listado = new System.Data.DataTable();
            try
            {
                Datos = clsProveedores.Seleccionar(txtNit.Text);
                if (Datos.Rows.Count == 0) return;

                // Loads the stored verification digit; it is not recomputed here.
                txtDV.Text = Datos.Rows[0]["DV"].ToString();
                txtRazonSocial.Text = Datos.Rows[0]["RazonSocial"].ToString();
                txtContacto1.Text = Datos.Rows[0]["Contacto1"].ToString();
                txtContacto2.Text = Datos.Rows[0]["Contacto2"].ToString();
                txtContacto3.Text = Datos.Rows[0]["Contacto3"].ToString();
                txtTelefono1.Text = Datos.Rows[0]["Telefono1"].ToString();
                txtTelefono2.Text = Datos.Rows[0]["Telefono2"].ToString();
                txtTelefono3.Text = Datos.Rows[0]["Telefono3"].ToString();
                txtCelular.Text = Datos.Rows[0]["Celular"].ToString();
                txtNombre1.Text = Datos.Rows[0]["Nombre1"].ToString();
                txtNombre2.Text = Datos.Rows[0]["Nombre2"].ToString();
                txtApellido1.Text = Datos.Rows[0]["Apellido1"].ToString();
                txtApellido2.Text = Datos.Rows[0]["Apellido2"].ToString();
                txtNumero.Text = Datos.Rows[0]["Numero"].ToString();
                txtCuenta.Text = Datos.Rows[0]["Cuenta"].ToString();

                txtDireccion.Text = Datos.Rows[0]["Direccion"].ToString();
                txtFax.Text = Datos.Rows[0]["Fax"].ToString();
                txtEmail.Text = Datos.Rows[0]["Email"].ToString();
                txtDiasCredito.Text = Datos.Rows[0]["DiasCredito"].ToString();
                txtCxP.Text = Datos.Rows[0]["CxP"].ToString();
                cmbIdBanco.SelectedValue = Datos.Rows[0]["IdBanco"].ToString();
                cmbIdActivdadEconomica.EditValue = Datos.Rows[0]["Actividad"].ToString();


                // A null date shows today. A stored date is turned into text and parsed back using
                // the current culture.
                if (!Convert.IsDBNull(Datos.Rows[0]["fechacreacion"]))
                    dtmFechaCreacion.DateTime = Convert.ToDateTime(Datos.Rows[0]["fechacreacion"].ToString());
                else
                    dtmFechaCreacion.DateTime = DateTime.Now;


                // A blank department falls back to "05". Setting it fires the department handler,
                // which resets the city to "001", so the city is set only after this.
                if (Datos.Rows[0]["IdDepartamento"].ToString() != "")
                    cmbDepartamento.EditValue = Datos.Rows[0]["IdDepartamento"].ToString();
                else
                    cmbDepartamento.EditValue = "05";
                if (cmbDepartamento.EditValue == null)
                    cmbDepartamento.EditValue = "05";

                // The city list is rebound for the loaded department before the stored city is
                // selected. Otherwise the city would be looked up in the previous department's
                // list.
                cmbIdCiudad.Properties.DataSource = clsCiudades.SeleccionarIdDepartamento(cmbDepartamento.EditValue.ToString());
                if (Datos.Rows[0]["IdCiudad"].ToString() == "")
                    cmbIdCiudad.EditValue = "001";
                else
                    cmbIdCiudad.EditValue = Datos.Rows[0]["IdCiudad"].ToString();

                // Setting SelectedValue to another classification fires SelectedIndexChanged,
                // which binds the option list for it; the same classification leaves the list as
                // it is. The loop below relies on that list already being in place.
                if (Datos.Rows[0]["clasificacion"].ToString() == "")
                {
                    cmbclasificacion.SelectedIndex = -1;
                    lstclasificacion.DataSource = null;
                }
                else
                    cmbclasificacion.SelectedValue =
                        Datos.Rows[0]["clasificacion"].ToString();
                // The option ids this supplier has chosen; the loop below checks them in the list.
                Listado = clsProveedoresClasificacion.SeleccionarClasificacionesOpcionesProveedor(txtNit.Text);
                // Each item is checked or unchecked here, as a list left from the previous
                // supplier still holds that supplier's checks.
                for (var j = 0; j < lstclasificacion.ItemCount; j++)
                {
                    // GetItemValue returns the "id" column, because of the ValueMember set when
                    // the list is bound. It is parsed as an int to compare with the int column
                    // idclasificacion.
                    var id = int.Parse(lstclasificacion.GetItemValue(j).ToString());
                    var exists = Listado.AsEnumerable().Any(row => id == row.Field<int>("idclasificacion"));
                    lstclasificacion.SetItemChecked(j, exists);
                }


                cmbIdTipoDocumento.SelectedValue = Datos.Rows[0]["IdTipoTercero"].ToString();

                // Estado is parsed as is, so it must be "True" or "False".
                chkEstado.Checked = bool.Parse(Datos.Rows[0]["Estado"].ToString());
                // A blank value is read as "False" before parsing. For example, "" gives false and
                // "True" gives true.
                tgautoretenedor.EditValue = bool.Parse((Datos.Rows[0]["autoretenedor"].ToString() == "" ? "False" : Datos.Rows[0]["autoretenedor"].ToString()).ToString());
                chkRetefuente.Checked = bool.Parse((Datos.Rows[0]["retefuente"].ToString() == "" ? "False" : Datos.Rows[0]["retefuente"].ToString()).ToString());

                // Set last because the department and city handlers above already wrote this
                // toggle. The stored value, not the department and city rule, is what shows for a
                // saved supplier.
                tgaplicareteica.EditValue = bool.Parse((Datos.Rows[0]["aplicareteica"].ToString() == "" ? "False" : Datos.Rows[0]["aplicareteica"].ToString()).ToString());
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
                Listado.Dispose();
            }
        }

        /// <summary>
        /// Loads the supplier in the focused grid row. Focus on the auto-filter row, or no focused
        /// row, gives a null DataRow, and nothing is loaded.
        /// </summary>
        private void CargarControles()
        {
            DataRow Dr = null;
            try
            {
                Dr = grdDetalle.GetDataRow(grdDetalle.FocusedRowHandle);
                if (Dr == null) return;

                txtNit.Text = Dr["Nit"].ToString();
                CargarProveedor();

            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                Dr = null;
            }
        }

        /// <summary>
        /// Locks the form before loading, so a double-click during editing drops unsaved changes.
        /// </summary>
        private void grdProveedor_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);
                CargarControles();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// The Designer wires this to EditValueChanged, so it also runs when code sets the
        /// department.
        /// </summary>
        private void cmbDepartamento_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbDepartamento.EditValue == null) return;
            cmbIdCiudad.Properties.DataSource = clsCiudades.SeleccionarIdDepartamento(cmbDepartamento.EditValue.ToString());
            cmbIdCiudad.Properties.ValueMember = "IdCiudad";
            cmbIdCiudad.Properties.DisplayMember = "Ciudad";
            // Every department change resets the city to "001". CargarProveedor sets the stored
            // city after this for that reason.
            cmbIdCiudad.EditValue = "001";
            // ReteICA is turned on only for department "11" with city "001". For example, "11"
            // with "001" gives true, and "05" with "001" gives false. Setting the city above has
            // already run cmbIdCiudad_EditValueChanged with the same rule.
            if (cmbDepartamento.EditValue.ToString() == "11")
            {
                if (cmbIdCiudad.EditValue.ToString() == "001")
                    tgaplicareteica.EditValue = true;
                else
                    tgaplicareteica.EditValue = false;
            }
            else
                tgaplicareteica.EditValue = false;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Works only in editing mode, because BloqueaMenu(false) disables the button. A blank Nit
        /// does nothing, and a missing document type shows a warning.
        /// </summary>
        private void btnCalcularDV_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtNit.Text.Trim() == "") return;
                if (cmbIdTipoDocumento.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar el tipo documento!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                txtDV.Text = CalcularDV(txtNit.Text.Trim());
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// KeyData includes modifier keys, so only plain Tab or Enter match; Shift+Tab falls
        /// through.
        /// </summary>
        private void txtNombre1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Tab:
                case Keys.Enter:
                    // The business name is rebuilt before focus moves on, so it always reflects
                    // the name fields as they are when the user leaves this box.
                    CrearRazonSocial();
                    txtNombre2.Focus();
                    break;
            }
            return;
        }

        private void txtNombre2_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Tab:
                case Keys.Enter:
                    CrearRazonSocial();
                    txtApellido1.Focus();
                    break;
            }
            return;
        }

        private void txtApellido1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Tab:
                case Keys.Enter:
                    CrearRazonSocial();
                    txtApellido2.Focus();
                    break;
            }
            return;
        }

        private void txtApellido2_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Tab:
                case Keys.Enter:
                    CrearRazonSocial();
                    cmbDepartamento.Focus();
                    break;
            }
            return;
        }

        /// <summary>
        /// Joins the four name boxes with single spaces. These boxes are uppercased by the
        /// Designer, so the name comes out in capitals.
        /// </summary>
        private void CrearRazonSocial()
        {
            txtRazonSocial.Text = "";
            // For example, "ANA", "", "GOMEZ", "" gives "ANA  GOMEZ ". The next line's single
            // Replace pass turns that into "ANA GOMEZ ", keeping the trailing space.
            txtRazonSocial.Text = txtNombre1.Text.Trim() + " " + txtNombre2.Text.Trim() + " " + txtApellido1.Text.Trim() + " " + txtApellido2.Text.Trim();
            txtRazonSocial.Text = txtRazonSocial.Text.Replace("  ", " ");
        }

        /// <summary>
        /// Marking Tab as an input key stops the form from using it to move focus, so the KeyDown
        /// handler receives it.
        /// </summary>
        private void txtNombre1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = true;
        }

        private void txtNombre2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = true;
        }

        private void txtApellido1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = true;
        }

        private void txtApellido2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = true;
        }

        /// <summary>
        /// Binds the option list for a classification the user picked; the new items start
        /// unchecked.
        /// </summary>
        private void cmbclasificacion_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbclasificacion.SelectedValue == null) return;
            if (cmbclasificacion.SelectedValue.ToString() == "") return;
            lstclasificacion.DataSource = clsProveedoresClasificacion.SeleccionarClasificacionesOpciones(cmbclasificacion.SelectedValue.ToString());
            lstclasificacion.ValueMember = "id";
            lstclasificacion.DisplayMember = "descripcion";
        }

        /// <summary>
        /// Also runs when code changes the selection, which is how CargarProveedor gets the option
        /// list for a stored classification.
        /// </summary>
        private void cmbclasificacion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbclasificacion.SelectedValue == null) return;
            if (cmbclasificacion.SelectedValue.ToString() == "") return;
            // While the combo is being bound, before ValueMember is set, SelectedValue can be the
            // row object itself; its text is skipped here.
            if (cmbclasificacion.SelectedValue.ToString() == "System.Data.DataRowView") return;
            lstclasificacion.DataSource = clsProveedoresClasificacion.SeleccionarClasificacionesOpciones(cmbclasificacion.SelectedValue.ToString());
            lstclasificacion.ValueMember = "id";
            lstclasificacion.DisplayMember = "descripcion";
            // Forces the items to be created now, so the checking loop in CargarProveedor finds
            // them right after this handler returns.
            lstclasificacion.ForceInitialize();
        }
        #endregion

        /// <summary>
        /// Applies the same ReteICA rule as the department handler when only the city changes. For
        /// example, department "11" with any city other than "001" gives false.
        /// </summary>
        private void cmbIdCiudad_EditValueChanged(object sender, EventArgs e)
        {
            if (cmbDepartamento.EditValue == null) return;
            if (cmbIdCiudad.EditValue == null) return;

            if (cmbDepartamento.EditValue.ToString() == "11")
            {
                if (cmbIdCiudad.EditValue.ToString() == "001")
                    tgaplicareteica.EditValue = true;
                else
                    tgaplicareteica.EditValue = false;
            }
            else
                tgaplicareteica.EditValue = false;
        }
    }
}
