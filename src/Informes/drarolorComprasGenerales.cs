/*
 * Shows a purchases report for a date range in a ReportViewer. The data comes from the database
 * named in the application's own configuration, or in a separate configuration file when one is
 * given. On load, and on each click of the view button, CargarReporte first asks ValidarPermisos
 * whether the user may see the start date's month. It then builds the connection through
 * ConfigurarConexion and runs five queries over one open connection and one adapter. Each result
 * table becomes a named data source of ComprasGenerales.rdlc, and the radio choice reaches the
 * report only as the tipoinforme parameter. Errors while loading are shown in frmErrores instead
 * of being passed to the caller.
 */
using SELRAZO.Formularios;
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Data.SqlClient;
using System.IO;
using SELRAZO.ReglasNegocio;
using iTextSharp.text.pdf;
using iTextSharp.text;
using SELRAZO.Properties;
using RawPrint;
using Newtonsoft.Json;
using System.ServiceModel;
using System.Configuration;
using System.Net.Http;
using SELRAZO.Reportes;

namespace SELRAZO.Informes
{
    public partial class drarolorComprasGenerales : Form
    {
        /// <summary>
        /// Path of a configuration file holding the "globalConexion" connection string. An empty
        /// value means the application's own configuration file is used, both for the connection
        /// and for the window title.
        /// </summary>
        private string bd_Admin = "";
        /// <summary>
        /// Report key passed to clsSeguridad.ValidarPermisosReportes to look up this user's
        /// permissions for this report.
        /// </summary>
        private string nombre_reporte="";
        /// <summary>
        /// Set on every CargarReporte run from the radio choice. It is a field, so it keeps its
        /// last value between runs and is what the report receives as its tipoinforme parameter.
        /// </summary>
        private string tipoinforme;

