/*
 * Runs the client master form in two modes. In browsing, fields are locked and the ribbon moves
 * between stored clients; in editing, only Save and Cancel are active. Nuevo and Editar switch to
 * editing with BloquearControles(false) plus BloqueaMenu(true), and Guardar and Cancelar switch
 * back with the opposite pair. Leaving edit mode reloads the record through CargarCliente, which
 * reads one row by the document in txtIdCliente and fills every control, the branch and freezer
 * grids and the contract list. Whether txtIdCliente is enabled is the shared flag that tells
 * Guardar a new client from an edited one. Every caught exception is shown in a modal frmErrores
 * that is disposed afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroClientes : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // Tipo de régimen guardado con el cliente; esta ficha no lo cambia.
        private string gtipo = "RS";

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // true locks the general data tab, both grids and the web access group. The ribbon is
            // handled by BloqueaMenu, and in this form the two are always called together with
            // opposite arguments.
            try
            {
                xtpDatosGenerales.Enabled = !bloquea;
                grdSucursales.Enabled = !bloquea;
                grdCongeladores.Enabled = !bloquea;
                grpaccesoweb.Enabled = !bloquea;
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
        /// true deja el menú en edición (solo Guardar y Cancelar); false lo deja en consulta.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                bbGuardar.Enabled = bloquea;
                bbCancelar.Enabled = bloquea;
                // The check digit button is enabled only while editing, since its result goes into
                // txtDV and is saved.
                btnCalcularDV.Enabled = bloquea;

                // Navigation is off while editing, so moving to another client cannot replace
                // unsaved changes through CargarCliente.
                bbNuevo.Enabled = !bloquea;
                bbEditar.Enabled = !bloquea;
                bbPrimero.Enabled = !bloquea;
                bbAnterior.Enabled = !bloquea;
                bbSiguiente.Enabled = !bloquea;
                bbUltimo.Enabled = !bloquea;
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
        /// Al salir de cada parte del nombre se arma de nuevo la razón social.
        /// </summary>
        private void AsignarEventosValidacion()
        {
            // The handlers fire on Leave, so a razón social typed by hand is overwritten as soon
            // as any of these four fields loses focus.
            txtNombre1.Leave += (s, e) => CrearRazonSocial();
            txtNombre2.Leave += (s, e) => CrearRazonSocial();
            txtApellido1.Leave += (s, e) => CrearRazonSocial();
            txtApellido2.Leave += (s, e) => CrearRazonSocial();
        }

        private void CrearRazonSocial()
        {
            // Empty parts leave doubled spaces that Replace and Trim remove: "Ana", "", "Gómez",
            // "" gives "Ana  Gómez " and then "Ana Gómez".
            txtRazonSocial.Text = (txtNombre1.Text.Trim() + " " + txtNombre2.Text.Trim() + " " + txtApellido1.Text.Trim() + " " + txtApellido2.Text.Trim()).Replace("  ", " ").Trim();
        }

        private void LimpiarControles()
        {
            try
            {
                txtIdCliente.Text = "";
                txtDV.Text = "";
                txtRazonSocial.Text = "";
                txtNombreComercial.Text = "";
                txtNombre1.Text = ""; txtNombre2.Text = "";
                txtApellido1.Text = ""; txtApellido2.Text = "";
                txtTelefono.Text = "";
                txtCelular.Text = "";
                txtEmail.Text = "";
                txtContacto.Text = "";
                txtDireccion.Text = "";
                txtCxC.Text = "";
                // Numeric editors are reset to 0 rather than left empty.
                txtCupo.EditValue = 0;
                txtDiasCredito.EditValue = 0;
                txtCodigoLectura.Text = "";
                txtGrupoEstudiando.Text = "";
                txtnumerointerno.Text = "";
                txtPrecioTransmision.EditValue = 0;
                txtIdProveedor.Text = "";
                txtNombreProveedor.Text = "";
                txtusuariositio.Text = "";
                txtpasswordsitio.Text = "";
                // These location codes are the same defaults CargarCliente uses when the stored
                // row has no value.
                cmbIdPais.EditValue = "169";
                cmbDepartamento.EditValue = "05";
                cmbIdCiudad.EditValue = "001";
                // An index of -1 clears the selection; for cmbIdTipoDocumento that leaves
                // SelectedValue null, which Guardar rejects until a type is chosen.
                cmbIdTipoDocumento.SelectedIndex = -1;
                cmbIdTipoPersona.SelectedIndex = -1;
                cmbIdVendedor.SelectedIndex = -1;
                cmbIdActivdadEconomica.EditValue = null;
                rdgListaPrecio.EditValue = 1;
                dtmFechaNacimiento.DateTime = DateTime.Now;
                dtmFechaCreacion.DateTime = DateTime.Now;
                tgEstado.EditValue = true;
                tgRetefuente.EditValue = false;
                tgautoretenedor.EditValue = false;
                tgTratamientoDatos.EditValue = false;
                // Resets the régimen to the field's initial value, so a new client is not saved
                // with the régimen of the client shown before.
                gtipo = "RS";
                // The grids get fresh sources keyed by "**NINGUNO**" instead of a client document.
                // Guardar later casts these sources to DataTable and sends them.
                grdSucursales.DataSource = clsSucursales.SeleccionarTodos("**NINGUNO**");
                grdCongeladores.DataSource = clsClientes.SeleccionarCongeladores("**NINGUNO**");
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
        /// Carga en la ficha el cliente cuyo documento está en txtIdCliente; un documento que no
        /// existe deja la ficha como estaba.
        /// </summary>
        private void CargarCliente()
        {
            // Created before the try so the finally block always has a table to dispose, even when
            // Seleccionar throws.
            DataTable Datos = new DataTable();
            try
            {
                Datos = clsClientes.Seleccionar(txtIdCliente.Text);
                // With no matching row the controls keep whatever they showed before, including a
                // cleared form.
                if (Datos.Rows.Count == 0) return;
                DataRow fila = Datos.Rows[0];

                txtDV.Text = fila["DV"].ToString();
                txtRazonSocial.Text = fila["Nombres"].ToString();
                txtNombreComercial.Text = fila["nombrecomercial"].ToString();
                txtNombre1.Text = fila["Nombre1"].ToString();
                txtNombre2.Text = fila["Nombre2"].ToString();
                txtApellido1.Text = fila["Apellido1"].ToString();
                txtApellido2.Text = fila["Apellido2"].ToString();
                txtTelefono.Text = fila["Telefono"].ToString();
                txtCelular.Text = fila["Celular"].ToString();
                txtEmail.Text = fila["Email"].ToString();
                txtContacto.Text = fila["Contacto"].ToString();
                txtDireccion.Text = fila["Direccion"].ToString();
                txtCxC.Text = fila["CxC"].ToString();
                // Empty numeric columns load as "0", so the editors never hold an empty value
                // coming from the database.
                txtCupo.EditValue = fila["cupo"].ToString() == "" ? "0" : fila["cupo"].ToString();
                txtDiasCredito.EditValue = fila["diascredito"].ToString() == "" ? "0" : fila["diascredito"].ToString();
                txtCodigoLectura.Text = fila["codigolectura"].ToString();
                txtGrupoEstudiando.Text = fila["grupo"].ToString();
                txtnumerointerno.Text = fila["numerointerno"].ToString();
                txtPrecioTransmision.EditValue = fila["PrecioTransmision"].ToString() == "" ? "0" : fila["PrecioTransmision"].ToString();
                txtIdProveedor.Text = fila["idproveedor"].ToString();
                txtusuariositio.Text = fila["usuariositio"].ToString();
                txtpasswordsitio.Text = fila["clavesitio"].ToString();
                // The stored régimen is kept here only so that Guardar can send it back unchanged.
                gtipo = fila["tipo"].ToString();

                // País, departamento y ciudad se fijan en ese orden: cada lista se carga con el anterior.
                cmbIdPais.EditValue = fila["idpais"].ToString() == "" ? "169" : fila["idpais"].ToString();
                // The department list is loaded here, not only in cmbIdPais_EditValueChanged, so
                // the stored department is matched against the current country's list before it is
                // assigned.
                cmbDepartamento.Properties.DataSource = clsDepartamentos.SeleccionarIdPais(cmbIdPais.EditValue.ToString());
                cmbDepartamento.EditValue = fila["IdDepartamento"].ToString() == "" ? "05" : fila["IdDepartamento"].ToString();
                cmbIdCiudad.Properties.DataSource = clsCiudades.SeleccionarIdDepartamento(cmbDepartamento.EditValue.ToString());
                cmbIdCiudad.EditValue = fila["IdCiudad"].ToString() == "" ? "001" : fila["IdCiudad"].ToString();

                cmbIdTipoDocumento.SelectedValue = fila["IdTipoTercero"].ToString();
                // An empty tipopersona falls back to 2, the same default Guardar sends when
                // nothing is selected. The value is parsed to int so it matches the list's values.
                cmbIdTipoPersona.SelectedValue = fila["tipopersona"].ToString() == "" ? 2 : int.Parse(fila["tipopersona"].ToString());
                cmbIdVendedor.SelectedValue = fila["vendedor"].ToString();
                cmbIdActivdadEconomica.EditValue = fila["IdActividadEconomica"].ToString();
                rdgListaPrecio.EditValue = fila["ListaPrecio"].ToString() == "" ? 1 : int.Parse(fila["ListaPrecio"].ToString());

                // A null date leaves the picker at its previous value, for example the date of the
                // client shown before.
                if (!Convert.IsDBNull(fila["FechaNacimiento"]))
                    dtmFechaNacimiento.DateTime = Convert.ToDateTime(fila["FechaNacimiento"]);
                if (!Convert.IsDBNull(fila["fechacreacion"]))
                    dtmFechaCreacion.DateTime = Convert.ToDateTime(fila["fechacreacion"]);

                // Estado, autoretenedor and tratamientodatos must hold text that bool.Parse
                // accepts, such as True or False. An empty Estado loads as inactive, while a
                // cleared form starts active.
                tgEstado.EditValue = fila["Estado"].ToString() == "" ? false : bool.Parse(fila["Estado"].ToString());
                // retefuente is read as a number, and any nonzero value means on: 1 gives true and
                // 0 gives false.
                tgRetefuente.EditValue = fila["retefuente"].ToString() == "" ? false : Convert.ToBoolean(Convert.ToDecimal(fila["retefuente"]));
                tgautoretenedor.EditValue = fila["autoretenedor"].ToString() == "" ? false : bool.Parse(fila["autoretenedor"].ToString());
                tgTratamientoDatos.EditValue = fila["tratamientodatos"].ToString() == "" ? false : bool.Parse(fila["tratamientodatos"].ToString());

                // Branches, freezers and contracts are all keyed by the same document used to read
                // the client row.
                grdSucursales.DataSource = clsSucursales.SeleccionarTodos(txtIdCliente.Text);
                grdCongeladores.DataSource = clsClientes.SeleccionarCongeladores(txtIdCliente.Text);
                lstcontratos.DataSource = clsContratos.SeleccionarXNit(txtIdCliente.Text);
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
        //--------------> Fin de rutinas para uso comun

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The menu switches before the form is cleared, so only Save and Cancel stay
                // available while a new client is typed.
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                // El documento solo se puede escribir en un cliente nuevo: Guardar lo usa para
                // distinguir un ingreso de una edición.
                txtIdCliente.Enabled = true;
                // Focus goes to the document first, because Guardar refuses to save without it.
                txtIdCliente.Focus();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Editing cannot start on an empty document or one not yet saved, since Cancel and
                // Save both depend on a stored record.
                if (!clsClientes.ExisteCliente(txtIdCliente.Text))
                {
                    MessageBox.Show("El cliente seleccionado no existe para ser editado!", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                // A disabled document field marks an edit of an existing client, so Guardar skips
                // the duplicate check.
                txtIdCliente.Enabled = false;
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

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);
                // Cancelling a new client that was never saved clears the form. Otherwise the
                // stored record is reread and all edits are discarded.
                if (txtIdCliente.Text.Trim() == "" || !clsClientes.ExisteCliente(txtIdCliente.Text))
                {
                    LimpiarControles();
                    return;
                }
                CargarCliente();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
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
                // The checks stop at the first failure, in this order: document, razón social,
                // document type.
                if (txtIdCliente.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un documento válido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return;
                }
                if (txtRazonSocial.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una razón social válida.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRazonSocial.Focus();
                    return;
                }
                if (cmbIdTipoDocumento.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar el tipo documento!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only new entries are checked. Answering Yes goes on to save over the existing
                // record with the form's values.
                if (txtIdCliente.Enabled && clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El documento {0} ya existe, desea actualizar el registro ?", txtIdCliente.Text.Trim()), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        txtIdCliente.Focus();
                        return;
                    }
                }
                // The check digit is computed only when the field is blank, so a digit typed or
                // loaded earlier is kept.
                if (txtDV.Text.Trim() == "")
                    txtDV.Text = CalcularDV(txtIdCliente.Text.Trim());

                // Commits the row currently being edited in each grid view to its source. Without
                // this, the last row typed would be missing from the DataTables sent below.
                vwSucursales.UpdateCurrentRow();
                vwCongeladores.UpdateCurrentRow();

                // Missing selections fall back to the same defaults CargarCliente uses: person
                // type "2" and empty text for the rest.
                string tipopersona = cmbIdTipoPersona.SelectedValue == null ? "2" : cmbIdTipoPersona.SelectedValue.ToString();
                string vendedor = cmbIdVendedor.SelectedValue == null ? "" : cmbIdVendedor.SelectedValue.ToString();
                string actividad = cmbIdActivdadEconomica.EditValue == null ? "" : cmbIdActivdadEconomica.EditValue.ToString();
                string ciudad = cmbIdCiudad.EditValue == null ? "" : cmbIdCiudad.EditValue.ToString();
                string departamento = cmbDepartamento.EditValue == null ? "" : cmbDepartamento.EditValue.ToString();
                // A null or empty editor value becomes "0" before parsing, so an empty cupo is
                // saved as 0.
                string cupo = (txtCupo.EditValue ?? "").ToString() == "" ? "0" : txtCupo.EditValue.ToString();
                // Días de crédito is parsed as decimal and cast to int, which truncates: "30.0"
                // gives 30 and "2.9" gives 2.
                string diascredito = (txtDiasCredito.EditValue ?? "").ToString() == "" ? "0" : txtDiasCredito.EditValue.ToString();
                string preciotransmision = (txtPrecioTransmision.EditValue ?? "").ToString() == "" ? "0" : txtPrecioTransmision.EditValue.ToString();

                // The argument order must match clsClientes.Guardar exactly, since many
                // neighbouring arguments are strings. The two DateTime.Now values and false are
                // fixed on every save.
                clsClientes.Guardar(txtIdCliente.Text.Trim(), txtRazonSocial.Text, txtTelefono.Text, txtDireccion.Text, txtCelular.Text, txtEmail.Text,
                    bool.Parse(tgEstado.EditValue.ToString()), dtmFechaNacimiento.DateTime, ciudad, departamento,
                    cmbIdTipoDocumento.SelectedValue.ToString(), tipopersona, actividad, txtCxC.Text, txtContacto.Text,
                    int.Parse(rdgListaPrecio.EditValue.ToString()), txtNombre1.Text, txtNombre2.Text, txtApellido1.Text, txtApellido2.Text, txtDV.Text,
                    (DataTable)grdSucursales.DataSource, bool.Parse(tgRetefuente.EditValue.ToString()), vendedor,
                    double.Parse(cupo), (int)decimal.Parse(diascredito), gtipo, bool.Parse(tgautoretenedor.EditValue.ToString()),
                    bool.Parse(tgTratamientoDatos.EditValue.ToString()), DateTime.Now, DateTime.Now, false,
                    txtusuariositio.Text, txtpasswordsitio.Text, dtmFechaCreacion.DateTime, txtGrupoEstudiando.Text, txtCodigoLectura.Text,
                    txtnumerointerno.Text, txtIdProveedor.Text, txtNombreComercial.Text, double.Parse(preciotransmision),
                    (DataTable)grdCongeladores.DataSource);

                // Quien abrió esta ficha desde un documento lee aquí el cliente que quedó guardado.
                gdocumento = txtIdCliente.Text.Trim();
                // Rereading the saved record shows the stored values, such as a computed DV,
                // before the form is locked again.
                CargarCliente();
                BloquearControles(true);
                BloqueaMenu(false);
                // When the form was opened to create a client from a document, it closes right
                // after a successful save.
                if (gcrear_desde_documento) Close();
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
        private string CalcularDV(string Documento)
        {
            // There is one weight per digit position, for a document padded to 15 digits.
            int[] pesos = { 71, 67, 59, 53, 47, 43, 41, 37, 29, 23, 19, 17, 13, 7, 3 };
            // Commas, dots, dashes and spaces are stripped first. The remaining characters must be
            // digits, otherwise int.Parse throws and the caller's catch shows the error.
            string num = Documento.Replace(",", "").Replace(".", "").Replace("-", "").Replace(" ", "").PadLeft(15, '0');
            int Valor = 0;
            // Worked example: "900" pads to "000000000000900", and only the 9 at position 12
            // counts, giving 9 × 13 = 117.
            for (int i = 0; i < 15; i++)
                Valor += int.Parse(num.Substring(i, 1)) * pesos[i];
            int Modulo = Valor % 11;
            // Remainders 0 and 1 are returned as they are; any other remainder r gives 11 − r. For
            // 117 the remainder is 7, so the digit is "4".
            return (Modulo > 1 ? 11 - Modulo : Modulo).ToString();
        }

        private void btnCalcularDV_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty document the current DV is left untouched.
                if (txtIdCliente.Text.Trim() == "") return;
                txtDV.Text = CalcularDV(txtIdCliente.Text.Trim());
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void cmbIdPais_EditValueChanged(object sender, EventArgs e)
        {
            // The guard skips reloading departments while the country is cleared.
            if (cmbIdPais.EditValue == null) return;
            cmbDepartamento.Properties.DataSource = clsDepartamentos.SeleccionarIdPais(cmbIdPais.EditValue.ToString());
        }

        private void cmbDepartamento_EditValueChanged(object sender, EventArgs e)
        {
            if (cmbDepartamento.EditValue == null) return;
            // Choosing a department replaces the city list with that department's cities.
            cmbIdCiudad.Properties.DataSource = clsCiudades.SeleccionarIdDepartamento(cmbDepartamento.EditValue.ToString());
        }

        //--------------> Navegación
        private void MostrarCliente(DataTable dt)
        {
            try
            {
                // An empty result, such as asking for the next client at the last one, keeps the
                // current client on screen.
                if (dt.Rows.Count == 0) return;
                // Only the IdCliente column is used; CargarCliente rereads the full record by that
                // document.
                txtIdCliente.Text = dt.Rows[0]["IdCliente"].ToString();
                CargarCliente();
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
                // The navigation table is disposed in every case, since it is needed only to get
                // the document.
                dt.Dispose();
            }
        }

        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MostrarCliente(clsClientes.SeleccionarPrimerRegistro());
        }

        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Previous and next are relative to the document currently in txtIdCliente.
            MostrarCliente(clsClientes.SeleccionarAnteriorRegistro(txtIdCliente.Text));
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MostrarCliente(clsClientes.SeleccionarSiguienteRegistro(txtIdCliente.Text));
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MostrarCliente(clsClientes.SeleccionarUltimoRegistro());
        }
        //--------------> Fin de Navegación

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The client report opens as a separate, non-modal window, so the master form
                // stays usable.
                SELRAZO.Informes.drarolorInformeClientes informe = new SELRAZO.Informes.drarolorInformeClientes();
                informe.StartPosition = FormStartPosition.CenterScreen;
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

        private void bbHistorial_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The history opens modally for the document on screen and is disposed once it closes.
            drarolorHistoricoCliente Historico = new drarolorHistoricoCliente(txtIdCliente.Text, drarolorHistoricoCliente.TipoTerceros.Clientes);
            Historico.ShowDialog();
            Historico.Dispose();
        }

        private void bbImportar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog ofdArchivo = new OpenFileDialog();
            try
            {
                ofdArchivo.Filter = "Excel Worksheets|*.xls;*.xlsx";
                // Cancelling the file dialog ends the import without any message.
                if (ofdArchivo.ShowDialog() == DialogResult.Cancel) return;
                // The success message appears only when ImportarClientes returns without throwing;
                // any exception goes to frmErrores instead.
                clsClientes.ImportarClientes(ofdArchivo.FileName);
                MessageBox.Show("El proceso de importación fue completado exitosamente!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
                // The file dialog is disposed whether the import succeeds, fails or is cancelled.
                ofdArchivo.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }
    }
}
