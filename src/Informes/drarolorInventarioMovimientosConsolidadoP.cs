/*
 * Shows a consolidated inventory movement report for a chosen date range. Purchases, warehouse
 * entries, warehouse exits and sales invoices are pulled into one table and rendered with a local
 * ReportViewer report. On load and on each "Ver reporte" click, CargarReporte first asks
 * ValidarPermisos whether the start date may be viewed, then builds a connection through
 * ConfigurarConexion, runs the movement query and a company-info query, and binds both to the
 * .rdlc. "Filtrar" takes the same permission and connection path but hands its result table to a
 * separate drarolorFiltrar window instead of the viewer. The two fields set in the constructor
 * decide which configuration supplies the connection string and which report name the permission
 * lookup uses.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.Properties;
using SELRAZO.ReglasNegocio;
using SELRAZO.Formularios;
using Microsoft.Reporting.WinForms;
using System.Configuration;

namespace SELRAZO.Informes
{
    public partial class drarolorInventarioMovimientosConsolidadoP : Form
    {
        /// <summary>
        /// When non-empty, this is the file path of an external .config whose "globalConexion"
        /// entry replaces the application's own connection string; it is also used to pick the
        /// company name in the title. Empty means use the application's configuration.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report key passed to clsSeguridad.ValidarPermisosReportes together with the logged-in
        /// user id to look up whether earlier months may be viewed.
        /// </summary>
        string nombre_reporte = "";

        /// <summary>
        /// Both arguments are stored before anything else reads them, because Load and the buttons
        /// rely on them. The title suffix comes from clsEmpresas, looked up by the config path when
        /// one is given and from the default source otherwise.
        /// </summary>
        public drarolorInventarioMovimientosConsolidadoP(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
            // The empty check mirrors the one in ConfigurarConexion, so the title and the data
            // come from the same configuration.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "INVENTARIO MOVIMIENTO CONSOLIDADO - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "INVENTARIO MOVIMIENTO CONSOLIDADO - " + clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// Builds the report immediately so the window opens with data instead of an empty viewer.
        /// </summary>
        private void drarolorInventarioMovimientosConsolidadoP_Load(object sender, EventArgs e)
        {
            // The default range runs from midnight today up to the current moment. Because the
            // start falls in the current month, ValidarPermisos lets the first load through
            // without a database lookup.
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Today;
            CargarReporte();
        }

        /// <summary>
        /// Returns true when the report may be shown for a range starting at fechadocumento. Any
        /// start in the current calendar month passes at once. Otherwise the user's
        /// "vermesesanteriores" flag decides. Only the start date is checked, so a range ending in
        /// the current month but starting earlier still needs the flag.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            var datossql = new DataTable();
            try
            {
                // Both year and month are compared so that the same month of a previous year is
                // not mistaken for the current one. For example, a start date of today's month but
                // one year back fails here and goes on to the permission query.
                if ((fechadocumento.Year == DateTime.Now.Year) && ( fechadocumento.Month == DateTime.Now.Month))
                {
                    return true;
                }

                // Only the first returned row is read. If the lookup returns no rows, Rows[0]
                // throws, the catch below shows the error form, and the method returns false, so
                // the report is blocked.
                datossql = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                // ToString turns a database NULL (DBNull) into an empty string, which is why "" is
                // grouped with "False" below and also denies access.
                switch (datossql.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":case "":
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                       
                    // Any other text, such as "True", grants access to earlier months.
                    default:
                        return true;
                      
                }
            }
            catch (Exception ex)
            {
                // Errors are reported in frmErrores shown modally over this form and then treated
                // as a denial, so callers simply stop.
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
                return false;
            }
            finally
            {
                datossql.Dispose();

            }
        }

        /// <summary>
        /// Fills in the ConnectionString of the given, not yet opened connection, and must run
        /// before Open. With bd_Admin set, the external file is opened as a mapped exe
        /// configuration and its "globalConexion" entry is used. Otherwise the same-named entry of
        /// the running application's configuration is used.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Montar archivo de coniguración externo del proyecto
                    ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
                    // The path is used as given, so a relative path resolves against the process's
                    // current directory.
                    configFile.ExeConfigFilename = bd_Admin;

                    // Obtener la configuración externo del proyecto
                    System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

                    // Obtener la cadena de conexión del archivo de configuración
                    string connectionString = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;

                    // Asignar la cadena de conexión al objeto SqlConnection
                    sqlconexion.ConnectionString = connectionString;
                }
                else
                {
                    // If no "globalConexion" entry exists the indexer yields null and the property
                    // access throws, which the catch below wraps.
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The rethrown exception keeps the original as InnerException and adds the config
                // path to the message, so the error form shows which file failed.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Loads data into the viewer and refreshes it. The permission check comes first; a denial
        /// returns early, and the finally block still releases the adapter and connection. All SQL
        /// runs on one connection and one SqlCommand that is reused for the two queries.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adaptador = new SqlDataAdapter();
            DataTable datossql = new DataTable();
            DataTable dtConsultaRapida = new DataTable();
            string dbfilename = "";
            string basepath = "";
            try
            {
                // Validation uses the start date because that is the earliest month the report
                // would expose.
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                ConfigurarConexion(conexion);
                conexion.Open();

                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = conexion;

                // Clearing first is needed because this method runs again on every "Ver reporte"
                // click. Without it, a second "DataSet1" source would be added alongside the
                // first.
                reportViewer1.LocalReport.DataSources.Clear();

                // Four movement sources are stacked with UNION ALL, each tagged in Tipo and summed
                // per product, then sorted by name. Voided documents are skipped, and invoices
                // also need espera=0 and referencia tipo=0. Exits and invoices expand composite
                // products through ReferenciasCompuestos. A line of 2 units of a composite whose
                // component quantity is 3 counts as 6 of that component, while a non-composite
                // line has no match, so ISNULL falls back to the line quantity.
                adaptador.SelectCommand.CommandText = string.Format(@"select * from 
                                                                        (SELECT  f2.IdReferencia as Codigo, f2.Descripcion as Nombre_Producto, SUM(ISNULL(f2.Cantidad,0)) as Cantidad, 'COMPRAS PROVEEDOR' Tipo
                                                                        FROM  compras1 AS f1 
                                                                        INNER JOIN compras2 AS f2 ON f1.Numero=f2.Numero                                                                                           
                                                                        WHERE  f1.Anulado =0 and (f1.fecha between @inicio and @fin)
                                                                        group by  f2.IdReferencia, f2.Descripcion 
                                                                        --order by  f2.Descripcion  asc
                                                                        union all
                                                                        Select  de.idreferencia  as Codigo, de.descripcion  as Nombre_Producto, sum(ISNULL(de.cantidad,0)) as Cantidad, 'ENTRADAS BODEGA' Tipo
                                                                        from entradas1 en inner join entradas2 de on en.numero=de.numero
                                                                        where en.anulado=0 and ( fecha between @inicio and @fin)
                                                                        group by  de.IdReferencia, de.Descripcion 
                                                                            --order by  de.Descripcion  asc
                                                                            union ALL
                                                                        select ISNULL(r2.idreferencia,de.idreferencia) as Codigo, ISNULL(r2.referencia,r.referencia) as Nombre_Producto, 
                                                                        sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as Cantidad, 'SALIDAS BODEGA' Tipo
                                                                        from Salidas1 en 
                                                                        inner join Salidas2 de on en.numero=de.numero 
                                                                        inner join Referencias r on r.IdReferencia=de.IdReferencia
                                                                        left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
                                                                        left join Referencias r2 on rc.idreferencia=r2.idreferencia
                                                                        where en.anulado=0 and (fecha between @inicio and @fin)
                                                                        group by ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia)
                                                                        --order by  de.Descripcion  asc
                                                                        union all 
                                                                        select ISNULL(r2.idreferencia,de.idreferencia) as Codigo, ISNULL(r2.referencia,r.referencia) as Nombre_Producto, 
                                                                        sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as Cantidad, 'FACTURAS VENTAS' Tipo
                                                                        from Facturas1 en 
                                                                        inner join Facturas2 de on en.numero=de.numero 
                                                                        inner join Referencias r on r.IdReferencia=de.IdReferencia
                                                                        left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
                                                                        left join Referencias r2 on rc.idreferencia=r2.idreferencia
                                                                        where en.anulado=0 and en.espera=0 and r.tipo=0 and (en.fecha between @inicio and @fin)
                                                                        group by ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia)
                                                                        --order by  ISNULL(r2.referencia,r.referencia) asc
                                                                        ) as Dev
                                                                        order by Nombre_Producto");
                // Parameters keep the dates typed as DateTime instead of formatted into the SQL
                // text. The end value is passed through Utilidades.DateUtils.FinDeRango before
                // being used as the upper bound of BETWEEN.
                adaptador.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                adaptador.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                adaptador.Fill(datossql);
                // Clearing the parameters lets the same command run the next, parameterless query
                // without stale @inicio/@fin values attached.
                adaptador.SelectCommand.Parameters.Clear();

                // The names "DataSet1" and "InformacionEmpresa" must match the dataset names
                // defined inside the .rdlc, or the report cannot bind them.
                ReportDataSource rptDatos = new ReportDataSource("DataSet1", datossql);
                reportViewer1.LocalReport.DataSources.Add(rptDatos);

                // Company details for the report header are read from InformacionEmpresa; every
                // row returned is passed to the report.
                adaptador.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                adaptador.Fill(dtConsultaRapida);
                adaptador.SelectCommand.Parameters.Clear();

                ReportDataSource rptInfoEmpresa = new ReportDataSource("InformacionEmpresa", dtConsultaRapida);
                reportViewer1.LocalReport.DataSources.Add(rptInfoEmpresa);

                basepath = AppDomain.CurrentDomain.BaseDirectory;
                // The .rdlc is loaded from the application's base directory at run time, so the
                // file has to be deployed next to the executable under exactly this name.
                dbfilename = Path.Combine(basepath, @"InventarioMovimientoConsolido.rdlc");
                reportViewer1.LocalReport.ReportPath = dbfilename;
                // External images are enabled so that images referenced from outside the report
                // file can be rendered.
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // These report parameters are display text only. The "fin" text is the end date as
                // entered, not the value produced by FinDeRango that the query actually used.
                Microsoft.Reporting.WinForms.ReportParameter pd = new Microsoft.Reporting.WinForms.ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(pd);

                Microsoft.Reporting.WinForms.ReportParameter pdd = new Microsoft.Reporting.WinForms.ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(pdd);
                // Refresh is called last so the viewer renders only after both data sources, the
                // path and the parameters are set.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Any failure, from the connection, the query or the report definition, is shown
                // in the error form and leaves the viewer as it was.
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
            finally
            {
                adaptador.Dispose();
                conexion.Close();
                conexion.Dispose();
                datossql.Dispose();
            }
        }

        /// <summary>
        /// Re-runs the whole load with the current dates, including the permission check.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Same permission check, connection and date parameters as CargarReporte, but the result
        /// table goes to a drarolorFiltrar window instead of the viewer. No company-info query is
        /// run here.
        /// </summary>
        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adaptador = new SqlDataAdapter();
            DataTable datossql = new DataTable();
            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                ConfigurarConexion(conexion);

                conexion.Open();

                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = conexion;

                // This query is not the one used by the report. Exits are summed per line without
                // composite expansion, so the totals here
                // can differ from the report for the same range. Changes to one query do not carry
                // over to the other.
                adaptador.SelectCommand.CommandText = string.Format(@"select * from 
                                                                        (SELECT  f2.IdReferencia as Codigo, f2.Descripcion as Nombre_Producto, SUM(ISNULL(f2.Cantidad,0)) as Cantidad, 'COMPRAS PROVEEDOR' Tipo
                                                                        FROM  compras1 AS f1 
                                                                        INNER JOIN compras2 AS f2 ON f1.Numero=f2.Numero                                                                                           
                                                                        WHERE  f1.Anulado =0 and (f1.fecha between @inicio and @fin)
                                                                        group by  f2.IdReferencia, f2.Descripcion 
                                                                        --order by  f2.Descripcion  asc
                                                                        union all
                                                                        Select  de.idreferencia  as Codigo, de.descripcion  as Nombre_Producto, sum(ISNULL(de.cantidad,0)) as Cantidad, 'ENTRADAS BODEGA' Tipo
                                                                        from entradas1 en inner join entradas2 de on en.numero=de.numero
                                                                        where en.anulado=0 and ( fecha between @inicio and @fin)
                                                                        group by  de.IdReferencia, de.Descripcion 
                                                                            --order by  de.Descripcion  asc
                                                                            union ALL
                                                                        Select  de.idreferencia  as Codigo, de.descripcion  as Nombre_Producto, sum(de.cantidad) as Cantidad, 'SALIDAS BODEGA' Tipo
                                                                        from Salidas1 en inner join Salidas2 de on en.numero=de.numero
                                                                        where en.anulado=0 and (fecha between @inicio and @fin)
                                                                        group by  de.IdReferencia, de.Descripcion 
                                                                        --order by  de.Descripcion  asc
                                                                        union all 
                                                                        select ISNULL(r2.idreferencia,de.idreferencia) as Codigo, ISNULL(r2.referencia,r.referencia) as Nombre_Producto, 
                                                                        sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as Cantidad, 'FACTURAS VENTAS' Tipo
                                                                        from Facturas1 en 
                                                                        inner join Facturas2 de on en.numero=de.numero 
                                                                        inner join Referencias r on r.IdReferencia=de.IdReferencia
                                                                        left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
                                                                        left join Referencias r2 on rc.idreferencia=r2.idreferencia
                                                                        where en.anulado=0 and en.espera=0 and r.tipo=0 and (en.fecha between @inicio and @fin)
                                                                        group by ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia)
                                                                        --order by  ISNULL(r2.referencia,r.referencia) asc
                                                                        ) as Dev
                                                                        order by Nombre_Producto");
                // The bounds are built exactly as in CargarReporte, so both paths cover the same
                // date range for the same inputs.
                adaptador.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                adaptador.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                adaptador.Fill(datossql);
                adaptador.SelectCommand.Parameters.Clear();

                // The window is opened non-modally with Show, so this method goes on to its
                // finally block while that window stays open.
                drarolorFiltrar otablareporte = new drarolorFiltrar(datossql);
                otablareporte.StartPosition = FormStartPosition.CenterScreen;
                otablareporte.BringToFront();
                otablareporte.Show();
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
            finally
            {
                adaptador.Dispose();
                conexion.Close();
                conexion.Dispose();
                datossql.Dispose();
            }
        }

        /// <summary>
        /// Closes the form; the components container is released through the form's Dispose.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
