/*
 * Lets the user pick rows from a copy of a detail table and set one discount value on all of them.
 * The constructor copies the caller's table, adds a boolean Activo column and binds it to the
 * grid, leaving Activo editable while locking the other shown columns. The user ticks rows, either
 * one by one or all at once with the toggle button. Apply then asks for a value through
 * drarolorListaDescuentos and writes it into Descuento on matching rows. The caller reads
 * gdtResultado after the form closes: it holds the edited table after Apply and null after Cancel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace SELRAZO.Formularios
{
    public class drarolorAplicarDescuentoUnitario : RibbonForm
    {
        /// <summary>
        /// Output for the caller: null until Apply succeeds, and set to null again by Cancel. After
        /// Apply it is the grid's table, with Activo removed and all changes accepted.
        /// </summary>
        public DataTable gdtResultado;
        /// <summary>
        /// The form's own copy of the input rows, bound to the grid; the Activo column added to it
        /// is the selection flag.
        /// </summary>
        public DataTable gdtdetalle;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private RibbonControl ribbon;
        private SplitContainerControl splitContainerControl1;
        private LayoutControlItem layoutControlItem1;
        private GroupControl groupControl1;
        private SimpleButton btnCancelarDescuento;
        private LabelControl labelControl15;
        private SimpleButton btnAplicarSeleccion;
        private CheckButton chkbtnseleccionartodos;
        private GridControl grdDescuento;
        private GridView vwDescuentos;
        /// <summary>
        /// Passed on to drarolorListaDescuentos when the discount list is opened.
        /// </summary>
        public string IdUsuario = "";
        private IContainer components = null;

        public drarolorAplicarDescuentoUnitario(DataTable pdtdetalle, string pidusuario)
        {
            try
            {
                try
                {
                    InitializeComponent();
                    IdUsuario = pidusuario;
                    // Copy takes both schema and rows, so the Clone result is replaced at once and
                    // the form never edits the caller's table directly.
                    gdtdetalle = pdtdetalle.Clone();
                    gdtdetalle = pdtdetalle.Copy();
                    // Activo starts as DBNull on every row, so a row counts as selected only once
                    // it is ticked or the select-all toggle sets it.
                    if (!gdtdetalle.Columns.Contains("Activo")) gdtdetalle.Columns.Add("Activo", typeof(bool));
                    grdDescuento.DataSource = gdtdetalle;
                    vwDescuentos.Columns["ID"].Visible = false;
                    vwDescuentos.Columns["Numero"].Visible = false;
                    vwDescuentos.Columns["IdReferencia"].Visible = false;
                    vwDescuentos.Columns["IVA"].Visible = false;
                    vwDescuentos.Columns["oculto"].Visible = false;
                    vwDescuentos.Columns["impoconsumo"].Visible = false;
                    vwDescuentos.Columns["imprimir"].Visible = false;
                    vwDescuentos.Columns["estado"].Visible = false;
                    vwDescuentos.Columns["tipo"].Visible = false;
                    vwDescuentos.Columns["idregistro"].Visible = false;
                    vwDescuentos.Columns["comandaenviada"].Visible = false;
                    vwDescuentos.Columns["fechaenviocomanda"].Visible = false;
                    vwDescuentos.Columns["costo"].Visible = false;
                    vwDescuentos.Columns["idbodega"].Visible = false;
                    vwDescuentos.Columns["ipc"].Visible = false;
                    vwDescuentos.Columns["icui"].Visible = false;
                    vwDescuentos.Columns["ibua"].Visible = false;
                    // idvendedor is hidden only when the view has that column; all the columns
                    // before it are looked up without such a check.
                    if (vwDescuentos.Columns.Contains(vwDescuentos.Columns["idvendedor"])) vwDescuentos.Columns["idvendedor"].Visible = false;
                    // Lot numbers stay visible only when the login setting says lots are handled.
                    if (drarolorLogin.ManejaLotes == "NO")
                    {
                        if (vwDescuentos.Columns.Contains(vwDescuentos.Columns["lote"])) vwDescuentos.Columns["lote"].Visible = false;
                    }
                    vwDescuentos.Columns["IdReferencia"].Width = 100;
                    vwDescuentos.Columns["Descripcion"].Width = 220;
                    vwDescuentos.Columns["Cantidad"].Width = 70;
                    vwDescuentos.Columns["Activo"].Width = 110;
                    // Every shown data column is made read-only, so Activo is the only one the
                    // user can edit in the grid.
                    vwDescuentos.Columns["IdReferencia"].OptionsColumn.AllowEdit = false;
                    vwDescuentos.Columns["Descripcion"].OptionsColumn.AllowEdit = false;
                    vwDescuentos.Columns["SubTotal"].OptionsColumn.AllowEdit = false;
                    vwDescuentos.Columns["Valor"].OptionsColumn.AllowEdit = false;
                    vwDescuentos.Columns["Cantidad"].OptionsColumn.AllowEdit = false;
                    vwDescuentos.Columns["Descuento"].OptionsColumn.AllowEdit = false;
                    vwDescuentos.Columns["ipc"].OptionsColumn.AllowEdit = false;
                    vwDescuentos.Columns["ibua"].OptionsColumn.AllowEdit = false;
                    vwDescuentos.Columns["icui"].OptionsColumn.AllowEdit = false;
                    if (vwDescuentos.Columns.Contains(vwDescuentos.Columns["lote"])) vwDescuentos.Columns["lote"].OptionsColumn.AllowEdit = false;
                    vwDescuentos.Columns["Cantidad"].DisplayFormat.FormatType = FormatType.Numeric;
                    // Cantidad uses the currency format with the configured inventory decimals,
                    // for example "c3" when NumDecimalInventario is 3; the money columns are fixed
                    // at two decimals.
                    vwDescuentos.Columns["Cantidad"].DisplayFormat.FormatString = "c" + drarolorLogin.NumDecimalInventario;
                    vwDescuentos.Columns["Valor"].DisplayFormat.FormatType = FormatType.Numeric;
                    vwDescuentos.Columns["Valor"].DisplayFormat.FormatString = "c2";
                    vwDescuentos.Columns["SubTotal"].DisplayFormat.FormatType = FormatType.Numeric;
                    vwDescuentos.Columns["SubTotal"].DisplayFormat.FormatString = "c2";
                    vwDescuentos.Columns["Descuento"].DisplayFormat.FormatType = FormatType.Numeric;
                    vwDescuentos.Columns["Descuento"].DisplayFormat.FormatString = "c2";
                    vwDescuentos.Columns["costo"].DisplayFormat.FormatType = FormatType.Numeric;
                    vwDescuentos.Columns["costo"].DisplayFormat.FormatString = "c2";
                }
                catch (Exception ex)
                {
                    frmErrores errores = new frmErrores(ex);
                    errores.BringToFront();
                    errores.ShowDialog(this);
                    errores.Dispose();
                }
            }
            finally
            {
                // The caller's table is disposed in finally, whether or not setup succeeded, so
                // only the form's copy holds the rows afterwards.
                pdtdetalle.Dispose();
            }
        }

        private void drarolorAplicarDescuentoUnitario_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets Activo on every row of the bound table to the toggle's new state, so pressing the
        /// toggle again clears all ticks.
        /// </summary>
        private void chkbtnseleccionartodos_CheckedChanged(object sender, EventArgs e)
        {
            DataTable dtDetalle = new DataTable();
            try
            {
                try
                {
                    dtDetalle = grdDescuento.DataSource as DataTable;
                    if (dtDetalle == null) return;
                    for (int i = 0; i < dtDetalle.Rows.Count; i++)
                    {
                        dtDetalle.Rows[i]["Activo"] = chkbtnseleccionartodos.Checked;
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
            finally
            {
                if (dtDetalle != null) dtDetalle.Dispose();
            }
        }

        private void btnAplicarSeleccion_Click(object sender, EventArgs e)
        {
            DataTable dtSeleccion = new DataTable();
            DataTable dtDetalle = new DataTable();
            try
            {
                try
                {
                    // Select picks only rows whose Activo is true; unticked rows that are still
                    // DBNull or false are left out.
                    DataRow[] filasSeleccionadas = (grdDescuento.DataSource as DataTable).Select("Activo=1");
                    dtSeleccion = (grdDescuento.DataSource as DataTable).Clone();
                    filasSeleccionadas.CopyToDataTable(dtSeleccion, LoadOption.OverwriteChanges);
                    // With nothing ticked the method returns before any dialog is shown, and the
                    // form stays open.
                    if (dtSeleccion.Rows.Count == 0) return;
                    decimal descuento;
                    descuento = default(decimal);
                    drarolorListaDescuentos listaDescuentos = new drarolorListaDescuentos(IdUsuario);
                    listaDescuentos.ShowDialog();
                    // An empty DatoModificado means no discount was chosen in the list, so the
                    // grid is left unchanged and the form stays open.
                    if (listaDescuentos.DatoModificado.ToString() == "")
                    {
                        listaDescuentos.Dispose();
                        return;
                    }
                    // decimal.Parse follows the current culture; text it cannot parse throws and
                    // is reported by the catch below, and the form stays open.
                    descuento = decimal.Parse(listaDescuentos.DatoModificado);
                    listaDescuentos.Dispose();
                    dtDetalle = (DataTable)grdDescuento.DataSource;
                    // Each selected row is matched back to grid rows by both ID and IdReferencia,
                    // compared as strings. For example, a selected row with ID 5 and IdReferencia
                    // A10 sets Descuento on every grid row with those same two values. The chosen
                    // value is stored as it is, with no calculation on it.
                    for (int i = 0; i < dtSeleccion.Rows.Count; i++)
                    {
                        for (int j = 0; j < dtDetalle.Rows.Count; j++)
                        {
                            if (dtSeleccion.Rows[i]["ID"].ToString() == dtDetalle.Rows[j]["ID"].ToString() && dtSeleccion.Rows[i]["IdReferencia"].ToString() == dtDetalle.Rows[j]["IdReferencia"].ToString()) dtDetalle.Rows[j]["Descuento"] = descuento;
                        }
                    }
                    // The helper column is removed before the table is handed back. AcceptChanges
                    // then marks all rows as Unchanged, so the caller sees no pending edits.
                    dtDetalle.Columns.Remove("Activo");
                    dtDetalle.AcceptChanges();
                    gdtResultado = dtDetalle;
                    base.Close();
                }
                catch (Exception ex)
                {
                    frmErrores errores = new frmErrores(ex);
                    errores.BringToFront();
                    errores.ShowDialog(this);
                    errores.Dispose();
                }
            }
            finally
            {
                dtSeleccion.Dispose();
                dtDetalle.Dispose();
            }
        }

        /// <summary>
        /// Cancel sets the result to null and removes Activo from the working copy before closing.
        /// </summary>
        private void btnCancelarDescuento_Click(object sender, EventArgs e)
        {
            gdtResultado = null;
            gdtdetalle.Columns.Remove("Activo");
            base.Close();
        }

        /// <summary>
        /// Disposes the designer components container, if any, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form: a header group holding the caption label and the Cancel, Aplicar and
        /// select-all buttons sits above the grid in a vertical split, with the splitter at 78
        /// pixels. This method also wires the Click, CheckedChanged and Load handlers. The
        /// constructor runs it first, because it creates the grid view whose columns the
        /// constructor then sets up.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(drarolorAplicarDescuentoUnitario));
            layoutControl1 = new LayoutControl();
            splitContainerControl1 = new SplitContainerControl();
            groupControl1 = new GroupControl();
            btnCancelarDescuento = new SimpleButton();
            labelControl15 = new LabelControl();
            btnAplicarSeleccion = new SimpleButton();
            chkbtnseleccionartodos = new CheckButton();
            grdDescuento = new GridControl();
            vwDescuentos = new GridView();
            ribbon = new RibbonControl();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)splitContainerControl1).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)grdDescuento).BeginInit();
            ((ISupportInitialize)vwDescuentos).BeginInit();
            ((ISupportInitialize)ribbon).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            SuspendLayout();
            // layoutControl1
            layoutControl1.Controls.Add(splitContainerControl1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 27);
            layoutControl1.LookAndFeel.SkinName = "Office 2013";
            layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            layoutControl1.Margin = new Padding(4, 7, 4, 7);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(796, 553);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // splitContainerControl1
            splitContainerControl1.Horizontal = false;
            splitContainerControl1.Location = new Point(12, 12);
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(groupControl1);
            splitContainerControl1.Panel1.Text = "Panel1";
            splitContainerControl1.Panel2.Controls.Add(grdDescuento);
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new Size(772, 529);
            splitContainerControl1.SplitterPosition = 78;
            splitContainerControl1.TabIndex = 4;
            splitContainerControl1.Text = "splitContainerControl1";
            // groupControl1
            groupControl1.Controls.Add(btnCancelarDescuento);
            groupControl1.Controls.Add(labelControl15);
            groupControl1.Controls.Add(btnAplicarSeleccion);
            groupControl1.Controls.Add(chkbtnseleccionartodos);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new Point(0, 0);
            groupControl1.Margin = new Padding(3, 4, 3, 4);
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            groupControl1.Size = new Size(772, 78);
            groupControl1.TabIndex = 3;
            groupControl1.Text = "groupControl1";
            groupControl1.UseDisabledStatePainter = false;
            // btnCancelarDescuento
            btnCancelarDescuento.Appearance.BackColor = Color.PowderBlue;
            btnCancelarDescuento.Appearance.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancelarDescuento.Appearance.Options.UseBackColor = true;
            btnCancelarDescuento.Appearance.Options.UseFont = true;
            btnCancelarDescuento.ButtonStyle = BorderStyles.UltraFlat;
            btnCancelarDescuento.Image = (Image)resources.GetObject("btnCancelarDescuento.Image");
            btnCancelarDescuento.ImageLocation = ImageLocation.MiddleCenter;
            btnCancelarDescuento.Location = new Point(463, 11);
            btnCancelarDescuento.Margin = new Padding(3, 4, 3, 4);
            btnCancelarDescuento.Name = "btnCancelarDescuento";
            btnCancelarDescuento.Size = new Size(77, 61);
            btnCancelarDescuento.TabIndex = 126;
            btnCancelarDescuento.Text = "Cancelar";
            btnCancelarDescuento.Click += new EventHandler(btnCancelarDescuento_Click);
            // labelControl15
            labelControl15.Appearance.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelControl15.Appearance.ForeColor = SystemColors.HotTrack;
            labelControl15.Location = new Point(9, 11);
            labelControl15.Margin = new Padding(3, 4, 3, 4);
            labelControl15.Name = "labelControl15";
            labelControl15.Size = new Size(199, 36);
            labelControl15.TabIndex = 125;
            labelControl15.Text = "Aplicar descuento unitario a los\r\nproductos seleccionados.";
            // btnAplicarSeleccion
            btnAplicarSeleccion.Appearance.BackColor = Color.PowderBlue;
            btnAplicarSeleccion.Appearance.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAplicarSeleccion.Appearance.Options.UseBackColor = true;
            btnAplicarSeleccion.Appearance.Options.UseFont = true;
            btnAplicarSeleccion.ButtonStyle = BorderStyles.UltraFlat;
            btnAplicarSeleccion.Image = (Image)resources.GetObject("btnAplicarSeleccion.Image");
            btnAplicarSeleccion.ImageLocation = ImageLocation.MiddleCenter;
            btnAplicarSeleccion.Location = new Point(546, 11);
            btnAplicarSeleccion.Margin = new Padding(3, 4, 3, 4);
            btnAplicarSeleccion.Name = "btnAplicarSeleccion";
            btnAplicarSeleccion.Size = new Size(77, 61);
            btnAplicarSeleccion.TabIndex = 104;
            btnAplicarSeleccion.Text = "Aplicar";
            btnAplicarSeleccion.Click += new EventHandler(btnAplicarSeleccion_Click);
            // chkbtnseleccionartodos
            chkbtnseleccionartodos.Appearance.BackColor = Color.PowderBlue;
            chkbtnseleccionartodos.Appearance.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkbtnseleccionartodos.Appearance.Options.UseBackColor = true;
            chkbtnseleccionartodos.Appearance.Options.UseFont = true;
            chkbtnseleccionartodos.ButtonStyle = BorderStyles.UltraFlat;
            chkbtnseleccionartodos.Image = (Image)resources.GetObject("chkbtnseleccionartodos.Image");
            chkbtnseleccionartodos.ImageLocation = ImageLocation.MiddleCenter;
            chkbtnseleccionartodos.Location = new Point(629, 11);
            chkbtnseleccionartodos.Margin = new Padding(3, 4, 3, 4);
            chkbtnseleccionartodos.Name = "chkbtnseleccionartodos";
            chkbtnseleccionartodos.Size = new Size(126, 61);
            chkbtnseleccionartodos.TabIndex = 68;
            chkbtnseleccionartodos.Text = "Seleccionar todos";
            chkbtnseleccionartodos.CheckedChanged += new EventHandler(chkbtnseleccionartodos_CheckedChanged);
            // grdDescuento
            grdDescuento.Dock = DockStyle.Fill;
            grdDescuento.EmbeddedNavigator.Margin = new Padding(3, 4, 3, 4);
            grdDescuento.Location = new Point(0, 0);
            grdDescuento.MainView = vwDescuentos;
            grdDescuento.Margin = new Padding(3, 4, 3, 4);
            grdDescuento.MenuManager = ribbon;
            grdDescuento.Name = "grdDescuento";
            grdDescuento.Size = new Size(772, 439);
            grdDescuento.TabIndex = 1;
            grdDescuento.ViewCollection.AddRange(new BaseView[] { vwDescuentos });
            // vwDescuentos
            vwDescuentos.Appearance.Row.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            vwDescuentos.Appearance.Row.Options.UseFont = true;
            vwDescuentos.GridControl = grdDescuento;
            vwDescuentos.Name = "vwDescuentos";
            vwDescuentos.OptionsView.ShowGroupPanel = false;
            vwDescuentos.RowHeight = 35;
            // ribbon
            ribbon.AccessibleRole = AccessibleRole.None;
            ribbon.ApplicationButtonText = null;
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem });
            ribbon.Location = new Point(0, 0);
            ribbon.Margin = new Padding(4);
            ribbon.MaxItemId = 1;
            ribbon.Name = "ribbon";
            ribbon.RibbonStyle = RibbonControlStyle.Office2010;
            ribbon.ShowApplicationButton = DefaultBoolean.False;
            ribbon.ShowCategoryInCaption = false;
            ribbon.ShowExpandCollapseButton = DefaultBoolean.False;
            ribbon.ShowPageHeadersMode = ShowPageHeadersMode.Hide;
            ribbon.Size = new Size(796, 27);
            ribbon.Tag = "80";
            ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            // layoutControlGroup1
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(796, 553);
            layoutControlGroup1.TextVisible = false;
            // layoutControlItem1
            layoutControlItem1.Control = splitContainerControl1;
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(776, 533);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // drarolorAplicarDescuentoUnitario
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(796, 580);
            Controls.Add(layoutControl1);
            Controls.Add(ribbon);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "drarolorAplicarDescuentoUnitario";
            Ribbon = ribbon;
            Tag = "drarolorAplicarDescuentoUnitario";
            Text = "Aplicar descuento unitario a los";
            Load += new EventHandler(drarolorAplicarDescuentoUnitario_Load);
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((ISupportInitialize)grdDescuento).EndInit();
            ((ISupportInitialize)vwDescuentos).EndInit();
            ((ISupportInitialize)ribbon).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