        /// <summary>
        /// Stores the report key and the configuration path before anything queries the database.
        /// The title's company name comes from the chosen configuration file when bd is given, and
        /// from the default source otherwise.
        /// </summary>
        public drarolorComprasGenerales(string pnombre_reporte,string bd)
        {
            // Must run first, because the Load handler and CargarReporte use the editors and
            // viewer it creates.
            InitializeComponent();

            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;

            

            // bd_Admin is tested with IsNullOrEmpty, so a null bd behaves the same as an empty
            // one.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "COMPRAS GENERALES  - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "COMPRAS GENERALES - " + clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// Sets a default range and draws the report at once, so the form never opens empty.
        /// </summary>
        private void drarolorComprasGenerales_Load(object sender, EventArgs e)
        {
            // Read once, so the year and month of the start date come from a single clock reading.
            DateTime fecha = DateTime.Now;
            dtmFechaFin.DateTime = DateTime.Now;
            // The start is midnight on the first day of the current month. The end is the current
            // time. For example, on the 20th at 15:30 the range runs from the 1st at 00:00 to the
            // 20th at 15:30. Because the start falls in the current month, the first load never
            // needs the past-months permission.
            dtmFechaInicio.DateTime = new DateTime(fecha.Year, fecha.Month, 1);
            CargarReporte();
          
        }

        /// <summary>
        /// Decides from the report's start date alone whether the user may run it; the end date is
        /// not checked. A start date in the current calendar month passes without a database call.
        /// Any other month, earlier or later, goes to the permission table. Returns false, after
        /// showing a message, when access is refused or the lookup fails.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            try
            {
                //PUEDE SACAR CUALQUIER INFORME DEL MES ACTUAL
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }
                else { //VALIDAR LOS PERMISOS SI PUEDE VER INFORMES DE MESES ANTEIRORES
                    // Reads the permission row for this report key and the logged-in user. If no
                    // row comes back, Rows[0] throws and the catch block refuses access.
                    dt = clsSeguridad.ValidarPermisosReportes(this.nombre_reporte, drarolorLogin.IdUsuario);
                    // The column value is compared as text. Only "False" refuses access; "True" or
                    // any other text, including an empty value, lets the report run.
                    switch (dt.Rows[0]["vermesesanteriores"].ToString())
                    {
                        case "False":
                            MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        default:
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown modally over this form, and false is returned, so
                // CargarReporte stops before opening any connection.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                // Runs on every path, including the early return for the current month, where dt
                // is still the empty table created above.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Fills in the connection string of a connection that is not yet open, so it must run
        /// before Open.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                // A non-empty bd_Admin is opened as an exe configuration file through
                // ExeConfigurationFileMap. This lets the form read a different company database
                // without changing the application's own configuration. Both branches read the
                // entry named "globalConexion".
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    //Cargo el fichero con la cadena de conexión a la base de datos
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = bd_Admin;
                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                    string cadenaConexion = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = cadenaConexion;
                }
                else
                {
                    sqlconexion.ConnectionString = (ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or a missing "globalConexion" entry, is
                // rethrown with the configuration path in the message and the original exception
                // kept as inner. CargarReporte's catch block then shows it.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}",ex);
            }
        }

        /// <summary>
        /// Loads all four report data sets and the company data on every run, whatever option is
        /// chosen. It then points the viewer at ComprasGenerales.rdlc and sets the report
        /// parameters. The steps share one connection and one SqlCommand whose text and parameters
        /// are replaced between queries. The finally block closes the connection whether the run
        /// succeeds, fails or returns early.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldata = new SqlDataAdapter();
            DataTable datosdetallado = new DataTable();
            DataTable datosporproveedor = new DataTable();
            DataTable datosporproducto = new DataTable();
            DataTable datosporvalor = new DataTable();
            DataTable InformacionEmpresa = new DataTable();
           
            string reportpath;
            string appPath;

            try
            {
                // Returning here still runs the finally block. The connection has not been opened
                // yet, so only the disposals take effect.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();

                // One command object serves all five queries. Each Fill reuses the open
                // connection, and the adapter does not open or close it per query.
                sqldata.SelectCommand = new SqlCommand();
                sqldata.SelectCommand.Connection = sqlconexion;
                // Removes the data sources from the previous run, so a repeat click does not add a
                // second source with the same name.
                reportViewer1.LocalReport.DataSources.Clear();

                //Informe detallado
                sqldata.SelectCommand.CommandText = string.Format(
@"--Detallado 
                                                                    SELECT p.nit, p.razonsocial, en.numero, en.NumFactura, CONVERT(DATE, en.fecha) AS fecha, de.IdReferencia, de.Descripcion, 
                                                                        de.Cantidad, de.Valor AS ValorUND,  de.Descuento, de.IVA, 
                                                                         ROUND((de.Valor / ((de.IVA / 100.0)+1)),2) AS ValorSinIVA, 
                                                                        ((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1)) AS ValorBase, 
                                                                        (((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1)*(de.Descuento/100))) AS ValorDescuento,
                                                                        (((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1))-(((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.00)+1)*(de.Descuento/100.00)))) AS valorbasedesc,
													                                                    ROUND(( de.Cantidad *(de.Valor / (((de.IVA+de.imp_icui) / 100.0)+1))),2) AS subtotal,
                                                                        (((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1))-(((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.00)+1)*(de.Descuento/100.00))))*(de.IVA / 100.00) AS ValorIva,
													                                                    (((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1))-(((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.00)+1)*(de.Descuento/100.00))))*(de.imp_icui / 100.00) ValorICUI,
													                                                     ROUND(DE.ipc*de.cantidad,0) ValorIPC,
													                                                     ROUND(DE.imp_ibua*de.cantidad,0) ValorIBUA,
                                                                        ROUND((de.Cantidad * de.Valor) - ((de.Cantidad * de.Valor) * (de.Descuento / 100.0)) + (DE.ipc*de.cantidad)+ (DE.imp_ibua*de.cantidad),0) AS total ,
                                                                        (SELECT TOP 1 CentroCosto FROM CentroCostos cc WHERE EN.IdCentroCosto=cc.IdCentroCosto) AS ccostos
                                                                        FROM compras1 en 
                                                                        INNER JOIN compras2 de ON en.numero=de.numero
                                                                        INNER JOIN Proveedores p ON p.Nit=en.Nit
                                                                        WHERE --en.numero='CM7128' AND
													                                  en.fecha BETWEEN @inicio AND @fin AND
                                                                        en.anulado=0
                                                                        ORDER BY en.Numero");
                // The query above treats de.Valor as a unit price that already includes IVA and
                // ICUI. For example, with Valor 119, Cantidad 2, IVA 19, imp_icui 0 and Descuento
                // 10: ValorBase = 238 / 1.19 = 200, ValorDescuento = 20, valorbasedesc = 180 and
                // ValorIva = 180 × 0.19 = 34.2. The total is ROUND(238 − 23.8 + ipc×2 +
                // imp_ibua×2, 0), which is 214 when both per-unit taxes are 0. ValorSinIVA removes
                // only IVA and is rounded to 2 decimals. subtotal ignores the discount. BETWEEN
                // includes both ends down to the minute, so the end time chosen in the editor
                // matters; an end at midnight covers its whole day.
                sqldata.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqldata.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                // Turns the radio item values "1" to "4" into "0" to "3" for the report. For
                // example, "Por producto" has value "3" and becomes "2". A value outside these
                // four leaves tipoinforme as it was.
                switch (rgOpcionesInforme.EditValue.ToString())
                {
                    case "1":
                        tipoinforme = "0";
                        break;
                    case "2":
                        tipoinforme = "1";
                        break;
                    case "3":
                        tipoinforme = "2";
                        break;
                    case "4":
                        tipoinforme = "3";
                        break;
                }
                // Added without an @ prefix, after the two date parameters.
                sqldata.SelectCommand.Parameters.AddWithValue("tipoinforme", tipoinforme);

                // Fill runs the query on the connection opened above. Clearing the parameters
                // right after means the next query starts with none of this one's parameters.
                sqldata.Fill(datosdetallado);
                sqldata.SelectCommand.Parameters.Clear();
                // The name "Detallado" must match a dataset name in ComprasGenerales.rdlc, or the
                // report cannot bind to this table. The same holds for the four other names below.
                ReportDataSource reportDataSourceMaestro = new ReportDataSource("Detallado", datosdetallado);
                reportViewer1.LocalReport.DataSources.Add(reportDataSourceMaestro);



                //--PorProveedor
                sqldata.SelectCommand.CommandText = string.Format(
@"--PorProveedor
                                                                    SELECT p.nit, p.razonsocial, en.numero, en.NumFactura, CONVERT(DATE, en.fecha) AS fecha, de.IdReferencia, de.Descripcion, 
                                                                        de.Cantidad,  de.Valor, de.Descuento, de.IVA, 
                                                                           ROUND((de.Valor / ((de.IVA / 100.0)+1)),2) AS ValorSinIVA, 
                                                                        ((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1)) AS ValorBase, 
                                                                        (((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1)*(de.Descuento/100))) AS ValorDescuento,
                                                                        (((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1))-(((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.00)+1)*(de.Descuento/100.00)))) AS valorbasedesc,
													                                                    ROUND(( de.Cantidad *(de.Valor / (((de.IVA+de.imp_icui) / 100.0)+1))),2) AS subtotal,
                                                                        (((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1))-(((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.00)+1)*(de.Descuento/100.00))))*(de.IVA / 100.00) AS ValorIva,
													                                                    (((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.0)+1))-(((de.Valor * de.Cantidad) / (((de.IVA+de.imp_icui) / 100.00)+1)*(de.Descuento/100.00))))*(de.imp_icui / 100.00) ValorICUI,
													                                                     ROUND(DE.ipc*de.cantidad,0) ValorIPC,
													                                                     ROUND(DE.imp_ibua*de.cantidad,0) ValorIBUA,
                                                                        ROUND((de.Cantidad * de.Valor) - ((de.Cantidad * de.Valor) * (de.Descuento / 100.0)) + (DE.ipc*de.cantidad)+ (DE.imp_ibua*de.cantidad),0) AS total, 
                                                                        (select TOP 1 CentroCosto FROM CentroCostos cc WHERE EN.IdCentroCosto=cc.IdCentroCosto) AS ccostos
                                                                        FROM compras1 en 
                                                                        INNER JOIN compras2 de ON en.numero=de.numero
                                                                        INNER JOIN Proveedores p ON p.Nit=en.Nit
                                                                        WHERE --en.numero='CM7128' AND
													                                  en.fecha BETWEEN @inicio AND @fin AND
                                                                        en.anulado=0
                                                                        ORDER BY p.RazonSocial");
                // The date parameters are added again because they were cleared after the previous
                // Fill.
                sqldata.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqldata.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                // Gives the same result as the first switch, because the radio value has not
                // changed during this run.
                switch (rgOpcionesInforme.EditValue.ToString())
                {
                    case "1":
                        tipoinforme = "0";
                        break;
                    case "2":
                        tipoinforme = "1";
                        break;
                    case "3":
                        tipoinforme = "2";
                        break;
                    case "4":
                        tipoinforme = "3";
                        break;
                }

