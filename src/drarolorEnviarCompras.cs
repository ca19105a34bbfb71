/*
 * Lists one day's purchase headers that are neither voided nor yet transmitted, and sends each one
 * to a remote web service, marking it transmitted once the service accepts it. The form's load and
 * the Consultar button both go through ConsultarDocumentos, which queries Compras1 for the date in
 * the picker and binds the result to the grid. The send button reads that bound table back. For
 * each row it fetches the detail lines, referenced items and supplier as three separate tables,
 * passes them with the header values to GuardarCompras, and on an "OK" reply calls
 * ActualizarDocumento. Progress and errors go to the memo box, and the grid is queried again at
 * the end so that sent documents drop out of the list.
 */
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using DevExpress.XtraGrid;
using Spire.Pdf;
using SELRAZO.WSImportar;
using System.Data.SqlClient;
using SELRAZO.Formularios;
using System.Collections.Generic;
using System.Resources;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;
namespace SELRAZO
{
    public class drarolorEnviarCompras : Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Holds the DataTable bound by ConsultarDocumentos; the send loop reads its rows back from
        /// DataSource, so the grid is both the display and the work list.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraEditors.SimpleButton btnImportarFacturas;
        /// <summary>
        /// Shared log for progress and errors: the send loop writes status here, and the
        /// Seleccionar and Actualizar helpers put exception messages here instead of showing a
        /// dialog.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit mmMnesaje;
        private DevExpress.XtraEditors.SimpleButton btnActualizar;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.DateEdit dtmfecha;
        private IContainer components = null;

        public drarolorEnviarCompras()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the picker to today, loads that day's documents, then adjusts the grid columns
        /// created by that binding.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // Set before the first query so the initial list shows today's documents rather
                // than whatever the empty picker yields.
                dtmfecha.DateTime = DateTime.Now;
                ConsultarDocumentos();
                
                // These lookups rely on the column names of the select in ConsultarDocumentos;
                // renaming a column in the query must be mirrored here, and any exception from
                // this block is shown in the error dialog.
                vwDetalle.Columns["Numero"].Width = 80;
                vwDetalle.Columns["Fecha"].Width = 120;
                vwDetalle.Columns["IdBodega"].Width = 70;
                vwDetalle.Columns["NumFactura"].Width = 70;

                //Ocultar columnas
                vwDetalle.Columns["Observaciones"].Visible = false;
                // Hidden columns are still in the bound table, because the send loop reads tax,
                // discount and total values from them even though the user does not see them.
                vwDetalle.Columns["Vencimiento"].Visible = false;
                vwDetalle.Columns["idimpuesto"].Visible = false;
                vwDetalle.Columns["descuento"].Visible = false;
                vwDetalle.Columns["reteiva"].Visible = false;
                vwDetalle.Columns["reteica"].Visible = false;
                vwDetalle.Columns["totaliva"].Visible = false;
                vwDetalle.Columns["subtotal"].Visible = false;
                vwDetalle.Columns["totaldescuento"].Visible = false;
                vwDetalle.Columns["porcretefuente"].Visible = false;
                vwDetalle.Columns["retefuente"].Visible = false;
                vwDetalle.Columns["tipoempresa"].Visible = false;
                vwDetalle.Columns["tipoproveedor"].Visible = false;
                vwDetalle.Columns["calculareteiva"].Visible = false;
                vwDetalle.Columns["calculareteica"].Visible = false;
                vwDetalle.Columns["valorindustriacomercio"].Visible = false;
                vwDetalle.Columns["IdBodega"].Visible = false;
                vwDetalle.Columns["total"].Visible = false;
                vwDetalle.Columns["totalipc"].Visible = false;

