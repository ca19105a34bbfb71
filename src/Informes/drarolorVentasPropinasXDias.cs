/*
 * Shows a report of daily sales and tips per payment method for a date-and-time range, and can
 * email it as an Excel file or pass a similar result set to a chart form. Each data load first
 * calls ValidarPermisos with the start date. ConfigurarConexion then takes its connection string
 * either from the config file whose path the constructor received or from the application's own
 * config. CargarReporte fills two DataTables and binds them, with the range as parameters, to a
 * local RDLC file. The load event runs it once, so the viewer opens already filled. The email
 * button renders whatever report the viewer holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    /// <summary>
    /// Form with a top strip holding the range pickers and buttons, and a report viewer filling the
    /// rest. The two string fields set by the constructor drive every connection and permission
    /// lookup.
    /// </summary>
    public class drarolorVentasPropinasXDias : Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Hosts the local report that CargarReporte builds and that btnEnviarCorreo_Click renders
        /// to Excel.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private DevExpress.XtraEditors.SimpleButton btnConsultar;
        /// <summary>
        /// Both pickers allow time editing down to the minute, so the range can start or end inside
        /// a day.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dtmFechaInicio;
        private DevExpress.XtraEditors.DateEdit dtmFechaFin;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnEnviarCorreo;
        private DevExpress.XtraEditors.SimpleButton btnGrafica;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Path of an alternate config file; when empty, the application's own config and default
        /// trade name are used.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report key that ValidarPermisos sends to the permission lookup for the logged-in user.
        /// </summary>
        string nombre_reporte = "";

        /// <summary>
        /// The trade name in the title comes from the alternate config when bd_Admin is set,
        /// otherwise from the default one.
        /// </summary>
        public drarolorVentasPropinasXDias(string pnombre_reporte, string bd)
        {
            // Runs before Text is set below, so the designer title is always replaced by the
            // constructor's title.
            InitializeComponent();

            bd_Admin = bd;
            this.nombre_reporte = pnombre_reporte;

            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS PROPINAS X DIAS - " + ReglasNegocio.clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS PROPINAS X DIAS - " + ReglasNegocio.clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// Fills the pickers with a default range and builds the report as soon as the form opens.
        /// </summary>
        private void drarolorVentasPropinasXDias_Load(object sender, EventArgs e)
        {
            // The range runs from midnight today to the current moment, which lies in the current
            // month, so the first load passes the permission check.
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Today;
            // Loading here means the viewer already holds a report before the user presses any
            // button, including Enviar Correo.
            CargarReporte();
        }

        /// <summary>
        /// Returns true when the report may be shown for fechadocumento. Any month and year equal
        /// to the current ones passes without a database call. For other dates, the first row of
        /// the permission lookup decides: only the text "False" in vermesesanteriores blocks the
        /// report, with a warning. Any other value passes. Callers pass only the start date, so a
        /// range that begins this month passes even if it reaches other months.
        /// </summary>
        bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt_seguridad = new DataTable();

            try
            {
                // Compares against the clock at call time, so a range chosen in one month can be
                // refused after the month changes.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                { return true; /*si puede ver lo ultimo generado*/ }

                dt_seguridad = ReglasNegocio.clsSeguridad.ValidarPermisosReportes(this.nombre_reporte, drarolorLogin.IdUsuario);
                // An empty permission table makes Rows[0] throw, which the catch below turns into
                // a refusal.
                switch (dt_seguridad.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        {
                            MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    default: return true; //Si se tiene permiso
                }
            }
            catch (Exception ex)
            {
                // Shows the error modally over this form, then reports no permission, so the
                // caller stops loading.
                Formularios.frmErrores frm1 = new Formularios.frmErrores(ex);
                frm1.BringToFront();
                frm1.ShowDialog(this);
                frm1.Dispose();
                return false;
            }
            finally
            {
                // Runs on every exit, including the early return for the current month, where the
                // table is still the empty one created above.
                dt_seguridad.Dispose();
            }
        }

        /// <summary>
        /// Sets the connection string on a connection the caller owns and opens. With bd_Admin set,
        /// the path is loaded as an exe config file and its "globalConexion" entry is used.
        /// Otherwise the same entry is read from the running application's config. Any failure is
        /// rethrown with the path in the message and the original as inner exception.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    var filemap = new System.Configuration.ExeConfigurationFileMap
                    {
                        ExeConfigFilename = bd_Admin
                    };
                    var conf_facturacion = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(filemap, System.Configuration.ConfigurationUserLevel.None);
                    string connectConfig = conf_facturacion.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = connectConfig;
                }
                else
                {
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }

        /// <summary>
        /// Builds the report: permission check, connection, the tip query, the company header
        /// query, then the report file and its two parameters. Objects are declared before the try
        /// so the finally can release them on every path, including the early return on refusal.
        /// Errors surface in the error form rather than propagating.
        /// </summary>
        void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt_consulta = new DataTable();
            DataTable dt_Empresa = new DataTable();
            string rutaarchivo = "";
            string pathAppDomain = "";

            try
            {
                // The finally still runs after this return, closing a connection that was never
                // opened; SqlConnection.Close on a closed connection does nothing.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = sqlconexion;

                // Clears earlier data sources so repeated runs bind only the two tables added
                // below.
                reportViewer1.LocalReport.DataSources.Clear();

                // For each invoice (numerocajaapertura, numero), a payment-method row can carry at
                // most min(pagado, valorpropina). A running sum ordered by MedioPago hands the tip
                // out in that order: the row that crosses the total gets only the remainder, and
                // later rows drop to zero. Example: tip 10, method 1 paid 6, method 2 paid 8. The
                // caps are 6 and 8, the running sums 6 and 14, so method 1 gets 6 and method 2
                // gets 10-(14-8)=4. A third method paying 5 would give 10-(19-5)=-4, clamped to 0.
                // SET LANGUAGE Spanish fixes the names DATENAME writes into Mes and Dia.
                da.SelectCommand.CommandText = string.Format(@"SET LANGUAGE Spanish;

                                                                        SELECT Mes, Dia, Fecha, codigo, DescVentas, sum(TotalVentas) as TotalVentas, 
                                                                               DescPropinas, sum(ValorPropina) as ValorPropina, sum(Total) as Total 
                                                                        FROM (
                                                                            -- Primera parte: ventas y propinas
                                                                            Select DATENAME(mm,Ing.Fecha) Mes, right('00'+Cast(DATEPART(dd,Ing.fecha) as varchar),2)+' - '+DATENAME(dw,Ing.Fecha) Dia, Ing.Fecha, Ing.codigo, Ing.DescVentas, Total-ISNULL(ValorPropina,0) TotalVentas, Prop.DescPropinas, ISNULL(Prop.ValorPropina,0) as ValorPropina, Ing.Total
                                                                            from
                                                                            (
                                                                                select mp.codigo, mp.descripcion DescVentas, cast(fp.fecha as date) Fecha, sum(valor-devuelta) Total
                                                                                from FormasPago fp
                                                                                inner join MediosPago mp on mp.codigo=fp.mediopago 
                                                                                where fp.fecha between @inicio and @fin and (fp.anulado='0' or fp.anulado='False') and not (fp.valor=0 and fp.devuelta=0)
                                                                                group by mp.codigo, mp.descripcion, cast(fp.fecha as date)
                                                                            ) Ing
                                                                            left outer join 
                                                                            (
                                                                                Select Propinas.mediopago, Propinas.Fecha, 'PROPINA ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
                                                                                (
                                                                                    Select P1.mediopago, P1.Fecha, sum(Propina) ValorPropina from
                                                                                    (
                                                                                        Select Fecha, MedioPago, numerocajaapertura, numero, pagado valorFP, 
                                                                                               case when propinamediopago > 0 then propinamediopago else 0 end Propina 
                                                                                        from (
                                                                                            Select *, 
                                                                                                   case when propinaTotal > pagado then pagado else propinaTotal end pagable,
                                                                                                   case 
                                                                                                       when SUM(SUM(case when propinaTotal > pagado then pagado else propinaTotal end)) 
                                                                                                            over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero) > propinaTotal
                                                                                                       then propinaTotal - (SUM(case when propinaTotal > pagado then pagado else propinaTotal end) 
                                                                                                                            over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero) -
                                                                                                                            case when propinaTotal > pagado then pagado else propinaTotal end)
                                                                                                       else case when propinaTotal > pagado then pagado else propinaTotal end
                                                                                                   end as propinamediopago
                                                                                            from (
                                                                                                select cast(fp1.fecha as date) fecha, fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, 
                                                                                                       valor - devuelta as pagado, en.valorpropina as propinaTotal
                                                                                                from FormasPago fp1
                                                                                                inner join Facturas1 en on fp1.numero=en.numero 
                                                                                                where (fp1.fecha between @inicio and @fin) and (fp1.anulado='0' or fp1.anulado='False') and not (fp1.valor=0 and fp1.devuelta=0)
                                                                                            ) A
                                                                                            group by MedioPago, numerocajaapertura, numero, fecha, pagado, propinaTotal
                                                                                        ) B 
                                                                                    ) P1 
                                                                                    where P1.Propina<>0
                                                                                    group by P1.mediopago, P1.Fecha
                                                                                ) Propinas inner join MediosPago mp on mp.codigo=Propinas.mediopago
                                                                                group by Propinas.mediopago, mp.descripcion, Propinas.Fecha
                                                                            ) Prop on Prop.mediopago=Ing.codigo and Prop.Fecha=Ing.Fecha
                                                                            where ISNULL(Prop.ValorPropina,0) > 0

                                                                            UNION ALL

                                                                            -- Segunda parte: notas de crédito
                                                                            Select 
                                                                                DATENAME(mm,en.Fecha) Mes, 
                                                                                right('00'+Cast(DATEPART(dd,en.fecha) as varchar),2)+' - '+DATENAME(dw,en.Fecha) Dia,
                                                                                cast(en.fecha as date) as Fecha,
                                                                                '10' as codigo, 
                                                                                'EFECTIVO' as DescVentas, 
                                                                                (ISNULL(sum(en.total),0)-ISNULL(sum(en.valorpropina),0))*-1 as TotalVentas, 
                                                                                'PROPINA EFECTIVO' as DescPropinas, 
                                                                                ISNULL(sum(en.valorpropina),0)*-1 as ValorPropina,
                                                                                ISNULL(sum(en.total),0)*-1 as Total
                                                                            from Notas_cxc1 en 
                                                                            where en.anulado=0 and (en.fecha between @inicio and @fin)
                                                                            group by cast(en.fecha as date), DATENAME(mm,en.Fecha), right('00'+Cast(DATEPART(dd,en.fecha) as varchar),2)+' - '+DATENAME(dw,en.Fecha)
                                                                        ) C
                                                                        WHERE ISNULL(C.ValorPropina,0) != 0
                                                                        GROUP BY Mes, Dia, Fecha, codigo, DescVentas, DescPropinas");

                // SqlDbType.DateTime keeps the minutes chosen in the pickers; an end at midnight
                // covers its whole day. @inicio and @fin are used in both halves of the query.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // The range end sent to SQL is adjusted by FinDeRango, while the report parameter
                // below shows the raw picker value.
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                // The first half keeps only the payment-method and day pairs that got a tip, with
                // TotalVentas being the amount paid minus that tip. Payment rows count only when
                // anulado is '0' or 'False' and valor and devuelta are not both zero. The second
                // half adds one negative row per day from non-annulled credit notes, under code
                // '10'. The outer GROUP BY drops rows whose tip is zero and sums rows with equal
                // keys. A credit-note row therefore merges with a payment row only when codigo,
                // both descriptions and Dia match.
                da.Fill(dt_consulta);
                // Clears the parameters so the same command object can carry the next query
                // without them.
                da.SelectCommand.Parameters.Clear();

                // The name passed to ReportDataSource must match the dataset name inside the RDLC
                // file, or the report cannot find its rows.
                Microsoft.Reporting.WinForms.ReportDataSource datasource = new Microsoft.Reporting.WinForms.ReportDataSource("DataSet1", dt_consulta);
                reportViewer1.LocalReport.DataSources.Add(datasource);

                // Reads every row of the company table for the report header. Fill found the
                // connection already open, so it left it open for this second query.
                da.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                da.Fill(dt_Empresa);
                da.SelectCommand.Parameters.Clear();
                Microsoft.Reporting.WinForms.ReportDataSource datasourceempresa = new Microsoft.Reporting.WinForms.ReportDataSource("InformacionEmpresa", dt_Empresa);
                reportViewer1.LocalReport.DataSources.Add(datasourceempresa);

                pathAppDomain = AppDomain.CurrentDomain.BaseDirectory;
                // The report definition is read from the application's base directory at each run,
                // so the file must be deployed beside the executable.
                rutaarchivo = Path.Combine(pathAppDomain, "PropinasXDiaNombre.rdlc");

                reportViewer1.LocalReport.ReportPath = rutaarchivo;
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;
                // Parameters are passed as "yyyy-MM-dd HH:mm" text, matching the pickers' display
                // format.
                Microsoft.Reporting.WinForms.ReportParameter parameterinicio = new Microsoft.Reporting.WinForms.ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(parameterinicio);
                Microsoft.Reporting.WinForms.ReportParameter parameterfin = new Microsoft.Reporting.WinForms.ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(parameterfin);
                // Renders the report with the data sources and parameters set above.
                reportViewer1.RefreshReport();

            }
            catch (Exception ex)
            {
                Formularios.frmErrores frm1 = new Formularios.frmErrores(ex);
                frm1.BringToFront();
                frm1.ShowDialog(this);
                frm1.Dispose();
            }
            finally
            {
                // Releases the adapter, connection and both tables on every path, whether the load
                // succeeded, failed or returned early.
                da.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dt_Empresa.Dispose();
                dt_consulta.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the report from the current picker values, so the permission check runs again
        /// on each click.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Renders the report currently in the viewer to Excel, saves it under the temp folder and
        /// sends it by mail. If no report was loaded, the render throws and the error form shows
        /// the exception.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No stops here without writing any file.
                if (MessageBox.Show(string.Format(@"¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                string pathAppDomain = "";
                pathAppDomain = AppDomain.CurrentDomain.BaseDirectory;

                // Six characters of a new Guid string (positions 1 to 6) are added after the date,
                // so several sends on the same day get different file names.
                string nombraarchivo = ("VENTAS PROPINAS X DIAS_") + (DateTime.Now.ToString("yyyy-MM-dd")) + ("_") + Guid.NewGuid().ToString().Substring(1, 6);
                Microsoft.Reporting.WinForms.Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string extension;

                // A null device-info argument renders with the Excel renderer's default settings;
                // the out values are not used afterwards.
                byte[] bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamids, out warnings);

                // FileMode.Create replaces a file of the same name. The temp folder under the base
                // directory must already exist, because FileStream does not create folders.
                string filepath = System.IO.Path.Combine(pathAppDomain + ("temp\\"), (nombraarchivo) + (".xls"));
                using (System.IO.FileStream stream = new System.IO.FileStream(filepath, System.IO.FileMode.Create))
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }

                // The subject holds the send time in 12-hour "hh:mm" form, and the returned flag
                // picks the success or warning message. The saved file is not deleted here.
                if (ReglasNegocio.General.EnviarCorreoInformes(("VENTAS PROPINAS X DIAS") + (" ") + (DateTime.Now.ToString("yyyy-MM-dd hh:mm")), ("VENTAS PROPINAS X DIAS"), pathAppDomain + ("temp\\\\") + (nombraarchivo) + (".xls")))
                    MessageBox.Show(("El correo se ha enviado correctamente!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(("El correo no se envió correctamente, por favor verifique!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frm1 = new Formularios.frmErrores(ex);
                frm1.BringToFront();
                frm1.ShowDialog(this);
                frm1.Dispose();
            }
        }

        /// <summary>
        /// Closes only this form; any open chart form was opened modeless and stays open.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loads the same tip data as the report, but without credit notes and without the outer
        /// grouping, and hands it to drarolorGraficar.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt_consulta = new DataTable();

            try
            {
                // Same start-date check as the report, so a refusal stops the chart before any
                // connection opens.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                ConfigurarConexion(sqlconexion);

                // The connection is opened explicitly, so Fill below leaves it open until the
                // finally closes it.
                sqlconexion.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = sqlconexion;

                // This connection does not run SET LANGUAGE, so the month and weekday names come
                // from CASE rather than DATENAME. The weekday names assume the server's DATEFIRST
                // is 1, so Monday is 1 and Sunday is 7, and the day number here is not zero-padded.
                da.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                        CASE 
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 1 THEN 'Enero'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 2 THEN 'Febrero'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 3 THEN 'Marzo'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 4 THEN 'Abril'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 5 THEN 'Mayo'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 6 THEN 'Junio'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 7 THEN 'Julio'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 8 THEN 'Agosto'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 9 THEN 'Septiembre'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 10 THEN 'Octubre'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 11 THEN 'Noviembre'
                                                                            WHEN DATEPART(MONTH, Ing.Fecha) = 12 THEN 'Diciembre'
                                                                        END AS Mes,
                                                                        CAST(DAY(Ing.Fecha) AS VARCHAR(2)) + ' - ' +
                                                                        CASE 
                                                                            WHEN DATEPART(WEEKDAY, Ing.Fecha) = 7 THEN 'Domingo'
                                                                            WHEN DATEPART(WEEKDAY, Ing.Fecha) = 1 THEN 'Lunes'
                                                                            WHEN DATEPART(WEEKDAY, Ing.Fecha) = 2 THEN 'Martes'
                                                                            WHEN DATEPART(WEEKDAY, Ing.Fecha) = 3 THEN 'Miércoles'
                                                                            WHEN DATEPART(WEEKDAY, Ing.Fecha) = 4 THEN 'Jueves'
                                                                            WHEN DATEPART(WEEKDAY, Ing.Fecha) = 5 THEN 'Viernes'
                                                                            WHEN DATEPART(WEEKDAY, Ing.Fecha) = 6 THEN 'Sábado'
                                                                        END AS Dia,
                                                                        Ing.Fecha, Ing.codigo, Ing.DescVentas, 
                                                                        Total - ISNULL(ValorPropina, 0) AS TotalVentas, 
                                                                        Prop.DescPropinas, ISNULL(Prop.ValorPropina, 0) AS ValorPropina, Ing.Total
                                                                    FROM
                                                                    (
                                                                        SELECT mp.codigo, mp.descripcion AS DescVentas, CAST(fp.fecha AS DATE) AS Fecha, SUM(valor - devuelta) AS Total
                                                                        FROM FormasPago fp
                                                                        INNER JOIN MediosPago mp ON mp.codigo = fp.mediopago 
                                                                        WHERE fp.fecha BETWEEN @inicio AND @fin AND (fp.anulado = '0' OR fp.anulado = 'False') AND NOT (fp.valor = 0 AND fp.devuelta = 0)  
                                                                        GROUP BY mp.codigo, mp.descripcion, CAST(fp.fecha AS DATE)
                                                                    ) Ing
                                                                    LEFT OUTER JOIN 
                                                                    (
                                                                        SELECT Propinas.mediopago, Propinas.Fecha, 'PROPINA ' + mp.descripcion AS DescPropinas, ISNULL(SUM(ValorPropina), 0) AS ValorPropina 
                                                                        FROM 
                                                                        (
                                                                            SELECT P1.mediopago, P1.Fecha, SUM(Propina) AS ValorPropina 
                                                                            FROM
                                                                            (
                                                                                SELECT Fecha, MedioPago, numerocajaapertura, numero, pagado AS valorFP, 
                                                                                       CASE WHEN propinamediopago > 0 THEN propinamediopago ELSE 0 END AS Propina 
                                                                                FROM (
                                                                                    SELECT *, 
                                                                                           CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END AS pagable,
                                                                                           CASE 
                                                                                               WHEN SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                    OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero) > propinaTotal
                                                                                               THEN propinaTotal - (SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                                    OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero) -
                                                                                                                    CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)
                                                                                               ELSE CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END 
                                                                                           END AS propinamediopago
                                                                                    FROM (
                                                                                        SELECT CAST(fp1.fecha AS DATE) AS fecha, fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, 
                                                                                               valor - devuelta AS pagado, en.valorpropina AS propinaTotal,
                                                                                               SUM(valor - devuelta) OVER (PARTITION BY fp1.numerocajaapertura, fp1.numero 
                                                                                                                           ORDER BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero) AS Acumulado
                                                                                        FROM FormasPago fp1
                                                                                        INNER JOIN Facturas1 en ON fp1.numero = en.numero 
                                                                                        WHERE (fp1.fecha BETWEEN @inicio AND @fin) AND (fp1.anulado = '0' OR fp1.anulado = 'False') AND NOT (fp1.valor = 0 AND fp1.devuelta = 0)  
                                                                                    ) A
                                                                                ) B 
                                                                            ) P1 
                                                                            WHERE P1.Propina <> 0
                                                                            GROUP BY P1.mediopago, P1.Fecha
                                                                        ) Propinas 
                                                                        INNER JOIN MediosPago mp ON mp.codigo = Propinas.mediopago
                                                                        GROUP BY Propinas.mediopago, mp.descripcion, Propinas.Fecha
                                                                    ) Prop ON Prop.mediopago = Ing.codigo AND Prop.Fecha = Ing.Fecha
                                                                    WHERE ISNULL(Prop.ValorPropina, 0) > 0");

                // Same range handling as the report: raw start, and an end adjusted by FinDeRango.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                da.Fill(dt_consulta);
                da.SelectCommand.Parameters.Clear();

                // The chart form gets the title text and the filled table, and opens modeless,
                // centered on the screen.
                drarolorGraficar frmgraf = new drarolorGraficar(("VENTAS PROPINAS X DIAS"), dt_consulta);
                frmgraf.BringToFront(); frmgraf.StartPosition = FormStartPosition.CenterScreen; frmgraf.Show();
            }
            catch (Exception ex)
            {
                // Query or connection errors go to the modal error form, and no chart form is
                // opened.
                Formularios.frmErrores frm1 = new Formularios.frmErrores(ex);
                frm1.BringToFront();
                frm1.ShowDialog(this);
                frm1.Dispose();
            }
            finally
            {
                da.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dt_consulta.Dispose();
            }
        }

        /// <summary>
        /// Standard designer disposal: releases the component container when called from Dispose(),
        /// then lets the base class free the form's controls.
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
        /// Builds the layout: a horizontal split with a 48-pixel top panel for the labels, pickers
        /// and four buttons, and the report viewer docked to fill the lower panel. Both pickers use
        /// the "yyyy-MM-dd HH:mm" mask with calendar time editing. Each button is wired to its
        /// Click handler here, and the Load handler is attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorVentasPropinasXDias));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnEnviarCorreo = new DevExpress.XtraEditors.SimpleButton();
            this.btnConsultar = new DevExpress.XtraEditors.SimpleButton();
            this.dtmFechaInicio = new DevExpress.XtraEditors.DateEdit();
            this.dtmFechaFin = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnGrafica = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(854, 553);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.btnGrafica);
            this.splitContainer1.Panel1.Controls.Add(this.btnCancelar);
            this.splitContainer1.Panel1.Controls.Add(this.btnEnviarCorreo);
            this.splitContainer1.Panel1.Controls.Add(this.btnConsultar);
            this.splitContainer1.Panel1.Controls.Add(this.dtmFechaInicio);
            this.splitContainer1.Panel1.Controls.Add(this.dtmFechaFin);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl2);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainer1.Panel2.Controls.Add(this.reportViewer1);
            this.splitContainer1.Size = new System.Drawing.Size(854, 553);
            this.splitContainer1.SplitterDistance = 48;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnEnviarCorreo
            // 
            this.btnEnviarCorreo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnEnviarCorreo.Image = ((System.Drawing.Image)(resources.GetObject("btnEnviarCorreo.Image")));
            this.btnEnviarCorreo.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnEnviarCorreo.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnEnviarCorreo.Location = new System.Drawing.Point(597, 6);
            this.btnEnviarCorreo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEnviarCorreo.Name = "btnEnviarCorreo";
            this.btnEnviarCorreo.Size = new System.Drawing.Size(113, 35);
            this.btnEnviarCorreo.TabIndex = 78;
            this.btnEnviarCorreo.Text = "Enviar Correo";
            this.btnEnviarCorreo.Click += new System.EventHandler(this.btnEnviarCorreo_Click);
            // 
            // btnConsultar
            // 
            this.btnConsultar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnConsultar.Image = ((System.Drawing.Image)(resources.GetObject("btnConsultar.Image")));
            this.btnConsultar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnConsultar.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnConsultar.Location = new System.Drawing.Point(359, 6);
            this.btnConsultar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(113, 35);
            this.btnConsultar.TabIndex = 75;
            this.btnConsultar.Text = "Ver reporte";
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            // 
            // dtmFechaInicio
            // 
            this.dtmFechaInicio.EditValue = null;
            this.dtmFechaInicio.Location = new System.Drawing.Point(44, 10);
            this.dtmFechaInicio.Name = "dtmFechaInicio";
            this.dtmFechaInicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaInicio.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaInicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaInicio.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaInicio.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaInicio.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Size = new System.Drawing.Size(140, 22);
            this.dtmFechaInicio.TabIndex = 71;
            // 
            // dtmFechaFin
            // 
            this.dtmFechaFin.EditValue = null;
            this.dtmFechaFin.Location = new System.Drawing.Point(213, 10);
            this.dtmFechaFin.Name = "dtmFechaFin";
            this.dtmFechaFin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaFin.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaFin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaFin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaFin.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Size = new System.Drawing.Size(140, 22);
            this.dtmFechaFin.TabIndex = 73;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(190, 13);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(17, 16);
            this.labelControl2.TabIndex = 74;
            this.labelControl2.Text = "Fin";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(8, 12);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(30, 16);
            this.labelControl1.TabIndex = 72;
            this.labelControl1.Text = "Inicio";
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(854, 501);
            this.reportViewer1.TabIndex = 3;
            // 
            // btnGrafica
            // 
            this.btnGrafica.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrafica.Appearance.Options.UseFont = true;
            this.btnGrafica.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnGrafica.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafica.Image")));
            this.btnGrafica.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnGrafica.Location = new System.Drawing.Point(478, 6);
            this.btnGrafica.Name = "btnGrafica";
            this.btnGrafica.Size = new System.Drawing.Size(113, 35);
            this.btnGrafica.TabIndex = 201;
            this.btnGrafica.Text = "Cubo";
            this.btnGrafica.Click += new System.EventHandler(this.btnGrafica_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnCancelar.Appearance.Options.UseFont = true;
            this.btnCancelar.Appearance.Options.UseForeColor = true;
            this.btnCancelar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancelar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCancelar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnCancelar.Location = new System.Drawing.Point(717, 6);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(110, 35);
            this.btnCancelar.TabIndex = 200;
            this.btnCancelar.Text = "Salir";
            this.btnCancelar.ToolTip = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorVentasPropinasXDias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 553);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorVentasPropinasXDias";
            this.Text = "Ventas por dias y horas";
            this.Load += new System.EventHandler(this.drarolorVentasPropinasXDias_Load);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
