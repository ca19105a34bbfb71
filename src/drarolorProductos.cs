/*
 * Shows a product list, optionally filtered by a family id typed into txtGrupo, in one of two
 * ways: as an RDLC report in the embedded viewer, or as a fixed-width text strip sent straight to
 * a printer. Both paths get their connection string from ConfigurarConexion, which reads either
 * the config file path given to the constructor or the application's own config. CargarReporte
 * runs when the form loads, when the report button is clicked and when Enter is pressed in the
 * filter box. btnTirilla_Click runs similar queries and builds the text line by line, at a width
 * taken from a per-printer value held between 39 and 48 characters. Both paths catch their own
 * exceptions and show them in frmErrores instead of rethrowing them.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using Microsoft.Reporting.WinForms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using SELRAZO.ReglasNegocio;
using SELRAZO.Formularios;

namespace SELRAZO
{
    /// <summary>
    /// Besides its controls, the form keeps only the config path and the last filter text; each
    /// query opens and closes its own connection.
    /// </summary>
    public class drarolorProductos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private SimpleButton btnConsultar;
        private LabelControl labelControl1;
        public TextEdit txtGrupo;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Path of a configuration file that ConfigurarConexion maps and reads; when it is empty,
        /// the application's own config supplies both the connection string and the window title.
        /// </summary>
        private string bd_Admin = "";
        /// <summary>
        /// Filter text copied from txtGrupo at the start of each query and overwritten on every
        /// run; empty means no family filter.
        /// </summary>
        private string varGrupo = "";
        private SimpleButton btnTirilla;
        private SplitContainer splitContainer1;
        private ReportViewer reportViewer1;

        #region "Metodos"
        //constructor
        public drarolorProductos()
        {
            InitializeComponent();
            this.Text = "PRODUCTOS - " + SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercial();

        }

        /// <summary>
        /// The title's company name comes from the same source as the connection, so the window
        /// names the company whose database is being read.
        /// </summary>
        public drarolorProductos(string bd)
        {
            InitializeComponent();
            this.bd_Admin = bd;
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "PRODUCTOS - " + SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "PRODUCTOS - " + SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercial();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top panel of the split container holds the filter box and both buttons, and the
        /// bottom panel holds the report viewer filling it; the Load, Click and KeyDown handlers
        /// are wired here by name.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorProductos));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnTirilla = new DevExpress.XtraEditors.SimpleButton();
            this.txtGrupo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnConsultar = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGrupo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ribbon.ApplicationButtonText = null;
            // 
            // 
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.Size = new System.Drawing.Size(634, 27);
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnTirilla
            // 
            this.btnTirilla.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnTirilla.Image = ((System.Drawing.Image)(resources.GetObject("btnTirilla.Image")));
            this.btnTirilla.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnTirilla.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnTirilla.Location = new System.Drawing.Point(512, 4);
            this.btnTirilla.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnTirilla.Name = "btnTirilla";
            this.btnTirilla.Size = new System.Drawing.Size(100, 33);
            this.btnTirilla.TabIndex = 119;
            this.btnTirilla.Text = "Tirilla";
            this.btnTirilla.Click += new System.EventHandler(this.btnTirilla_Click);
            // 
            // txtGrupo
            // 
            this.txtGrupo.EnterMoveNextControl = true;
            this.txtGrupo.Location = new System.Drawing.Point(48, 11);
            this.txtGrupo.Name = "txtGrupo";
            this.txtGrupo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtGrupo.Properties.Appearance.Options.UseFont = true;
            this.txtGrupo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtGrupo.Properties.MaxLength = 50;
            this.txtGrupo.Size = new System.Drawing.Size(171, 20);
            this.txtGrupo.TabIndex = 118;
            this.txtGrupo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNit_KeyDown);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelControl1.Location = new System.Drawing.Point(4, 11);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(39, 17);
            this.labelControl1.TabIndex = 71;
            this.labelControl1.Text = "Familia";
            // 
            // btnConsultar
            // 
            this.btnConsultar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnConsultar.Image = ((System.Drawing.Image)(resources.GetObject("btnConsultar.Image")));
            this.btnConsultar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnConsultar.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnConsultar.Location = new System.Drawing.Point(396, 4);
            this.btnConsultar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(101, 33);
            this.btnConsultar.TabIndex = 70;
            this.btnConsultar.Text = "Ver reporte";
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnTirilla);
            this.splitContainer1.Panel1.Controls.Add(this.txtGrupo);
            this.splitContainer1.Panel1.Controls.Add(this.btnConsultar);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.reportViewer1);
            this.splitContainer1.Size = new System.Drawing.Size(634, 507);
            this.splitContainer1.SplitterDistance = 47;
            this.splitContainer1.TabIndex = 70;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(634, 456);
            this.reportViewer1.TabIndex = 3;
            // 
            // drarolorProductos
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 534);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorProductos";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Productos";
            this.Load += new System.EventHandler(this.drarolorProductos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGrupo.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Fills in the connection string only; the caller opens the connection.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Crear un objeto para abrir un archivo de configuración específico
                    ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
                    // The mapping points the configuration system at the bd_Admin file, so the
                    // "globalConexion" entry is read from there.
                    configMap.ExeConfigFilename = bd_Admin;

                    // Abrir la configuración del archivo especificado
                    System.Configuration.Configuration configFile = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

                    // Obtener la cadena de conexión desde el archivo de configuración específico
                    string connectionString = configFile.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;

                    // Configurar la conexión usando la cadena de conexión del archivo específico
                    sqlconexion.ConnectionString = connectionString;
                }
                else
                {
                    // Configurar la conexión usando la cadena de conexión por defecto
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing "globalConexion" entry (the indexer returns null
                // and the property access throws), is rethrown with the path and the original
                // message, keeping the original as the inner exception; both callers catch it and
                // show frmErrores.
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }

        /// <summary>
        /// Clears and refills the viewer's data sources, points it at Productos.rdlc and renders
        /// it; it is called on load, on the report button and on Enter in the filter box.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqladap = new SqlDataAdapter();
            DataTable sqldtbl = new DataTable();
            DataTable dtbl = new DataTable();
            string ReportPath = "";
            string ReportFolder = "";

            try
            {
                // Configurar la conexión dinámicamente
                ConfigurarConexion(sqlconexion);
                // The connection is opened here, so both Fill calls reuse it and the finally block
                // closes it.
                sqlconexion.Open();

                sqladap.SelectCommand = new SqlCommand();
                sqladap.SelectCommand.Connection = sqlconexion;

                //quitamos lo prestablecido
                reportViewer1.LocalReport.DataSources.Clear();

                // The viewer's data sources were cleared just above so that repeated calls do not
                // pile up duplicates. COALESCE(@grupo, g.idgrupo) makes a NULL parameter match
                // every group, so an empty box lists all products. Rows are ordered by group and
                // then by product id, and porc_impuesto is iva plus impoconsumo.
                sqladap.SelectCommand.CommandText = string.Format(@"SELECT  idreferencia, 
                                                                    referencia, 
                                                                    CAST(r.idgrupo AS VARCHAR) + ' - ' + UPPER(g.grupo) as Familia, 
                                                                    precioventa1, 
                                                                    (iva + impoconsumo) as porc_impuesto
                                                            FROM Referencias r 
                                                            INNER JOIN Grupos g ON r.idgrupo = g.idgrupo
                                                            WHERE g.idgrupo = COALESCE(@grupo, g.idgrupo)
                                                            ORDER BY g.idgrupo, r.IdReferencia");

                varGrupo = txtGrupo.Text;
                SqlParameter p_grupo =
                    sqladap.SelectCommand.Parameters.Add("@grupo", SqlDbType.VarChar, 10);

                // For example, "5" filters on group 5, while an empty box sends DBNull and returns
                // every group.
                p_grupo.Value = (!string.IsNullOrEmpty(varGrupo)) ? varGrupo : (object)DBNull.Value;

                sqladap.Fill(sqldtbl);
                // The parameter is removed so that the next command text, which has no @grupo,
                // runs on the same adapter.
                sqladap.SelectCommand.Parameters.Clear();

                //llenamos datos del reporte
                ReportDataSource datasource = new ReportDataSource("Productos", sqldtbl);
                // The name given to a ReportDataSource must match a dataset name in the RDLC file;
                // "InformacionEmpresa" below follows the same rule.
                reportViewer1.LocalReport.DataSources.Add(datasource);

                //consultamos los datos de la empresa
                sqladap.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                sqladap.Fill(dtbl);
                sqladap.SelectCommand.Parameters.Clear();

                //informacion de la empresa
                ReportDataSource datasource2 = new ReportDataSource("InformacionEmpresa", dtbl);
                reportViewer1.LocalReport.DataSources.Add(datasource2);

                ReportFolder = AppDomain.CurrentDomain.BaseDirectory;
                // The report file is resolved against the executable's folder, not the working
                // directory.
                ReportPath = Path.Combine(ReportFolder, "Productos.rdlc");
                reportViewer1.LocalReport.ReportPath = ReportPath;
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;
                // When no filter is set, the report parameter receives null rather than an empty
                // string.
                ReportParameter parametro = new ReportParameter("grupo", (varGrupo == "") ? null : txtGrupo.Text);
                reportViewer1.LocalReport.SetParameters(parametro);
                // Renders the report using the data sources and the parameter set above.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // The error dialog is modal and owned by this form, and it is disposed once it
                // closes.
                SELRAZO.Formularios.frmErrores frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs on success and on failure alike, releasing the adapter and the connection.
                sqladap.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                sqldtbl.Dispose();
            }
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// Opening the form renders the report at once with whatever txtGrupo holds, which is
        /// normally empty, so every product is listed.
        /// </summary>
        private void drarolorProductos_Load(object sender, EventArgs e)
        {
            //Cargar Datos
            CargarReporte();
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        private void txtNit_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Enter matches; Shift+Enter, for
            // example, does nothing.
            if (e.KeyData == Keys.Enter)
                CargarReporte();
        }

        /// <summary>
        /// Builds the product strip as plain text in a MemoEdit: a header, the company data,
        /// products grouped by family, and a contact footer. It then prints that text with
        /// PC.PCPrint; nothing is printed if any query or conversion throws.
        /// </summary>
        private void btnTirilla_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqladap = new SqlDataAdapter();
            DataTable sqldtbl = new DataTable();
            DataTable dtblin = new DataTable();
            DataTable sqldtbltelefono = new DataTable();
            PC.PCPrint Imprimir = new PC.PCPrint();
            
            try
            {
                // Configurar la conexión dinámicamente
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();

                sqladap.SelectCommand = new SqlCommand();
                sqladap.SelectCommand.Connection = sqlconexion;

                sqladap.SelectCommand.CommandText = string.Format(@"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa
                                                                FROM InformacionEmpresa");
                // Reads the company data first; only row 0 is used below.
                sqladap.Fill(dtblin);
                sqladap.SelectCommand.Parameters.Clear();

                // Unlike the report query, this one aliases the columns to Codigo and
                // Nombre_producto for the loops below, uses ISNULL and has no tax column.
                sqladap.SelectCommand.CommandText = string.Format(@"SELECT idreferencia as Codigo, 
                                                               referencia as Nombre_producto, 
                                                               CAST(r.idgrupo AS VARCHAR) + ' - ' + UPPER(g.grupo) as Familia, 
                                                               precioventa1 
                                                        FROM Referencias r 
                                                        INNER JOIN Grupos g ON r.idgrupo = g.idgrupo
                                                        WHERE g.idgrupo = ISNULL(@grupo, g.idgrupo)
                                                        ORDER BY g.idgrupo, r.IdReferencia");

                varGrupo = txtGrupo.Text;
                // The parameter is typed Int, so the filter text goes through Convert.ToInt32;
                // text such as "ABC" throws FormatException, which the catch below shows before
                // anything is printed.
                SqlParameter p_grupo = new SqlParameter("@grupo", SqlDbType.Int);
                if (string.IsNullOrEmpty(varGrupo))
                {
                    p_grupo.Value = DBNull.Value;
                }
                else
                {
                    p_grupo.Value = Convert.ToInt32(varGrupo);
                }
                sqladap.SelectCommand.Parameters.Add(p_grupo);

                sqladap.Fill(sqldtbl);
                sqladap.SelectCommand.Parameters.Clear();


                #region "Imprimir tirilla"

                // The printer is chosen in this order: the viewer's printer name, then the printer
                // stored for the logged-in user; if both are empty, the printer name is left as
                // Imprimir already had it.
                if (reportViewer1.PrinterSettings.PrinterName != "") //Si reportViewer tiene impresora, imprimir con esa 
                    Imprimir.PrinterSettings.PrinterName = reportViewer1.PrinterSettings.PrinterName;
                else
                {
                    //si reportViewer no tiene impresora, buscar en repositorio de impresoras
                    string impresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                    if (impresora != "")
                    {
                        Imprimir.PrinterSettings.PrinterName = impresora;
                    }
                }
                

                MemoEdit memoEdit = new MemoEdit();
                string descripcion = "";
                int Margen = 39;

                // The starting value of 39 is replaced by the value stored for the chosen printer,
                // which sets the line width in characters.
                Margen = clsImpresoras.margeimpresora(Imprimir.PrinterSettings.PrinterName);
                // Holds the width between 39 and 48; for example, 60 becomes 48 and 32 becomes 39.
                if (Margen > 48)
                    Margen = 48;

                if (Margen < 39)
                    Margen = 39;


                #region "encabezado"

                memoEdit.Text += ("===".PadRight(Margen, '=')) + Environment.NewLine;
                descripcion = "======PRODUCTOS FAMILIAS======";
                // Centres text within Margen. With Margen 39 and this 30-character title,
                // (39+30)/2 = 34, so right-aligning in 34 columns adds 4 leading spaces, and
                // left-aligning in 39 adds 5 trailing spaces.
                memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                memoEdit.Text += ("===".PadRight(Margen, '=')) + Environment.NewLine;
                memoEdit.Text += (Convert.ToChar(29) + Environment.NewLine);  //Cortar Papel con el comando GS 

                // Each company line is written only if InformacionEmpresa returned a row; the
                // telephone and mobile lines are also skipped when their values are empty.
                if (dtblin.Rows.Count > 0)
                {
                    descripcion = dtblin.Rows[0]["NombreComercial"].ToString();
                    memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                }

                if (dtblin.Rows.Count > 0)
                {
                    descripcion = "NIT: " + dtblin.Rows[0]["Nit"].ToString();
                    memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                }

                if (dtblin.Rows.Count > 0)
                {
                    descripcion = dtblin.Rows[0]["RazonSocial"].ToString();
                    memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                }

                if (dtblin.Rows.Count > 0)
                {
                    descripcion = dtblin.Rows[0]["Direccion"].ToString();
                    memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                }

                if (dtblin.Rows.Count > 0)
                {
                    if (dtblin.Rows[0]["Telefono"].ToString() != "")
                    {
                        descripcion = "TELEFONO: " + dtblin.Rows[0]["Telefono"].ToString();
                        memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                    }
                }

                if (dtblin.Rows.Count > 0)
                {
                    if (dtblin.Rows[0]["Celular"].ToString() != "")
                    {
                        descripcion = "CELULAR: " + dtblin.Rows[0]["Celular"].ToString();
                        memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                    }
                }

                memoEdit.Text += ("===".PadRight(Margen, '=')) + Environment.NewLine;
                memoEdit.Text += (Convert.ToChar(29) + Environment.NewLine);  //Cortar Papel con el comando GS

                #endregion

                #region "producto por categoria"
               

                if (sqldtbl.Rows.Count > 0)
                {
                    //agrupar los productos por familia
                    DataTable dtagruparcategoria = sqldtbl.AsEnumerable().GroupBy(r => r.Field<string>("Familia")).Select(g => g.First()).CopyToDataTable();

                    DataTable dtantigua = new DataTable();
                    for (int fila = 0; fila < dtagruparcategoria.Rows.Count; fila++)
                    {
                        memoEdit.Text += "---------->" + dtagruparcategoria.Rows[fila]["Familia"].ToString() + System.Environment.NewLine;
                        // Selects the rows of the current family; the Clone fallback gives an
                        // empty table with the same columns.
                        var rows = sqldtbl.AsEnumerable().Where(w => w.Field<string>("Familia") == dtagruparcategoria.Rows[fila]["Familia"].ToString());
                        dtantigua = rows.Count() > 0 ? rows.CopyToDataTable() : sqldtbl.Clone();




                        for (int x = 0; x < dtantigua.Rows.Count; x++)
                        {
                            // The name column is 33-(48-Margen) wide and names up to one less than
                            // that print whole; with Margen 39 the column is 24 wide, so names of
                            // up to 23 characters fit, and with Margen 48 it is 33 wide, so names
                            // of up to 32 fit. Each line is the code padded to 7, a space, the
                            // padded name, then "$" and the price formatted as currency with no
                            // decimals.
                            if (dtantigua.Rows[x]["Nombre_producto"].ToString().Length <= 32 - (48 - Margen))
                            {
                                memoEdit.Text += dtantigua.Rows[x]["Codigo"].ToString().PadRight(7) + " " + dtantigua.Rows[x]["Nombre_producto"].ToString().PadRight(33 - (48 - Margen)) + "$" + decimal.Parse(dtantigua.Rows[x]["precioventa1"].ToString()).ToString("c0") + Environment.NewLine;
                            }
                            else
                            {
                                // Longer names are always cut to 23 characters; because the
                                // threshold is at least 23, any name that reaches this branch has
                                // at least 24 characters, so Substring stays in range.
                                memoEdit.Text += dtantigua.Rows[x]["Codigo"].ToString().PadRight(7) + " " + dtantigua.Rows[x]["Nombre_producto"].ToString().Substring(0, 23).PadRight(33 - (48 - Margen)) + "$" + decimal.Parse(dtantigua.Rows[x]["precioventa1"].ToString()).ToString("c0") + Environment.NewLine;
                            }
                        }

                        memoEdit.Text += ("___".PadRight(Margen, '_')) + Environment.NewLine;
                        memoEdit.Text += (Convert.ToChar(29) + Environment.NewLine);  //Cortar Papel con el comando GS
                    }

                    // Closing rule after the last family; the two grouping tables are then
                    // disposed.
                    memoEdit.Text += ("===".PadRight(Margen, '=')) + Environment.NewLine;
                    dtagruparcategoria.Dispose();
                    dtantigua.Dispose();
                }


                #endregion



                #region "Contactanos"
                descripcion = "SOFTWARE DISTRIBUIDO POR";
                memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                descripcion = "DISTRIBUIDORA EJEMPLO LTDA";
                memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;

                // The contact phone comes from the 'telefonopartner' row of Configuracion; a
                // missing row or an empty value falls back to the fixed number below.
                sqladap.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='telefonopartner'  ");
                sqladap.Fill(sqldtbltelefono);
                sqladap.SelectCommand.Parameters.Clear();
                if (sqldtbltelefono.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(sqldtbltelefono.Rows[0]["Valor"].ToString()))
                    {
                        descripcion = sqldtbltelefono.Rows[0]["Valor"].ToString();
                        memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                    }
                    else
                    {
                        descripcion = "3001234567";
                        memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                    }
                }
                else
                {
                    descripcion = "3001234567";
                    memoEdit.Text += string.Format("{0,-" + Margen + "}", (string.Format("{0," + ((Margen + descripcion.Length) / 2).ToString() + "}", descripcion))) + Environment.NewLine;
                }

                // Dashed rule that ends the text sent to the printer.
                memoEdit.Text += ("-----".PadRight(Margen, '-')) + Environment.NewLine;
                #endregion


                //Establecer Fuente
                Imprimir.PrinterFont = new System.Drawing.Font("Consolas", 9);
                // The monospaced Consolas font set just above keeps the padded columns aligned on
                // paper.
                Imprimir.TextToPrint = memoEdit.Text;
                Imprimir.OriginAtMargins = false;
                // Page margins are in hundredths of an inch, so each side gets one hundredth;
                // OriginAtMargins false draws relative to the printable area instead of the
                // margins.
                Imprimir.DefaultPageSettings.Margins.Left = 1;
                Imprimir.DefaultPageSettings.Margins.Right = 1;
                Imprimir.DefaultPageSettings.Margins.Top = 1;
                Imprimir.DefaultPageSettings.Margins.Bottom = 1;
                // Reached only if every query and conversion succeeded; Imprimir and memoEdit are
                // disposed only on this path.
                Imprimir.Print();
                Imprimir.Dispose();
                memoEdit.Dispose();

                #endregion
            }
            catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // The finally block releases the adapter, the connection and the three tables,
                // whether or not printing happened.
                sqladap.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                sqldtbl.Dispose();
                dtblin.Dispose();
                sqldtbltelefono.Dispose();
            }
        }
        #endregion


    }
}
