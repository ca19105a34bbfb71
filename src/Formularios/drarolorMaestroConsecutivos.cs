/*
 * Maintains numbering series records (prefix, from/to/current numbers, resolution dates and
 * electronic-invoice flags) on a ribbon form, with a grid of all series below an edit panel that
 * shows one. The form switches between a locked browse mode and an edit mode through
 * BloquearControles and BloqueaMenu, and every call site pairs them with opposite arguments. Each
 * way of showing a record (navigation buttons, grid double-click, Cancelar) writes the target id
 * into txtIdConsecutivo and then calls CargarConsecutivo, which reads that id back through
 * clsConsecutivos. Guardar validates the panel and sends every field to clsConsecutivos.Guardar;
 * an enabled id box marks the record as new. A separate path authenticates against the SIIGO API
 * with app-config settings, keeps the token in a field, downloads invoice document types and
 * stores them through clsTipoComprobanteSIIGO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using SELRAZO.ReglasNegocio;
using SELRAZO.ReglasNegocio.SIIGO;
using System.Net.Http;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraLayout.Utils;
using System.Net.Http.Headers;
using System.Net;
using System.Data.SqlClient;
using System.Configuration;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroConsecutivos : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        #region sdtSII
        /// <summary>
        /// SIIGO connection settings. Load reads them from appSettings, so the SIIGO methods need
        /// Load to have run before they are used.
        /// </summary>
        private string urlws_siigo;
        private string userName_siigo;
        private string access_key_siigo;
        private string grant_type_siigo;
        #endregion
        /// <summary>
        /// Access token from the SIIGO auth call. It is kept for the life of the form, so a request
        /// is only made when the field is blank.
        /// </summary>
        private string token = "";

        /// <summary>
        /// Opens the form in browse mode: the edit panel is disabled and only new, edit and
        /// navigation buttons are active.
        /// </summary>
        public drarolorMaestroConsecutivos()
        {
            InitializeComponent();
            this.Tag = "35";
            // Bloquear Controles al Iniciar
            this.BloquearControles(true);
            this.BloqueaMenu(false);

        }

        /// <summary>
        /// Opens the form on a given series id. If that id is stored, its data is loaded. Otherwise
        /// the form goes straight into edit mode with the id prefilled, so saving creates that
        /// series.
        /// </summary>
        public drarolorMaestroConsecutivos(string IdConsecutivo)
        {
            InitializeComponent();
            txtIdConsecutivo.Text = IdConsecutivo;
            if (clsConsecutivos.ExisteConsecutivo(IdConsecutivo))
                CargarConsecutivo();
            else
            {
                // The id box stays enabled here, so Guardar treats the entry as new and checks for
                // a duplicate id.
                this.BloqueaMenu(true);
                BloquearControles(false);
                txtDescripcion.Focus();
            }


        }

        /// <summary>
        /// Runs after either constructor. It sets both resolution dates to now and clears the SIIGO
        /// type, then reloads an existing series given to the id constructor so its stored values show.
        /// </summary>
        private void drarolorMaestroConsecutivos_Load(object sender, EventArgs e)
        {
            try
            {
                dtmFechaInicioResolucion.DateTime = DateTime.Now;
                dtmFechaFinResolucion.DateTime = DateTime.Now;
                // The grid shows every series. Guardar reloads it after each save so the list
                // matches the database.
                grdConsecutivo.DataSource = clsConsecutivos.Seleccionar();
                // The form list binds id as the value and nombre as the text. CargarConsecutivo
                // selects by the stored Formulario value, and Guardar saves SelectedValue.
                cmbformulario.DataSource = clsConsecutivos.SeleccionarFormularios();
                cmbformulario.ValueMember = "id";
                cmbformulario.DisplayMember = "nombre";
                
                #region Lectura de Variables para conectar a SIIGO
                urlws_siigo = ConfigurationManager.AppSettings["urlws_siigo"];
                userName_siigo = ConfigurationManager.AppSettings["username_siigo"];
                access_key_siigo = ConfigurationManager.AppSettings["access_key_siigo"];
                grant_type_siigo = ConfigurationManager.AppSettings["grant_type_siigo"];
                #endregion

                // The lookup is filled from locally stored SIIGO document types, not from the API.
                // PopulateViewColumns must run before the column settings below. Each indexed
                // column (id, code, name, description, type, active) must exist in the returned
                // table, or the indexer yields null and the exception goes to the error dialog.
                cmbTipoComprobanteSIIGO.Properties.DataSource = clsTipoComprobanteSIIGO.SeleccionarComprobantes();
                cmbTipoComprobanteSIIGO.Properties.ValueMember = "id";
                cmbTipoComprobanteSIIGO.Properties.DisplayMember = "name";
                cmbTipoComprobanteSIIGO.Properties.PopulateViewColumns();
                cmbTipoComprobanteSIIGO.Properties.View.Columns["id"].Width = 60;
                cmbTipoComprobanteSIIGO.Properties.View.Columns["code"].Width = 50;
                cmbTipoComprobanteSIIGO.Properties.View.Columns["name"].Width = 160;
                cmbTipoComprobanteSIIGO.Properties.View.Columns["description"].Width = 160;
                cmbTipoComprobanteSIIGO.Properties.View.Columns["description"].Visible = false;
                cmbTipoComprobanteSIIGO.Properties.View.Columns["type"].Visible = false;
                cmbTipoComprobanteSIIGO.Properties.View.Columns["active"].Visible = false;
                cmbTipoComprobanteSIIGO.EditValue = null;
                // Reloading is needed because the lines above reset the dates and SIIGO type after
                // the id constructor may already have filled them.
                if (txtIdConsecutivo.Text.Trim() != "" && clsConsecutivos.ExisteConsecutivo(txtIdConsecutivo.Text))
                    CargarConsecutivo();

            }
            catch (Exception ex)
            {
                // Shows any load failure in the application's error form, modal to this form, and
                // disposes it once closed. The other handlers repeat this pattern.
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }

        /// <summary>
        /// Enables or disables the whole edit panel at once. true locks it for browsing; false
        /// opens it for editing.
        /// </summary>
        public void BloquearControles(Boolean bloquea)
        {
            try
            {
                if (bloquea == true)
                    groupControl1.Enabled = false;
                else
                    groupControl1.Enabled = true;
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }
        /// <summary>
        /// true puts the ribbon in edit mode, with only Guardar and Cancelar usable, so the user
        /// cannot navigate away mid-edit. false restores browse mode, with Nuevo, Editar and the
        /// four navigation buttons usable.
        /// </summary>
        public void BloqueaMenu(Boolean bloquea)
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
                }
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }

        /// <summary>
        /// Resets the panel to the defaults of a new series. Alert quantity becomes "0" so the
        /// int.Parse in Guardar succeeds. The type becomes "HAB", the state becomes active and
        /// every flag is switched off.
        /// </summary>
        private void LimpiarControles()
        {
            try
            {

                txtIdConsecutivo.Text = "";
                txtDescripcion.Text = "";
                txtPrefijo.Text = "";
                txtActual.Text = "";
                txtDesde.Text = "";
                txtHasta.Text = "";
                txtObservaciones.Text = "";
                txtquerycontabilidad.Text = "";
                txtResolucion.Text = "";
                txtComprobante.Text = "";
                txtClaveTecnica.Text = "";
                txtCantidadAlerta.Text = "0";
                txtDescuento.EditValue = 0;
                dtmFechaInicioResolucion.DateTime = DateTime.Now;
                dtmFechaFinResolucion.DateTime = DateTime.Now;
                rdgtipo.EditValue = "HAB";
                txttipodocumentofact.Text = "";
                // Index -1 leaves no form selected, so Guardar refuses to save until the user
                // picks one.
                cmbformulario.SelectedIndex = -1;
                cmbTipoComprobanteSIIGO.EditValue = null;

                tgEstado.EditValue = true;
                tgtransmitefe.EditValue = false;
                tgfepos.EditValue = false;
                tgcontingencia.EditValue = false;
                tgcajaunica.EditValue = false;
                chkexcluyecomprobante.Checked = false;

            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }

        #region Menu
        /// <summary>
        /// Starts a new series. The panel is unlocked before it is cleared so the id box can take
        /// focus.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.BloquearControles(false);
                this.BloqueaMenu(true);
                this.LimpiarControles();
                // Re-enables the id box, which Editar may have disabled. Guardar reads an enabled
                // id box as a new record and checks for duplicates.
                txtIdConsecutivo.Enabled = true;
                dtmFechaInicioResolucion.Enabled = true;
                txtIdConsecutivo.Focus();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }

        /// <summary>
        /// Only a wrapper. Guardar has its own error handling, so this catch sees only what escapes
        /// it.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Guardar();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Editing needs the id in the box to be stored already, so editing an unsaved or
                // blank id is refused before any mode change.
                if (!clsConsecutivos.ExisteConsecutivo(txtIdConsecutivo.Text))
                {
                    MessageBox.Show("El documento del consecutivo a editar no existe, por favor verifique.", this.Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this.BloquearControles(false);
                this.BloqueaMenu(true);
                // Disabling the id keeps the key from changing during an edit. It also makes
                // Guardar skip the duplicate check, so the save updates the existing series.
                txtIdConsecutivo.Enabled = false;
                txtDescripcion.Focus();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }

        /// <summary>
        /// Drops unsaved edits and returns to browse mode. It shows the stored record for the
        /// current id again, or a blank panel if the id is empty or not found.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Starting with an empty table means the finally block has something to dispose even
            // if the query throws.
            DataTable d = new DataTable();
            try
            {
                this.BloquearControles(true);
                this.BloqueaMenu(false);
                if (txtIdConsecutivo.Text.Trim() == "")
                {
                    LimpiarControles();
                    return;
                }
                // Re-querying tells apart an id typed for a new, never-saved series (no rows, so
                // clear) from an existing one (reload its stored values).
                d = clsConsecutivos.Seleccionar(txtIdConsecutivo.Text);
                if (d.Rows.Count == 0)
                {
                    LimpiarControles();
                    return;
                }
                txtIdConsecutivo.Text = d.Rows[0]["IdConsecutivo"].ToString();
                CargarConsecutivo();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
            finally
            {
                d.Dispose();
            }

        }
        /// <summary>
        /// Saves the panel. Checks run in order, and the first failure warns, focuses the field and
        /// returns without saving. Id, description, form, from, to and current are required; the
        /// other fields may be blank.
        /// </summary>
        private void Guardar()
        {
            try
            {
                if (txtIdConsecutivo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un consecutivo válido", this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdConsecutivo.Focus();
                    return;
                }
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción de consecutivo válida", this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }
                if (cmbformulario.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un formulario de la lista!", this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbformulario.Focus();
                    return;
                }
                if (txtDesde.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar el desde del consecutivo", this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDesde.Focus();
                    return;
                }
                if (txtHasta.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar el hasta del consecutivo", this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHasta.Focus();
                    return;
                }
                if (txtActual.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar el actual del consecutivo", this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtActual.Focus();
                    return;
                }

                // Only new records, whose id box is enabled, are checked for duplicates. An edit
                // keeps its existing id and updates it.
                if (txtIdConsecutivo.Enabled == true)
                    if (clsConsecutivos.ExisteConsecutivo(txtIdConsecutivo.Text.Trim()))
                    {
                        MessageBox.Show(String.Format("El consecutivo {0} ya existe, por favor verifique!", txtIdConsecutivo.Text.Trim()), this.Text,
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                // A blank alert quantity is written back as "0" so int.Parse below does not throw.
                if (txtCantidadAlerta.Text == "")
                    txtCantidadAlerta.Text = "0";

                // No SIIGO type selected is saved as an empty string, not null.
                string comprobantessiigo = "";
                if (cmbTipoComprobanteSIIGO.EditValue != null) comprobantessiigo = cmbTipoComprobanteSIIGO.EditValue.ToString();

                DateTime fechainicioresolucion = dtmFechaInicioResolucion.DateTime;
                DateTime fechafinresolucion = dtmFechaFinResolucion.DateTime;
                // Toggle values are turned into booleans through their text ("True"/"False").
                // tgfepos is read through IsOn. The discount goes through Decimal.Parse on its
                // edit value; LimpiarControles starts it at 0.
                clsConsecutivos.Guardar(txtIdConsecutivo.Text, txtDescripcion.Text, cmbformulario.SelectedValue.ToString(), txtPrefijo.Text,
                    txtDesde.Text, txtHasta.Text, txtActual.Text, txtResolucion.Text, fechainicioresolucion,
                    txtObservaciones.Text, Boolean.Parse(tgEstado.EditValue.ToString()), txtComprobante.Text, int.Parse(txtCantidadAlerta.Text), txtquerycontabilidad.Text,
                    Boolean.Parse(tgtransmitefe.EditValue.ToString()), fechafinresolucion, Boolean.Parse(tgcontingencia.EditValue.ToString()), Boolean.Parse(tgcajaunica.EditValue.ToString()), rdgtipo.EditValue.ToString(), txttipodocumentofact.Text,
                    Decimal.Parse(txtDescuento.EditValue.ToString()), chkexcluyecomprobante.Checked, tgfepos.IsOn, comprobantessiigo, txtClaveTecnica.Text);

                // Refreshes the grid and returns to browse mode only after a successful save. On
                // an exception the form stays in edit mode so the user can retry.
                grdConsecutivo.DataSource = clsConsecutivos.Seleccionar();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }

        /// <summary>
        /// Fills the panel from the stored row for the id in txtIdConsecutivo. All navigation paths
        /// set that id first and then call this. If no row is found, the panel is left unchanged.
        /// </summary>
        private void CargarConsecutivo()
        {
            DataTable d = new DataTable();

            try
            {
                d = clsConsecutivos.Seleccionar(txtIdConsecutivo.Text);
                if (d.Rows.Count == 0)
                    return;
                txtIdConsecutivo.Text = d.Rows[0]["IdConsecutivo"].ToString();
                txtDescripcion.Text = d.Rows[0]["Consecutivo"].ToString();
                cmbformulario.SelectedValue = d.Rows[0]["Formulario"].ToString();
                txtActual.Text = d.Rows[0]["Actual"].ToString();
                txtDesde.Text = d.Rows[0]["Desde"].ToString();
                txtHasta.Text = d.Rows[0]["Hasta"].ToString();
                txtPrefijo.Text = d.Rows[0]["Prefijo"].ToString();
                txtResolucion.Text = d.Rows[0]["Resolucion"].ToString();
                txtComprobante.Text = d.Rows[0]["Comprobante"].ToString();
                // DBNull turns into "" through ToString, so a missing date shows as now. For
                // example, a NULL FechaFinResolucion loads as today rather than failing in
                // DateTime.Parse.
                dtmFechaInicioResolucion.DateTime = (d.Rows[0]["FechaResolucion"].ToString() == "" ? DateTime.Now : DateTime.Parse(d.Rows[0]["FechaResolucion"].ToString()));
                dtmFechaFinResolucion.DateTime = (d.Rows[0]["FechaFinResolucion"].ToString() == "" ? DateTime.Now : DateTime.Parse(d.Rows[0]["FechaFinResolucion"].ToString()));
                txtObservaciones.Text = d.Rows[0]["ObservacionesResolucion"].ToString();
                tgEstado.EditValue = Boolean.Parse(d.Rows[0]["Estado"].ToString());
                txtCantidadAlerta.Text = (d.Rows[0]["cantidadalerta"].ToString() == "" ? "0" : d.Rows[0]["cantidadalerta"].ToString());
                txtquerycontabilidad.Text = d.Rows[0]["querycontabilidad"].ToString();
                // Flags stored as NULL or blank load as off. Any other value must parse as a
                // boolean.
                tgfepos.IsOn = (d.Rows[0]["fepos"].ToString().Trim() != "" ? Boolean.Parse(d.Rows[0]["fepos"].ToString()) : false);
                tgtransmitefe.IsOn = (d.Rows[0]["transmitefe"].ToString().Trim() != "" ? Boolean.Parse(d.Rows[0]["transmitefe"].ToString()) : false);
                tgcontingencia.IsOn = (d.Rows[0]["contingencia"].ToString().Trim() != "" ? Boolean.Parse(d.Rows[0]["contingencia"].ToString()) : false);
                tgcajaunica.IsOn = (d.Rows[0]["cajaunica"].ToString().Trim() != "" ? Boolean.Parse(d.Rows[0]["cajaunica"].ToString()) : false);
                // A blank resolution type defaults to "HAB", the same default LimpiarControles
                // uses.
                rdgtipo.EditValue = (d.Rows[0]["tiporesolucion"].ToString() == "" ? "HAB" : d.Rows[0]["tiporesolucion"].ToString());
                chkexcluyecomprobante.Checked = (d.Rows[0]["excluyecomprobante"].ToString() == "" ? false : Boolean.Parse(d.Rows[0]["excluyecomprobante"].ToString()));
                txtDescuento.EditValue = Decimal.Parse(d.Rows[0]["descuentoventa"].ToString() == "" ? "0" : d.Rows[0]["descuentoventa"].ToString());
                txtClaveTecnica.Text = d.Rows[0]["clavetecnica"].ToString();

                txttipodocumentofact.Text = d.Rows[0]["tipodocumentofact"].ToString();
                // The SIIGO type is set as a string. It only shows if it matches an id value in
                // the lookup loaded in Load.
                cmbTipoComprobanteSIIGO.EditValue = d.Rows[0]["comprobantesiigo"].ToString();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
            finally
            {
                d.Dispose();
            }

        }

        /// <summary>
        /// Jumps to the first stored series. An empty table leaves the current record showing.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable d = new DataTable();
            try
            {

                d = clsConsecutivos.SeleccionarPrimerRegistro();
                if (d.Rows.Count == 0)
                    return;
                txtIdConsecutivo.Text = d.Rows[0]["IdConsecutivo"].ToString();
                CargarConsecutivo();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
            finally
            {
                d.Dispose();
            }
        }

        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable d = new DataTable();
            try
            {

                // Looks up the series just before the id now in the box. At the first record no
                // row comes back and nothing changes.
                d = clsConsecutivos.SeleccionarAnteriorRegistro(txtIdConsecutivo.Text);
                if (d.Rows.Count == 0)
                    return;
                txtIdConsecutivo.Text = d.Rows[0]["IdConsecutivo"].ToString();
                CargarConsecutivo();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
            finally
            {
                d.Dispose();
            }
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable d = new DataTable();
            try
            {
                // Looks up the series just after the current id. At the last record no row comes
                // back and nothing changes.
                d = clsConsecutivos.SeleccionarSiguienteRegistro(txtIdConsecutivo.Text);
                if (d.Rows.Count == 0)
                    return;
                txtIdConsecutivo.Text = d.Rows[0]["IdConsecutivo"].ToString();
                CargarConsecutivo();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
            finally
            {
                d.Dispose();
            }
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable d = new DataTable();
            try
            {

                // Jumps to the last stored series. An empty table leaves the current record
                // showing.
                d = clsConsecutivos.SeleccionarUltimoRegistro();
                if (d.Rows.Count == 0)
                    return;
                txtIdConsecutivo.Text = d.Rows[0]["IdConsecutivo"].ToString();
                CargarConsecutivo();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
            finally
            {
                d.Dispose();
            }
        }
        /// <summary>
        /// Opens the report form on the "Consecutivos" report, modal and centered on this form.
        /// </summary>
        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            drarolorReportes f = new drarolorReportes("Consecutivos");
            f.StartPosition = FormStartPosition.CenterParent;
            f.ShowDialog();
        }

        #endregion

        #region Controles
        // Cargar el consecutivo seleccionado en la rejilla
        private void CargarControles()
        {
            // Shows the grid's focused row in the panel. If no data row is focused, row is null,
            // and the resulting exception goes to the error dialog.
            try
            {
                DataRow row = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);

                txtIdConsecutivo.Text = row["IdConsecutivo"].ToString();
                CargarConsecutivo();

            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }

        #endregion

        #region Rejillas
        /// <summary>
        /// Locks the panel and resets the menu before loading. A double-click during an edit
        /// therefore drops the unsaved changes and shows the clicked series.
        /// </summary>
        private void grdCliente_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.BloquearControles(true);
                this.BloqueaMenu(false);
                CargarControles();
            }
            catch (Exception ex)
            {
                frmErrores p = new frmErrores(ex);
                p.BringToFront();
                p.ShowDialog(this);
                p.Dispose();
            }
        }
        #endregion

        #region Eventos
        private void txtDesde_Leave(object sender, EventArgs e)
        {

        }

        private void txtHasta_Leave(object sender, EventArgs e)
        {

        }

        private void txtActual_Leave(object sender, EventArgs e)
        {

        }
        #endregion

        #region Cerrar
        /// <summary>
        /// Closes the form. Ribbon buttons do not go through the panel's lock state, so this works
        /// in both modes.
        /// </summary>
        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Consultar Comprobantes_SIIGO
        /// <summary>
        /// Downloads the SIIGO document types on demand. The lookup data is read once in Load.
        /// </summary>
        private void btnDescargarComprobantesSIIGO_Click(object sender, EventArgs e)
        {
            ListarTipoComprobantes_SIIGO();
        }

        /// <summary>
        /// Gets a token if none is cached. It then GETs the invoice document types (type=FV) from
        /// the configured base URL and stores the returned list through clsTipoComprobanteSIIGO.
        /// Calls block on .Result until the API answers. Errors are shown in a plain message box,
        /// not the error form.
        /// </summary>
        private void ListarTipoComprobantes_SIIGO()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(token))
                    GenerarToken_SIIGO();

                // Checked again because GenerarToken_SIIGO reports its own failures and returns
                // without throwing, leaving the token blank.
                if (string.IsNullOrWhiteSpace(token))
                {
                    MessageBox.Show("No se encontro un token para generar el envío, comuniquese con el administrador del sistema! ", this.Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // ServicePointManager is process-wide. If it still has the Ssl3|Tls combination,
                // it is replaced with TLS 1.0–1.2 so the HTTPS call can negotiate TLS 1.2. Any
                // other explicit setting is left alone.
                if (ServicePointManager.SecurityProtocol == (SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls))
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // The cached token is sent as the whole Authorization value, with no scheme
                    // prefix added here.
                    httpClient.DefaultRequestHeaders.Add("Authorization", token);
                    httpClient.DefaultRequestHeaders.Add("Partner-Id", "DORVELOR");//Nombre de quién desarrolla la integración

                    HttpResponseMessage response = httpClient.GetAsync(urlws_siigo + "/v1/document-types?type=FV").Result;
                    if (response.IsSuccessStatusCode)
                    {
                        string stringData = response.Content.ReadAsStringAsync().Result;
                        // The JSON array is mapped onto ListarComprobantes items and handed to
                        // storage as an array.
                        var objeto = JsonConvert.DeserializeObject<List<clsTipoComprobanteSIIGO.ListarComprobantes>>(stringData);
                        clsTipoComprobanteSIIGO.GuardarTipoComprobante_SIIGO(objeto.ToArray());
                    }
                    else
                    {
                        // On a non-success status, the body is read as an Error object and its
                        // message is shown. Nothing is stored in that case.
                        Error respuesta = JsonConvert.DeserializeObject<Error>(response.Content.ReadAsStringAsync().Result);
                        MessageBox.Show("Error de conexión a la api: " + respuesta.message + ", comuniquese con el administrador del sistema!", this.Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {

            }
        }


        /// <summary>
        /// Requests an access token from the API's /auth endpoint with the configured user name and
        /// access key, and stores it in the token field. It shows a message on failure instead of
        /// throwing, so callers must check the field afterwards.
        /// </summary>
        private void GenerarToken_SIIGO()
        {
            try
            {
                // Same process-wide protocol adjustment as in the listing call, so the auth
                // request can also use TLS 1.2.
                if (ServicePointManager.SecurityProtocol == (SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls))
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // The JSON body is built by joining strings with the two configured values.
                var myContent = "{ \"username\": \"" + userName_siigo + "\","
                                        + "\"access_key\": \"" + access_key_siigo + "\""
                                    + "}";

                // Only asks for a new token when none is cached. A token already held is reused
                // for the form's lifetime.
                if (token == "" || token == null)
                {
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        httpClient.DefaultRequestHeaders.Add("Partner-Id", "DORVELOR");

                        var httpContent = new StringContent(myContent, System.Text.Encoding.UTF8, "application/json");

                        HttpResponseMessage response = httpClient.PostAsync(urlws_siigo + "/auth", httpContent).Result;
                        if (response.IsSuccessStatusCode)
                        {
                            string stringData = response.Content.ReadAsStringAsync().Result;
                            var objeto = JsonConvert.DeserializeObject<Resultado_Token_SIIGO>(stringData);

                            if (string.IsNullOrEmpty(objeto.ToString()))
                            {
                            }
                            else
                            {
                                // Only access_token from the auth response is kept.
                                token = objeto.access_token;
                            }
                        }
                        else
                        {
                            // Failed auth responses are read as a Token_Error, and the first entry
                            // of its errors list gives the message shown.
                            Token_Error respuesta = JsonConvert.DeserializeObject<Token_Error>(response.Content.ReadAsStringAsync().Result);
                            MessageBox.Show("Error de conexión a la api: " + respuesta.errors[0].message + ", comuniquese con el administrador del sistema!", this.Text,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }


                // Covers a successful response that carried no access_token, so the user is told
                // the token could not be obtained.
                if (string.IsNullOrWhiteSpace(token))
                {
                    MessageBox.Show("No se pudo generar el token para las consultas, por favor verifique! ", this.Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
