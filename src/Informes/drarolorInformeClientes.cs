/*
 * Shows a client listing in a local ReportViewer report. When the form loads, CargarReporte gets
 * the connection string through ConfigurarConexion, reads every row of the clientes table into a
 * DataTable, binds that table to the report as DataSet1 and renders Clientes.rdlc from the
 * application folder. Any failure in that sequence is shown in the frmErrores dialog instead of
 * propagating, and the adapter, connection and table are released either way.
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
    public partial class drarolorInformeClientes : Form
    {
        /// <summary>
        /// Path to an alternate configuration file holding the globalConexion connection string; an
        /// empty value means the running application's own configuration is used.
        /// </summary>
        private string bd_Admin = "";

        public drarolorInformeClientes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Points the report at another database through a configuration file path. The path is
        /// only read when the report loads, so it takes effect for the single load that follows.
        /// </summary>
        public drarolorInformeClientes(string bd)
        {
            InitializeComponent();
            this.bd_Admin = bd;
        }

        /// <summary>
        /// Wired to the form's Load event, so the report is built once, when the form is first
        /// shown.
        /// </summary>
        private void drarolorRecetasP_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }

        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                // A non-empty bd_Admin is opened as a standalone exe configuration file and its
                // globalConexion entry is used; otherwise the entry comes from the application's
                // configuration.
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
                // Any failure here, such as an unreadable file or a missing globalConexion entry,
                // is rethrown with the file path in the message and the original exception kept as
                // inner, so the error dialog shows which configuration was used.
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }

        private void CargarReporte()
        {
            SqlConnection con = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dtTable = new DataTable();
            DataTable dt = new DataTable();
            string reportPath = "";
            string ruta = "";
            try
            {
                ConfigurarConexion(con);
                con.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = con;

                // Cleared before adding so the viewer holds exactly one DataSet1 source.
                this.reportViewer1.LocalReport.DataSources.Clear();

                #region datos generales definidos por usuario
                adapter.SelectCommand.CommandText = string.Format(@"select IdCliente    ,Nombres  ,Telefono  ,Direccion ,Celular
                                                                          ,Email
                                                                          ,Estado
                                                                          ,FechaNacimiento
                                                                          ,IdCiudad
                                                                          ,IdDepartamento
                                                                          ,IdTipoTercero
                                                                          ,IdActividadEconomica
                                                                          ,CxC
                                                                          ,Contacto
                                                                          ,ListaPrecio
                                                                          ,Nombre1
                                                                          ,Nombre2
                                                                          ,Apellido1
                                                                          ,Apellido2
                                                                          ,DV
                                                                          ,retefuente
                                                                          ,vendedor
                                                                          ,cupo
                                                                          ,diascredito
                                                                          ,tipo
                                                                          ,autoretenedor
                                                                          ,conductor
                                                                          ,fechainicio
                                                                          ,fechalicencia
                                                                          ,fecharetiro
                                                                          ,tratamientodatos
                                                                          ,usuariositio
                                                                          ,clavesitio
                                                                          ,nombrereporte
                                                                          ,fechacreacion
                                                                          ,grupo
                                                                          ,codigolectura
                                                                          ,numerointerno
                                                                          ,idproveedor from clientes");
                #endregion

                // The connection was opened above, so Fill uses it and leaves it open until the
                // finally block. No filter is applied, so every client row is loaded.
                adapter.Fill(dtTable);
                adapter.SelectCommand.Parameters.Clear();

                // The name DataSet1 must match the dataset name declared inside Clientes.rdlc, or
                // the report cannot find its data.
                ReportDataSource datasource = new ReportDataSource("DataSet1", dtTable);
                this.reportViewer1.LocalReport.DataSources.Add(datasource);


                // The .rdlc file is resolved against the application's base directory, so it has
                // to be deployed beside the executable.
                ruta = AppDomain.CurrentDomain.BaseDirectory;
                reportPath = System.IO.Path.Combine(ruta, @"Clientes.rdlc");
                this.reportViewer1.LocalReport.ReportPath = reportPath;
                this.reportViewer1.LocalReport.EnableExternalImages = true;
                this.reportViewer1.ShowParameterPrompts = true;
                this.reportViewer1.RefreshReport();

            }
            catch (Exception ex)
            {
                // Errors from the query, the report or the wrapped configuration error end here
                // and are shown modally over this form.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs on success and on failure; closing a SqlConnection that never opened is
                // harmless.
                adapter.Dispose();
                con.Close();
                con.Dispose();
                dtTable.Dispose();
            }
        }
    }
}
