/*
 * Shows a recipe report: for each composite product, the ingredients it is made of with their
 * quantities and costs, grouped by product group, along with company header data and a subreport
 * of each ingredient's active components. CargarReporte runs on load, on the Ver reporte button
 * and on Enter in the group box. It calls CargarDatos and CargarInformacionEmpresa, each of which
 * opens its own connection through ConfigurarConexion, and binds their tables as the Recetas and
 * InformacionEmpresa sources of Recetas.rdlc. While the viewer renders, each subreport instance
 * raises SubreportProcessing, which queries one reference's components through CargarSubReporte.
 * The Enviar Correo button exports the loaded report to Excel and mails it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;
using System.Configuration;
using SELRAZO.Clases;

namespace SELRAZO.Informes
{
    public partial class drarolorRecetas : Form
    {
        /// <summary>
        /// Path to an alternate configuration file with the globalConexion connection string; an
        /// empty value uses the application's configuration.
        /// </summary>
        private string bd_Admin = "";

        public drarolorRecetas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the configuration path before Load fires, so every query the form runs, subreport
        /// queries included, goes to the same database.
        /// </summary>
        public drarolorRecetas(string bd)
        {
            InitializeComponent();
            this.bd_Admin = bd;
        }

        private void drarolorRecetasP_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Can run many times per form instance. Each run rebuilds both data sources from fresh
        /// queries that use the current group filter.
        /// </summary>
        private void CargarReporte()
        {
            string reportPath = "";
            string ruta = "";
            try
            {
                // Cleared first so repeated runs don't pile up duplicate Recetas or
                // InformacionEmpresa sources.
                this.reportViewer1.LocalReport.DataSources.Clear();

                #region datos generales definidos por usuario
                // The names Recetas and InformacionEmpresa must match the dataset names in
                // Recetas.rdlc. txtGrupo is read at this moment, so the filter in effect is
                // whatever is typed when the report is refreshed.
                ReportDataSource datasource = new ReportDataSource("Recetas", CargarDatos());
                this.reportViewer1.LocalReport.DataSources.Add(datasource);


                ReportDataSource datasource1 = new ReportDataSource("InformacionEmpresa", CargarInformacionEmpresa());
                this.reportViewer1.LocalReport.DataSources.Add(datasource1);
                #endregion

                
                ruta = AppDomain.CurrentDomain.BaseDirectory;
                reportPath = System.IO.Path.Combine(ruta, @"Recetas.rdlc");
                this.reportViewer1.LocalReport.ReportPath = reportPath;
                // Removing the handler before adding it keeps a single subscription. Without this,
                // each reload would add another subscription, and every subreport would receive
                // its DataSet1 source once per subscription.
                this.reportViewer1.LocalReport.SubreportProcessing -= this.LocalReport_SubreportProcessing1;
                this.reportViewer1.LocalReport.SubreportProcessing += this.LocalReport_SubreportProcessing1;
                this.reportViewer1.ShowParameterPrompts = true;
                this.reportViewer1.RefreshReport();

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }




        /// <summary>
        /// Called by the viewer once per subreport instance. Takes the first value of the
        /// idreferencia parameter that the main report passes to the subreport and supplies the
        /// matching component rows as DataSet1.
        /// </summary>
        void LocalReport_SubreportProcessing1(object sender, SubreportProcessingEventArgs e)
        {
            ReportDataSource datasource = new ReportDataSource("DataSet1", CargarSubReporte(e.Parameters["idreferencia"].Values[0].ToString()));
            e.DataSources.Add(datasource);
        }

        private void ReportViewer1_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            ReportDataSource datasource = new ReportDataSource();
            ReportParameterInfoCollection param = e.Report.GetParameters();
            string idreferencia = param[0].Values[0].ToString();
            datasource.Name = "DataSet1";
            datasource.Value = CargarSubReporte(idreferencia);

            LocalReport localReport = (LocalReport)e.Report;
            localReport.DataSources.Add(datasource);
        }

        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                // With a configuration path set, the connection string is read from that file's
                // globalConexion entry; otherwise it is read from the application's configuration.
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    //Asignación manual de la bd del inventario
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin };
                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    string cadenaConexion = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = cadenaConexion;
                }
                else
                {
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The error is wrapped with the configuration path so the error dialog shows which
                // file was used; the original exception stays as inner.
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }

        /// <summary>
        /// Returns the InformacionEmpresa rows, logo included, for the report heading. On failure
        /// it shows the error dialog and returns null.
        /// </summary>
        private DataTable CargarInformacionEmpresa()
        {
            SqlConnection con = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dtTable = new DataTable();
            try
            {
                ConfigurarConexion(con);
                con.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = con;

                #region obtener info 
                //Informacion del cliente
                adapter.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");


                #endregion

               
                adapter.Fill(dtTable);
                adapter.SelectCommand.Parameters.Clear();
                // The table is returned from inside the try, so the finally block still runs
                // before the caller receives it.
                return dtTable;


            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return null;

            }
            finally
            {
                adapter.Dispose();
                con.Close();
                con.Dispose();
                dtTable.Dispose();

            }
        }



        /// <summary>
        /// Builds the main recipe table: one row per product-ingredient pair in
        /// referenciascompuestos, joined to the product (r), the ingredient (r2) and the product's
        /// group. If anything fails, it shows the error dialog and returns null.
        /// </summary>
        private DataTable CargarDatos()
        {
            SqlConnection con = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dtTable = new DataTable();
            try
            {
                ConfigurarConexion(con);
                con.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = con;

                // Non-empty group text switches to the filtered query. The box upper-cases its
                // input and accepts up to 50 characters.
                if (txtGrupo.Text != "")
                {
                    // Costo is the ingredient's cost from Referencias, or 0 when none is found,
                    // and CostoTotal multiplies it by the absolute quantity: a quantity of -2 with
                    // cost 1500 gives 3000. ReqProduccion reads REQUIERE PRODUCCION when the
                    // product has ManejaInventario = 0. The left join sets TieneArticulos to the
                    // ingredient id when it has components and to an empty string otherwise, and
                    // it yields one row per matching component.
                    adapter.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                            g.idgrupo + ' - ' + g.Grupo AS Grupo, 
                                                                            rc.IdCompuesto AS IdReferencia, 
                                                                            r.Referencia AS Producto, 
                                                                            rc.IdReferencia AS IdReceta, 
                                                                            r2.Referencia AS Receta, 
                                                                            rc.Cantidad, r2.IdUnidad, 
                                                                                case WHEN r.ManejaInventario=0 then 'REQUIERE PRODUCCION' ELSE 'NO REQUIERE PRODUCCION' END ReqProduccion,
                                                                            ISNULL((SELECT TOP 1 Costo from Referencias rr WHERE  rr.IdReferencia=rc.idreferencia),0) AS Costo,
                                                                Abs(rc.Cantidad) * ISNULL((SELECT TOP 1 Costo from Referencias rr WHERE  rr.IdReferencia=rc.idreferencia),0)  AS CostoTotal, ISNULL(comp.idreferencia,'') TieneArticulos
 

                                                                            from referenciascompuestos rc
                                                                            inner join Referencias r on rc.idcompuesto=r.IdReferencia
                                                                            inner join referencias r2 on r2.IdReferencia=rc.IdReferencia
                                                                            inner join grupos g on g.idgrupo=r.IdGrupo
															left join referenciascomponentes comp on comp.idreferencia=rc.idreferencia
                                                                            WHERE g.idgrupo=ISNULL(@grupo,g.idgrupo)
                                                                            order by g.Grupo, r.Referencia");
                    // The group text is sent as a parameter rather than concatenated into the SQL.
                    // Because the value is never null here, ISNULL(@grupo, g.idgrupo) reduces to
                    // an exact match on idgrupo.
                    adapter.SelectCommand.Parameters.AddWithValue("grupo", txtGrupo.Text);
                    adapter.Fill(dtTable);
                    adapter.SelectCommand.Parameters.Clear();
                }
                else
                {
                    // Same columns and joins with no WHERE clause, so every group is listed.
                    adapter.SelectCommand.CommandText = string.Format(@"select  g.idgrupo + ' - ' + g.Grupo AS Grupo, rc.IdCompuesto AS IdReferencia, r.Referencia AS Producto, rc.IdReferencia AS IdReceta, r2.Referencia AS Receta, rc.Cantidad, r2.IdUnidad, case WHEN r.ManejaInventario=0 then 'REQUIERE PRODUCCION' ELSE 'NO REQUIERE PRODUCCION' END ReqProduccion,
                                                                            ISNULL((SELECT TOP 1 Costo from Referencias rr WHERE  rr.IdReferencia=rc.idreferencia),0) AS Costo,


                                                                            Abs(rc.Cantidad) * ISNULL((SELECT TOP 1 Costo from Referencias rr WHERE  rr.IdReferencia=rc.idreferencia),0)  AS CostoTotal, ISNULL(comp.idreferencia,'') TieneArticulos


                                                                            from referenciascompuestos rc
                                                                            inner join Referencias r on rc.idcompuesto=r.IdReferencia
                                                                            inner join referencias r2 on r2.IdReferencia=rc.IdReferencia
                                                                            inner join grupos g on g.idgrupo=r.IdGrupo
                                                                            left join referenciascomponentes comp on comp.idreferencia=rc.idreferencia

                                                                            order by g.Grupo, r.Referencia");
                    adapter.Fill(dtTable);
                    adapter.SelectCommand.Parameters.Clear();
                }

                return dtTable;

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return null;

            }
            finally
            {
                adapter.Dispose();
                con.Close();
                con.Dispose();
                dtTable.Dispose();
            }
        }


        /// <summary>
        /// Returns the active (estado = 1) components of one reference, with obligatorio shown as
        /// SI or NO. The subreport handler uses it to fill each subreport.
        /// </summary>
        private DataTable CargarSubReporte(string idreferencia)
        {
            SqlConnection con = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dtTable = new DataTable();
            try
            {
                ConfigurarConexion(con);
                con.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = con;

                adapter.SelectCommand.CommandText = string.Format(@"select idreferencia,idcomponente, componente, cantidad, case WHEN obligatorio=0 then 'NO' else 'SI' end obligatorio, valor from referenciascomponentes WHERE idreferencia in (select idreferencia from Referencias WHERE idreferencia=@idreferencia) and estado=1");
                // The reference id arrives as text from the report parameter and is bound as a
                // parameter of the query.
                adapter.SelectCommand.Parameters.AddWithValue("idreferencia", idreferencia);

                adapter.Fill(dtTable);
                adapter.SelectCommand.Parameters.Clear();
                return dtTable;

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return null;

            }
            finally
            {
                adapter.Dispose();
                con.Close();
                con.Dispose();
                dtTable.Dispose();
            }
        }

        /// <summary>
        /// KeyData includes modifier keys, so only a plain Enter reloads the report; Shift+Enter or
        /// Ctrl+Enter do not.
        /// </summary>
        private void txtGrupo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
                CargarReporte();
        }

        /// <summary>
        /// Exports whatever the viewer currently holds, so the mailed data is what the last
        /// CargarReporte produced under its group filter.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No stops before anything is rendered or written.
                if (MessageBox.Show("¿Está seguro de enviar el correo", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                string settingsPath = System.AppDomain.CurrentDomain.BaseDirectory;
                // The file name is RECETAS_, the current day as yyyy-MM-dd, an underscore and six
                // characters of a new GUID taken from its second character, so exports from the
                // same day get different names.
                string nombre = "RECETAS_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                Microsoft.Reporting.WinForms.Warning[] warnings;
                string[] streamids;
                string mimeType, encoding, extension;

                // Renders the local report to the Excel format with default device settings,
                // giving the byte content written to the .xls file.
                byte[] bytes = this.reportViewer1.LocalReport.Render("Excel", null, out mimeType,
        out encoding, out extension, out streamids, out warnings);

                //Crear fichero en treamno temporal para poder enviar por correo
                var pathxls = System.IO.Path.Combine(settingsPath + "temp\\", nombre + ".xls");


                // FileMode.Create overwrites an existing file of the same name. The temp folder
                // under the application directory must already exist, since nothing here creates
                // it.
                using (var fs = new System.IO.FileStream(pathxls, System.IO.FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                // The subject carries the date and a 12-hour time (hh). The Boolean result only
                // decides which message box appears; exceptions go to the catch below.
                if (ReglasNegocio.General.EnviarCorreoInventario("RECETAS " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "RECETAS", settingsPath + @"temp\\" + nombre + ".xls"))

                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Rendering, file-writing and mailing errors are all shown here in the modal error
                // dialog.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }
    }
}