                sqldata.SelectCommand.Parameters.AddWithValue("tipoinforme", tipoinforme);

                // This result has the same column set as the detailed query, except that the unit
                // price keeps the name Valor instead of ValorUND. Rows are sorted by supplier
                // name, not by purchase number.
                sqldata.Fill(datosporproveedor);
                sqldata.SelectCommand.Parameters.Clear();
                ReportDataSource reportDataSourceFC = new ReportDataSource("PorProveedor", datosporproveedor);
                reportViewer1.LocalReport.DataSources.Add(reportDataSourceFC);

                //--PorProducto
                sqldata.SelectCommand.CommandText = string.Format(
@"--PorProducto
                                                                    SELECT de.IdReferencia AS CodProducto, R.referencia , SUM(de.Cantidad) AS CantidadComprada
                                                                        FROM compras1 en 
                                                                        INNER JOIN compras2 de ON en.numero=de.numero
                                                                        INNER JOIN Proveedores p ON p.Nit=en.Nit
                                                                        INNER JOIN Referencias r ON r.idreferencia=de.idreferencia
                                                                        WHERE en.fecha BETWEEN @inicio AND @fin AND
                                                                        en.anulado=0
                                                                        GROUP BY de.IdReferencia, R.referencia");
                // The product summary has one row per IdReferencia and referencia, with the
                // purchased quantities summed over the range. Its INNER JOIN with Referencias
                // leaves out lines whose reference has no row in that table.
                sqldata.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqldata.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                switch (rgOpcionesInforme.EditValue.ToString())
                {
                    case "1":
                        tipoinforme = "0";
                        break;
                    case "2":
                        tipoinforme = "1";
                        break;
                    case "3":
                        tipoinforme = "2";
                        break;
                    case "4":
                        tipoinforme = "3";
                        break;
                }

                sqldata.SelectCommand.Parameters.AddWithValue("tipoinforme", tipoinforme);

                // Filled with the same date bounds as the other queries, so all data sets cover
                // the same period.
                sqldata.Fill(datosporproducto);
                sqldata.SelectCommand.Parameters.Clear();
                ReportDataSource reportDataSourceCom = new ReportDataSource("PorProducto", datosporproducto);
                reportViewer1.LocalReport.DataSources.Add(reportDataSourceCom);

                //--PorValor
                sqldata.SelectCommand.CommandText = string.Format(
@"--PorValor
                                                                        SELECT p.nit, p.razonsocial, en.numero, en.NumFactura, CONVERT(DATE, en.fecha) AS fecha, en.subtotal AS Subtotal, en.totaldescuento AS Descuento, totalipc AS IPC, total_ibua AS IBUA, total_icui AS ICUI, en.totaliva, en.total, (SELECT TOP 1 CentroCosto FROM CentroCostos cc WHERE EN.IdCentroCosto=cc.IdCentroCosto) AS ccostos
                                                                                    FROM compras1 en 
                                                                                    INNER JOIN Proveedores p ON p.Nit=en.Nit
                                                                                    WHERE --en.numero='CM7128' AND
													                                          en.fecha BETWEEN @inicio AND @fin AND en.anulado=0 ");
                // The by-value query reads the stored header totals of compras1 without joining
                // the line table. It returns one row per purchase that is not cancelled, in no set
                // order.
                sqldata.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqldata.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                switch (rgOpcionesInforme.EditValue.ToString())
                {
                    case "1":
                        tipoinforme = "0";
                        break;
                    case "2":
                        tipoinforme = "1";
                        break;
                    case "3":
                        tipoinforme = "2";
                        break;
                    case "4":
                        tipoinforme = "3";
                        break;
                }

                sqldata.SelectCommand.Parameters.AddWithValue("tipoinforme", tipoinforme);

                // Filled like the queries before it; the parameters are cleared right after.
                sqldata.Fill(datosporvalor);
                sqldata.SelectCommand.Parameters.Clear();
                ReportDataSource reportDataSource2 = new ReportDataSource("PorValor", datosporvalor);
                reportViewer1.LocalReport.DataSources.Add(reportDataSource2);



                //---- Pasar datos de la empresa al informe
                sqldata.SelectCommand.CommandText = string.Format(
@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM InformacionEmpresa");
                // This query has no parameters. Clearing afterwards just keeps the command in the
                // same state as after the other queries.
                sqldata.Fill(InformacionEmpresa);
                sqldata.SelectCommand.Parameters.Clear();
                ReportDataSource datosempresa = new ReportDataSource("InformacionEmpresa", InformacionEmpresa);
                reportViewer1.LocalReport.DataSources.Add(datosempresa);


                //---- Creación del reporte para llenar los datos del informe
                appPath = AppDomain.CurrentDomain.BaseDirectory;
                // The report definition is looked up next to the running application, not in the
                // current directory.
                reportpath = Path.Combine(appPath, "ComprasGenerales.rdlc");
                reportViewer1.LocalReport.ReportPath = reportpath; ;
                // Allows the report to load images from outside the report file.
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;
                // These parameters are set after ReportPath because they are checked against the
                // parameters declared in the loaded report. Both dates are sent as text in
                // "yyyy-MM-dd HH:mm" format. The end shown is the editor's value itself, not the
                // value passed through FinDeRango for the queries.
                ReportParameter rptParameter = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(rptParameter);
                rptParameter = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(rptParameter);
                // Sends the value chosen by the switches above; it is the report's only way of
                // knowing which option was picked.
                rptParameter = new ReportParameter("tipoinforme", tipoinforme);
                reportViewer1.LocalReport.SetParameters(rptParameter);
                // Draws the report from the data sources and parameters set above. It must come
                // last, after all sources and parameters are in place.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // The error is shown modally and the viewer is left as it stood. The form stays
                // open, so the user can change the dates and try again.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // The connection is closed only if it was opened. An early return from the
                // permission check, or a failure in ConfigurarConexion, leaves it closed.
                if (sqlconexion.State == System.Data.ConnectionState.Open) sqlconexion.Close();
                sqldata.Dispose();
                sqlconexion.Dispose();
                InformacionEmpresa.Dispose();
                datosdetallado.Dispose();
            }



        }

        /// <summary>
        /// Reloads the report with the current dates and option, running the permission check
        /// again.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Closes the form; Dispose in the designer part then releases the components it holds.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