                // Shows only the calendar day, matching the day-level comparison in the query.
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex); err.BringToFront(); err.ShowDialog(this); err.Dispose();
            }
        }
        /// <summary>
        /// Opens its own connection, fills a fresh table with the selected day's pending headers,
        /// binds it to the grid and returns it; on any exception it shows the error dialog and
        /// returns null without rebinding.
        /// </summary>
        private DataTable ConsultarDocumentos()
        {
            SqlConnection cone = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                cone.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cone.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cone;
               
                // CONVERT(date, ...) on both sides drops the time, so a picker value at any hour
                // matches every row of that calendar day. ISNULL(transmitido,0)=0 treats NULL as
                // not yet sent, and totalipc NULL becomes 0 so that the later decimal.Parse of
                // that column gets a number.
                da.SelectCommand.CommandText = string.Format(@"select en.Numero, en.Fecha as Fecha, en.IdBodega, en.Nit, en.NumFactura, en.Vencimiento, en.idimpuesto, en.descuento, en.reteiva, en.reteica, en.totaliva, en.subtotal, en.totaldescuento, en.total, en.porcretefuente, en.retefuente, en.tipoempresa, en.tipoproveedor, en.calculareteiva, en.calculareteica,  en.Observaciones, en.valorindustriacomercio, ISNULL(en.totalipc,0) as totalipc
                                                                    from Compras1 en  
                                                                    where en.anulado=0 and CONVERT(date, en.fecha)=CONVERT(date, @fecha)
                                                                    and ISNULL(transmitido,0)=0  order by en.Numero");
                // The date travels as a parameter rather than inside the SQL text.
                da.SelectCommand.Parameters.AddWithValue("fecha", dtmfecha.DateTime);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();
                // Binding here is what the send button depends on, since it reads
                // grdDetalle.DataSource rather than querying again.
                grdDetalle.DataSource = dt;
                return dt;
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex); err.BringToFront(); err.ShowDialog(this); err.Dispose();
                return null;
            }
            finally
            {
                da.Dispose();
                cone.Close();
                cone.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Returns every Compras2 line for one document number; on failure it writes the message to
        /// the memo and returns null.
        /// </summary>
        private DataTable SeleccionarDetalle(string pnumero)
        {
            SqlConnection cone = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                cone.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cone.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cone;
                da.SelectCommand.CommandText = string.Format(@"select *
                                                                    from Compras2 
                                                                    where  Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                da.Dispose();
                cone.Close();
                cone.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Returns the Referencias row for each detail line of the document. Because of the inner
        /// join there is one row per line, so an item used on two lines appears twice, and lines
        /// whose IdReferencia has no match are left out.
        /// </summary>
        private DataTable SeleccionarReferencias(string pnumero)
        {
            SqlConnection cone = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                cone.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cone.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cone;
                da.SelectCommand.CommandText = string.Format(@"select r.*
                                                                    from Compras2 de   
                                                                    inner join Referencias r on de.IdReferencia=r.IdReferencia
                                                                    where  de.Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                da.Dispose();
                cone.Close();
                cone.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Returns the Proveedores rows whose Nit matches the header's Nit; the inner join yields
        /// an empty table when no supplier has that Nit.
        /// </summary>
        private DataTable SeleccionarProveedor(string pnumero)
        {
            SqlConnection cone = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                cone.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cone.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cone;
                da.SelectCommand.CommandText = string.Format(@"select p.*
                                                                    from Compras1 en   
                                                                    inner join Proveedores p on en.Nit=p.Nit  
                                                                    where  en.Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                da.Dispose();
                cone.Close();
                cone.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Sets Transmitido to true for one document, which is what keeps it out of the
        /// ISNULL(transmitido,0)=0 filter in later queries. Returns "OK" on success, or null with
        /// the exception message in the memo.
        /// </summary>
        private string ActualizarDocumento(string pnumero)
        {
            SqlConnection cone = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            try
            {
                cone.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cone.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cone;
                da.SelectCommand.CommandText = string.Format(@"update Compras1 
                                                                     set Transmitido=@transmitido
                                                                    where numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                da.SelectCommand.Parameters.AddWithValue("transmitido", true);
                // The update is run directly with ExecuteNonQuery; the adapter only serves as a
                // holder for the command.
                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();
                return "OK";
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                da.Dispose();
                cone.Close();
                cone.Dispose();
            }
        }
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
    {
            
        }
        /// <summary>
        /// Sends every row of the grid's table to the web service one at a time, on the UI thread,
        /// and marks each accepted document as transmitted.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {           
            DataTable dt = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable dtreferencias = new DataTable();
            DataTable dtproveedor = new DataTable();
            string mensaje = "";
            try
            {
                // Without the service URL setting the method stops here; the return still runs the
                // finally block, so the grid is refreshed anyway.
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["urlwsexportar"]) == true)
                {
                    MessageBox.Show(string.Format("Falta configurar la url del web service para exportar la información, comuníquese con el area de sistemas para mas información"),
                                         this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }                
                string wsurl = ConfigurationManager.AppSettings["urlwsexportar"];
                // One service client is created and reused for every document in the loop.
                WSImportar.SELRAZO ws = new WSImportar.SELRAZO();
                ws.Url = wsurl;

                dt = (DataTable)grdDetalle.DataSource;
                dt.DefaultView.Sort = "Numero asc";
                               
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // Each document replaces the memo text instead of appending to it, so only the
                    // current document's progress stays visible.
                    mmMnesaje.Text = "Importando documento: " + dt.Rows[i]["Numero"].ToString() + Environment.NewLine;
                    mmMnesaje.Text = mmMnesaje.Text + (i + 1) + " de  " + dt.Rows.Count.ToString() + Environment.NewLine;
                    // Refresh forces a repaint because the loop blocks the UI thread and the memo
                    // would otherwise not update until the end.
                    mmMnesaje.Refresh();
                    dtdetalle = SeleccionarDetalle(dt.Rows[i]["Numero"].ToString());
                    // A DataTable passed to an XML web service must have a TableName to be
                    // serialized; these names also identify the three tables to the receiving
                    // side.
                    dtdetalle.TableName = "Detalle";

                    dtreferencias = SeleccionarReferencias(dt.Rows[i]["Numero"].ToString());
                    dtreferencias.TableName = "Referencias";

                    dtproveedor = SeleccionarProveedor(dt.Rows[i]["Numero"].ToString());
                    dtproveedor.TableName = "Proveedor";

                    mmMnesaje.Text = "Consuminedo ws  " + Environment.NewLine;

                    // Header values are converted from their string form: a NULL in any
                    // Parse-converted column becomes an empty string, makes Parse throw, and sends
                    // control to the catch, which ends the whole loop. Bit columns give "True" or
                    // "False", which bool.Parse accepts. drarolorLogin.IdUsuario identifies the
                    // sending user.
                    mensaje = ws.GuardarCompras("", DateTime.Parse(dt.Rows[i]["Fecha"].ToString()), dt.Rows[i]["Observaciones"].ToString(),
                                dt.Rows[i]["IdBodega"].ToString(), dt.Rows[i]["numfactura"].ToString(),
                                dt.Rows[i]["nit"].ToString(),
                                DateTime.Parse(dt.Rows[i]["vencimiento"].ToString()), dtdetalle, "",
                                dt.Rows[i]["idimpuesto"].ToString(),
                                decimal.Parse(dt.Rows[i]["descuento"].ToString()), decimal.Parse(dt.Rows[i]["reteiva"].ToString()),
                                decimal.Parse(dt.Rows[i]["reteica"].ToString()), decimal.Parse(dt.Rows[i]["porcretefuente"].ToString()),
                                decimal.Parse(dt.Rows[i]["retefuente"].ToString()), decimal.Parse(dt.Rows[i]["totaliva"].ToString()),
                                decimal.Parse(dt.Rows[i]["total"].ToString()), dt.Rows[i]["tipoempresa"].ToString(),
                                dt.Rows[i]["tipoproveedor"].ToString(), bool.Parse(dt.Rows[i]["calculareteiva"].ToString()), bool.Parse(dt.Rows[i]["calculareteica"].ToString()),
                                decimal.Parse(dt.Rows[i]["subtotal"].ToString()), decimal.Parse(dt.Rows[i]["totaldescuento"].ToString()), decimal.Parse(dt.Rows[i]["valorindustriacomercio"].ToString()),
                                drarolorLogin.IdUsuario, dtreferencias, dtproveedor, decimal.Parse(dt.Rows[i]["totalipc"].ToString()));
                    // Only the exact reply "OK" counts as accepted; any other reply leaves the
                    // document untransmitted, so it is listed again on the next query, and the
                    // loop moves on to the next row.
                    if (mensaje == "OK")
                    {
                        mmMnesaje.Text = mmMnesaje.Text + "Actualizando documento: " + dt.Rows[i]["Numero"].ToString() + Environment.NewLine;
                        mmMnesaje.Refresh();
                        // The service has already saved the document at this point; if this update
                        // fails, the document stays listed and a later run sends it again.
                        mensaje = ActualizarDocumento(dt.Rows[i]["Numero"].ToString());
                        if (mensaje == "OK")
                        {
                            mmMnesaje.Text = mmMnesaje.Text + "Documento enviado: " + dt.Rows[i]["Numero"].ToString() + Environment.NewLine;
                            mmMnesaje.Refresh();
                        }
                        else
                        {
                            // Replaces the memo with the update's error; ActualizarDocumento
                            // returns null on failure, so the text after "Error: " is empty and
                            // the exception message it wrote to the memo is overwritten.
                            mmMnesaje.Text = "Error: " + mensaje + Environment.NewLine; mmMnesaje.Refresh();
                        }
                    }
                    else
                    {
                        // Shows the service's own reply text as the error for this document.
                        mmMnesaje.Text = "Error: " + mensaje + Environment.NewLine; mmMnesaje.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                // Combines the last service reply with the exception so the memo shows how far the
                // document had got.
                mmMnesaje.Text = mensaje + " - " + ex.Message.ToString();
            }
            finally
            {
                // Disposes the table taken from the grid, then ConsultarDocumentos binds a new
                // one, so the list reflects which documents were marked transmitted.
                if (dt != null) dt.Dispose();
                ConsultarDocumentos();
            }
        }
     
        /// <summary>
        /// Runs the query again for the date currently in the picker.
        /// </summary>
        private void btnActualizar_Click(object sender, EventArgs e)
        {
            ConsultarDocumentos();
        }
        /// <summary>
        /// Standard form disposal: releases the designer's component container, then the base form.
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
        /// Designer layout: the grid fills the left panel of the split container, while the date
        /// picker, the Consultar and Enviar compras buttons and the log memo sit in the right
        /// panel. The buttons are wired to btnActualizar_Click and btnImportar_Click, and Load to
        /// Form1_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorEnviarCompras));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dtmfecha = new DevExpress.XtraEditors.DateEdit();
            this.btnActualizar = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarFacturas = new DevExpress.XtraEditors.SimpleButton();
            this.mmMnesaje = new DevExpress.XtraEditors.MemoEdit();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmMnesaje.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(813, 520);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grdDetalle);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.labelControl2);
            this.splitContainer1.Panel2.Controls.Add(this.dtmfecha);
            this.splitContainer1.Panel2.Controls.Add(this.btnActualizar);
            this.splitContainer1.Panel2.Controls.Add(this.btnImportarFacturas);
            this.splitContainer1.Panel2.Controls.Add(this.mmMnesaje);
            this.splitContainer1.Size = new System.Drawing.Size(813, 520);
            this.splitContainer1.SplitterDistance = 509;
            this.splitContainer1.TabIndex = 6;
            // 
            // grdDetalle
            // 
            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalle.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdDetalle.Location = new System.Drawing.Point(0, 0);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.Margin = new System.Windows.Forms.Padding(4);
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(509, 520);
            this.grdDetalle.TabIndex = 3;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            // 
            // vwDetalle
            // 
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsBehavior.ReadOnly = true;
            this.vwDetalle.OptionsView.RowAutoHeight = true;
            this.vwDetalle.OptionsView.ShowAutoFilterRow = true;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(36, 16);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(34, 16);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "Fecha";
            // 
            // dtmfecha
            // 
            this.dtmfecha.EditValue = null;
            this.dtmfecha.Location = new System.Drawing.Point(78, 13);
            this.dtmfecha.Margin = new System.Windows.Forms.Padding(4);
            this.dtmfecha.Name = "dtmfecha";
            this.dtmfecha.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmfecha.Properties.Appearance.Options.UseFont = true;
            this.dtmfecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfecha.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfecha.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtmfecha.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmfecha.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtmfecha.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmfecha.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtmfecha.Size = new System.Drawing.Size(110, 22);
            this.dtmfecha.TabIndex = 25;
            // 
            // btnActualizar
            // 
            this.btnActualizar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnActualizar.Image = ((System.Drawing.Image)(resources.GetObject("btnActualizar.Image")));
            this.btnActualizar.Location = new System.Drawing.Point(36, 48);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(119, 40);
            this.btnActualizar.TabIndex = 24;
            this.btnActualizar.Text = "Consultar";
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // btnImportarFacturas
            // 
            this.btnImportarFacturas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarFacturas.Image = ((System.Drawing.Image)(resources.GetObject("btnImportarFacturas.Image")));
            this.btnImportarFacturas.Location = new System.Drawing.Point(161, 48);
            this.btnImportarFacturas.Name = "btnImportarFacturas";
            this.btnImportarFacturas.Size = new System.Drawing.Size(119, 40);
            this.btnImportarFacturas.TabIndex = 23;
            this.btnImportarFacturas.Text = "Enviar \rcompras";
            this.btnImportarFacturas.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // mmMnesaje
            // 
            this.mmMnesaje.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mmMnesaje.Location = new System.Drawing.Point(0, 94);
            this.mmMnesaje.Name = "mmMnesaje";
            this.mmMnesaje.Size = new System.Drawing.Size(300, 426);
            this.mmMnesaje.TabIndex = 0;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(921, 595);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(47, 13);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Informes";
            // 
            // drarolorEnviarCompras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 520);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorEnviarCompras";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enviar compras";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmMnesaje.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
