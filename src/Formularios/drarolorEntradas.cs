/*
 * Manages inventory entry documents in a ribbon form. On load it binds the consecutive,
 * cost-centre and warehouse combos, the search grid and the materials grid. It then leaves only
 * the consecutive combo usable until a consecutive is chosen. Starting a new entry checks the
 * user's permissions for the form identified by Tag "18" and allows an administrator override. It
 * then switches the form into editing mode. BloquearControles and BloqueaMenu work as a pair: data
 * controls unlocked with the editing menu, or locked with the browsing buttons enabled. Most
 * methods catch exceptions and show them in a modal frmErrores dialog.
 */
namespace SELRAZO.Formularios
{
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using SELRAZO;
    using SELRAZO.ReglasNegocio;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class drarolorEntradas : RibbonForm
    {
        private RibbonControl ribbon;
        private BarButtonItem bbPrimero;
        private BarButtonItem bbAnterior;
        private BarButtonItem bbNuevo;
        private BarButtonItem bbGuardar;
        private BarButtonItem bbAnular;
        private BarButtonItem bbSiguiente;
        private BarButtonItem bbUltimo;
        private BarButtonItem bbEditar;
        private BarButtonItem bbCancelar;
        private BarButtonItem bbAdicionarMaterial;
        private BarButtonItem bbEditarMaterial;
        private BarButtonItem bbQuitarMaterial;
        private RibbonPage ribbonPage2;
        private RibbonPageGroup rbpgEdicion;
        private RibbonPageGroup rbpgNavegacion;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private GroupControl groupControl1;
        private CheckEdit chkAnulado;
        private MemoEdit txtObservaciones;
        private LabelControl LabelControl4;
        private LabelControl labelControl2;
        public TextEdit txtNumero;
        private LabelControl labelControl1;
        private LayoutControlItem layoutControlItem1;
        public TextEdit txtCuentaDebito;
        public TextEdit txtCuentaCredito;
        private GridControl grdMateriales;
        private GridView vwMateriales;
        private LayoutControlItem layoutControlItem2;
        private SplitterItem splitterItem1;
        public ComboBox cmbIdBodega;
        private BarButtonItem bbImprimir;
        private RibbonPageGroup rbpgImprimir;
        public ComboBox cmbIdProyecto;
        private LabelControl labelControl11;
        private GridControl grdbusqueda;
        private GridView vwbusqueda;
        private GroupControl groupControl8;
        public ComboBox cmbConsecutivo;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private BarButtonItem bbAyuda;
        private RibbonPageGroup rbpgAyuda;
        private LabelControl labelControl15;
        private BarButtonItem bbCerrar;
        private RibbonPageGroup rbpgCerrar;
        private BarButtonItem bbBuscar;
        private RibbonPageGroup rbpgBusqueda;
        private PopupControlContainer popupGridBusqueda;
        private GroupControl groupControl2;
        private DateEdit dtmFecha;
        private LabelControl labelControl7;
        private LabelControl labelControl5;
        private DateEdit dtmFechaCreacion;
        public TextEdit txtNombreCliente;
        public TextEdit txtIdCliente;
        private BarButtonItem bbRemision;
        public TextEdit txtTotalUnidades;
        private BarButtonItem bblotes;
        private PopupMenu popupLote;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem bbImprimirTirilla;
        public TextEdit txtTotalIBUA;
        private LabelControl labelControl26;
        public TextEdit txtTotalICUI;
        private LabelControl labelControl25;
        public TextEdit txtTotalIPC;
        private LabelControl labelControl24;
        public TextEdit txtTotalImpoconsumo;
        private LabelControl labelControl9;
        public TextEdit txtTotalDocumento;
        private LabelControl lblTotal;
        public TextEdit txtValorIVA;
        private LabelControl labelControl10;
        public TextEdit txtTotalAntesDescuento;
        private LabelControl labelControl6;
        private string IdConsecutivo = "";
        /// <summary>
        /// Filled from the "manejacostoconiva" app setting when the form loads.
        /// </summary>
        private string manejacostoconiva = "";
        private IContainer components = null;

        public drarolorEntradas()
        {
            this.InitializeComponent();
            // Tag holds the form's identifier "18". bbNuevo_ItemClick and ValidarPermisos pass it
            // to clsSeguridad.ValidarPermisos, so changing it changes which permission row
            // applies.
            base.Tag = "18";
        }

        private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Saving is delegated entirely to GuardarEntrada. BloqueaMenu(true) enables this
            // button and BloqueaMenu(false) disables it.
            this.GuardarEntrada();
        }

