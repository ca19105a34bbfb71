/*
 * Builds a Windows Forms screen that reports, day by day within a chosen date-time range, how much
 * was collected with each payment method and how much of that was tip. CargarReporte runs on load
 * and on "Ver reporte". It checks the user's right to see past months, gets a connection string
 * from ConfigurarConexion, fills the "DataSet1" and "InformacionEmpresa" data sources and renders
 * VentasXDiaFormasPago.rdlc in the viewer. btnGrafica_Click runs a near-identical query and hands
 * the table to a chart form, and btnEnviarCorreo_Click exports the viewer's report to an Excel
 * file and mails it. bd_Admin is set once in the constructor and decides both the company name in
 * the title and the config file the connection string comes from.
 */
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using Microsoft.Reporting.WinForms;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasXDiasFormasPagos : Form
    {
        /// <summary>
        /// Path of another .exe config file. When it is empty, the connection string comes from the
        /// application's own config and clsEmpresas.nombrecomercial() supplies the name in the
        /// title.
        /// </summary>
        private string bd_Admin = "";
        /// <summary>
        /// Report key that ValidarPermisos passes to clsSeguridad.ValidarPermisosReportes, together
        /// with the logged-in user's id, to look up this report's permissions.
        /// </summary>
        private string nombre_reporte = "";

        /// <summary>
        /// Either argument may be empty. pnombre_reporte is only used for the permission lookup,
        /// and bd both picks the connection source and picks which clsEmpresas call names the
        /// company.
        /// </summary>
        public drarolorVentasXDiasFormasPagos(string pnombre_reporte, string bd)
        {
            // Must run first, so that the Text assigned below replaces the designer's caption
            // "Ventas medios pagos por días".
            InitializeComponent();

            // Kept in a field because ConfigurarConexion reads it again on every load and on every
            // chart request, not only here.
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;

            // IsNullOrEmpty treats null and "" alike, so both fall back to the default company
            // name.
            if (!String.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS DIA A DIA ESPECIFICADO - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS DIA A DIA ESPECIFICADO - " + clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// The range starts at midnight today and ends at the current moment, seconds included, so
        /// the report built on open covers today until the user changes the range.
        /// </summary>
        private void drarolorVentasPropinasXDias_Load(object sender, EventArgs e)
        {
            // The designer leaves both pickers with a null EditValue, so they must be given values
            // here, before CargarReporte reads their DateTime.
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Today;

            // Loading here builds the report before the form is first shown. Errors raised inside
            // CargarReporte's try block appear through frmErrores instead of reaching the caller.
            CargarReporte();
        }

        /// <summary>
        /// Returns true with no lookup when the date is in the current calendar month and year. For
        /// example, the first day of this month passes at once, while any day of last month, or
        /// this same month a year earlier, needs the vermesesanteriores permission. Callers pass
        /// only the range's start date, and a false result has already shown its own message.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            // Se crea una instancia de 'DataTable':
            DataTable dt = new DataTable();

            // The finally clause disposes dt on every exit, including the early true return, where
            // dt is still the empty table created above.
            try
            {
                // Year and Month are both compared, so the same month number in an earlier year
                // still goes through the permission lookup.
                if (fechadocumento.Year == DateTime.Now.Year  && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }

                // dt is replaced by the table the lookup returns. Only its first row is read
                // below.
                dt = clsSeguridad.ValidarPermisosReportes(this.nombre_reporte, drarolorLogin.IdUsuario);

                // Only the exact text "False" denies access. Any other text, such as "True" or the
                // empty string that DBNull gives, allows it. An empty table makes Rows[0] throw,
                // and the catch turns that into an error dialog and a false result.
                switch (dt.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        // The warning is shown here, so callers only need to return quietly when
                        // the result is false.
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Se muestra el formulario de excepciones:
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                // ShowDialog blocks until the user closes the error form. The form is then
                // disposed and access is refused, so a failed lookup never lets the report load.
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                // Se libera la memoria ocupada por la instancia de 'DataTable':
                dt.Dispose();
            }
        }

        /// <summary>
        /// Sets the connection string on the caller's connection without opening it. The caller
        /// stays responsible for opening, closing and disposing it. With bd_Admin set, that file is
        /// opened as a mapped exe configuration and its "globalConexion" entry is used. Otherwise
        /// the entry of the same name is read from the running application's config.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    // ExeConfigFilename takes the full path of the config file, so bd_Admin must
                    // hold that path, not a database name.
                    map.ExeConfigFilename = bd_Admin;

                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    // A missing "globalConexion" entry makes the indexer return null, and reading
                    // ConnectionString then throws. That exception is wrapped by the catch below.
                    var connection = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;

                    sqlconexion.ConnectionString = connection;
                }
                else
                {
                    // The same entry name as in the mapped file, so both branches expect one
                    // "globalConexion" connection string.
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException. Both callers catch this
                // exception and show it through frmErrores.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Fixed order: permission check, then connection, then clearing the viewer, then the sales
        /// query, the company query, the report path and parameters, and finally the refresh. One
        /// connection, adapter and command serve both queries, and the finally clause releases all
        /// of them whatever path is taken.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldt = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dtEmpresa = new DataTable();
            String reporte = "", rutaejecucion = "";

            try
            {
                // Returns before any connection is opened or the viewer is cleared, so a refused
                // user keeps seeing whatever report was shown before. The finally clause still
                // runs and disposes the unused objects.
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                ConfigurarConexion(sqlconexion);

                // Opened explicitly so both Fill calls share it. SqlDataAdapter.Fill leaves an
                // already open connection open instead of opening and closing its own.
                sqlconexion.Open();
                sqldt.SelectCommand = new SqlCommand();
                sqldt.SelectCommand.Connection = sqlconexion;
                // Without this, every "Ver reporte" click would add another "DataSet1" and
                // "InformacionEmpresa" entry to the collection that the earlier runs left behind.
                reportViewer1.LocalReport.DataSources.Clear();

                // The tip on each invoice is split over its payments in id order. Take a tip of 10
                // paid with cash 6 (lower id), then card 20. The cash row sums min(10,6)=6, which
                // is within the tip, so cash gets 6 and 4 stays pending. The card row sums
                // 6+10=16, which is above 10, so it gets 0 and nothing is pending. The first UNION
                // ALL branch gives cash 6. The second branch hands the pending 4 to the invoice's
                // payments that use a different method, here card. Each method's tip is then
                // joined to its Ing row by code and day.
                sqldt.SelectCommand.CommandText = string.Format($@"SET LANGUAGE Spanish;

                                                                    Select DATENAME(mm,Ing.Fecha) Mes, right('00'+Cast(DATEPART(dd,Ing.fecha) as varchar),2)+' - '+DATENAME(dw,Ing.Fecha) Dia, Ing.Fecha, Ing.codigo, Ing.DescVentas, Total-ISNULL(ValorPropina,0) TotalVentas, Prop.DescPropinas, ISNULL(Prop.ValorPropina,0) as ValorPropina, Ing.Total
	                                                                from
	                                                                (
	                                                                select mp.codigo, mp.descripcion DescVentas, cast(fp.fecha as date) Fecha, sum(valor-devuelta) Total
	                                                                from FormasPago fp
	                                                                inner join MediosPago mp on mp.codigo=fp.mediopago 
	                                                                where fp.fecha between @inicio and @fin and (fp.anulado='0' or fp.anulado='False') and fp.tipo='F'
	                                                                group by mp.codigo, mp.descripcion, cast(fp.fecha as date)
	                                                                ) Ing
	                                                                left outer join 
	                                                                (
		                                                                Select Propinas.mediopago, Propinas.Fecha, 'PROPINA ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
		                                                                (
			                                                                Select P1.mediopago, P1.Fecha, sum(Propina) ValorPropina from
			                                                                (
				                                                                select fp1.id, fp1.numero, fp1.mediopago, (fp1.valor-fp1.devuelta) as ValorFP, fp1.numerocajaapertura, en.valorpropina, 
				                                                                case when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end)>en.valorpropina then 0 else
				                                                                sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end) end as Propina
				                                                                , sum(fp2.valor-fp2.devuelta) as acumulado,
				                                                                case when 
				                                                                (case when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end)>en.valorpropina then 0 else
				                                                                sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end) end)<>0
				                                                                then
				                                                                en.valorpropina-
				                                                                (case 
				                                                                when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) 
				                                                                then en.valorpropina 
				                                                                else (fp2.valor-fp2.devuelta) 
				                                                                end)>en.valorpropina 
				                                                                then 0 
				                                                                else sum(case 
				                                                                when en.valorpropina<=(fp2.valor-fp2.devuelta) 
				                                                                then en.valorpropina 
				                                                                else (fp2.valor-fp2.devuelta) 
				                                                                end) 
				                                                                end)
				                                                                else 0 end as PropinaPendiente, cast(fp1.fecha as date) Fecha
				                                                                from FormasPago fp1
				                                                                inner join FormasPago fp2 on fp1.id>=fp2.id and fp1.numero=fp2.numero
				                                                                inner join Facturas1 en on fp1.numero=en.numero 
				                                                                where fp1.fecha between @inicio and @fin and (fp1.anulado='0' or fp1.anulado='False')
				                                                                group by fp1.id, fp1.numero, fp1.mediopago, fp1.valor, fp1.devuelta, fp1.numerocajaapertura, en.valorpropina, cast(fp1.fecha as date)
				                                                                ) P1 
			                                                                where P1.Propina<>0
			                                                                group by P1.mediopago, P1.Fecha
			                                                                UNION ALL
			                                                                Select fp3.mediopago, P2.Fecha, sum(PropinaPendiente) ValorPropina from
			                                                                (
				                                                                select fp1.id, fp1.numero, fp1.mediopago, (fp1.valor-fp1.devuelta) as ValorFP, fp1.numerocajaapertura, en.valorpropina, 
				                                                                case when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end)>en.valorpropina then 0 else
				                                                                sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end) end as Propina
				                                                                , sum(fp2.valor-fp2.devuelta) as acumulado,
				                                                                case when 
				                                                                (case when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end)>en.valorpropina then 0 else
				                                                                sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end) end)<>0
				                                                                then
				                                                                en.valorpropina-
				                                                                (case 
				                                                                when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) 
				                                                                then en.valorpropina 
				                                                                else (fp2.valor-fp2.devuelta) 
				                                                                end)>en.valorpropina 
				                                                                then 0 
				                                                                else sum(case 
				                                                                when en.valorpropina<=(fp2.valor-fp2.devuelta) 
				                                                                then en.valorpropina 
				                                                                else (fp2.valor-fp2.devuelta) 
				                                                                end) 
				                                                                end)
				                                                                else 0 end as PropinaPendiente, cast(fp1.fecha as date) Fecha
				                                                                from FormasPago fp1
				                                                                inner join FormasPago fp2 on fp1.id>=fp2.id and fp1.numero=fp2.numero
				                                                                inner join Facturas1 en on fp1.numero=en.numero 
				                                                                where fp1.fecha between @inicio and @fin and (fp1.anulado='0' or fp1.anulado='False')
				                                                                group by fp1.id, fp1.numero, fp1.mediopago, fp1.valor, fp1.devuelta, fp1.numerocajaapertura, en.valorpropina, cast(fp1.fecha as date)
				                                                                ) P2 
			                                                                inner join FormasPago fp3 on P2.numero=fp3.numero
			                                                                where PropinaPendiente<>0 and P2.mediopago<>fp3.mediopago
			                                                                group by fp3.mediopago, P2.Fecha
		                                                                ) Propinas inner join MediosPago mp on mp.codigo=Propinas.mediopago
		                                                                group by Propinas.mediopago, mp.descripcion, Propinas.Fecha
	                                                                ) Prop on Prop.mediopago=Ing.codigo and Prop.Fecha=Ing.Fecha
	                                                                ");

                // Both bounds are sent as DateTime with the minutes the pickers hold, so they
                // match the inclusive BETWEEN in the query; an end at midnight covers its whole day.
                sqldt.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqldt.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                // The batch runs SET LANGUAGE and then the select. The SET statement returns no
                // result set, so the select's rows are what fill dt.
                sqldt.Fill(dt);
                // Empties the parameter collection because the same SelectCommand is reused for
                // the company query below.
                sqldt.SelectCommand.Parameters.Clear();
                // Each row is one payment method on one day. Mes and Dia are Spanish names from
                // DATENAME, and Dia pads the day to two digits, so 5 gives "05 - ". Total is valor
                // minus devuelta over that method's non-voided rows with tipo 'F'. ValorPropina is
                // its share of tips, 0 when it has none, and TotalVentas is Total minus
                // ValorPropina. "DataSet1" must match the dataset name inside the .rdlc for the
                // report to bind it.
                ReportDataSource rds = new ReportDataSource("DataSet1", dt);
                reportViewer1.LocalReport.DataSources.Add(rds);

                // Reads every row of InformacionEmpresa, with no filter or parameters, for the
                // report's company header data.
                sqldt.SelectCommand.CommandText = string.Format($@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                sqldt.Fill(dtEmpresa);
                sqldt.SelectCommand.Parameters.Clear();
                // "InformacionEmpresa" is a second dataset name that the .rdlc must declare
                // alongside "DataSet1".
                ReportDataSource rdsempresa = new ReportDataSource("InformacionEmpresa", dtEmpresa);
                reportViewer1.LocalReport.DataSources.Add(rdsempresa);

                rutaejecucion = AppDomain.CurrentDomain.BaseDirectory;
                // The .rdlc is loaded from the application's base directory at run time, so it
                // must be deployed next to the executable.
                reporte = Path.Combine(rutaejecucion, "VentasXDiaFormasPago.rdlc");

                reportViewer1.LocalReport.ReportPath = reporte;
                // Lets the report show images referenced from outside the .rdlc, not only images
                // embedded in it.
                reportViewer1.LocalReport.EnableExternalImages = true;

                reportViewer1.ShowParameterPrompts = true;

                // Both report parameters are passed as text in the pickers' own "yyyy-MM-dd HH:mm"
                // format. The report therefore receives the end value as picked, not the value
                // FinDeRango produced for @fin.
                Microsoft.Reporting.WinForms.ReportParameter pFInicio = new Microsoft.Reporting.WinForms.ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                this.reportViewer1.LocalReport.SetParameters(pFInicio);

                Microsoft.Reporting.WinForms.ReportParameter pFFin = new Microsoft.Reporting.WinForms.ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                this.reportViewer1.LocalReport.SetParameters(pFFin);

                // Renders with the two data sources and two parameters set above. This rendered
                // report is also what btnEnviarCorreo_Click exports.
                this.reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Any failure while opening, querying or configuring the report is shown modally.
                // The finally clause then still releases the connection and tables.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                sqldt.Dispose();
                // Close and Dispose are both allowed on a connection that was never opened, as
                // happens after a refused permission check or a failed ConfigurarConexion.
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtEmpresa.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Re-runs the whole load with the pickers' current values, including the permission check
        /// on the start date.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Exports the report currently loaded in the viewer, so it sends whatever range was last
        /// loaded, not necessarily the one now shown in the pickers.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No returns before anything is rendered or written to disk.
                if (MessageBox.Show(string.Format($"¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                String rutaejecucion = AppDomain.CurrentDomain.BaseDirectory;
                // A fixed prefix, today's date and six characters of a new GUID taken from index
                // 1. A GUID starting "3f2a9c1e" gives "f2a9c1". This gives repeated sends on the
                // same day different file names in most cases.
                string NombreArch = "VENTAS FORMAS DE PAGOS X DIAS_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);


                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string filenameExtension;
                // Renders the viewer's LocalReport to Excel bytes with no device info. mimeType,
                // encoding, the extension, the stream ids and the warnings are received but not
                // used afterwards.
                byte[] bytes = this.reportViewer1.LocalReport.Render(
                "Excel", null, out mimeType, out encoding, out filenameExtension,
                out streamids, out warnings);

                // The temp folder under the base directory must already exist. Otherwise
                // FileStream throws, and the catch shows the error before any mail is attempted.
                string sPath = Path.Combine(rutaejecucion + "temp\\", NombreArch + ".xls");
                // FileMode.Create replaces a file with the same name if one is there. The using
                // block closes the stream before the file is attached below.
                using (FileStream mstream = new FileStream(sPath, FileMode.Create))
                {
                    mstream.Write(bytes, 0, bytes.Length);
                    mstream.Close();
                }

                // The attachment path is rebuilt by concatenation instead of reusing sPath, so
                // both must keep naming the same file. "hh" puts a 12-hour clock in the subject,
                // so 15:30 appears as 03:30. The boolean returned by General.EnviarCorreoInformes
                // picks which message is shown.
                if (General.EnviarCorreoInformes("VENTAS FORMAS DE PAGOS X DIAS " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS FORMAS DE PAGOS X DIAS", rutaejecucion + "temp\\\\" + NombreArch + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Render, file and mail errors all end here. The exported file stays in the temp
                // folder whether or not the mail was sent.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Closes the form only. The viewer and its data sources go with the form's own disposal.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Uses the same permission check and connection setup as CargarReporte, but sends the
        /// table to drarolorGraficar instead of the viewer. In its query, the sales totals are not
        /// restricted to tipo 'F' rows, unlike the report query.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldt = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                // The same start-date check as the report, so a refused user gets the warning and
                // no chart.
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                // Reads the connection string from the same source as CargarReporte, chosen by
                // bd_Admin.
                ConfigurarConexion(sqlconexion);

                sqlconexion.Open();
                sqldt.SelectCommand = new SqlCommand();
                sqldt.SelectCommand.Connection = sqlconexion;

                // Same per-method, per-day totals and the same tip split as the report query.
                // Month names come from a fixed CASE instead of SET LANGUAGE, so they do not
                // depend on the session language. The '01'..'12' literals are compared as numbers
                // because DATEPART returns an int. The weekday names assume the server's DATEFIRST
                // is 1, so Monday is 1 and Sunday is 7. Here the day is not padded (5 gives "5 - "),
                // and DescPropinas reads "PROPINA  - " plus the method description.
                sqldt.SelectCommand.CommandText = string.Format($@"Select case 
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='01' then 'Enero'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='02' then 'Febrero'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='03' then 'Marzo'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='04' then 'Abril'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='05' then 'Mayo'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='06' then 'Junio'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='07' then 'Julio'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='08' then 'Agosto'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='09' then 'Septiembre'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='10' then 'Octubre'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='11' then 'Noviembre'
	                                                                        WHEN DATEPART(MONTH, Ing.Fecha)='12' then 'Diciembre'
                                                                        end Mes,
                                                                        cast(DAY(Ing.Fecha) as varchar) + ' - ' +
                                                                        case 
	                                                                        WHEN DATEPART(WEEKDAY,  Ing.Fecha)='7' then 'Domingo'
	                                                                        WHEN DATEPART(WEEKDAY,  Ing.Fecha)='1' then 'Lunes'
	                                                                        WHEN DATEPART(WEEKDAY,  Ing.Fecha)='2' then 'Martes'
	                                                                        WHEN DATEPART(WEEKDAY,  Ing.Fecha)='3' then 'Miércoles'
	                                                                        WHEN DATEPART(WEEKDAY,  Ing.Fecha)='4' then 'Jueves'
	                                                                        WHEN DATEPART(WEEKDAY,  Ing.Fecha)='5' then 'Viernes'
	                                                                        WHEN DATEPART(WEEKDAY,  Ing.Fecha)='6' then 'Sábado'
                                                                        end Dia,
                                                                        Ing.Fecha, Ing.codigo, Ing.DescVentas, Total-ISNULL(ValorPropina,0) TotalVentas, Prop.DescPropinas, ISNULL(Prop.ValorPropina,0) as ValorPropina, Ing.Total
	                                                                        from
	                                                                        (
	                                                                        select mp.codigo, mp.descripcion DescVentas, CONVERT(DATE, fp.fecha) Fecha, sum(valor-devuelta) Total
	                                                                        from FormasPago fp
	                                                                        inner join MediosPago mp on mp.codigo=fp.mediopago 
	                                                                        where fp.fecha between @inicio and @fin  and (fp.anulado='0' or fp.anulado='False')
	                                                                        group by mp.codigo, mp.descripcion, CONVERT(DATE, fp.fecha)
	                                                                        ) Ing
	                                                                        left outer join 
	                                                                        (
		                                                                        Select Propinas.mediopago, Propinas.Fecha, 'PROPINA ' + ' - ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
		                                                                        (
			                                                                        Select P1.mediopago, P1.Fecha, sum(Propina) ValorPropina from
			                                                                        (
				                                                                        select fp1.id, fp1.numero, fp1.mediopago, (fp1.valor-fp1.devuelta) as ValorFP, fp1.numerocajaapertura, en.valorpropina, 
				                                                                        case when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end)>en.valorpropina then 0 else
				                                                                        sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end) end as Propina
				                                                                        , sum(fp2.valor-fp2.devuelta) as acumulado,
				                                                                        case when 
				                                                                        (case when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end)>en.valorpropina then 0 else
				                                                                        sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end) end)<>0
				                                                                        then
				                                                                        en.valorpropina-
				                                                                        (case 
				                                                                        when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) 
				                                                                        then en.valorpropina 
				                                                                        else (fp2.valor-fp2.devuelta) 
				                                                                        end)>en.valorpropina 
				                                                                        then 0 
				                                                                        else sum(case 
				                                                                        when en.valorpropina<=(fp2.valor-fp2.devuelta) 
				                                                                        then en.valorpropina 
				                                                                        else (fp2.valor-fp2.devuelta) 
				                                                                        end) 
				                                                                        end)
				                                                                        else 0 end as PropinaPendiente, CONVERT(DATE, fp1.fecha) Fecha
				                                                                        from FormasPago fp1
				                                                                        inner join FormasPago fp2 on fp1.id>=fp2.id and fp1.numero=fp2.numero
				                                                                        inner join Facturas1 en on fp1.numero=en.numero 
				                                                                        where fp1.fecha between @inicio and @fin and  (fp1.anulado='0' or fp1.anulado='False')
				                                                                        group by fp1.id, fp1.numero, fp1.mediopago, fp1.valor, fp1.devuelta, fp1.numerocajaapertura, en.valorpropina, CONVERT(DATE, fp1.fecha)
				                                                                        ) P1 
			                                                                        where P1.Propina<>0
			                                                                        group by P1.mediopago, P1.Fecha
			                                                                        UNION ALL
			                                                                        Select fp3.mediopago, P2.Fecha, sum(PropinaPendiente) ValorPropina from
			                                                                        (
				                                                                        select fp1.id, fp1.numero, fp1.mediopago, (fp1.valor-fp1.devuelta) as ValorFP, fp1.numerocajaapertura, en.valorpropina, 
				                                                                        case when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end)>en.valorpropina then 0 else
				                                                                        sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end) end as Propina
				                                                                        , sum(fp2.valor-fp2.devuelta) as acumulado,
				                                                                        case when 
				                                                                        (case when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end)>en.valorpropina then 0 else
				                                                                        sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) then en.valorpropina else (fp2.valor-fp2.devuelta) end) end)<>0
				                                                                        then
				                                                                        en.valorpropina-
				                                                                        (case 
				                                                                        when sum(case when en.valorpropina<=(fp2.valor-fp2.devuelta) 
				                                                                        then en.valorpropina 
				                                                                        else (fp2.valor-fp2.devuelta) 
				                                                                        end)>en.valorpropina 
				                                                                        then 0 
				                                                                        else sum(case 
				                                                                        when en.valorpropina<=(fp2.valor-fp2.devuelta) 
				                                                                        then en.valorpropina 
				                                                                        else (fp2.valor-fp2.devuelta) 
				                                                                        end) 
				                                                                        end)
				                                                                        else 0 end as PropinaPendiente, CONVERT(DATE, fp1.fecha) Fecha
				                                                                        from FormasPago fp1
				                                                                        inner join FormasPago fp2 on fp1.id>=fp2.id and fp1.numero=fp2.numero
				                                                                        inner join Facturas1 en on fp1.numero=en.numero 
				                                                                        where  fp1.fecha between @inicio and @fin and (fp1.anulado='0' or fp1.anulado='False')
				                                                                        group by fp1.id, fp1.numero, fp1.mediopago, fp1.valor, fp1.devuelta, fp1.numerocajaapertura, en.valorpropina, CONVERT(DATE, fp1.fecha)
				                                                                        ) P2 
			                                                                        inner join FormasPago fp3 on P2.numero=fp3.numero
			                                                                        where PropinaPendiente<>0 and P2.mediopago<>fp3.mediopago
			                                                                        group by fp3.mediopago, P2.Fecha
		                                                                        ) Propinas inner join MediosPago mp on mp.codigo=Propinas.mediopago
		                                                                        group by Propinas.mediopago, mp.descripcion, Propinas.Fecha
	                                                                        ) Prop on Prop.mediopago=Ing.codigo and Prop.Fecha=Ing.Fecha ");

                sqldt.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // The same bounds as the report: the start as picked, the end passed through
                // FinDeRango, both matching the query's inclusive BETWEEN.
                sqldt.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                // The adapter uses the connection opened above and leaves it open. The finally
                // clause closes it.
                sqldt.Fill(dt);
                // Emptied here to match CargarReporte, although this command is not reused
                // afterwards.
                sqldt.SelectCommand.Parameters.Clear();

                // The chart gets dt with the columns Mes, Dia, Fecha, codigo, DescVentas,
                // TotalVentas, DescPropinas, ValorPropina and Total, under the title given as the
                // first argument.
                drarolorGraficar graficar = new drarolorGraficar("VENTAS FORMAS DE PAGOS X DIAS", dt);
                graficar.BringToFront();
                // Set before Show so the chart form opens centred on the screen.
                graficar.StartPosition = FormStartPosition.CenterScreen;
                // Show is modeless, so this form stays usable and the chart form is not disposed
                // by this method.
                graficar.Show();
            }
            catch (Exception ex)
            {
                // Query or chart errors are shown modally, and the finally clause then releases
                // the adapter, connection and table.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                sqldt.Dispose();
                sqlconexion.Close();
                // Close and then Dispose also cover the case where the permission check returned
                // before the connection was ever opened.
                sqlconexion.Dispose();
                dt.Dispose();
            }
        }
    }
}
