/*
 * Builds a daily voucher report for a date range and shows it in a ReportViewer. On load and on
 * demand, CargarReporte checks the user's permission, runs seven SQL queries on one open
 * connection, loads each result into its own DataTable and registers it under the dataset name the
 * RDLC file expects, then sets report parameters and refreshes the viewer. The connection string
 * comes from the config file passed to the constructor, or from the application's own config when
 * that path is empty. When the "filtradocajas" setting is "1", the caja combo is filled and a real
 * caja choice narrows every query to that caja. The other buttons print text strips for the whole
 * range or for each day, or email a PDF of the report the viewer last loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using Microsoft.Reporting.WinForms;
using System.Configuration;
using SELRAZO.ReglasNegocio;
using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    public partial class drarolorComprobanteDiario : Form
    {
        /// <summary>
        /// Rows bound to cmbCajas. It is a field because it must stay bound as the combo's
        /// DataSource after CargarCajas returns. It is cleared and refilled on each load.
        /// </summary>
        DataTable dtCajas = new DataTable();
        /// <summary>
        /// Path to an exe config file that ConfigurarConexion opens to read "globalConexion". When
        /// it is empty, ConfigurarConexion uses the application's own config instead.
        /// </summary>
        private string bd_Admin = ""; 
        /// <summary>
        /// Key passed with drarolorLogin.IdUsuario to clsSeguridad.ValidarPermisosReportes.
        /// Together they pick the permission row for this report.
        /// </summary>
        private string nombre_reporte = "";
        /// <summary>
        /// Both arguments are stored before Load runs, because the first CargarReporte call already
        /// reads them for the permission lookup and the connection.
        /// </summary>
        public drarolorComprobanteDiario(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
            cmbCajas.SelectedIndexChanged += cmbCajas_SelectedIndexChanged;
        }

        /// <summary>
        /// Loads today's report when the form opens. The combo is set up before CargarReporte,
        /// because CargarReporte reads cmbCajas.SelectedIndex to decide whether to filter by caja.
        /// </summary>
        private void drarolorComprobanteDiarioP_Load(object sender, EventArgs e)
        {
            // The end takes the current time and the start takes today at midnight. Example:
            // opening the form at 14:05 gives a first report from 00:00 to 14:05 of today.
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Today;
            // The setting lookup, CargarCajas and CargarReporte run in one try. Any exception that
            // escapes them is shown in the error dialog, and the form stays open with whatever the
            // viewer holds.
            try
            {
                 
                // Cargar cajas si el filtrado está habilitado
                if (clsConfiguracion.SeleccionarValor("filtradocajas").Trim() == "1")
                {
                    // While CargarCajas binds and selects the first row, SelectedIndexChanged can
                    // fire. When filtering is on, that handler also calls CargarReporte, in
                    // addition to the call below.
                    CargarCajas();
                    cmbCajas.Visible = true;
                }
                else
                {
                    // With filtering off, the combo is never bound, so its SelectedIndex stays -1.
                    // The SelectedIndex > 0 tests in CargarReporte then fail on their own.
                    cmbCajas.Visible = false;
                }
                
                CargarReporte();
            }
            catch (Exception ex)
            {
                // Shared error pattern used throughout the form: frmErrores gets the exception, is
                // shown modally over this form, and is disposed once closed.
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// Returns whether the user may see a report that starts on the given date. Callers pass
        /// the start date only. A date in the current month and year passes at once. Any other date
        /// needs the vermesesanteriores column of the first row returned for this report and user.
        /// Example: in March, a start date in February needs that permission, and so does March of
        /// a previous year, because the year is compared too.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            
            try
            {
                // Both month and year must match the current ones. Matching the month alone is not
                // enough.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month) return true;
                
                // If the lookup returns no rows, Rows[0] throws. The catch below then shows the
                // error and the method answers false.
                dt = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                // The value is compared as text. Only the exact string "False" denies access, with
                // a warning box. "True", an empty string from a null column, or any other text
                // lets the user through.
                switch (dt.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure during the check shows the error and counts as a denial, so callers
                // skip the report or the print.
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return false;
            }
            finally
            {
                // Disposes whichever table dt holds at this point. On the lookup path that is the
                // table the lookup returned, not the empty one created first.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Only sets the ConnectionString of the connection it receives. Opening and closing stay
        /// with the caller. With bd_Admin set, that file is opened as a mapped exe configuration
        /// and its "globalConexion" entry is used. Otherwise the same entry comes from the
        /// application's config. If the file or the entry is missing, the resulting exception is
        /// wrapped with the path and its message, and the original is kept as the inner exception.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = bd_Admin;
                    Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    string conexion = cfg.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = conexion;
                }
                else
                {
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // In the fallback branch bd_Admin is empty, so the message shows no path.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Fills cmbCajas with the active cajas (Estado '1'), sorted by name. A sentinel row with
        /// idcaja 0 and text "TODAS LAS CAJAS" is placed first, and CargarReporte reads index 0 as
        /// no filter. Errors are handled here, so Load still goes on to CargarReporte with the
        /// combo left unfilled.
        /// </summary>
        private void CargarCajas()
        {
            SqlConnection cnnSql = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                // The connection string is set before Open, which fails on an empty one.
                ConfigurarConexion(cnnSql);
                cnnSql.Open();

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cnnSql;

                // DISTINCT keeps one row per idcaja and name pair, so a caja repeated in Cajas
                // appears once in the combo.
                da.SelectCommand.CommandText = @"SELECT DISTINCT idcaja, caja FROM Cajas WHERE Estado = '1' ORDER BY caja";

                // Clearing keeps the schema from the first Fill but drops old rows, so calling
                // this again does not duplicate cajas.
                dtCajas.Clear();
                da.Fill(dtCajas);

                // Agregar opción "TODAS LAS CAJAS" al inicio
                DataRow drTodas = dtCajas.NewRow();
                drTodas["idcaja"] = 0;
                drTodas["caja"] = "TODAS LAS CAJAS";
                // InsertAt 0 puts the sentinel ahead of the sorted names, which makes it index 0,
                // the value CargarReporte treats as all cajas.
                dtCajas.Rows.InsertAt(drTodas, 0);

                // The binding is reset, and the display and value members are set before the table
                // is attached, so the combo shows caja names and returns idcaja as SelectedValue.
                cmbCajas.DataSource = null;
                cmbCajas.DisplayMember = "caja";
                cmbCajas.ValueMember = "idcaja";
                cmbCajas.DataSource = dtCajas;
                // Starts on the sentinel, so the default view covers all cajas.
                cmbCajas.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                // The connection is closed only if Open succeeded. The adapter and connection are
                // disposed on every path.
                if (cnnSql.State == ConnectionState.Open)
                    cnnSql.Close();
                da.Dispose();
                cnnSql.Dispose();
            }
        }

        /// <summary>
        /// Builds the whole report. First it checks permission and opens the connection. Then it
        /// fills seven tables in order and registers each under the name the RDLC expects:
        /// MovFamilia, MovCaja, MediosPago, MovImpuestos, InformacionEmpresa, Propinas, Anuladas.
        /// One adapter and command are reused, so the parameters are cleared after each Fill.
        /// Invoices (Facturas1/2) add to the totals and credit notes (Notas_CxC1/2) subtract. Both
        /// skip voided documents and consecutivos with excluyecomprobante = 1, and invoices on hold
        /// are skipped too.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection cnnSql = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtMovFamilia = new DataTable();
            DataTable dtMovCaja = new DataTable();
            DataTable dtPagos = new DataTable();
            DataTable dtMovImpuestos = new DataTable();
            DataTable dtInformacionEmpresa = new DataTable();
            DataTable dtPropinas = new DataTable();
            DataTable dtAnuladas = new DataTable();
            string strRuta = "";
            string strTempProyecto = "";

            try
            {
                //1. VALIDAR PERMISOS
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                //2. CONFIGURAR CONEXION A DB
                ConfigurarConexion(cnnSql);
                // The connection stays open for all seven fills. The adapter leaves an already
                // open connection open between them.
                cnnSql.Open();

                //3. TRAER DATOS
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cnnSql;

                // Construir consulta con filtro de cajas
                string filtroCajas = "";
                // The filter applies only when the setting is on and a real caja is chosen. Index
                // 0 is the sentinel, and its id 0 also fails the > 0 test.
                if (clsConfiguracion.SeleccionarValor("filtradocajas").Trim() == "1" && cmbCajas.SelectedIndex > 0)
                {
                    int idCajaSeleccionada;
                    if (int.TryParse(cmbCajas.SelectedValue.ToString(), out idCajaSeleccionada) && idCajaSeleccionada > 0)
                    {
                        // The fragment refers to en.idcaja, so every query that embeds it must
                        // alias its header table as en. Inside Query 2's subqueries, en resolves
                        // to the outer row. The caja id itself is sent as @idcaja, not placed in
                        // the text. Each query adds @idcaja under the same test that produced the
                        // fragment, so the placeholder and the parameter always come together.
                        filtroCajas = " AND en.idcaja = @idcaja ";
                    }
                }


                // Clearing first keeps sources from the previous load from piling up under
                // duplicate names before the seven Adds below.
                reportViewer1.LocalReport.DataSources.Clear();

                //Query 1: Movimientos por familia
                da.SelectCommand.CommandText = $@"--Movimiento por familia (grupo)
                                                                    SELECT g.idgrupo, g.Grupo,  
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0) as ValorBase,
                                                                        ROUND(SUM((de.valor*de.cantidad)*(de.descuento/100.00)),0) as ValorDescuento,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0) as ValorImpuestos,
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0) +
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0) as ValorTotal
                                                                    FROM Facturas1 en 
                                                                    INNER JOIN Facturas2 de ON en.Numero = de.numero
                                                                    INNER JOIN Consecutivos cons ON cons.idconsecutivo = en.idconsecutivo
                                                                    INNER JOIN Referencias r ON r.idreferencia = de.idreferencia COLLATE SQL_Latin1_General_CP1_CI_AS
                                                                    LEFT OUTER JOIN Grupos g ON g.IdGrupo = r.idgrupo
                                                                    LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                    WHERE en.anulado = 0 
                                                                        AND en.espera = 0  
                                                                        AND ISNULL(cons.excluyecomprobante,0) != 1
                                                                        AND (en.fecha BETWEEN @inicio AND @fin)
                                                                        {filtroCajas}
                                                                    GROUP BY g.grupo, g.IdGrupo

                                                                    UNION ALL

                                                                    SELECT g.idgrupo, g.Grupo,
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1 as ValorBase,
                                                                        ROUND(SUM((de.valor*de.cantidad)*(de.descuento/100.00)),0)*-1 as ValorDescuento,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0)*-1 as ValorImpuestos,
                                                                        (ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0) +
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0))*-1 as ValorTotal
                                                                    FROM Notas_CxC1 en 
                                                                    INNER JOIN Notas_CxC2 de ON en.Numero = de.numero
                                                                    INNER JOIN Consecutivos cons ON cons.idconsecutivo = en.idconsecutivo
                                                                    INNER JOIN Referencias r ON r.idreferencia = de.idreferencia COLLATE SQL_Latin1_General_CP1_CI_AS
                                                                    LEFT OUTER JOIN Grupos g ON g.IdGrupo = r.idgrupo
                                                                    LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                    WHERE en.anulado = 0  
                                                                        AND ISNULL(cons.excluyecomprobante,0) != 1
                                                                        AND (en.fecha BETWEEN @inicio AND @fin)
                                                                        {filtroCajas}
                                                                    GROUP BY g.grupo, g.IdGrupo";

                // The query above totals sales by product group. For each line, the net unit price
                // is Valor / (1 + (IVA + impoconsumo)/100). The discount percentage is taken off
                // that, and the result times cantidad gives ValorBase. Example: Valor 11900, IVA
                // 19, impoconsumo 0, descuento 10, cantidad 2 gives 10000, then 9000, then base
                // 18000, tax 3420, total 21420. ValorDescuento is taken on the gross price: 11900
                // × 2 × 10% = 2380. Credit-note rows have the same shape with their signs flipped,
                // and references without a group fall into a null group.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // Every query here and both strip buttons pass the end through
                // Utilidades.DateUtils.FinDeRango, while the start is sent as entered. BETWEEN
                // includes both bounds.
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                if (!string.IsNullOrEmpty(filtroCajas) && cmbCajas.SelectedIndex > 0)
                {
                    int idCajaSeleccionada;
                    if (int.TryParse(cmbCajas.SelectedValue.ToString(), out idCajaSeleccionada) && idCajaSeleccionada > 0)
                    {
                        da.SelectCommand.Parameters.Add("@idcaja", SqlDbType.Int).Value = idCajaSeleccionada;
                    }
                }

                da.Fill(dtMovFamilia);
                // Clearing is needed before the next query. Otherwise its Add calls would put a
                // second @inicio and @fin on the same command.
                da.SelectCommand.Parameters.Clear();

                // The first argument must match a dataset name in ComprobanteInformeDiario.rdlc,
                // or the report cannot bind these rows.
                ReportDataSource rdsFamilia = new ReportDataSource("MovFamilia", dtMovFamilia);
                reportViewer1.LocalReport.DataSources.Add(rdsFamilia);

                //Query 2: Información de cajas
                da.SelectCommand.CommandText = $@"-- Resumen de transacciones por caja y consecutivo
                                                                        SELECT DISTINCT 
                                                                        en.idcaja as caja, 
                                                                        co.idconsecutivo,
                                                                        (SELECT TOP 1 numero 
                                                                         FROM Facturas1 
                                                                         WHERE anulado = 0 
                                                                            AND espera = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin) 
                                                                            {filtroCajas}
                                                                         ORDER BY fecha) as primerafactura,
    
                                                                        (SELECT TOP 1 numero 
                                                                         FROM Facturas1 
                                                                         WHERE anulado = 0 
                                                                            AND espera = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin) 
                                                                            {filtroCajas}
                                                                         ORDER BY fecha DESC, numero DESC) as ultimafactura,
    
                                                                        (SELECT COUNT(numero) 
                                                                         FROM facturas1 
                                                                         WHERE anulado = 0 
                                                                            AND espera = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas}) as Transacciones,
    
                                                                        (SELECT SUM(total-ISNULL(valorpropina,0)) 
                                                                         FROM facturas1 
                                                                         WHERE anulado = 0 
                                                                            AND espera = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas}) as TotalCaja,
    
                                                                        (SELECT SUM(ISNULL(valorpropina,0)) 
                                                                         FROM facturas1 
                                                                         WHERE anulado = 0 
                                                                            AND espera = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas}) as Propinas
                                                                    FROM Facturas1 en 
                                                                    INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                    LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                    WHERE en.anulado = 0 
                                                                        AND en.espera = 0 
                                                                        AND ISNULL(co.excluyecomprobante,0) != 1
                                                                        AND (en.fecha BETWEEN @inicio AND @fin)
                                                                        {filtroCajas}
                                                                    GROUP BY en.idcaja, co.idconsecutivo

                                                                    UNION ALL

                                                                    SELECT DISTINCT 
                                                                        ca.caja as caja, 
                                                                        co.idconsecutivo,
                                                                        (SELECT TOP 1 numero 
                                                                         FROM Notas_CxC1 
                                                                         WHERE anulado = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas} 
                                                                         ORDER BY fecha) as primerafactura,
    
                                                                        (SELECT TOP 1 numero 
                                                                         FROM Notas_CxC1 
                                                                         WHERE anulado = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas} 
                                                                         ORDER BY fecha DESC, numero DESC) as ultimafactura,
    
                                                                        (SELECT COUNT(numero) 
                                                                         FROM Notas_CxC1 
                                                                         WHERE anulado = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas}) as Transacciones,
    
                                                                        (SELECT SUM((total-ISNULL(valorpropina,0))*-1) 
                                                                         FROM Notas_CxC1 
                                                                         WHERE anulado = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas}) as TotalCaja,
    
                                                                        (SELECT SUM(ISNULL(valorpropina*-1,0)) 
                                                                         FROM Notas_CxC1 
                                                                         WHERE anulado = 0 
                                                                            AND idcaja = en.idcaja 
                                                                            AND idconsecutivo = co.idconsecutivo 
                                                                            AND (fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas}) as Propinas
                                                                    FROM Notas_CxC1 en 
                                                                    INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                    LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                    WHERE en.anulado = 0 
                                                                        AND ISNULL(co.excluyecomprobante,0) != 1
                                                                        AND (en.fecha BETWEEN @inicio AND @fin)
                                                                        {filtroCajas}
                                                                    GROUP BY en.idcaja, co.idconsecutivo, ca.caja";

                // The query above summarizes each caja and consecutivo. It gives the first invoice
                // number (earliest date), the last (latest date, then highest number), the count,
                // TotalCaja as total minus tip, and the tips. Credit notes add rows with negated
                // totals and tips, a positive count and their own note numbers. In that branch the
                // caja column comes from CajasAperturas.caja via the opening number, so it is null
                // when no opening matches. UNION ALL keeps both kinds of rows for the report to
                // combine.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                if (!string.IsNullOrEmpty(filtroCajas) && cmbCajas.SelectedIndex > 0)
                {
                    int idCajaSeleccionada;
                    if (int.TryParse(cmbCajas.SelectedValue.ToString(), out idCajaSeleccionada) && idCajaSeleccionada > 0)
                    {
                        da.SelectCommand.Parameters.Add("@idcaja", SqlDbType.Int).Value = idCajaSeleccionada;
                    }
                }

                da.Fill(dtMovCaja);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsCaja = new ReportDataSource("MovCaja", dtMovCaja);
                reportViewer1.LocalReport.DataSources.Add(rdsCaja);

                //Query 3: Medios de pago
                da.SelectCommand.CommandText = $@"--Medios de pago
                                                                    SELECT Codigo, 
                                                                           Descripcion, 
                                                                           SUM(totalmediospago) as TotalMediosPago, 
                                                                           SUM(numtransacciones) as NumTransacciones 
                                                                    FROM (
                                                                        -- Facturas
                                                                        SELECT mp.Codigo, 
                                                                               mp.Descripcion, 
                                                                               SUM(valor-devuelta) as TotalMediosPago, 
                                                                               COUNT(fp.numero) NumTransacciones
                                                                        FROM Facturas1 en 
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        INNER JOIN formaspago fp ON fp.tipo = 'F' AND fp.numero = en.numero
                                                                        INNER JOIN MediosPago mp ON mp.Codigo = fp.MedioPago
                                                                        WHERE en.anulado = 0 
                                                                          AND en.espera = 0 
                                                                          AND ISNULL(co.excluyecomprobante,0) != 1
                                                                          AND valor-devuelta > 0 
                                                                          AND (en.fecha BETWEEN @inicio AND @fin)
                                                                          {filtroCajas}
                                                                        GROUP BY mp.Codigo, mp.Descripcion
    
                                                                        UNION ALL
    
                                                                        -- Notas Crédito (corregido para usar el valor de las formas de pago)
                                                                        SELECT mp.Codigo, 
                                                                               mp.Descripcion, 
                                                                               SUM(fp.valor-fp.devuelta)*-1 as TotalMediosPago,
                                                                               COUNT(en.numero) NumTransacciones
                                                                        FROM Notas_CxC1 en  
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        INNER JOIN FormasPago fp ON fp.tipo = 'F' AND fp.numero = en.factura
                                                                        INNER JOIN MediosPago mp ON mp.Codigo = fp.MedioPago
                                                                        WHERE en.anulado = 0  
                                                                          AND ISNULL(co.excluyecomprobante,0) != 1
                                                                          AND (en.fecha BETWEEN @inicio AND @fin)
                                                                          {filtroCajas}
                                                                        GROUP BY mp.Codigo, mp.Descripcion
                                                                    ) A
                                                                    GROUP BY codigo, descripcion";

                // The query above totals payments by payment method. For invoices it sums valor
                // minus devuelta, the amount tendered less change, over FormasPago rows of type
                // 'F' whose net is positive, and counts those rows. Example: 50000 tendered in
                // cash with 3000 change counts as 47000. Credit notes reach the payments of their
                // original invoice through en.factura and subtract that amount. The outer query
                // merges both parts per code and description.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                if (!string.IsNullOrEmpty(filtroCajas) && cmbCajas.SelectedIndex > 0)
                {
                    int idCajaSeleccionada;
                    if (int.TryParse(cmbCajas.SelectedValue.ToString(), out idCajaSeleccionada) && idCajaSeleccionada > 0)
                    {
                        da.SelectCommand.Parameters.Add("@idcaja", SqlDbType.Int).Value = idCajaSeleccionada;
                    }
                }

                da.Fill(dtPagos);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsPagos = new ReportDataSource("MediosPago", dtPagos);
                reportViewer1.LocalReport.DataSources.Add(rdsPagos);

                //Query 4: Movimiento de impuestos
                da.SelectCommand.CommandText = $@"--Mov Impuestos
                                                                    SELECT PorcImpuesto, 
                                                                           clasificacion, 
                                                                           SUM(base) as Base, 
                                                                           SUM(valorimpuestos) as ValorImpuestos 
                                                                    FROM (
                                                                        SELECT de.iva + de.impoconsumo as PorcImpuesto, 
                                                                               CASE 
                                                                                   WHEN (UPPER(ISNULL(r.clasificacionimpuesto,'N')) = 'NINGUNO' OR UPPER(ISNULL(r.clasificacionimpuesto,'N')) = 'N') THEN 'GRAVADO' 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 'IMPUESTO A LA BOLSA'  
                                                                                   ELSE UPPER(r.clasificacionimpuesto) 
                                                                               END clasificacion,
                                                                               CASE 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 0 
                                                                                   ELSE ROUND(SUM(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0) 
                                                                               END as Base,
                                                                               CASE 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN ROUND(SUM(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)
                                                                                   ELSE ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0)
                                                                               END as ValorImpuestos
                                                                        FROM Facturas2 de 
                                                                        INNER JOIN Facturas1 en ON en.numero = de.numero
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        INNER JOIN Referencias r ON UPPER(r.idreferencia) = UPPER(de.idreferencia)
                                                                        WHERE en.anulado = 0 
                                                                            AND en.espera = 0 
                                                                            AND ISNULL(co.excluyecomprobante,0) != 1
                                                                            AND (en.fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas}
                                                                        GROUP BY de.iva + de.impoconsumo, r.clasificacionimpuesto

                                                                        UNION ALL

                                                                        SELECT de.iva + de.impoconsumo as PorcImpuesto, 
                                                                               CASE 
                                                                                   WHEN (UPPER(ISNULL(r.clasificacionimpuesto,'N')) = 'NINGUNO' OR UPPER(ISNULL(r.clasificacionimpuesto,'N')) = 'N') THEN 'GRAVADO' 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 'IMPUESTO A LA BOLSA' 
                                                                                   ELSE UPPER(r.clasificacionimpuesto) 
                                                                               END clasificacion,
CASE 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 0 
                                                                                   ELSE ROUND(SUM(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1 
                                                                               END as Base,
                                                                               CASE 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN ROUND(SUM(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1
                                                                                   ELSE ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0)*-1 
                                                                               END as ValorImpuestos
                                                                        FROM Notas_CxC2 de 
                                                                        INNER JOIN Notas_CxC1 en ON en.numero = de.numero
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        INNER JOIN Referencias r ON UPPER(r.idreferencia) = UPPER(de.idreferencia)
                                                                        WHERE en.anulado = 0 
                                                                            AND ISNULL(co.excluyecomprobante,0) != 1
                                                                            AND (en.fecha BETWEEN @inicio AND @fin)
                                                                            {filtroCajas}
                                                                        GROUP BY de.iva + de.impoconsumo, r.clasificacionimpuesto
                                                                    ) A
                                                                    GROUP BY PorcImpuesto, clasificacion";

                // The query above groups tax by combined rate and classification. A null, 'N' or
                // 'NINGUNO' classification (any case) becomes GRAVADO. 'impuestobolsa' becomes
                // IMPUESTO A LA BOLSA, with Base 0 and the whole net line amount counted as tax.
                // Any other classification is uppercased. Example: the 19% line from Query 1 adds
                // 18000 to Base and 3420 to ValorImpuestos under 19 / GRAVADO. References join
                // ignoring case, and credit-note rows are negated.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                if (!string.IsNullOrEmpty(filtroCajas) && cmbCajas.SelectedIndex > 0)
                {
                    int idCajaSeleccionada;
                    if (int.TryParse(cmbCajas.SelectedValue.ToString(), out idCajaSeleccionada) && idCajaSeleccionada > 0)
                    {
                        da.SelectCommand.Parameters.Add("@idcaja", SqlDbType.Int).Value = idCajaSeleccionada;
                    }
                }

                da.Fill(dtMovImpuestos);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsImpuestos = new ReportDataSource("MovImpuestos", dtMovImpuestos);
                reportViewer1.LocalReport.DataSources.Add(rdsImpuestos);

                //Query 5: Informacion de la empresa
                da.SelectCommand.CommandText = $@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa";

                // Company data has no parameters. The Clear after it only keeps the shared command
                // in a known state.
                da.Fill(dtInformacionEmpresa);
                da.SelectCommand.Parameters.Clear();

                // A non-empty "nombrecomercial" app setting replaces the trade name in the first
                // row. If InformacionEmpresa has no rows, Rows[0] throws and the report is not
                // shown.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["nombrecomercial"]))
                    dtInformacionEmpresa.Rows[0]["NombreComercial"] = ConfigurationManager.AppSettings["nombrecomercial"].ToString();

                ReportDataSource rdsInformacionEmpresa = new ReportDataSource("InformacionEmpresa", dtInformacionEmpresa);
                reportViewer1.LocalReport.DataSources.Add(rdsInformacionEmpresa);

                //Query 6: Propinas X Medio de pago
                da.SelectCommand.CommandText = $@"--> Propinas
                                                                    SELECT codigo, 
                                                                           DescVentas, 
                                                                           SUM(TotalVentas) as TotalVentas, 
                                                                           DescPropinas, 
                                                                           SUM(ValorPropina) as ValorPropina, 
                                                                           SUM(Total) as Total 
                                                                    FROM (
                                                                        SELECT Ing.codigo, 
                                                                               Ing.DescVentas, 
                                                                               Total-ISNULL(ValorPropina,0) TotalVentas, 
                                                                               Prop.DescPropinas, 
                                                                               ISNULL(Prop.ValorPropina,0) as ValorPropina, 
                                                                               Ing.Total
                                                                        FROM (
                                                                            SELECT TOP 100 PERCENT mp.codigo, 
                                                                                   mp.descripcion DescVentas, 
                                                                                   SUM(valor-devuelta) Total
                                                                            FROM FormasPago fp
                                                                            INNER JOIN MediosPago mp ON mp.codigo = fp.mediopago 
                                                                            INNER JOIN Facturas1 en ON fp.numero = en.numero
                                                                            INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                            WHERE (fp.fecha BETWEEN @inicio AND @fin) 
                                                                              AND (fp.anulado = '0' OR fp.anulado = 'False') 
                                                                              AND NOT (fp.valor = 0 AND fp.devuelta = 0)
                                                                              AND ISNULL(co.excluyecomprobante,0) != 1
                                                                              {filtroCajas}
                                                                            GROUP BY mp.codigo, mp.descripcion
                                                                        ) Ing
                                                                        LEFT OUTER JOIN (
                                                                            SELECT Propinas.mediopago, 
                                                                                   'PROPINA ' + mp.descripcion as DescPropinas, 
                                                                                   ISNULL(SUM(ValorPropina),0) ValorPropina 
                                                                            FROM (
                                                                                SELECT P1.mediopago, 
                                                                                       SUM(Propina) ValorPropina 
                                                                                FROM (
                                                                                    SELECT MedioPago, 
                                                                                           numerocajaapertura, 
                                                                                           numero, 
                                                                                           pagado valorFP, 
                                                                                           CASE WHEN propinamediopago > 0 THEN propinamediopago ELSE 0 END Propina 
                                                                                    FROM (
                                                                                        SELECT *, 
                                                                                               CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END pagable,
                                                                                               CASE 
                                                                                                   WHEN SUM(SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)) 
                                                                                                        OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero ROWS UNBOUNDED PRECEDING) > propinaTotal
                                                                                                   THEN propinaTotal-(SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                        OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero ROWS UNBOUNDED PRECEDING)-
                                                                                                        CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)
                                                                                                   ELSE CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END 
                                                                                               END propinamediopago
                                                                                        FROM (
                                                                                            SELECT TOP 100 PERCENT fp1.MedioPago, 
                                                                                                   fp1.numerocajaapertura, 
                                                                                                   fp1.numero, 
                                                                                                   SUM(fp1.valor-fp1.devuelta) as pagado, 
                                                                                                   en.valorpropina propinaTotal, 
                                                                                                   SUM(SUM(fp1.valor-fp1.devuelta)) 
                                                                                                       OVER (PARTITION BY fp1.numerocajaapertura, fp1.numero ORDER BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero ROWS UNBOUNDED PRECEDING) Acumulado
                                                                                            FROM FormasPago fp1
                                                                                            INNER JOIN Facturas1 en ON fp1.numero = en.numero 
                                                                                            INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                                            WHERE (fp1.fecha BETWEEN @inicio AND @fin) 
                                                                                              AND (fp1.anulado = '0' OR fp1.anulado = 'False') 
                                                                                              AND NOT (fp1.valor = 0 AND fp1.devuelta = 0) 
                                                                                              AND ISNULL(co.excluyecomprobante,0) != 1
                                                                                              {filtroCajas}
                                                                                            GROUP BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, en.valorpropina
                                                                                        ) A
                                                                                        GROUP BY MedioPago, numerocajaapertura, numero, pagado, propinaTotal, Acumulado
                                                                                    ) B 
                                                                                ) P1 
                                                                                WHERE P1.Propina != 0
                                                                                GROUP BY P1.mediopago
                                                                            ) Propinas 
                                                                            INNER JOIN MediosPago mp ON mp.codigo = Propinas.mediopago
                                                                            GROUP BY Propinas.mediopago, mp.descripcion
                                                                        ) Prop ON Prop.mediopago = Ing.codigo

                                                                        UNION ALL

                                                                        SELECT 'Z10' + 'NC' as codigo, 
                                                                               'PROPINA NOTAS CR.' as DescVentas, 
                                                                               (ISNULL(SUM(en.total),0)-ISNULL(SUM(en.valorpropina),0))*-1, 
                                                                               'PROPINA NOTAS CR.' as DescPropinas, 
                                                                               ISNULL(SUM(en.valorpropina),0)*-1 as ValorPropina, 
                                                                               ISNULL(SUM(en.total),0)*-1 as Total  
                                                                        FROM Notas_cxc1 en
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo                                                                                
                                                                        WHERE en.anulado = 0 
                                                                          AND (en.fecha BETWEEN @inicio AND @fin)
                                                                          AND ISNULL(co.excluyecomprobante,0) != 1
                                                                          {filtroCajas}
                                                                    ) A
                                                                    WHERE A.valorpropina != 0
                                                                    GROUP BY codigo, DescVentas, DescPropinas";

                // The query above gives, per payment method, sales excluding tips, the share of
                // tips paid by that method, and the gross total. Each invoice's tip is split
                // across its methods in MedioPago code order. A method gets at most what it paid,
                // and once the running sum passes the tip, it gets only what the earlier methods
                // left. Negative results count as 0. Example: tip 5000, first method paid 3000,
                // second paid 10000, giving 3000 and 2000. Credit notes add one row coded
                // 'Z10'+'NC'.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                if (!string.IsNullOrEmpty(filtroCajas) && cmbCajas.SelectedIndex > 0)
                {
                    int idCajaSeleccionada;
                    if (int.TryParse(cmbCajas.SelectedValue.ToString(), out idCajaSeleccionada) && idCajaSeleccionada > 0)
                    {
                        da.SelectCommand.Parameters.Add("@idcaja", SqlDbType.Int).Value = idCajaSeleccionada;
                    }
                }

                da.Fill(dtPropinas);
                da.SelectCommand.Parameters.Clear();

                // Drops rows whose ValorPropina is empty or zero. After each removal, i is stepped
                // back so the row that moved into slot i is checked too.
                for (int i = 0; i < dtPropinas.Rows.Count; i++)
                {
                    if (decimal.Parse(dtPropinas.Rows[i]["ValorPropina"].ToString() == "" ? "0" : dtPropinas.Rows[i]["ValorPropina"].ToString()) == 0)
                    {
                        dtPropinas.Rows.Remove(dtPropinas.Rows[i]);
                        i--;
                    }
                }

                // Marks the remaining rows as unchanged before the table is handed to the report.
                dtPropinas.AcceptChanges();

                ReportDataSource rdsPropinas = new ReportDataSource("Propinas", dtPropinas);
                reportViewer1.LocalReport.DataSources.Add(rdsPropinas);

                //Query 7: Anuladas
                da.SelectCommand.CommandText = $@"select numero, total from facturas1 en 
                                                                         INNER JOIN Consecutivos co on co.idconsecutivo=en.idconsecutivo    
                                                                        where en.anulado=1 and en.espera=0   and ISNULL(co.excluyecomprobante,0) !=1   
                                                                        and (en.fecha between @inicio and @fin)
                                                                        {filtroCajas}";

                // The query above lists voided invoices that are not on hold, with number and
                // total, using the same consecutivo exclusion, date range and caja filter.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                if (!string.IsNullOrEmpty(filtroCajas) && cmbCajas.SelectedIndex > 0)
                {
                    int idCajaSeleccionada;
                    if (int.TryParse(cmbCajas.SelectedValue.ToString(), out idCajaSeleccionada) && idCajaSeleccionada > 0)
                    {
                        da.SelectCommand.Parameters.Add("@idcaja", SqlDbType.Int).Value = idCajaSeleccionada;
                    }
                }

                da.Fill(dtAnuladas);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsAnuladas = new ReportDataSource("Anuladas", dtAnuladas);
                reportViewer1.LocalReport.DataSources.Add(rdsAnuladas);

                //4. RUTA DEL INFORME
                strTempProyecto = AppDomain.CurrentDomain.BaseDirectory;
                // The RDLC is read from the executable's folder under a fixed name, so it must be
                // deployed next to the executable.
                strRuta = Path.Combine(strTempProyecto, "ComprobanteInformeDiario.rdlc");
                reportViewer1.LocalReport.ReportPath = strRuta;

                // Lets the report load images from paths outside the report itself.
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                //Set ReportParameter para mostrar "TODAS LAS CAJAS" cuando corresponda
                try
                {
                    // Both are sent as text in the same format. fin is the end as entered, not the
                    // value FinDeRango gives for the queries. If the RDLC lacks either parameter,
                    // the outer catch shows a message and "caja" is left unset, but the report
                    // still refreshes.
                    reportViewer1.LocalReport.SetParameters(new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm:ss")));
                    reportViewer1.LocalReport.SetParameters(new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm:ss")));
                    
                    // Determinar el texto a mostrar para la caja
                    string textoCaja = "TODAS LAS CAJAS";
                    // Without an active filter, including the sentinel choice, the header reads
                    // "TODAS LAS CAJAS". Otherwise it shows the combo's visible caja name.
                    if (!string.IsNullOrEmpty(filtroCajas) && cmbCajas.SelectedIndex > 0)
                    {
                        int idCajaSeleccionada;
                        if (int.TryParse(cmbCajas.SelectedValue.ToString(), out idCajaSeleccionada) && idCajaSeleccionada > 0)
                        {
                            textoCaja = cmbCajas.Text; // Usar el texto del combobox (nombre de la caja)
                        }
                    }
                    
                    // Si el reporte tiene un parámetro de caja, establecerlo
                    try
                    {
                        // Has its own catch, so an RDLC without a "caja" parameter still renders.
                        reportViewer1.LocalReport.SetParameters(new ReportParameter("caja", textoCaja));
                    }
                    catch
                    {
                        // Si el parámetro no existe, no pasa nada, solo continuamos
                    }
                }
                catch (Exception paramEx)
                {
                    MessageBox.Show($"Error al configurar los parámetros del reporte: {paramEx.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                // Reached even when setting the parameters failed, so the viewer shows the report
                // with whatever parameters were set.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                // The connection is closed only if it opened, then every local table and the
                // adapter are disposed, on every path including the early permission return.
                if (cnnSql.State == ConnectionState.Open)
                    cnnSql.Close();

                da.Dispose();
                cnnSql.Dispose();
                if (dtInformacionEmpresa != null) dtInformacionEmpresa.Dispose();
                if (dtMovFamilia != null) dtMovFamilia.Dispose();
                if (dtMovCaja != null) dtMovCaja.Dispose();
                if (dtMovImpuestos != null) dtMovImpuestos.Dispose();
                if (dtPagos != null) dtPagos.Dispose();
                if (dtPropinas != null) dtPropinas.Dispose();
                if (dtAnuladas != null) dtAnuladas.Dispose();
            }
        }

        /// <summary>
        /// Reloads with the current dates and caja. All checks and error handling live in
        /// CargarReporte.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Prints the text version of the voucher for the whole range, after the same start-date
        /// permission check as the report. Only the two dates and the printer name set on the
        /// viewer are passed to General.ImprimirComprobanteDiarioTexto.
        /// </summary>
        private void btnTirilla_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                General.ImprimirComprobanteDiarioTexto(dtmFechaInicio.DateTime, Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime), reportViewer1.PrinterSettings.PrinterName);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// After a yes/no prompt, renders the viewer's current report to PDF, writes it under a
        /// temp folder in the executable's directory, and sends it through
        /// General.EnviarCorreoInformes, whose boolean result picks the message shown. If the temp
        /// folder does not exist, FileStream throws and the error dialog appears.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(String.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                string root = AppDomain.CurrentDomain.BaseDirectory;
                // Six characters from a fresh Guid give repeated sends on the same day different
                // file names. Example: COMPROBANTE DIARIO_yyyy-MM-dd_ followed by six hex digits
                // or a dash.
                string strNomFile = "COMPROBANTE DIARIO" + "_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);

                //AQUI SE GENERA EL ARCHIVO .PDF
                Warning[] warnings;
                string[] streamids;
                string mimeType, encoding, extension;
                // Render uses the data sources and parameters CargarReporte last set. It does not
                // run a new query, so the PDF matches whatever was last loaded.
                byte[] pdf = reportViewer1.LocalReport.Render(
                   "PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);

                String pathfile = Path.Combine(root + @"temp\", strNomFile + ".pdf");

                // FileMode.Create replaces a file of the same name if one exists.
                using (FileStream fs = new FileStream(pathfile, FileMode.Create))
                {
                    fs.Write(pdf, 0, pdf.Length);
                    fs.Close();
                }


                // The path is rebuilt as text instead of reusing pathfile. Windows accepts the
                // doubled backslash, so it names the file just written.
                if (General.EnviarCorreoInformes("COMPROBANTE DIARIO" + " " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "COMPROBANTE DIARIO", root + @"temp\\" + strNomFile + ".pdf"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// Prints one strip per day of the range, after checking permission for the start date
        /// only.
        /// </summary>
        private void btnTirillaRangoFecha_Click(object sender, EventArgs e)
        {
            try
            {
                // The loop compares dates only, so an end date on an earlier day than the start
                // prints nothing. An exception stops the days not yet printed, and the strips
                // already sent stay printed.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                // One strip per calendar day, from the start date to the end date inclusive. Each
                // strip starts on its day at the start time's hour and minute, with seconds
                // dropped, and ends one second before the next day's start or at the range end,
                // whichever comes first. Example: start 06:30 on day one and end three days later
                // gives four strips, each from 06:30 of its day to 06:29:59 of the next, capped at
                // the range end.
                DateTime fin = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                for (DateTime i = dtmFechaInicio.DateTime.Date; i <= dtmFechaFin.DateTime.Date; i = i.AddDays(1))
                {
                    DateTime inicioDia = i.AddHours(dtmFechaInicio.DateTime.Hour).AddMinutes(dtmFechaInicio.DateTime.Minute);
                    DateTime finDia = inicioDia.AddDays(1).AddSeconds(-1);
                    if (finDia > fin) finDia = fin;
                    // Each day goes to the printer named in the viewer's PrinterSettings, the same
                    // printer used by the single strip button.
                    General.ImprimirComprobanteDiarioTexto(inicioDia, finDia, reportViewer1.PrinterSettings.PrinterName);
                }
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        
        /// <summary>
        /// Evento que se dispara cuando cambia la selección del combobox de cajas
        /// </summary>
        private void cmbCajas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recargar automáticamente el reporte cuando cambie la caja seleccionada
            if (clsConfiguracion.SeleccionarValor("filtradocajas").Trim() == "1")
            {
                // Each reload repeats the permission check. A user without permission for earlier
                // months sees the warning on every caja change while the start date lies in a past
                // month.
                CargarReporte();
            }
        }
        

    }
}