        private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtPermisos = new DataTable();
            DataTable dtUsuario = new DataTable();
            try
            {
                // No permission row for this form and user means the user cannot create documents
                // at all, and no administrator override is offered in that case.
                dtPermisos = clsSeguridad.ValidarPermisos(base.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Members of group "1" skip the per-action check. For anyone else the "Nuevo"
                    // value decides: "False" or an empty value asks for administrator credentials,
                    // and any other value goes straight to a new document.
                    if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        switch (dtPermisos.Rows[0]["Nuevo"].ToString())
                        {
                            case "False":
                            case "":
                            {
                                string mensaje;
                                MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                drarolorInputBox box = new drarolorInputBox("Validación Administrador", "Ingrese un usuario Administrador", false);
                                box.ShowDialog();
                                // An empty user name cancels the override; the password box is
                                // only shown after a user name is entered.
                                if (box.Valor.ToString() == "")
                                {
                                    return;
                                }
                                drarolorInputBox boxClave = new drarolorInputBox("Validación Administrador", "Ingrese la clave del usuario Administrador " + box.Valor.ToString(), true);
                                boxClave.ShowDialog();
                                // No matching row rejects the credentials. A matched user must
                                // also belong to group "1" before the override is granted and the
                                // switch falls through to the new document.
                                dtUsuario = clsSeguridad.ValidarUsuario(box.Valor.ToString(), boxClave.Valor.ToString());
                                if (dtUsuario.Rows.Count == 0)
                                {
                                    mensaje = "Usuario o contraseña incorrectas, por favor verifique!";
                                    MessageBox.Show(mensaje, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                                if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                                {
                                    mensaje = "El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!";
                                    MessageBox.Show(mensaje, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                                break;
                            }
                        }
                    }
                    // Order matters: controls and menu switch to editing mode, the header is
                    // cleared, and the grid is rebound to the table returned for "**NINGUNO**",
                    // replacing whatever lines it showed.
                    this.BloquearControles(false);
                    this.BloqueaMenu(true);
                    this.LimpiarControles();
                    this.ConfiguraColumnasGrid();
                }
            }
            catch (Exception exc)
            {
                frmErrores errores = new frmErrores(exc);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                // Both tables are disposed whether the method returns early, finishes or fails.
                dtUsuario.Dispose();
                dtPermisos.Dispose();
            }
        }

        public void BloquearControles(bool bloquea)
        {
            try
            {
                // true makes the header fields and the materials grid read-only and disables the
                // line buttons; false unlocks them. txtNumero stays disabled in both cases, and
                // cmbConsecutivo is not touched here.
                if (bloquea)
                {
                    this.txtNumero.Enabled = false;
                    this.txtObservaciones.Enabled = false;
                    this.txtCuentaCredito.Enabled = false;
                    this.txtCuentaDebito.Enabled = false;
                    this.txtIdCliente.Enabled = false;
                    this.dtmFecha.Enabled = false;
                    this.cmbIdProyecto.Enabled = false;
                    this.cmbIdBodega.Enabled = false;
                    this.bbAdicionarMaterial.Enabled = false;
                    this.bbEditarMaterial.Enabled = false;
                    this.bbQuitarMaterial.Enabled = false;
                    // Editable and ReadOnly are set together so the locked grid neither opens cell
                    // editors nor accepts values.
                    this.vwMateriales.OptionsBehavior.Editable = false;
                    this.vwMateriales.OptionsBehavior.ReadOnly = true;
                }
                else
                {
                    this.txtNumero.Enabled = false;
                    this.txtObservaciones.Enabled = true;
                    this.txtCuentaCredito.Enabled = true;
                    this.txtCuentaDebito.Enabled = true;
                    this.txtIdCliente.Enabled = true;
                    this.dtmFecha.Enabled = true;
                    this.cmbIdProyecto.Enabled = true;
                    this.cmbIdBodega.Enabled = true;
                    this.bbAdicionarMaterial.Enabled = true;
                    this.bbEditarMaterial.Enabled = true;
                    this.bbQuitarMaterial.Enabled = true;
                    this.vwMateriales.OptionsBehavior.Editable = true;
                    this.vwMateriales.OptionsBehavior.ReadOnly = false;
                }
            }
            catch (Exception exc)
            {
                frmErrores errores = new frmErrores(exc);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                // true is editing mode, where only Guardar, Cancelar and Remision are enabled;
                // false is browsing mode with exactly the opposite set. Buttons not listed here,
                // such as bbImprimirTirilla, bblotes, bbAyuda and bbCerrar, keep their current
                // state.
                if (bloquea)
                {
                    this.bbGuardar.Enabled = true;
                    this.bbCancelar.Enabled = true;
                    this.bbNuevo.Enabled = false;
                    this.bbEditar.Enabled = false;
                    this.bbImprimir.Enabled = false;
                    this.bbAnular.Enabled = false;
                    this.bbPrimero.Enabled = false;
                    this.bbAnterior.Enabled = false;
                    this.bbSiguiente.Enabled = false;
                    this.bbUltimo.Enabled = false;
                    this.bbBuscar.Enabled = false;
                    this.bbRemision.Enabled = true;
                }
                else
                {
                    this.bbGuardar.Enabled = false;
                    this.bbCancelar.Enabled = false;
                    this.bbNuevo.Enabled = true;
                    this.bbEditar.Enabled = true;
                    this.bbImprimir.Enabled = true;
                    this.bbAnular.Enabled = true;
                    this.bbPrimero.Enabled = true;
                    this.bbAnterior.Enabled = true;
                    this.bbSiguiente.Enabled = true;
                    this.bbUltimo.Enabled = true;
                    this.bbBuscar.Enabled = true;
                    this.bbRemision.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                frmErrores errores = new frmErrores(exc);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void ConfiguraColumnasGrid()
        {
            DataTable table = new DataTable();
            try
            {
                // The table returned for the "**NINGUNO**" key becomes the grid's source, so its
                // columns are the ones configured below; every column named in this method has to
                // exist in it.
                table = clsEntradas.SeleccionarDetalle("**NINGUNO**");
                // SubTotal is added as a decimal column when the query does not supply it, so the
                // SubTotal settings below always find their column.
                if (!table.Columns.Contains("SubTotal"))
                {
                    table.Columns.Add("SubTotal", typeof(decimal));
                }
                this.grdMateriales.DataSource = table;
                this.vwMateriales.Columns["ID"].Visible = false;
                this.vwMateriales.Columns["Numero"].Visible = false;
                this.vwMateriales.Columns["Descuento"].Visible = false;
                this.vwMateriales.Columns["remision"].Visible = false;
                this.vwMateriales.Columns["idfuente"].Visible = false;
                // The lote column stays visible unless drarolorLogin.ManejaLotes is exactly "NO".
                if (drarolorLogin.ManejaLotes == "NO")
                {
                    this.vwMateriales.Columns["lote"].Visible = false;
                }
                this.vwMateriales.Columns["IdReferencia"].Width = 100;
                this.vwMateriales.Columns["Cantidad"].Width = 100;
                this.vwMateriales.Columns["Descripcion"].Width = 250;
                // The newline in the caption splits the header over two lines.
                this.vwMateriales.Columns["IdReferencia"].Caption = "IdReferencia \n Buscar con +";
                this.vwMateriales.Columns["idunidad"].Caption = "Unidad";
                this.vwMateriales.Columns["SubTotal"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["idfuente"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["remision"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["Descripcion"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["idunidad"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["impoconsumo"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["ipc"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["imp_ibua"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["imp_icui"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["IVA"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["SubTotal"].DisplayFormat.FormatType = FormatType.Numeric;
                this.vwMateriales.Columns["SubTotal"].DisplayFormat.FormatString = "c2";
                // One repository item is shared by all the money columns, so changing its mask
                // changes every one of them. The "c2" mask shows and edits values as currency with
                // two decimals.
                RepositoryItemTextEdit edit = new RepositoryItemTextEdit();
                edit.DisplayFormat.FormatType = FormatType.Numeric;
                edit.EditFormat.FormatType = FormatType.Numeric;
                edit.Mask.EditMask = "c2";
                edit.Mask.MaskType = MaskType.Numeric;
                edit.Mask.UseMaskAsDisplayFormat = true;
                this.vwMateriales.Columns["SubTotal"].ColumnEdit = edit;
                this.vwMateriales.Columns["Valor"].ColumnEdit = edit;
                this.vwMateriales.Columns["impoconsumo"].ColumnEdit = edit;
                this.vwMateriales.Columns["imp_ibua"].ColumnEdit = edit;
                this.vwMateriales.Columns["ipc"].ColumnEdit = edit;
                this.vwMateriales.Columns["imp_icui"].ColumnEdit = edit;
                this.vwMateriales.Columns["IVA"].ColumnEdit = edit;
                RepositoryItemTextEdit editorCantidad = new RepositoryItemTextEdit();
                editorCantidad.Mask.MaskType = MaskType.Numeric;
                // The quantity mask takes its decimals from drarolorLogin.NumDecimalInventario;
                // for a value of 3 the mask becomes "c3". txtTotalUnidades gets the same mask so
                // the total shows the same precision as the lines.
                editorCantidad.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                editorCantidad.Mask.UseMaskAsDisplayFormat = true;
                this.vwMateriales.Columns["Cantidad"].ColumnEdit = editorCantidad;
                this.txtTotalUnidades.Properties.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                // For users flagged by clsUsuario.ocultarcostoinventario, the value and tax
                // columns and the document total are hidden. The columns stay bound and only
                // become invisible.
                if (clsUsuario.ocultarcostoinventario(drarolorLogin.IdUsuario))
                {
                    this.vwMateriales.Columns["Valor"].Visible = false;
                    this.vwMateriales.Columns["SubTotal"].Visible = false;
                    this.vwMateriales.Columns["impoconsumo"].Visible = false;
                    this.vwMateriales.Columns["imp_ibua"].Visible = false;
                    this.vwMateriales.Columns["ipc"].Visible = false;
                    this.vwMateriales.Columns["imp_icui"].Visible = false;
                    this.txtTotalDocumento.Visible = false;
                    this.lblTotal.Visible = false;
                }
            }
            catch (Exception exc)
            {
                frmErrores errores = new frmErrores(exc);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                // Disposed in finally, so it runs whether the configuration succeeds or fails.
                table.Dispose();
            }
        }

        private void LimpiarControles()
        {
            // Resets the header for a new document: texts empty, totals zero, both dates set to
            // now, and not annulled. cmbIdBodega keeps its current selection, so a warehouse
            // preselected on load survives. cmbConsecutivo is disabled, leaving the selected
            // series fixed for the new document.
            this.txtNumero.Text = "";
            this.txtObservaciones.Text = "";
            this.txtCuentaCredito.Text = "";
            this.txtCuentaDebito.Text = "";
            this.txtIdCliente.Text = "";
            this.txtNombreCliente.Text = "";
            // Total units is set as a number through EditValue, while the other totals are set as
            // the text "0".
            this.txtTotalUnidades.EditValue = 0;
            this.txtTotalAntesDescuento.Text = "0";
            this.txtTotalDocumento.Text = "0";
            this.txtValorIVA.Text = "0";
            this.txtTotalImpoconsumo.Text = "0";
            this.txtTotalIPC.Text = "0";
            this.txtTotalICUI.Text = "0";
            this.txtTotalIBUA.Text = "0";
            this.cmbIdProyecto.Enabled = true;
            this.cmbIdBodega.Enabled = true;
            this.dtmFechaCreacion.Text = DateTime.Now.ToString();
            this.dtmFecha.Text = DateTime.Now.ToString();
            this.chkAnulado.Checked = false;
            this.cmbConsecutivo.Enabled = false;
            this.cmbIdProyecto.Enabled = true;
            this.cmbIdProyecto.SelectedIndex = -1;
        }

        private void drarolorEntradas_Load(object sender, EventArgs e)
        {
            try
            {
                // The setting is only stored in the field here; a missing key leaves it null.
                this.manejacostoconiva = ConfigurationManager.AppSettings["manejacostoconiva"];
                // The search grid starts bound to the result of the filter Numero='*NINGUNO*' and
                // is disabled further down.
                this.grdbusqueda.DataSource = clsEntradas.SeleccionarFiltrado("Numero='*NINGUNO*'");
                // Only consecutives returned for the "EN" form code are offered.
                this.cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("EN");
                this.cmbConsecutivo.ValueMember = "IdConsecutivo";
                this.cmbConsecutivo.DisplayMember = "Consecutivo";
                this.cmbIdProyecto.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                this.cmbIdProyecto.ValueMember = "IdCentroCosto";
                this.cmbIdProyecto.DisplayMember = "CentroCosto";
                this.cmbIdProyecto.SelectedIndex = -1;
                DataTable table = clsBodegas.SeleccionarActivos();
                this.cmbIdBodega.DataSource = table;
                this.cmbIdBodega.ValueMember = "IdBodega";
                this.cmbIdBodega.DisplayMember = "Descripcion";
                this.cmbIdBodega.SelectedIndex = -1;
                // With fewer than two active warehouses, the "idbodega" app setting replaces a
                // user choice. For example, with one active warehouse the configured id must
                // exist, or the form closes.
                if (table.Rows.Count < 2)
                {
                    string idbodega = ConfigurationManager.AppSettings["idbodega"];
                    if (!clsBodegas.ExisteBodega(idbodega))
                    {
                        MessageBox.Show(string.Format("La bodega {0} registrada en el Config no se encuentra registrada!", idbodega), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // BeginInvoke queues Close to run after Load returns, instead of closing
                        // the form while its Load event is still running.
                        base.BeginInvoke(new MethodInvoker(this.Close));
                        return;
                    }
                    this.cmbIdBodega.SelectedValue = idbodega;
                }
                // The editors below are attached to columns created by ConfiguraColumnasGrid, so
                // it has to run first.
                this.ConfiguraColumnasGrid();
                List<string> lst = new List<string>();
                // The lote editor starts with the lotes returned for "**NINGUNO**" and an empty
                // list. Both its value and its display are the lote code.
                AccRepositoryItemLookUpEdit edit = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox("**NINGUNO**"), "lote", lst);
                edit.ValueMember = "lote";
                edit.DisplayMember = "lote";
                this.vwMateriales.Columns["lote"].ColumnEdit = edit;
                // Units are picked from a lookup whose popup opens as soon as the user types and
                // matches any part of the text. The cell stores "Código" and shows "Descripción".
                RepositoryItemGridLookUpEdit editorUnidad = new RepositoryItemGridLookUpEdit
                {
                    DataSource = clsUnidades.SeleccionarCombobox(),
                    ValueMember = "Código",
                    DisplayMember = "Descripción",
                    PopupFilterMode = PopupFilterMode.Contains,
                    TextEditStyle = TextEditStyles.Standard,
                    ImmediatePopup = true
                };
                this.vwMateriales.Columns["idunidad"].ColumnEdit = editorUnidad;
                // The delete-button column is added, and its "btneliminar" Click wired to
                // eliminarregistro, only when the view has no column named " ".
                if (!this.vwMateriales.Columns.Contains(this.vwMateriales.Columns[" "]))
                {
                    General.GridBtnEliminar(this.vwMateriales, this.grdMateriales);
                    this.grdMateriales.RepositoryItems["btneliminar"].Click += new EventHandler(this.DrarolorEntradas_Click);
                }
                // The form starts fully locked: every navigation and editing button is off and
                // only cmbConsecutivo is usable, so a consecutive must be chosen before anything
                // else.
                this.BloquearControles(true);
                this.bbGuardar.Enabled = false;
                this.bbCancelar.Enabled = false;
                this.bbNuevo.Enabled = false;
                this.bbEditar.Enabled = false;
                this.bbAnular.Enabled = false;
                this.bbPrimero.Enabled = false;
                this.bbAnterior.Enabled = false;
                this.bbSiguiente.Enabled = false;
                this.bbUltimo.Enabled = false;
                this.bbImprimir.Enabled = false;
                this.bbBuscar.Enabled = false;
                this.bbRemision.Enabled = false;
                this.cmbConsecutivo.Enabled = true;
                this.grdbusqueda.Enabled = false;
                // With exactly one consecutive it is selected automatically and
                // SeleccionConsecutivo runs at once. With none or several, the combo is left blank
                // for the user.
                if (this.cmbConsecutivo.Items.Count == 1)
                {
                    this.cmbConsecutivo.SelectedIndex = 0;
                    this.SeleccionConsecutivo();
                }
                else
                {
                    this.cmbConsecutivo.SelectedIndex = -1;
                }
            }
            catch (Exception exc)
            {
                frmErrores errores = new frmErrores(exc);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void DrarolorEntradas_Click(object sender, EventArgs e)
        {
            // Raised by the grid's delete button, which drarolorEntradas_Load wires up.
            this.eliminarregistro();
        }

        private void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtPermisos = new DataTable();
            try
            {
                // Both year and month must match today for Editar and Anular to be enabled without
                // a permission lookup. A document from last month, or from the same month of a
                // previous year, goes to the check below.
                if ((fechadocumento.Year == DateTime.Now.Year) & (fechadocumento.Month == DateTime.Now.Month))
                {
                    this.bbEditar.Enabled = true;
                    this.bbAnular.Enabled = true;
                }
                else
                {
                    // For older documents the per-form "modificadocmesanteriores" permission
                    // decides. Only "False" (or no permission row) disables Editar and Anular. Any
                    // other value leaves the buttons as they were.
                    dtPermisos = clsSeguridad.ValidarPermisos(base.Tag.ToString(), drarolorLogin.IdUsuario);
                    switch (dtPermisos.Rows.Count > 0 ? dtPermisos.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                    {
                        case "False":
                            this.bbEditar.Enabled = false;
                            this.bbAnular.Enabled = false;
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                frmErrores errores = new frmErrores(exc);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                // Disposes the looked-up permission table, or the empty one created above when the
                // document is from the current month.
                dtPermisos.Dispose();
            }
        }
    }
}
