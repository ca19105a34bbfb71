/*
 * Runs the physical inventory count document: a header (bodega, date, entrega/recibe,
 * observaciones) over a detail grid of references with counted Cantidad, system Saldo, Diferencia
 * and costs. The form starts locked until a consecutive is chosen; after that BloqueaMenu and
 * BloquearControles switch between a browse state (navigation, search, approve) and an edit state
 * (save, cancel, import, totalize). Rows come from typing or searching a reference, from the
 * bodega's current inventory, or from an Excel import, and every route ends in Totalizar, which
 * fills blanks and recomputes Diferencia and TotalCosto. Guardar sends the header and the bound
 * table to clsInventarioFisico, and approval asks that class to post the adjustment using exit and
 * entry consecutives.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using Microsoft.VisualBasic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SELRAZO.Formularios
{
    public class drarolorInventarioFisico : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbPrimero;
        private DevExpress.XtraBars.BarButtonItem bbAnterior;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbAnular;
        private DevExpress.XtraBars.BarButtonItem bbSiguiente;
        private DevExpress.XtraBars.BarButtonItem bbUltimo;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraBars.BarButtonItem bbAprobar;
        private DevExpress.XtraEditors.CheckEdit chkAprobado;
        public System.Windows.Forms.ComboBox cmbIdBodega;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private LabelControl labelControl6;
        public TextEdit txtRecibe;
        private LabelControl labelControl7;
        public TextEdit txtEntrega;
        private LabelControl labelControl8;
        private DateEdit dtmFecha;
        private LabelControl labelControl10;
        private LabelControl labelControl9;
        private LabelControl labelControl44;
        public DevExpress.XtraEditors.TextEdit txtNumero;
        private LabelControl labelControl4;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraBars.BarButtonItem bbimportar;
        private LabelControl labelControl12;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
        public DevExpress.XtraEditors.TextEdit txtnumsalida;
        private LabelControl labelControl14;
        public DevExpress.XtraEditors.TextEdit txtnumentrada;
        private LabelControl labelControl13;
        public DevExpress.XtraEditors.TextEdit txtEntradaAjuste;
        private LabelControl labelControl11;
        /// <summary>
        /// Consecutive chosen in cmbConsecutivo; only SeleccionConsecutivo sets it, and Guardar
        /// passes it on. It stays empty until a valid choice is made, and the combo is then
        /// disabled so it cannot change while the form is open.
        /// </summary>
        private string IdConsecutivo = "";
        private DevExpress.XtraBars.BarButtonItem bbExportar;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.SimpleButton btnConsultarInventario;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        public DevExpress.XtraEditors.TextEdit txtTotalUnidades;
        private DevExpress.XtraBars.PopupMenu popupLote;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        public DevExpress.XtraEditors.TextEdit txtTotalCosto;
        private LabelControl labelControl15;
        private SimpleButton btnTotalizarDocumento;
        /// <summary>
        /// Designer container; the search popup, lot popup menu and bar manager are created with
        /// it, so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public drarolorInventarioFisico()
        {
            InitializeComponent();
            this.Tag = "29";
        }

        /// <summary>
        /// Binds the lookups and an empty detail grid, then leaves every ribbon command but Cerrar
        /// disabled, so nothing can be created or browsed until SeleccionConsecutivo runs. With
        /// exactly one consecutive configured it is selected automatically; otherwise the user must
        /// pick one, and SelectionChangeCommitted follows the same path.
        /// </summary>
        private void drarolorInventarioFisico_Load(object sender, System.EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Lists only the consecutives configured for this form's document code; the
                // ValueMember is what IdConsecutivo later receives.
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("IF");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";

                cmbIdBodega.DataSource = clsBodegas.SeleccionarActivos();
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                // No bodega is preselected: CellValueChanged, Guardar, import, export and the
                // inventory query all refuse to run while SelectedIndex is -1 or SelectedValue is
                // null.
                cmbIdBodega.SelectedIndex = -1;

                // A filter that matches no document, so the search popup starts with its columns
                // but no rows; vwbusqueda_ColumnFilterChanged later replaces it with real results.
                grdbusqueda.DataSource = clsInventarioFisico.SeleccionarFiltrado("Numero='*NINGUNO*'");

                // Detail query with a sentinel Numero, used to get the detail column layout that
                // the grid and columnasgrid need before any document is loaded.
                dt = clsInventarioFisico.SeleccionarDetalle("**NINGUNO**");
                // TotalCosto is filled by Totalizar and is added when the query does not return
                // it; Costo is moved to position 10 to fix its place in the grid. Nuevo, Cancelar
                // and CargarInventario repeat this same adjustment.
                if (!dt.Columns.Contains("TotalCosto")) dt.Columns.Add("TotalCosto", typeof(decimal));
                dt.Columns["Costo"].SetOrdinal(10);
                grdDetalle.DataSource = dt;
                // columnasgrid addresses columns by field name, so it must run after the
                // DataSource has given the view its columns.
                columnasgrid();

                // The unit column shows the unit description instead of the raw code. columnasgrid
                // makes the column read-only, so it only displays what CargarInfoReferencia,
                // Totalizar or the import put there.
                var units = new RepositoryItemGridLookUpEdit();
                units.DataSource = clsUnidades.SeleccionarCombobox();
                units.ValueMember = "Código";
                units.DisplayMember = "Descripción";
                units.PopupFilterMode = PopupFilterMode.StartsWith;
                units.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                units.ImmediatePopup = true;                
                vwDetalle.Columns["idunidad"].ColumnEdit = units;

                // The delete-button column, whose caption is a single space, is added only once;
                // its repository item btneliminar gets the click handler that runs
                // eliminarregistro.
                if (!vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                {
                    General.GridBtnEliminar(this.vwDetalle, this.grdDetalle);
                    this.grdDetalle.RepositoryItems["btneliminar"].Click += new System.EventHandler(DrarolorInventarioFisico_Click);
                }

                // Start fully locked: the header editors and the grid are read-only and every
                // ribbon command except Cerrar is off until a consecutive is selected.
                BloquearControles(true);
                bbGuardar.Enabled = false;
                bbCancelar.Enabled = false;
                bbNuevo.Enabled = false;
                bbEditar.Enabled = false;
                bbAnular.Enabled = false;
                bbPrimero.Enabled = false;
                bbAnterior.Enabled = false;
                bbSiguiente.Enabled = false;
                bbUltimo.Enabled = false;
                bbBuscar.Enabled = false;
                bbCerrar.Enabled = true;
                bbimportar.Enabled = false;

                // With a single consecutive it is selected here, so the user goes straight to the
                // browse state.
                if (cmbConsecutivo.Items.Count == 1)
                {
                    cmbConsecutivo.SelectedIndex = 0;
                    SeleccionConsecutivo();
                }
                else
                    cmbConsecutivo.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                // Same pattern throughout the form: the exception is shown modally in frmErrores,
                // the dialog is disposed when it closes, and the handler then ends.
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Click handler of the grid's delete button; it shares eliminarregistro with the Delete
        /// key.
        /// </summary>
        private void DrarolorInventarioFisico_Click(object sender, System.EventArgs e)
        {
            eliminarregistro();
        }

        /// <summary>
        /// Configures the detail view by field name: widths, formats, editors, read-only columns,
        /// footer sums and visibility. Every column named here must exist in the bound table, or
        /// the indexer returns null and the call throws; this is why the import adds or requires
        /// each of these columns before calling it.
        /// </summary>
        private void columnasgrid()
        {
            //Ancho de columnas
            vwDetalle.Columns["ID"].Visible = false;
            // ID and Numero stay in the table so they are saved, but they are hidden from the
            // user.
            vwDetalle.Columns["Numero"].Visible = false;
            vwDetalle.Columns["IdReferencia"].Width = 120;
            vwDetalle.Columns["Referencia"].Width = 200;
            vwDetalle.Columns["Costo"].Width = 90;
            vwDetalle.Columns["Cantidad"].Width = 80;
            vwDetalle.Columns["Saldo"].Width = 80;
            vwDetalle.Columns["Diferencia"].Width = 80;
            vwDetalle.Columns["PrecioVenta1"].Width = 90;
            vwDetalle.Columns["PrecioVenta2"].Width = 90;
            vwDetalle.Columns["PrecioVenta3"].Width = 90;
            vwDetalle.Columns["PrecioVenta4"].Width = 90;
            vwDetalle.Columns["TotalCosto"].Width = 80;
            vwDetalle.Columns["Grupo"].Width = 120;
            vwDetalle.Columns["lote"].Width = 70;

            vwDetalle.Columns["lote"].VisibleIndex = 9;
            // The caption tells users that typing + in IdReferencia opens the reference search;
            // CellValueChanging and CellValueChanged carry that out.
            vwDetalle.Columns["IdReferencia"].Caption = "IdReferencia \n Buscar con +";

            //Formatos de Columnas
            vwDetalle.Columns["Costo"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // Costs show as currency with two decimals; the four sale prices use c0 and show no
            // decimals.
            vwDetalle.Columns["Costo"].DisplayFormat.FormatString = "c2";
            vwDetalle.Columns["TotalCosto"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwDetalle.Columns["TotalCosto"].DisplayFormat.FormatString = "c2";

            vwDetalle.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwDetalle.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c0";
            vwDetalle.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwDetalle.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c0";
            vwDetalle.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwDetalle.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c0";
            vwDetalle.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwDetalle.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c0";

            //editores
            RepositoryItemTextEdit txtmaskcantidades = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            txtmaskcantidades.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtmaskcantidades.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
            txtmaskcantidades.Mask.UseMaskAsDisplayFormat = true;
            vwDetalle.Columns["Saldo"].ColumnEdit = txtmaskcantidades;
            vwDetalle.Columns["Diferencia"].ColumnEdit = txtmaskcantidades;
            vwDetalle.Columns["Cantidad"].ColumnEdit = txtmaskcantidades;

            //propiedades de columnas
            vwDetalle.Columns["Saldo"].OptionsColumn.AllowEdit = false;
            // Saldo, Grupo, Referencia, Diferencia and idunidad are filled by lookups or by
            // Totalizar, so users cannot edit them; the remaining columns stay editable.
            vwDetalle.Columns["Grupo"].OptionsColumn.AllowEdit = false;
            vwDetalle.Columns["Referencia"].OptionsColumn.AllowEdit = false;
            vwDetalle.Columns["Diferencia"].OptionsColumn.AllowEdit = false;
            vwDetalle.Columns["idunidad"].OptionsColumn.AllowEdit = false;

            // The header unit total uses the same decimal count as the grid quantities, while
            // txtTotalCosto keeps its designer mask c2.
            txtTotalUnidades.Properties.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;

            // Footer sums: the quantity columns use the inventory decimal setting, and the Costo
            // sum adds the unit costs of all rows with two decimals.
            vwDetalle.Columns["Saldo"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Saldo", "Sum={0:c" + drarolorLogin.NumDecimalInventario + "}");
            vwDetalle.Columns["Cantidad"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Cantidad", "Sum={0:c" + drarolorLogin.NumDecimalInventario + "}");
            vwDetalle.Columns["Diferencia"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Diferencia", "Sum={0:c" + drarolorLogin.NumDecimalInventario + "}");
            vwDetalle.Columns["Costo"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Costo", "Sum={0:c2}");


            //Si esta parametrizado ocultar la columna de saldo
            if (clsUsuario.ocultarsaldoinventario(drarolorLogin.IdUsuario))
            {
                // This is a per-user setting. Diferencia is hidden together with Saldo because
                // Diferencia = Cantidad - Saldo, so the counted quantity and the difference would
                // reveal the stock.
                vwDetalle.Columns["Saldo"].Visible = false;
                vwDetalle.Columns["Diferencia"].Visible = false;

            }

            // The lot column is hidden only when the setting is literally "NO"; the lot checks
            // elsewhere run only when it is literally "SI".
            if (drarolorLogin.ManejaLotes == "NO")
            {
                vwDetalle.Columns["lote"].Visible = false;
            }
        }

        /// <summary>
        /// Enables or disables the header editors and grid editing together: true locks them for
        /// browsing, false unlocks them for editing. It leaves the ribbon alone, so callers pair it
        /// with BloqueaMenu. In edit mode, callers then set cmbIdBodega.Enabled themselves to allow
        /// or forbid a bodega change.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    txtRecibe.Enabled = false;
                    txtEntrega.Enabled = false;
                    cmbIdBodega.Enabled = false;
                    dtmFecha.Enabled = false;
                    txtObservaciones.Enabled = false;
                    vwDetalle.OptionsBehavior.Editable = false;
                }

                else
                {
                    txtRecibe.Enabled = true;
                    txtEntrega.Enabled = true;
                    txtObservaciones.Enabled = true;
                    cmbIdBodega.Enabled = true;
                    dtmFecha.Enabled = true;
                    vwDetalle.OptionsBehavior.Editable = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Resets the header fields and totals, and the date defaults to now. The detail grid is
        /// left as it is, so callers rebind an empty detail table separately.
        /// </summary>
        private void LimpiarControles()
        {
            try
            {
                txtNumero.Text = "";
                txtEntrega.Text = "";
                txtRecibe.Text = "";
                txtObservaciones.EditValue = "";
                cmbIdBodega.SelectedIndex = -1;
                txtnumsalida.Text = "";
                txtEntradaAjuste.Text = "";
                txtnumentrada.Text = "";
                chkAprobado.Checked = false;
                dtmFecha.DateTime = DateTime.Now;
                txtTotalCosto.EditValue = 0;
                txtTotalUnidades.EditValue = 0;

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// true switches the ribbon to the edit state, where only Guardar, Cancelar, Importar and
        /// the totalize and consult buttons are active; false switches to the browse state, where
        /// the document, navigation, search and Aprobar commands are active.
        /// vwDetalle_PopupMenuShowing reads bbGuardar.Enabled to tell which state is on.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    //Manejo de guardar y cancelar
                    this.bbGuardar.Enabled = true;
                    this.bbCancelar.Enabled = true;

                    //deshabilitar manejo de documentos
                    this.bbNuevo.Enabled = false;
                    this.bbEditar.Enabled = false;
                    this.bbAnular.Enabled = false;
                    this.bbAprobar.Enabled = false;

                    //Manejo de navegación
                    this.bbPrimero.Enabled = false;
                    this.bbAnterior.Enabled = false;
                    this.bbSiguiente.Enabled = false;
                    this.bbUltimo.Enabled = false;
                    this.bbimportar.Enabled = true;

                    //Busqueda de Registros                    
                    this.bbBuscar.Enabled = false;

                    //Botones de la ventana
                    this.btnConsultarInventario.Enabled = true;
                    this.btnTotalizarDocumento.Enabled = true;
                }
                else
                {
                    //Manejo de guardar y cancelar
                    this.bbGuardar.Enabled = false;
                    this.bbCancelar.Enabled = false;

                    //habilitar manejo de documentos
                    this.bbNuevo.Enabled = true;
                    this.bbEditar.Enabled = true;
                    this.bbAnular.Enabled = true;
                    this.bbAprobar.Enabled = true;

                    //Manejo de navegación
                    this.bbPrimero.Enabled = true;
                    this.bbAnterior.Enabled = true;
                    this.bbSiguiente.Enabled = true;
                    this.bbUltimo.Enabled = true;
                    this.bbimportar.Enabled = false;

                    //Busqueda de Registros                    
                    this.bbBuscar.Enabled = true;

                    //Botones de la ventana
                    this.btnConsultarInventario.Enabled = false;
                    this.btnTotalizarDocumento.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Starts a new document: clears the header, switches to the edit state and, unlike Editar,
        /// lets the bodega be chosen. The grid gets an empty detail table with the usual TotalCosto
        /// and Costo-position adjustments.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                LimpiarControles();
                BloqueaMenu(true);
                BloquearControles(false);
                cmbIdBodega.Enabled = true;

                dt = clsInventarioFisico.SeleccionarDetalle("**NINGUNO**");
                if (!dt.Columns.Contains("TotalCosto")) dt.Columns.Add("TotalCosto", typeof(decimal));
                dt.Columns["Costo"].SetOrdinal(10);
                grdDetalle.DataSource = dt;
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dt.Dispose();

            }
        }

        /// <summary>
        /// The navigation handlers share one shape: ask clsInventarioFisico for a neighboring
        /// document, stop without a message when none comes back, otherwise put its Numero in
        /// txtNumero and reload the header and detail through CargarInventario.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsInventarioFisico.SeleccionarPrimerRegistro();
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarInventario(txtNumero.Text);

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Previous is found from the current document's date, formatted down to the
                // minute, while Siguiente uses the current Numero.
                dt = clsInventarioFisico.SeleccionarAnteriorRegistro(dtmFecha.DateTime.ToString("yyyy-MM-dd HH:mm"));
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarInventario(txtNumero.Text);

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Next is found from the current Numero; an empty number, as left by Cancelar, is
                // passed as it is.
                dt = clsInventarioFisico.SeleccionarSiguienteRegistro(txtNumero.Text);
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarInventario(txtNumero.Text);

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsInventarioFisico.SeleccionarUltimoRegistro();
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarInventario(txtNumero.Text);

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Editing requires a loaded document that is not approved, because approved documents stay
        /// read-only. The bodega stays disabled in edit mode, so existing rows keep the Saldo
        /// looked up for the saved bodega.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una salida para editarla!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (chkAprobado.Checked)
                {
                    MessageBox.Show("No se puede editar el documento de inventario ya aprobado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                cmbIdBodega.Enabled = false;
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Discards unsaved changes by clearing the header and the grid and returning to the browse
        /// state. No document is reloaded, so the user must navigate or search to see one again.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);

                dt = clsInventarioFisico.SeleccionarDetalle("**NINGUNO**");
                if (!dt.Columns.Contains("TotalCosto")) dt.Columns.Add("TotalCosto", typeof(decimal));
                dt.Columns["Costo"].SetOrdinal(10);
                grdDetalle.DataSource = dt;
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Reacts to committed cell edits. Every reference lookup uses the selected bodega, so with
        /// none selected it warns, moves focus back to IdReferencia and leaves the value
        /// unprocessed. IdReferencia triggers the search or the lookup, lote is checked against
        /// clsLotes, and other columns need nothing here.
        /// </summary>
        private void vwDetalle_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                if (cmbIdBodega.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar una bodega para poder continuar, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vwDetalle.FocusedColumn = vwDetalle.Columns["IdReferencia"];
                    return;
                }


                // Columns are matched by their Name in lower case, for example colidreferencia for
                // the IdReferencia column; a column with a different Name falls outside every
                // case.
                switch (e.Column.Name.ToLower())
                {
                    case "colidreferencia":
                        DataRow drreferencia = vwDetalle.GetDataRow(e.RowHandle);

                        // A lone + opens the reference search dialog. Closing it without a
                        // selection leaves dr null, so the cell is blanked and ValidateRow will
                        // then reject the row.
                        if (e.Value.ToString() == "+")
                        {
                            drarolorBusqueda frmbusquedas = new drarolorBusqueda("inventarioinsumos", "Entradas de Inventario: Búsqueda de referencias");
                            frmbusquedas.ShowDialog();
                            DataRow dr = frmbusquedas.drRegistroSeleccionado;
                            frmbusquedas.Dispose();
                            if (dr == null)
                            {
                                drreferencia["IdReferencia"] = "";
                                return;
                            }
                            // The chosen code is written back and then goes through the normal
                            // lookup, so searched and typed codes are loaded the same way.
                            drreferencia["IdReferencia"] = dr["IdReferencia"];
                        }

                        // A failed lookup has already warned the user and cleared the code, so
                        // nothing more is done.
                        if (!CargarInfoReferencia()) return;

                        break;

                    case "colcantidad":
                        break;
                    case "collote":
                        DataRow drlote = vwDetalle.GetDataRow(e.RowHandle);
                        if (drlote == null) return;
                        // The lot is checked only when lots are on for the company and for the
                        // reference, and only when the value is not blank. The warning leaves the
                        // value in place; ValidateRow blocks the row later.
                        if (drarolorLogin.ManejaLotes == "SI")
                        {
                            if (clsReferencias.ManejaLotes(drlote["IdReferencia"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(drlote["lote"].ToString().Trim()))
                                {
                                    if (!clsLotes.ExisteLote(drlote["lote"].ToString(), drlote["IdReferencia"].ToString()))
                                    {
                                        MessageBox.Show("El lote ingresado no existe por favor verifique!, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }

                        break;
                }

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Resolves the focused row's IdReferencia to a reference and fills its name, group,
        /// location, prices, unit, stock and cost. It first tries the code directly, resolves
        /// several matches through a chooser, then tries the code as a supplier reference. Returns
        /// true when the row was filled, and false after warning the user and clearing code and
        /// name, or after an exception.
        /// </summary>
        private bool CargarInfoReferencia()
        {
            DataRow dr;
            DataTable dt = new DataTable();
            DataTable dts = new DataTable();
            try
            {
                // PostEditor pushes the text still in the active editor into the row; without it,
                // dr would still hold the previous IdReferencia.
                vwDetalle.PostEditor();
                dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);

                if (dr == null) return false;

                // This value selects which purchase query runs: with "U" the last-cost query is
                // used, while "P" and "E" select the other two lookups.
                String tcodigoproveedor = "U";

                // Single quotes are stripped from the typed code before it goes into the queries,
                // so 12'34 becomes 1234.
                dr["IdReferencia"] = dr["IdReferencia"].ToString().Replace("'", "");

                switch (tcodigoproveedor.ToUpper())
                {
                    case "U":
                        dt = clsReferencias.SeleccionarComprasUltimoCosto(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                        break;
                    case "P":
                        dt = clsReferencias.SeleccionarCompras(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                        break;
                    case "E":
                        dt = clsReferencias.SeleccionarComprasCostoEstandar(dr["IdReferencia"].ToString().Trim());
                        break;
                }

                // More than one row means the code matched several references; the barcode chooser
                // returns one code and the query is repeated for it.
                if (dt.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras frm = new drarolorReferenciasCodigoBarras(dr["IdReferencia"].ToString().Trim(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    frm.ShowDialog();
                    dr["IdReferencia"] = frm.CodigoRetornado;

                    switch (tcodigoproveedor.ToUpper())
                    {
                        case "U":
                            dt = clsReferencias.SeleccionarComprasUltimoCosto(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                            break;
                        case "P":
                            dt = clsReferencias.SeleccionarCompras(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                            break;
                        case "E":
                            dt = clsReferencias.SeleccionarComprasCostoEstandar(dr["IdReferencia"].ToString().Trim());
                            break;
                    }

                    frm.Dispose();

                }

                // When nothing is found by code, codes longer than three characters are tried as
                // supplier references: ABCD qualifies, ABC does not. Several supplier matches open
                // the chooser in supplier mode, while a single match is used directly as the
                // result.
                if (dt.Rows.Count == 0)
                {
                    if (dr["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        dt = clsReferencias.SeleccionarReferenciaProveedor(dr["IdReferencia"].ToString());
                        if (dt.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras frmproveedor = new drarolorReferenciasCodigoBarras(dr["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.referenciaproveedor);
                            frmproveedor.ShowDialog();
                            dr["IdReferencia"] = frmproveedor.CodigoRetornado;

                            switch (tcodigoproveedor.ToUpper())
                            {
                                case "U":
                                    dt = clsReferencias.SeleccionarComprasUltimoCosto(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "P":
                                    dt = clsReferencias.SeleccionarCompras(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "E":
                                    dt = clsReferencias.SeleccionarComprasCostoEstandar(dr["IdReferencia"].ToString().Trim());
                                    break;
                            }
                            frmproveedor.Dispose();
                        }
                    }
                }


                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dr["IdReferencia"] = "";
                    dr["Referencia"] = "";
                    return false;
                }
                
                // Estado is compared as text, so only a stored boolean false counts as inactive;
                // null and other values pass.
                if (dt.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dr["IdReferencia"] = "";
                    dr["Referencia"] = "";
                    return false;
                }

                // The row is overwritten from the first result row. Cantidad restarts at 0, so the
                // counted quantity is entered after the lookup, and Saldo comes from the selected
                // bodega's current stock.
                dr["ID"] = "";
                dr["IdReferencia"] = dt.Rows[0]["IdReferencia"].ToString();
                dr["Referencia"] = dt.Rows[0]["Referencia"].ToString();
                dr["Grupo"] = clsGrupos.SeleccionarDescripcion(dt.Rows[0]["IdGrupo"].ToString());
                dr["Ubicacion"] = dt.Rows[0]["Ubicacion"].ToString();
                dr["PrecioVenta1"] = decimal.Parse(dt.Rows[0]["PrecioVenta1"].ToString());
                dr["PrecioVenta2"] = decimal.Parse(dt.Rows[0]["PrecioVenta2"].ToString());
                dr["PrecioVenta3"] = decimal.Parse(dt.Rows[0]["PrecioVenta3"].ToString());
                dr["PrecioVenta4"] = decimal.Parse(dt.Rows[0]["PrecioVenta4"].ToString());
                dr["Cantidad"] = decimal.Parse("0");
                dr["Saldo"] = clsSaldosBodega.ConsultarSaldoReferencia(dt.Rows[0]["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                // Costo uses PrecioInicial and falls back to Costo only when PrecioInicial is 0,
                // then rounds to the inventory decimals with Math.Round's default banker's
                // rounding: PrecioInicial 0, Costo 12.345 and 2 decimals give 12.34.
                dr["Costo"] = Math.Round(decimal.Parse(dt.Rows[0]["PrecioInicial"].ToString()) == 0 ? decimal.Parse(dt.Rows[0]["Costo"].ToString()) :
                                decimal.Parse(dt.Rows[0]["PrecioInicial"].ToString()), int.Parse(drarolorLogin.NumDecimalInventario));
                dr["idunidad"] = dt.Rows[0]["idunidad"].ToString();

                // UpdateCurrentRow commits the filled values to the focused row, which also runs
                // ValidateRow.
                vwDetalle.UpdateCurrentRow();
                if (dt.Rows[0]["manejaseriales"].ToString() == "") dt.Rows[0]["manejaseriales"] = false;

                return true;
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
                dr = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Blocks leaving a row that has no IdReferencia; this sets no error text, so only the
        /// grid's default indication shows. When lots apply, it also blocks a row whose non-blank
        /// lote is not registered for that reference.
        /// </summary>
        private void vwDetalle_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow dr;
            try
            {
                dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (dr == null) return;

                if (dr["IdReferencia"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }

                if (drarolorLogin.ManejaLotes == "SI")
                {
                    if (clsReferencias.ManejaLotes(dr["IdReferencia"].ToString()))
                    {
                        if (!string.IsNullOrEmpty(dr["lote"].ToString().Trim()))
                        {
                            if (!clsLotes.ExisteLote(dr["lote"].ToString(), dr["IdReferencia"].ToString()))
                            {
                                e.ErrorText = "El lote ingresado no existe, por favor verifique!";
                                e.Valid = false;
                                return;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

        private void vwDetalle_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
        }

        private void vwDetalle_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
        }

        /// <summary>
        /// Recomputes row and document totals over the whole bound table after committing the
        /// active edit, so a value still being typed is included. Blanks become 0 so decimal.Parse
        /// cannot fail, then Diferencia = Cantidad - Saldo and TotalCosto = Cantidad × Costo. For
        /// example, Cantidad 12, Saldo 15 and Costo 2.50 give Diferencia -3 and TotalCosto 30.00,
        /// adding 12 to the total units and 30.00 to the total cost.
        /// </summary>
        private void Totalizar()
        {
            DataTable dt = new DataTable();
            try
            {
                ((DevExpress.XtraGrid.Views.Base.BaseView)vwDetalle).UpdateCurrentRow();
                ((DevExpress.XtraGrid.Views.Base.BaseView)vwDetalle).PostEditor();

                decimal TotalUnidades, TotalCosto;
                TotalUnidades = 0;
                TotalCosto = 0;

                // The grid source is this same DataTable object, so changes made here show up
                // directly in the grid rows.
                dt = (DataTable)grdDetalle.DataSource;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr == null) break;

                    // Blank cells, including DBNull, whose ToString is empty, become 0 before any
                    // parsing.
                    if (dr["Cantidad"].ToString().Trim() == "") dr["Cantidad"] = "0";
                    if (dr["Saldo"].ToString().Trim() == "") dr["Saldo"] = "0";
                    if (dr["PrecioVenta1"].ToString().Trim() == "") dr["PrecioVenta1"] = "0";
                    if (dr["PrecioVenta2"].ToString().Trim() == "") dr["PrecioVenta2"] = "0";
                    if (dr["PrecioVenta3"].ToString().Trim() == "") dr["PrecioVenta3"] = "0";
                    if (dr["PrecioVenta4"].ToString().Trim() == "") dr["PrecioVenta4"] = "0";
                    if (dr["Costo"].ToString().Trim() == "") dr["Costo"] = "0";
                    if (dr["Diferencia"].ToString().Trim() == "") dr["Diferencia"] = "0";
                    if (dr["TotalCosto"].ToString().Trim() == "") dr["TotalCosto"] = "0";
                    

                    // Lines without a unit get the reference's default unit, and just below, a
                    // Costo of 0 or less is replaced with the reference's real cost before
                    // TotalCosto is computed.
                    if (dr["idunidad"].ToString().Trim() == "") dr["idunidad"] = clsReferencias.SeleccionarIdUnidad(dr["IdReferencia"].ToString());

                    //SI EL COSTO REGISTRADO ES 0, TRAER ULTIMO COSTO
                    if (decimal.Parse(dr["Costo"].ToString().Trim()) <= 0) dr["Costo"] = clsReferencias.SeleccionarCostoReal(dr["IdReferencia"].ToString());

                    TotalUnidades = TotalUnidades + decimal.Parse(dr["Cantidad"].ToString());
                    decimal Saldo = decimal.Parse(dr["Saldo"].ToString());
                    decimal Cantidad = decimal.Parse(dr["Cantidad"].ToString());
                    dr["Diferencia"] = Cantidad - Saldo;

                    dr["TotalCosto"] = (decimal.Parse(dr["Cantidad"].ToString()) * (decimal.Parse(dr["Costo"].ToString())));

                    TotalCosto = TotalCosto + (decimal.Parse(dr["Cantidad"].ToString()) * (decimal.Parse(dr["Costo"].ToString())));
                }
                // The header totals receive decimal values, and their masks format them for
                // display.
                txtTotalUnidades.EditValue = TotalUnidades;
                txtTotalCosto.EditValue = TotalCosto;

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Binds the rows returned for a bodega and module straight to the grid, then copies the
        /// bodega and observations from the first row and totalizes.
        /// </summary>
        private void CargarInventario(string IdBodega, string Modulo)
        {
            try
            {
                DataTable dt = clsInventarioFisico.Seleccionar(IdBodega, Modulo);
                grdDetalle.DataSource = dt;
                if (dt.Rows.Count == 0) return;
                cmbIdBodega.SelectedValue = dt.Rows[0]["IdBodega"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Loads a saved document by number: the header fields come from the first header row, and
        /// the detail table gets the same adjustments as the empty table. Totalizar then makes
        /// Diferencia and the totals reflect the stored quantities. An unknown number returns
        /// without changing anything on screen.
        /// </summary>
        private void CargarInventario(string Numero)
        {
            DataTable dt = new DataTable();
            DataTable dtdetalle = new DataTable();
            try
            {
                dt = clsInventarioFisico.Seleccionar(Numero);
                if (dt.Rows.Count == 0) return;

                cmbIdBodega.SelectedValue = dt.Rows[0]["IdBodega"].ToString();
                // A missing creation date falls back to the current date and time.
                dtmFecha.DateTime = dt.Rows[0]["fechacreacion"].ToString() != "" ? Convert.ToDateTime(dt.Rows[0]["fechacreacion"].ToString()) : DateTime.Now;
                txtEntrega.Text = dt.Rows[0]["Entrega"].ToString();
                txtRecibe.Text = dt.Rows[0]["Recibe"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                // A blank Aprobado means not approved; any other value must parse as True or
                // False. This flag controls whether Editar and Aprobar are allowed.
                chkAprobado.Checked = dt.Rows[0]["Aprobado"].ToString() == "" ? false : bool.Parse(dt.Rows[0]["Aprobado"].ToString());
                // The entry, exit and adjustment document numbers that approval fills in are shown
                // in read-only fields.
                txtnumentrada.Text = dt.Rows[0]["numeroentrada"].ToString();
                txtnumsalida.Text = dt.Rows[0]["numerosalida"].ToString();
                txtEntradaAjuste.Text = dt.Rows[0]["numeroentradaajuste"].ToString();

                dtdetalle = clsInventarioFisico.SeleccionarDetalle(Numero);
                if (!dtdetalle.Columns.Contains("TotalCosto")) dtdetalle.Columns.Add("TotalCosto", typeof(decimal));
                dtdetalle.Columns["Costo"].SetOrdinal(10);
                grdDetalle.DataSource = dtdetalle;
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dt.Dispose();
                dtdetalle.Dispose();
            }
        }

        private void vwDetalle_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
        }

        /// <summary>
        /// A bodega is required before saving. Totalizar runs first, so every line carries zeros
        /// instead of blanks, a unit, a cost, and computed Diferencia and TotalCosto before the
        /// table is sent.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (cmbIdBodega.SelectedIndex == -1)
            {
                MessageBox.Show("Debe ingresar la bodega antes de guardar el inventario fisico!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Totalizar();
            vwDetalle.PostEditor();
            vwDetalle.UpdateCurrentRow();
            Guardar();
        }

        /// <summary>
        /// Removes the focused detail line after a Yes/No question naming its reference, then
        /// AcceptChanges and Totalizar refresh the totals. The row leaves the table entirely, so
        /// Guardar receives only the remaining lines.
        /// </summary>
        private void eliminarregistro()
        {
            try
            {
                DataRow dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (dr == null) return;

                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", dr["Referencia"].ToString()), this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                DataTable table = (DataTable)this.grdDetalle.DataSource;
                table.Rows.Remove(dr);
                table.AcceptChanges();
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Saves the header and the detail through clsInventarioFisico.Guardar, which returns the
        /// document number. An empty return leaves the form in the edit state with nothing changed.
        /// On success the number is shown, the document is reloaded from the database and the form
        /// returns to the browse state.
        /// </summary>
        private void Guardar()
        {
            DataTable dt = new System.Data.DataTable();
            try
            {
                dt = (DataTable)this.grdDetalle.DataSource;
                // A document must have at least one detail line.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un registro en el detalle del documento!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vwDetalle.Focus();
                    return;
                }

                string Retorna = "";
                Retorna = clsInventarioFisico.Guardar(IdConsecutivo, txtNumero.Text, cmbIdBodega.SelectedValue.ToString(), dtmFecha.DateTime,
                                                    txtObservaciones.Text, chkAprobado.Checked, txtEntrega.Text, txtRecibe.Text, dt);
                if (Retorna == "") return;

                txtNumero.Text = Retorna;

                CargarInventario(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }


        private void grdDetalle_DoubleClick(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }


        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Imports counted lines from an Excel sheet into the detail grid. The sheet is read into a
        /// DataTable, its headers are normalized, missing optional columns are added and unknown
        /// ones dropped. Each row is then checked and completed for the bodega (reference, lot,
        /// cost, price, saldo, unit) before the table replaces the grid source. trace records the
        /// last step reached and is shown with the exception message if anything fails.
        /// </summary>
        private void bbimportar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string trace = "";
            try
            {
                // The saldo lookups need the bodega, so the import is refused without one.
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar la bodega antes de importar el inventario!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "Excel Worksheets|*.xls;*.xlsx";
                if (ofd.ShowDialog() == DialogResult.Cancel) return;

                // The wait form stays up while the file is read and checked; each early return
                // below closes it first.
                splashScreenManager1.ShowWaitForm();

                trace = "Leer archivo" + Environment.NewLine;
                System.Data.DataTable DTResultado = General.leerExcelDataReader(ofd.FileName);

                trace = "Fin leer archivo" + Environment.NewLine;
                // Headers written with spaces are mapped to field names, so Id Referencia becomes
                // IdReferencia and Precio Venta1 becomes PrecioVenta1.
                if (DTResultado.Columns.Contains("Id Referencia")) DTResultado.Columns["Id Referencia"].ColumnName = "IdReferencia";
                if (DTResultado.Columns.Contains("Precio Venta1")) DTResultado.Columns["Precio Venta1"].ColumnName = "PrecioVenta1";
                if (DTResultado.Columns.Contains("Precio Venta2")) DTResultado.Columns["Precio Venta2"].ColumnName = "PrecioVenta2";
                if (DTResultado.Columns.Contains("Precio Venta3")) DTResultado.Columns["Precio Venta3"].ColumnName = "PrecioVenta3";
                if (DTResultado.Columns.Contains("Precio Venta4")) DTResultado.Columns["Precio Venta4"].ColumnName = "PrecioVenta4";

                // Columns that the grid and the save need are added empty when the sheet lacks
                // them. IdReferencia, Referencia, Grupo, Ubicacion, Saldo and Cantidad are not
                // added, so the sheet must contain them or a later step throws and the catch
                // reports it.
                if (!DTResultado.Columns.Contains("ID")) DTResultado.Columns.Add("ID", typeof(System.String));
                if (!DTResultado.Columns.Contains("Numero")) DTResultado.Columns.Add("Numero", typeof(System.String));
                if (!DTResultado.Columns.Contains("Costo")) DTResultado.Columns.Add("Costo", typeof(System.Decimal));
                if (!DTResultado.Columns.Contains("PrecioVenta1")) DTResultado.Columns.Add("PrecioVenta1", typeof(System.Decimal));
                if (!DTResultado.Columns.Contains("PrecioVenta2")) DTResultado.Columns.Add("PrecioVenta2", typeof(System.Decimal));
                if (!DTResultado.Columns.Contains("PrecioVenta3")) DTResultado.Columns.Add("PrecioVenta3", typeof(System.Decimal));
                if (!DTResultado.Columns.Contains("PrecioVenta4")) DTResultado.Columns.Add("PrecioVenta4", typeof(System.Decimal));
                if (!DTResultado.Columns.Contains("lote")) DTResultado.Columns.Add("lote", typeof(System.String));
                if (!DTResultado.Columns.Contains("Diferencia")) DTResultado.Columns.Add("Diferencia", typeof(System.Decimal));
                if (!DTResultado.Columns.Contains("TotalCosto")) DTResultado.Columns.Add("TotalCosto", typeof(System.Decimal));
                if (!DTResultado.Columns.Contains("idunidad")) DTResultado.Columns.Add("idunidad", typeof(System.String));

                // Keeps only the known columns. Removing a column shifts the later ones left, so c
                // is decremented to examine the column that moved into the same index.
                for (int c = 0; c < DTResultado.Columns.Count; c++)
                {
                    switch (DTResultado.Columns[c].ColumnName.ToLower().Trim())
                    {
                        case "id":
                        case "numero":
                        case "idreferencia":
                        case "referencia":
                        case "costo":
                        case "precioventa1":
                        case "precioventa2":
                        case "precioventa3":
                        case "precioventa4":
                        case "cantidad":
                        case "modelo":
                        case "ubicacion":
                        case "grupo":
                        case "saldo":
                        case "lote":
                        case "diferencia":
                        case "totalcosto":
                        case "idunidad":
                            break;

                        default:
                            DTResultado.Columns.Remove(DTResultado.Columns[c].ColumnName);
                            c--;
                            break;
                    }
                }

                // Rows use the same shift handling: a removed row shortens the loop bound and i
                // steps back. Rows without IdReferencia are dropped without a message.
                int max = DTResultado.Rows.Count;
                for (int i = 0; i < max; i++)
                {
                    if (string.IsNullOrEmpty(DTResultado.Rows[i]["IdReferencia"].ToString()))
                    {
                        DTResultado.Rows.Remove(DTResultado.Rows[i]); DTResultado.AcceptChanges();
                        max--;
                        i--;
                        continue;
                    }


                    trace = string.Format("valido que la referencia exista: {0}", DTResultado.Rows[i]["IdReferencia"].ToString()) + Environment.NewLine;
                    // A blank Costo or PrecioVenta1 becomes 0 first so double.Parse works, and a 0
                    // then pulls the reference's last cost or its first sale price. The other
                    // prices only default to 0.
                    if (DTResultado.Rows[i]["Costo"].ToString() == "") DTResultado.Rows[i]["Costo"] = Double.Parse("0");
                    if (DTResultado.Rows[i]["PrecioVenta1"].ToString() == "") DTResultado.Rows[i]["PrecioVenta1"] = Double.Parse("0");
                    if (double.Parse(DTResultado.Rows[i]["Costo"].ToString()) == 0) DTResultado.Rows[i]["Costo"] = clsReferencias.UltimoCosto(DTResultado.Rows[i]["IdReferencia"].ToString());
                    if (double.Parse(DTResultado.Rows[i]["PrecioVenta1"].ToString()) == 0) DTResultado.Rows[i]["PrecioVenta1"] = clsReferencias.SeleccionarPrecioVenta1(DTResultado.Rows[i]["IdReferencia"].ToString());
                    if (DTResultado.Rows[i]["PrecioVenta1"].ToString() == "") DTResultado.Rows[i]["PrecioVenta1"] = Double.Parse("0");
                    if (DTResultado.Rows[i]["PrecioVenta2"].ToString() == "") DTResultado.Rows[i]["PrecioVenta2"] = Double.Parse("0");
                    if (DTResultado.Rows[i]["PrecioVenta3"].ToString() == "") DTResultado.Rows[i]["PrecioVenta3"] = Double.Parse("0");
                    if (DTResultado.Rows[i]["PrecioVenta4"].ToString() == "") DTResultado.Rows[i]["PrecioVenta4"] = Double.Parse("0");

                    //SI LA REFERENCIA NO EXISTE EN LA BASE DE DATOS REMOVERLO
                    if (!clsReferencias.ExisteReferencia(DTResultado.Rows[i]["IdReferencia"].ToString().Trim()))
                    {
                        // An unknown reference can be dropped (Yes), or the whole import ends (No)
                        // with the grid unchanged.
                        if (MessageBox.Show(string.Format("La referencia con código '{0}' no existe, ¿desea eliminarla del listado?", DTResultado.Rows[i]["IdReferencia"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            DTResultado.Rows.Remove(DTResultado.Rows[i]); DTResultado.AcceptChanges();
                            max--;
                            i--;
                            continue;
                        }
                        else
                        {
                            splashScreenManager1.CloseWaitForm();
                            return;
                        }
                    }

                    // Lots apply only when they are on and the row has one. For a lot-managed
                    // reference, a missing lot can be created through the lot master form and is
                    // checked again afterwards; declining or not creating it ends the import. For
                    // a reference without lots, the lot text is cleared.
                    if (drarolorLogin.ManejaLotes == "SI")
                    {
                        if (!string.IsNullOrEmpty(DTResultado.Rows[i]["lote"].ToString()))
                        {
                            if (clsReferencias.ManejaLotes(DTResultado.Rows[i]["IdReferencia"].ToString().Trim()))
                            {
                                if (!clsLotes.ExisteLote(DTResultado.Rows[i]["lote"].ToString(), DTResultado.Rows[i]["IdReferencia"].ToString().Trim()))
                                {
                                    splashScreenManager1.CloseWaitForm();

                                    if (MessageBox.Show(string.Format("¿El lote {0} no existe, desea crearlo y continuar con el proceso? ", DTResultado.Rows[i]["lote"].ToString()),
                                                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                    {
                                        return;
                                    }

                                    drarolorMaestroLotes frm = new drarolorMaestroLotes(DTResultado.Rows[i]["lote"].ToString(), DTResultado.Rows[i]["IdReferencia"].ToString().Trim());

                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    frm.ShowDialog();

                                    frm.Dispose();

                                    splashScreenManager1.ShowWaitForm();

                                    if (!clsLotes.ExisteLote(DTResultado.Rows[i]["lote"].ToString(), DTResultado.Rows[i]["IdReferencia"].ToString().Trim()))
                                    {
                                        splashScreenManager1.CloseWaitForm();
                                        return;
                                    }

                                    DTResultado.Rows[i]["Saldo"] = 0;
                                }
                            }
                            else
                            {
                                DTResultado.Rows[i]["lote"] = "";
                            }
                        }
                    }

                    // Saldo comes from the bodega's stock for this reference and the row's lot,
                    // replacing any Saldo the sheet had.
                    trace = trace + string.Format("consulto el saldo de la referencia: {0}", DTResultado.Rows[i]["IdReferencia"].ToString()) + Environment.NewLine;
                    DTResultado.Rows[i]["Saldo"] = clsSaldosBodega.ConsultarSaldosBodega(DTResultado.Rows[i]["IdReferencia"].ToString(),
                                                    cmbIdBodega.SelectedValue.ToString(), DTResultado.Rows[i]["lote"].ToString());

                    if (string.IsNullOrEmpty(DTResultado.Rows[i]["idunidad"].ToString())) DTResultado.Rows[i]["idunidad"] = clsReferencias.SeleccionarIdUnidad(DTResultado.Rows[i]["IdReferencia"].ToString());

                }

                // The columns get a fixed order before binding. PopulateColumns rebuilds the grid
                // columns from this new table, and columnasgrid reapplies formats, editors and
                // visibility to them.
                DTResultado.Columns["ID"].SetOrdinal(0);
                DTResultado.Columns["Numero"].SetOrdinal(1);
                DTResultado.Columns["IdReferencia"].SetOrdinal(2);
                DTResultado.Columns["Referencia"].SetOrdinal(3);
                DTResultado.Columns["Grupo"].SetOrdinal(4);
                DTResultado.Columns["Costo"].SetOrdinal(10);
                DTResultado.Columns["PrecioVenta1"].SetOrdinal(6);
                DTResultado.Columns["PrecioVenta2"].SetOrdinal(7);
                DTResultado.Columns["PrecioVenta3"].SetOrdinal(8);
                DTResultado.Columns["PrecioVenta4"].SetOrdinal(9);
                DTResultado.Columns["Ubicacion"].SetOrdinal(10);
                DTResultado.Columns["lote"].SetOrdinal(11);
                DTResultado.Columns["Saldo"].SetOrdinal(12);
                DTResultado.Columns["Cantidad"].SetOrdinal(13);
                grdDetalle.DataSource = DTResultado;
                vwDetalle.PopulateColumns();
                columnasgrid();

                // The wait form is closed before Totalizar, which can show its own error dialog.
                splashScreenManager1.CloseWaitForm();
                Totalizar();
            }
            catch (Exception ex)
            {
                // Errors here show the message plus trace in a message box instead of frmErrores,
                // after the wait form is closed.
                splashScreenManager1.CloseWaitForm();

                MessageBox.Show(ex.Message.ToString() + "ErrorApp: " + trace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on user selection, not on a programmatic
        /// SelectedIndex change, which is why Load calls SeleccionConsecutivo itself.
        /// </summary>
        private void cmbConsecutivo_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            SeleccionConsecutivo();
        }

        /// <summary>
        /// A valid choice enables the ribbon, puts the form in the browse state, stores
        /// IdConsecutivo and locks the combo. An invalid one clears IdConsecutivo and drops the
        /// list open again.
        /// </summary>
        private void SeleccionConsecutivo()
        {
            if (cmbConsecutivo.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                IdConsecutivo = "";
                cmbConsecutivo.DroppedDown = true;
            }
            else
            {
                ribbon.Enabled = true;
                BloquearControles(true);
                BloqueaMenu(false);
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                cmbConsecutivo.Enabled = false;
            }
        }

        /// <summary>
        /// Approves the loaded document and has clsInventarioFisico adjust stock to the counted
        /// quantities. It rejects a document that is already approved or has no bodega, checks the
        /// permission, asks for two confirmations, picks the exit (SA) and entry (EN) consecutives,
        /// runs AprobarInventario and reloads.
        /// </summary>
        private void bbAprobar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dttrasladobodega = new DataTable();
            try
            {
                if (chkAprobado.Checked)
                {
                    MessageBox.Show("El documento de inventario ya se encuentra aprobado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (cmbIdBodega.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar la bodega que va a tener el ajuste de inventario!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBodega.Focus();
                    return;
                }


                // Without the permission, another user can authorize: an empty id or password
                // cancels, the credentials must validate, and that user must also have the
                // permission.
                if (!clsUsuario.apruebainventariofisico(drarolorLogin.IdUsuario))
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para aprobar inventario físico!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drarolorLogin2 log = new drarolorLogin2();
                    log.ShowDialog();

                    if (log.IdUsuario == "") return;
                    if (log.ClaveUsuario == "") return;

                    DataTable dt = clsSeguridad.ValidarUsuario(log.IdUsuario, log.ClaveUsuario);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dt.Dispose();
                        log.Dispose();
                        return;
                    }

                    if (!clsUsuario.apruebainventariofisico(log.IdUsuario))
                    {
                        MessageBox.Show("El Usuario ingresado no tiene suficientes permisos para este proceso!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dt.Dispose();
                        log.Dispose();
                        return;
                    }
                    dt.Dispose();
                    log.Dispose();
                }


                // The adjustment needs two Yes answers; either No cancels with nothing changed.
                if (MessageBox.Show("¿Desea ajustar las cantidades de inventario a las ingresadas?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                if (MessageBox.Show("¿Esta seguro que desea ajustar las cantidades de inventario a las ingresadas?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                //OBTENER CONSECUTIVO DE SALIDAS
                dttrasladobodega = clsConsecutivos.SeleccionarConsecutivosFormulario("SA");
                // A single configured consecutive is used directly; with several, a chooser opens
                // and an empty pick cancels the approval. The entry consecutives follow the same
                // rule.
                if (dttrasladobodega.Rows.Count == 0)
                {
                    MessageBox.Show("El documento de Salidas de Inventario no tiene asociado ningún consecutivo, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string idconsecutivosalidas = "";

                if (dttrasladobodega.Rows.Count == 1) idconsecutivosalidas = dttrasladobodega.Rows[0]["IdConsecutivo"].ToString();
                else
                {
                    drarolorConsecutivosSeleccion frmConsecutivos = new drarolorConsecutivosSeleccion("SA");
                    frmConsecutivos.StartPosition = FormStartPosition.CenterScreen;
                    frmConsecutivos.ShowDialog();
                    idconsecutivosalidas = frmConsecutivos.propidconsecutivo;
                    if (idconsecutivosalidas == "") return;
                }

                // The table is cleared before it is reused for the entry consecutives.
                dttrasladobodega.Reset();

                //OBTENER CONSECUTIVO DE ENTRADAS
                dttrasladobodega = clsConsecutivos.SeleccionarConsecutivosFormulario("EN");
                if (dttrasladobodega.Rows.Count == 0)
                {
                    MessageBox.Show("El documento de Entradas de Inventario no tiene asociado ningún consecutivo, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string idconsecutivoentradas = "";

                if (dttrasladobodega.Rows.Count == 1) idconsecutivoentradas = dttrasladobodega.Rows[0]["IdConsecutivo"].ToString();
                else
                {
                    drarolorConsecutivosSeleccion frmConsecutivosEntrada = new drarolorConsecutivosSeleccion("EN");
                    frmConsecutivosEntrada.StartPosition = FormStartPosition.CenterScreen;
                    frmConsecutivosEntrada.ShowDialog();
                    idconsecutivoentradas = frmConsecutivosEntrada.propidconsecutivo;
                    if (idconsecutivoentradas == "") return;
                }



                //Proceso aprobar y ajustar las cantidades en las referencias
                clsInventarioFisico.AprobarInventario(txtNumero.Text, cmbIdBodega.SelectedValue.ToString(), idconsecutivosalidas, idconsecutivoentradas);

                MessageBox.Show("El inventario ha sido aprobado y ajustado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The reload refreshes chkAprobado and the entry, exit and adjustment numbers from
                // the database.
                CargarInventario(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dttrasladobodega.Dispose();
            }
        }



        /// <summary>
        /// Exports the detail grid to an .xls file. Totalizar runs first so the computed columns
        /// and blanks are filled before writing.
        /// </summary>
        private void bbExportar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtbusqueda = new DataTable();
            try
            {
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar la bodega antes de exportar el inventario!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Totalizar();
                saveFileDialog1.Filter = "Archivos Excel | *.xls";
                saveFileDialog1.FileName = "ConsultaInventario";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    this.grdDetalle.ExportToXls(saveFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dtbusqueda.Dispose();
            }
        }

        /// <summary>
        /// Replaces the grid with the bodega's current inventory from
        /// clsReferencias.ConsultaInventarioFisico, adds the computed columns when they are missing
        /// and totalizes, giving a starting list to count against.
        /// </summary>
        private void btnConsultarInventario_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar la bodega antes de consultar el inventario!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dt = clsReferencias.ConsultaInventarioFisico(cmbIdBodega.SelectedValue.ToString());

                if (!dt.Columns.Contains("Diferencia")) dt.Columns.Add("Diferencia", typeof(decimal));
                if (!dt.Columns.Contains("TotalCosto")) dt.Columns.Add("TotalCosto", typeof(decimal));
                dt.Columns["Costo"].SetOrdinal(10);

                grdDetalle.DataSource = dt;

                Totalizar();

            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }





        /// <summary>
        /// Turns the search grid's auto-filter row into a DataSet-style where clause and queries
        /// again, so the filtering is done by clsInventarioFisico.SeleccionarFiltrado instead of
        /// over rows already loaded.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                DevExpress.Data.Filtering.CriteriaOperator op = this.vwbusqueda.ActiveFilterCriteria;
                String whereclause = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(op);
                grdbusqueda.DataSource = clsInventarioFisico.SeleccionarFiltrado(whereclause);
                vwbusqueda.RefreshData();
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Loads the double-clicked document and closes the search popup.
        /// </summary>
        private void grdbusqueda_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow dr = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
                if (dr == null) return;
                txtNumero.Text = dr["Numero"].ToString();
                CargarInventario(txtNumero.Text);
                this.popupGridBusqueda.HidePopup();
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// While the user types, a + in IdReferencia sends Enter, so the edit is committed at once
        /// and CellValueChanged opens the search.
        /// </summary>
        private void vwDetalle_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.ToLower() == "idreferencia")
                if (e.Value.ToString().Trim() == "+")
                    SendKeys.Send("{ENTER}");
        }

        /// <summary>
        /// Delete on the grid removes the focused line through the same confirmation as the delete
        /// button.
        /// </summary>
        private void vwDetalle_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                eliminarregistro();
            }
        }

        /// <summary>
        /// Opens the lot master for the focused row's lot and reference, but only when the
        /// reference exists.
        /// </summary>
        private void bblotes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DataRow dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (dr == null) return;

                if (!SELRAZO.ReglasNegocio.clsReferencias.ExisteReferencia(dr["IdReferencia"].ToString())) return;
                SELRAZO.Formularios.drarolorMaestroLotes frml = new SELRAZO.Formularios.drarolorMaestroLotes(dr["lote"].ToString(), dr["IdReferencia"].ToString());
                frml.BringToFront();
                frml.StartPosition = FormStartPosition.CenterScreen;
                frml.ShowDialog();
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Shows the lot popup menu only in the edit state (bbGuardar enabled) and only on a row
        /// while the lote column is focused. The clicked row is focused first so the menu acts on
        /// it.
        /// </summary>
        private void vwDetalle_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e.HitInfo.InRow)
                {
                    if (!bbGuardar.Enabled) return;       //Si esta habilitado ya que es edicion
                    if (vwDetalle.FocusedColumn.FieldName != "lote") return;

                    DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                    (view).FocusedRowHandle = e.HitInfo.RowHandle;

                    System.Data.DataRowView row = (System.Data.DataRowView)vwDetalle.GetRow(e.HitInfo.RowHandle);
                    if (row == null) return;
                    this.popupLote.ShowPopup(grdDetalle.PointToScreen(e.Point));
                }
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Recomputes the totals on demand; BloqueaMenu enables this button only in the edit state.
        /// </summary>
        private void btnTotalizarDocumento_Click(object sender, EventArgs e)
        {
            try
            {
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Standard form disposal: releases the designer container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the ribbon with edit, navigation, search and close groups, the header
        /// group above the detail grid with a splitter between them, and the search grid inside a
        /// popup container. It also wires the event handlers above, and starts the number, date,
        /// approval and generated-document fields disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorInventarioFisico));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbPrimero = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnterior = new DevExpress.XtraBars.BarButtonItem();
            this.bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            this.bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnular = new DevExpress.XtraBars.BarButtonItem();
            this.bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
            this.bbUltimo = new DevExpress.XtraBars.BarButtonItem();
            this.bbEditar = new DevExpress.XtraBars.BarButtonItem();
            this.bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            this.bbAprobar = new DevExpress.XtraBars.BarButtonItem();
            this.bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            this.popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdbusqueda = new DevExpress.XtraGrid.GridControl();
            this.vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.bbimportar = new DevExpress.XtraBars.BarButtonItem();
            this.bbExportar = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnTotalizarDocumento = new DevExpress.XtraEditors.SimpleButton();
            this.txtTotalCosto = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalUnidades = new DevExpress.XtraEditors.TextEdit();
            this.btnConsultarInventario = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtEntradaAjuste = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtnumsalida = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtnumentrada = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
            this.txtNumero = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFecha = new DevExpress.XtraEditors.DateEdit();
            this.txtRecibe = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtEntrega = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdBodega = new System.Windows.Forms.ComboBox();
            this.chkAprobado = new DevExpress.XtraEditors.CheckEdit();
            this.txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.popupLote = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).BeginInit();
            this.popupGridBusqueda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCosto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalUnidades.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntradaAjuste.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtnumsalida.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtnumentrada.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecibe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntrega.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAprobado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.AutoSizeItems = true;
            this.ribbon.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.ribbon.DrawGroupsBorder = false;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbPrimero,
            this.bbAnterior,
            this.bbNuevo,
            this.bbGuardar,
            this.bbAnular,
            this.bbSiguiente,
            this.bbUltimo,
            this.bbEditar,
            this.bbCancelar,
            this.bbAprobar,
            this.bbBuscar,
            this.bbCerrar,
            this.bbimportar,
            this.bbExportar});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 32;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1174, 102);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // bbPrimero
            // 
            this.bbPrimero.Caption = "Primer Registro";
            this.bbPrimero.Glyph = ((System.Drawing.Image)(resources.GetObject("bbPrimero.Glyph")));
            this.bbPrimero.Id = 13;
            this.bbPrimero.ItemAppearance.Normal.Options.UseImage = true;
            this.bbPrimero.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbPrimero.LargeGlyph")));
            this.bbPrimero.Name = "bbPrimero";
            this.bbPrimero.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbPrimero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbPrimero_ItemClick);
            // 
            // bbAnterior
            // 
            this.bbAnterior.Caption = "Registro Anterior";
            this.bbAnterior.Description = "Registro Anterior";
            this.bbAnterior.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAnterior.Glyph")));
            this.bbAnterior.Id = 14;
            this.bbAnterior.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAnterior.LargeGlyph")));
            this.bbAnterior.Name = "bbAnterior";
            this.bbAnterior.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbAnterior.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAnterior_ItemClick);
            // 
            // bbNuevo
            // 
            this.bbNuevo.Caption = "Nuevo";
            this.bbNuevo.Glyph = ((System.Drawing.Image)(resources.GetObject("bbNuevo.Glyph")));
            this.bbNuevo.Id = 15;
            this.bbNuevo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbNuevo.LargeGlyph")));
            this.bbNuevo.Name = "bbNuevo";
            this.bbNuevo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbNuevo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbNuevo_ItemClick);
            // 
            // bbGuardar
            // 
            this.bbGuardar.Caption = "Guardar";
            this.bbGuardar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.Glyph")));
            this.bbGuardar.Id = 16;
            this.bbGuardar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.LargeGlyph")));
            this.bbGuardar.Name = "bbGuardar";
            this.bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbGuardar_ItemClick);
            // 
            // bbAnular
            // 
            this.bbAnular.Caption = "Anular";
            this.bbAnular.Id = 17;
            this.bbAnular.LargeGlyph = global::SELRAZO.Properties.Resources.btncerrarop;
            this.bbAnular.Name = "bbAnular";
            this.bbAnular.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbSiguiente
            // 
            this.bbSiguiente.Caption = "Registro Siguiente";
            this.bbSiguiente.Glyph = ((System.Drawing.Image)(resources.GetObject("bbSiguiente.Glyph")));
            this.bbSiguiente.Id = 19;
            this.bbSiguiente.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbSiguiente.LargeGlyph")));
            this.bbSiguiente.Name = "bbSiguiente";
            this.bbSiguiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbSiguiente_ItemClick);
            // 
            // bbUltimo
            // 
            this.bbUltimo.Caption = "Ultimo Registro";
            this.bbUltimo.Glyph = ((System.Drawing.Image)(resources.GetObject("bbUltimo.Glyph")));
            this.bbUltimo.Id = 20;
            this.bbUltimo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbUltimo.LargeGlyph")));
            this.bbUltimo.Name = "bbUltimo";
            this.bbUltimo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbUltimo_ItemClick);
            // 
            // bbEditar
            // 
            this.bbEditar.Caption = "Editar";
            this.bbEditar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.Glyph")));
            this.bbEditar.Id = 21;
            this.bbEditar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.LargeGlyph")));
            this.bbEditar.Name = "bbEditar";
            this.bbEditar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbEditar_ItemClick);
            // 
            // bbCancelar
            // 
            this.bbCancelar.Caption = "Cancelar";
            this.bbCancelar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.Glyph")));
            this.bbCancelar.Id = 22;
            this.bbCancelar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.LargeGlyph")));
            this.bbCancelar.Name = "bbCancelar";
            this.bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCancelar_ItemClick);
            // 
            // bbAprobar
            // 
            this.bbAprobar.Caption = "Aprobar";
            this.bbAprobar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAprobar.Glyph")));
            this.bbAprobar.Id = 26;
            this.bbAprobar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAprobar.LargeGlyph")));
            this.bbAprobar.Name = "bbAprobar";
            this.bbAprobar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAprobar_ItemClick);
            // 
            // bbBuscar
            // 
            this.bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbBuscar.Caption = "Buscar";
            this.bbBuscar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbBuscar.DropDownControl = this.popupGridBusqueda;
            this.bbBuscar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.Glyph")));
            this.bbBuscar.Id = 27;
            this.bbBuscar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.LargeGlyph")));
            this.bbBuscar.Name = "bbBuscar";
            // 
            // popupGridBusqueda
            // 
            this.popupGridBusqueda.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupGridBusqueda.Controls.Add(this.grdbusqueda);
            this.popupGridBusqueda.Location = new System.Drawing.Point(310, 241);
            this.popupGridBusqueda.Name = "popupGridBusqueda";
            this.popupGridBusqueda.Ribbon = this.ribbon;
            this.popupGridBusqueda.Size = new System.Drawing.Size(531, 311);
            this.popupGridBusqueda.TabIndex = 170;
            this.popupGridBusqueda.Visible = false;
            // 
            // grdbusqueda
            // 
            this.grdbusqueda.Location = new System.Drawing.Point(0, 0);
            this.grdbusqueda.MainView = this.vwbusqueda;
            this.grdbusqueda.MenuManager = this.ribbon;
            this.grdbusqueda.Name = "grdbusqueda";
            this.grdbusqueda.Size = new System.Drawing.Size(531, 311);
            this.grdbusqueda.TabIndex = 34;
            this.grdbusqueda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwbusqueda});
            this.grdbusqueda.DoubleClick += new System.EventHandler(this.grdbusqueda_DoubleClick);
            // 
            // vwbusqueda
            // 
            this.vwbusqueda.GridControl = this.grdbusqueda;
            this.vwbusqueda.Name = "vwbusqueda";
            this.vwbusqueda.OptionsBehavior.Editable = false;
            this.vwbusqueda.OptionsBehavior.ReadOnly = true;
            this.vwbusqueda.OptionsView.ShowAutoFilterRow = true;
            this.vwbusqueda.OptionsView.ShowGroupPanel = false;
            this.vwbusqueda.ColumnFilterChanged += new System.EventHandler(this.vwbusqueda_ColumnFilterChanged);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
            this.bbCerrar.Id = 28;
            this.bbCerrar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.LargeGlyph")));
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrar_ItemClick);
            // 
            // bbimportar
            // 
            this.bbimportar.Caption = "Importar";
            this.bbimportar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbimportar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbimportar.Glyph")));
            this.bbimportar.Id = 29;
            this.bbimportar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbimportar.LargeGlyph")));
            this.bbimportar.Name = "bbimportar";
            this.bbimportar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbimportar_ItemClick);
            // 
            // bbExportar
            // 
            this.bbExportar.Caption = "Exportar";
            this.bbExportar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbExportar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbExportar.Glyph")));
            this.bbExportar.Id = 31;
            this.bbExportar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbExportar.LargeGlyph")));
            this.bbExportar.Name = "bbExportar";
            this.bbExportar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbExportar_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgEdicion,
            this.rbpgNavegacion,
            this.rbpgBusqueda,
            this.rbpgCerrar});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Menu";
            // 
            // rbpgEdicion
            // 
            this.rbpgEdicion.ItemLinks.Add(this.bbNuevo);
            this.rbpgEdicion.ItemLinks.Add(this.bbGuardar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEditar);
            this.rbpgEdicion.ItemLinks.Add(this.bbCancelar);
            this.rbpgEdicion.ItemLinks.Add(this.bbAprobar, true);
            this.rbpgEdicion.Name = "rbpgEdicion";
            this.rbpgEdicion.Text = "Edición";
            // 
            // rbpgNavegacion
            // 
            this.rbpgNavegacion.ItemLinks.Add(this.bbPrimero);
            this.rbpgNavegacion.ItemLinks.Add(this.bbAnterior);
            this.rbpgNavegacion.ItemLinks.Add(this.bbSiguiente);
            this.rbpgNavegacion.ItemLinks.Add(this.bbUltimo);
            this.rbpgNavegacion.ItemLinks.Add(this.bbExportar, true);
            this.rbpgNavegacion.ItemLinks.Add(this.bbimportar, true);
            this.rbpgNavegacion.Name = "rbpgNavegacion";
            this.rbpgNavegacion.Text = "Navegación";
            // 
            // rbpgBusqueda
            // 
            this.rbpgBusqueda.ItemLinks.Add(this.bbBuscar);
            this.rbpgBusqueda.Name = "rbpgBusqueda";
            this.rbpgBusqueda.Text = "Busqueda";
            // 
            // rbpgCerrar
            // 
            this.rbpgCerrar.ItemLinks.Add(this.bbCerrar);
            this.rbpgCerrar.Name = "rbpgCerrar";
            this.rbpgCerrar.Text = "Cerrar";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.grdDetalle);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(54, 232, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1174, 673);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // grdDetalle
            // 
            this.grdDetalle.Location = new System.Drawing.Point(12, 175);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.MenuManager = this.ribbon;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(1150, 486);
            this.grdDetalle.TabIndex = 34;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            this.grdDetalle.DoubleClick += new System.EventHandler(this.grdDetalle_DoubleClick);
            // 
            // vwDetalle
            // 
            this.vwDetalle.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalle.Appearance.Row.Options.UseFont = true;
            this.vwDetalle.ColumnPanelRowHeight = 40;
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwDetalle.OptionsNavigation.AutoFocusNewRow = true;
            this.vwDetalle.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwDetalle.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwDetalle.OptionsView.ShowFooter = true;
            this.vwDetalle.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.vwDetalle_PopupMenuShowing);
            this.vwDetalle.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.vwDetalle_FocusedRowChanged);
            this.vwDetalle.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwDetalle_CellValueChanged);
            this.vwDetalle.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwDetalle_CellValueChanging);
            this.vwDetalle.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.vwDetalle_ValidateRow);
            this.vwDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwDetalle_KeyDown);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnTotalizarDocumento);
            this.groupControl1.Controls.Add(this.txtTotalCosto);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Controls.Add(this.txtTotalUnidades);
            this.groupControl1.Controls.Add(this.popupGridBusqueda);
            this.groupControl1.Controls.Add(this.btnConsultarInventario);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.txtEntradaAjuste);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Controls.Add(this.txtnumsalida);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.txtnumentrada);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.cmbConsecutivo);
            this.groupControl1.Controls.Add(this.txtNumero);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.labelControl9);
            this.groupControl1.Controls.Add(this.labelControl44);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.dtmFecha);
            this.groupControl1.Controls.Add(this.txtRecibe);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.txtEntrega);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.cmbIdBodega);
            this.groupControl1.Controls.Add(this.chkAprobado);
            this.groupControl1.Controls.Add(this.txtObservaciones);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(1150, 154);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "groupControl1";
            // 
            // btnTotalizarDocumento
            // 
            this.btnTotalizarDocumento.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnTotalizarDocumento.Image = ((System.Drawing.Image)(resources.GetObject("btnTotalizarDocumento.Image")));
            this.btnTotalizarDocumento.Location = new System.Drawing.Point(163, 123);
            this.btnTotalizarDocumento.Name = "btnTotalizarDocumento";
            this.btnTotalizarDocumento.Size = new System.Drawing.Size(125, 26);
            this.btnTotalizarDocumento.TabIndex = 174;
            this.btnTotalizarDocumento.Text = "Totalizar documento";
            this.btnTotalizarDocumento.Click += new System.EventHandler(this.btnTotalizarDocumento_Click);
            // 
            // txtTotalCosto
            // 
            this.txtTotalCosto.EditValue = "0";
            this.txtTotalCosto.Location = new System.Drawing.Point(696, 124);
            this.txtTotalCosto.Name = "txtTotalCosto";
            this.txtTotalCosto.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCosto.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtTotalCosto.Properties.Appearance.Options.UseFont = true;
            this.txtTotalCosto.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalCosto.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalCosto.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalCosto.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalCosto.Properties.Mask.EditMask = "c2";
            this.txtTotalCosto.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalCosto.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalCosto.Properties.MaxLength = 10;
            this.txtTotalCosto.Properties.ReadOnly = true;
            this.txtTotalCosto.Size = new System.Drawing.Size(157, 22);
            this.txtTotalCosto.TabIndex = 173;
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.FromArgb(84, 84, 84);
            this.labelControl15.Location = new System.Drawing.Point(593, 125);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(97, 19);
            this.labelControl15.TabIndex = 172;
            this.labelControl15.Text = "Total costo:";
            // 
            // txtTotalUnidades
            // 
            this.txtTotalUnidades.EditValue = "0";
            this.txtTotalUnidades.Location = new System.Drawing.Point(427, 124);
            this.txtTotalUnidades.Name = "txtTotalUnidades";
            this.txtTotalUnidades.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalUnidades.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtTotalUnidades.Properties.Appearance.Options.UseFont = true;
            this.txtTotalUnidades.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalUnidades.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalUnidades.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalUnidades.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalUnidades.Properties.Mask.EditMask = "c2";
            this.txtTotalUnidades.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalUnidades.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalUnidades.Properties.MaxLength = 10;
            this.txtTotalUnidades.Properties.ReadOnly = true;
            this.txtTotalUnidades.Size = new System.Drawing.Size(157, 22);
            this.txtTotalUnidades.TabIndex = 171;
            // 
            // btnConsultarInventario
            // 
            this.btnConsultarInventario.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnConsultarInventario.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.btnConsultarInventario.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnConsultarInventario.Appearance.Options.UseBackColor = true;
            this.btnConsultarInventario.Appearance.Options.UseBorderColor = true;
            this.btnConsultarInventario.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConsultarInventario.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnConsultarInventario.Image = ((System.Drawing.Image)(resources.GetObject("btnConsultarInventario.Image")));
            this.btnConsultarInventario.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnConsultarInventario.Location = new System.Drawing.Point(865, 30);
            this.btnConsultarInventario.Name = "btnConsultarInventario";
            this.btnConsultarInventario.Size = new System.Drawing.Size(132, 68);
            this.btnConsultarInventario.TabIndex = 169;
            this.btnConsultarInventario.Text = "Consultar Inventario";
            this.btnConsultarInventario.ToolTip = "Inventario";
            this.btnConsultarInventario.Click += new System.EventHandler(this.btnConsultarInventario_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(84, 84, 84);
            this.labelControl1.Location = new System.Drawing.Point(294, 124);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(127, 19);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Total unidades:";
            // 
            // txtEntradaAjuste
            // 
            this.txtEntradaAjuste.Enabled = false;
            this.txtEntradaAjuste.Location = new System.Drawing.Point(434, 92);
            this.txtEntradaAjuste.Name = "txtEntradaAjuste";
            this.txtEntradaAjuste.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEntradaAjuste.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtEntradaAjuste.Properties.Appearance.Options.UseFont = true;
            this.txtEntradaAjuste.Properties.Appearance.Options.UseForeColor = true;
            this.txtEntradaAjuste.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEntradaAjuste.Properties.MaxLength = 100;
            this.txtEntradaAjuste.Size = new System.Drawing.Size(133, 20);
            this.txtEntradaAjuste.TabIndex = 167;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl11.Location = new System.Drawing.Point(337, 95);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(92, 14);
            this.labelControl11.TabIndex = 166;
            this.labelControl11.Text = "Entrada Ajuste";
            // 
            // txtnumsalida
            // 
            this.txtnumsalida.Enabled = false;
            this.txtnumsalida.Location = new System.Drawing.Point(434, 66);
            this.txtnumsalida.Name = "txtnumsalida";
            this.txtnumsalida.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtnumsalida.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtnumsalida.Properties.Appearance.Options.UseFont = true;
            this.txtnumsalida.Properties.Appearance.Options.UseForeColor = true;
            this.txtnumsalida.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtnumsalida.Properties.MaxLength = 100;
            this.txtnumsalida.Size = new System.Drawing.Size(133, 20);
            this.txtnumsalida.TabIndex = 165;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl14.Location = new System.Drawing.Point(337, 69);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(36, 14);
            this.labelControl14.TabIndex = 164;
            this.labelControl14.Text = "Salida";
            // 
            // txtnumentrada
            // 
            this.txtnumentrada.Enabled = false;
            this.txtnumentrada.Location = new System.Drawing.Point(434, 40);
            this.txtnumentrada.Name = "txtnumentrada";
            this.txtnumentrada.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtnumentrada.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtnumentrada.Properties.Appearance.Options.UseFont = true;
            this.txtnumentrada.Properties.Appearance.Options.UseForeColor = true;
            this.txtnumentrada.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtnumentrada.Properties.MaxLength = 100;
            this.txtnumentrada.Size = new System.Drawing.Size(133, 20);
            this.txtnumentrada.TabIndex = 163;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl13.Location = new System.Drawing.Point(337, 43);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(48, 14);
            this.labelControl13.TabIndex = 162;
            this.labelControl13.Text = "Entrada";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl12.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl12.Location = new System.Drawing.Point(14, 7);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(69, 13);
            this.labelControl12.TabIndex = 161;
            this.labelControl12.Text = "Consecutivo";
            // 
            // cmbConsecutivo
            // 
            this.cmbConsecutivo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbConsecutivo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbConsecutivo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cmbConsecutivo.ForeColor = System.Drawing.Color.DarkRed;
            this.cmbConsecutivo.FormattingEnabled = true;
            this.cmbConsecutivo.Location = new System.Drawing.Point(86, 4);
            this.cmbConsecutivo.Name = "cmbConsecutivo";
            this.cmbConsecutivo.Size = new System.Drawing.Size(281, 21);
            this.cmbConsecutivo.TabIndex = 159;
            this.cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(this.cmbConsecutivo_SelectionChangeCommitted);
            // 
            // txtNumero
            // 
            this.txtNumero.Enabled = false;
            this.txtNumero.Location = new System.Drawing.Point(86, 27);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumero.Properties.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.txtNumero.Properties.Appearance.Options.UseFont = true;
            this.txtNumero.Properties.Appearance.Options.UseForeColor = true;
            this.txtNumero.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Properties.MaxLength = 10;
            this.txtNumero.Size = new System.Drawing.Size(189, 22);
            this.txtNumero.TabIndex = 157;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl4.Location = new System.Drawing.Point(13, 30);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 14);
            this.labelControl4.TabIndex = 158;
            this.labelControl4.Text = "Número";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl10.LineColor = System.Drawing.Color.Orange;
            this.labelControl10.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl10.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl10.LineVisible = true;
            this.labelControl10.Location = new System.Drawing.Point(4, 100);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(5, 16);
            this.labelControl10.TabIndex = 156;
            this.labelControl10.Text = "*";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl9.LineColor = System.Drawing.Color.Orange;
            this.labelControl9.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl9.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl9.LineVisible = true;
            this.labelControl9.Location = new System.Drawing.Point(4, 80);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(5, 16);
            this.labelControl9.TabIndex = 155;
            this.labelControl9.Text = "*";
            // 
            // labelControl44
            // 
            this.labelControl44.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl44.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl44.LineColor = System.Drawing.Color.Orange;
            this.labelControl44.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl44.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl44.LineVisible = true;
            this.labelControl44.Location = new System.Drawing.Point(3, 56);
            this.labelControl44.Name = "labelControl44";
            this.labelControl44.Size = new System.Drawing.Size(5, 16);
            this.labelControl44.TabIndex = 154;
            this.labelControl44.Text = "*";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl8.Location = new System.Drawing.Point(677, 6);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(109, 14);
            this.labelControl8.TabIndex = 153;
            this.labelControl8.Text = "Fecha Documento";
            // 
            // dtmFecha
            // 
            this.dtmFecha.EditValue = null;
            this.dtmFecha.Enabled = false;
            this.dtmFecha.Location = new System.Drawing.Point(800, 2);
            this.dtmFecha.Name = "dtmFecha";
            this.dtmFecha.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFecha.Properties.Appearance.Options.UseFont = true;
            this.dtmFecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFecha.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFecha.Size = new System.Drawing.Size(146, 22);
            this.dtmFecha.TabIndex = 152;
            // 
            // txtRecibe
            // 
            this.txtRecibe.Enabled = false;
            this.txtRecibe.Location = new System.Drawing.Point(86, 98);
            this.txtRecibe.Name = "txtRecibe";
            this.txtRecibe.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRecibe.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtRecibe.Properties.Appearance.Options.UseFont = true;
            this.txtRecibe.Properties.Appearance.Options.UseForeColor = true;
            this.txtRecibe.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRecibe.Properties.MaxLength = 100;
            this.txtRecibe.Size = new System.Drawing.Size(242, 20);
            this.txtRecibe.TabIndex = 151;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl7.Location = new System.Drawing.Point(13, 99);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(40, 14);
            this.labelControl7.TabIndex = 150;
            this.labelControl7.Text = "Recibe";
            // 
            // txtEntrega
            // 
            this.txtEntrega.Enabled = false;
            this.txtEntrega.Location = new System.Drawing.Point(86, 74);
            this.txtEntrega.Name = "txtEntrega";
            this.txtEntrega.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEntrega.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtEntrega.Properties.Appearance.Options.UseFont = true;
            this.txtEntrega.Properties.Appearance.Options.UseForeColor = true;
            this.txtEntrega.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEntrega.Properties.MaxLength = 100;
            this.txtEntrega.Size = new System.Drawing.Size(242, 20);
            this.txtEntrega.TabIndex = 149;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl6.Location = new System.Drawing.Point(13, 77);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(48, 14);
            this.labelControl6.TabIndex = 42;
            this.labelControl6.Text = "Entrega";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Location = new System.Drawing.Point(573, 23);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(87, 14);
            this.labelControl2.TabIndex = 41;
            this.labelControl2.Text = "Observaciones";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl3.Location = new System.Drawing.Point(13, 54);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(46, 14);
            this.labelControl3.TabIndex = 39;
            this.labelControl3.Text = "Bodega";
            // 
            // cmbIdBodega
            // 
            this.cmbIdBodega.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdBodega.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdBodega.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbIdBodega.ForeColor = System.Drawing.Color.DarkRed;
            this.cmbIdBodega.FormattingEnabled = true;
            this.cmbIdBodega.Location = new System.Drawing.Point(86, 51);
            this.cmbIdBodega.Name = "cmbIdBodega";
            this.cmbIdBodega.Size = new System.Drawing.Size(242, 22);
            this.cmbIdBodega.TabIndex = 37;
            // 
            // chkAprobado
            // 
            this.chkAprobado.Enabled = false;
            this.chkAprobado.Location = new System.Drawing.Point(398, 2);
            this.chkAprobado.MenuManager = this.ribbon;
            this.chkAprobado.Name = "chkAprobado";
            this.chkAprobado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAprobado.Properties.Appearance.Options.UseFont = true;
            this.chkAprobado.Properties.Caption = "Aprobado";
            this.chkAprobado.Size = new System.Drawing.Size(97, 19);
            this.chkAprobado.TabIndex = 15;
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Location = new System.Drawing.Point(573, 40);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtObservaciones.Properties.Appearance.Options.UseFont = true;
            this.txtObservaciones.Properties.MaxLength = 200;
            this.txtObservaciones.Size = new System.Drawing.Size(281, 74);
            this.txtObservaciones.TabIndex = 13;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.splitterItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1174, 673);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1154, 158);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.grdDetalle;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 163);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1154, 490);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 158);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(1154, 5);
            // 
            // popupLote
            // 
            this.popupLote.Manager = this.barManager1;
            this.popupLote.Name = "popupLote";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1174, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 775);
            this.barDockControlBottom.Size = new System.Drawing.Size(1174, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 775);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1174, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 775);
            // 
            // drarolorInventarioFisico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1174, 775);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorInventarioFisico";
            this.Ribbon = this.ribbon;
            this.Tag = "29";
            this.Text = "Registro de Inventario Físico";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.drarolorInventarioFisico_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).EndInit();
            this.popupGridBusqueda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCosto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalUnidades.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntradaAjuste.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtnumsalida.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtnumentrada.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecibe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntrega.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAprobado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
