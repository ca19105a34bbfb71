/*
 * Shows the tips earned per payment method over a date range, read from SQL Server, as an RDLC
 * report, a printed receipt, an Excel file sent by mail, or a chart form. The constructor stores a
 * report key for permission lookups and an optional configuration file path, which
 * ConfigurarConexion turns into the connection string. On load the range is set to today and
 * CargarReporte fills reportViewer1. btnEnviarCorreo exports whatever reportViewer1 last rendered,
 * so it depends on a report having been loaded. Each handler that queries opens, uses and closes
 * its own connection and tables, and each carries its own copy of the tip query.
 */
using DevExpress.XtraEditors;
using Microsoft.Reporting.WinForms;
using PC;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasPropinas : Form
    {
        #region "Fields"
        /// <summary>
        /// Path of a configuration file whose globalConexion entry picks the database. An empty
        /// value means the application's own configuration is used. It is set once in the
        /// constructor and read by ConfigurarConexion on every query.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report key passed to clsSeguridad.ValidarPermisosReportes together with the logged-in
        /// user id, to look up that user's rights for this report.
        /// </summary>
        string nombre_reporte = "";
        #endregion

        #region "Constructors"
        /// <summary>
        /// pnombre_reporte is the permission key. bd may be empty or a configuration file path;
        /// both are kept in fields before any query runs.
        /// </summary>
        public drarolorVentasPropinas(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;

            // The title is set after InitializeComponent because that call assigns the designer
            // title "Ventas propinas", which would otherwise replace this one. With a path, the
            // trade name is looked up through that file; without one, through the default
            // configuration.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS PROPINAS - " + ReglasNegocio.clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS PROPINAS - " + ReglasNegocio.clsEmpresas.nombrecomercial();
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Returns whether the user may see a range that starts at fechadocumento. Only the start
        /// date is checked. A start in the current calendar month passes without any lookup; any
        /// other start needs the vermesesanteriores flag. Failures are shown in frmErrores and
        /// count as a denial, including a lookup that returns no rows, where Rows[0] throws.
        /// </summary>
        bool ValidarPermisos(DateTime fechadocumento)
        {
            // Created before the try so the finally block can dispose it on every path, even when
            // the early return skips the lookup.
            DataTable permisosusuario = new DataTable();

            try
            {
                // Year and month are compared with the local clock. A start on any day of this
                // month passes. A start on the last day of the previous month goes to the lookup,
                // even if the range ends today.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }
                // Only the first returned row is read. The user id comes from
                // drarolorLogin.IdUsuario, so the check follows whoever signed in.
                permisosusuario = ReglasNegocio.clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                // The flag is compared as text, and only the exact string "False" denies access.
                // Any other value lets the report through, such as "True", or the empty string
                // that a DBNull column gives.
                switch (permisosusuario.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                Formularios.frmErrores ofrmerror = new Formularios.frmErrores(ex);
                ofrmerror.BringToFront();
                ofrmerror.ShowDialog(this);
                ofrmerror.Dispose();
                return false;
            }
            finally
            {
                // Runs on each exit, including the current-month return, where the table was never
                // filled.
                permisosusuario.Dispose();
            }
        }

        /// <summary>
        /// Prints a plain-text receipt of tips per payment method on the user's receipt printer. It
        /// reads the company header and then the tip rows, builds the receipt line by line at a
        /// width between 39 and 48 characters, and sends it through PCPrint. Unlike the report, the
        /// dates reach SQL as text parameters, and this handler does not go through
        /// ValidarPermisos.
        /// </summary>
        private void btnTirilla_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqlcomando = new SqlDataAdapter();
            DataTable dtArchivos = new DataTable();
            DataTable dtInformacionempresa = new DataTable();
            DataTable dtTelefono = new DataTable();
            PCPrint pcpt = new PCPrint();

            try
            {
                // The receipt reads the database of bd_Admin when it is set, as the report does.
                ConfigurarConexion(sqlconexion);
                // Opened once. The company, tip and partner-phone queries below all reuse this
                // connection and the same SqlCommand, changing only CommandText and parameters.
                sqlconexion.Open();

                sqlcomando.SelectCommand = new SqlCommand();
                sqlcomando.SelectCommand.Connection = sqlconexion;

                #region "Informacion Empresa"
                // Takes no parameters. Only the first row is used for the header, and an empty
                // table leaves the header lines out.
                sqlcomando.SelectCommand.CommandText = @"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa
                                                FROM InformacionEmpresa";
                sqlcomando.Fill(dtInformacionempresa);
                // Clearing the parameters after each Fill keeps the next CommandText from being
                // sent with names it does not declare.
                sqlcomando.SelectCommand.Parameters.Clear();
                #endregion

                #region VENTAS PROPINAS
                // Ing totals valor minus devuelta per payment method. It counts rows whose anulado
                // is '0' or 'False' and skips rows where valor and devuelta are both zero. Prop is
                // each method's share of invoice tips, spread as described in CargarReporte. The
                // left join gives methods without tips ValorPropina 0, and the outer WHERE drops
                // them. UNION ALL adds one negative row coded '01' from live credit notes:
                // ValorPropina is minus their valorpropina, Total is minus their total, and
                // TotalVentas is the difference. With no notes, ISNULL turns the NULL sums into 0,
                // and WHERE removes that row.
                sqlcomando.SelectCommand.CommandText = @"--> Propinas

                                                Select codigo, DescVentas, sum(TotalVentas) as TotalVentas, DescPropinas, sum(ValorPropina) as ValorPropina, sum(Total) as Total 
                                                from (
                                                --1 Mas externo
                                                Select Ing.codigo, Ing.DescVentas, Total-ISNULL(ValorPropina,0) TotalVentas, Prop.DescPropinas, ISNULL(Prop.ValorPropina,0) as ValorPropina, Ing.Total
                                                from
                                                (
                                                --2
                                                select mp.codigo, mp.descripcion DescVentas, sum(valor-devuelta) Total
                                                from FormasPago fp
                                                inner join MediosPago mp on mp.codigo=fp.mediopago 
                                                where (fp.fecha between @inicio and @fin) and (fp.anulado='0' or fp.anulado='False') and not (fp.valor=0 and fp.devuelta=0)  
                                                group by mp.codigo, mp.descripcion
                                                --2
                                                ) Ing
                                                left outer join 
                                                (
                                                --3
                                                Select Propinas.mediopago, 'PROPINA ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
                                                (
                                                --4
                                                Select P1.mediopago, sum(Propina) ValorPropina from
                                                (
                                                Select MedioPago, numerocajaapertura, numero, pagado valorFP, 
                                                       case when propinamediopago>0 then propinamediopago else 0 end Propina 
                                                from (
                                                    Select *, case when propinaTotal>pagado then pagado else propinaTotal end pagable,
                                                    case when sum(case when propinaTotal>pagado then pagado else propinaTotal end) 
                                                              over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero 
                                                                    ROWS UNBOUNDED PRECEDING) > propinaTotal
                                                    then propinaTotal-(sum(case when propinaTotal>pagado then pagado else propinaTotal end) 
                                                                      over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero 
                                                                            ROWS UNBOUNDED PRECEDING)-
                                                                      case when propinaTotal>pagado then pagado else propinaTotal end)
                                                    else case when propinaTotal>pagado then pagado else propinaTotal end 
                                                    end propinamediopago
                                                    from (
                                                        select fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, 
                                                               valor-devuelta pagado, en.valorpropina propinaTotal, 
                                                               sum(valor-devuelta) over (partition by fp1.numerocajaapertura, fp1.numero 
                                                                                        order by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero) Acumulado
                                                        from FormasPago fp1
                                                        inner join Facturas1 en on fp1.numero=en.numero 
                                                        where (fp1.fecha between @inicio and @fin) and (fp1.anulado='0' or fp1.anulado='False') 
                                                              and not (fp1.valor=0 and fp1.devuelta=0)
                                                        -- REMOVIDO: and en.valorpropina > 0  -- Este filtro causaba la diferencia
                                                    ) A
                                                ) B 
                                                ) P1 
                                                where P1.Propina<>0
                                                group by P1.mediopago
                                                --4
                                                ) Propinas inner join MediosPago mp on mp.codigo=Propinas.mediopago
                                                group by Propinas.mediopago, mp.descripcion
                                                --3
                                                ) Prop on Prop.mediopago=Ing.codigo

                                                UNION ALL

                                                Select '01' as codigo, 'EFECTIVO' as DescVentas, (ISNULL(sum(en.total),0)-ISNULL(sum(en.valorpropina),0))*-1, 
                                                       'PROPINA EFECTIVO' as DescPropinas, ISNULL(sum(en.valorpropina),0)*-1 as ValorPropina, 
                                                       ISNULL(sum(en.total),0)*-1 as Total  
                                                from Notas_cxc1 en 
                                                where en.anulado=0 and (en.fecha between @inicio and @fin)
  
                                                --1 Mas externo
                                                ) A
                                                where A.valorpropina!=0
                                                group by codigo, DescVentas, DescPropinas";
                // The dates are sent as text, the start with minute precision, the same precision the
                // pickers show, the end to the second, so that an end at midnight goes as the last
                // second of its day. BETWEEN includes both ends.
                sqlcomando.SelectCommand.Parameters.AddWithValue("@inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                sqlcomando.SelectCommand.Parameters.AddWithValue("@fin", Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime).ToString("yyyy-MM-dd HH:mm:ss"));
                // Each result row is one payment method with TotalVentas, ValorPropina and Total.
                // The outer GROUP BY folds the credit-note row into method '01' only when that
                // method's description matches 'EFECTIVO'. Otherwise the credit-note row prints as
                // its own negative line.
                sqlcomando.Fill(dtArchivos);
                sqlcomando.SelectCommand.Parameters.Clear();
                #endregion

                // The user's configured receipt printer. An empty name falls back to the printer
                // currently set in reportViewer1's PrinterSettings.
                string Impresora = ReglasNegocio.clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);

                if (Impresora != "")
                {
                    pcpt.PrinterSettings.PrinterName = Impresora;
                }
                else
                    pcpt.PrinterSettings.PrinterName = reportViewer1.PrinterSettings.PrinterName;

                // The MemoEdit is never placed on a form. It only accumulates the receipt in
                // memo.Text, which becomes PCPrint's TextToPrint at the end.
                DevExpress.XtraEditors.MemoEdit memo = new MemoEdit();
                string centradotexto = "";

                // The starting 39 is replaced by the printer's width from margeimpresora and then
                // clamped to 39..48. This keeps the label column below positive: at width 39 it is
                // 33 - (48 - 39) = 24 characters.
                int largotirilla = 39;
                largotirilla = ReglasNegocio.clsImpresoras.margeimpresora(pcpt.PrinterSettings.PrinterName);
                if (largotirilla > 48)
                    largotirilla = 48;

                if (largotirilla < 39)
                    largotirilla = 39;

                // "===" padded with '=' to the width gives a rule exactly largotirilla characters
                // long.
                memo.Text = memo.Text + "===".PadRight(largotirilla, '=') + Environment.NewLine;
                centradotexto = "======VENTAS PROPINAS======";
                // To center, the inner format right-aligns the text in (width + length) / 2
                // columns, and the outer format left-aligns that result in the full width. At
                // width 40 this 27-character title gets (40 + 27) / 2 = 33 columns, so 6 spaces
                // come before it and 7 after. Text longer than the width is not cut; the line just
                // runs longer.
                memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                memo.Text = memo.Text + "===".PadRight(largotirilla, '=') + Environment.NewLine;
                memo.Text = memo.Text + Convert.ToChar(29) + Environment.NewLine;

                #region "Encabezado"
                // Each header line tests for a company row again. An empty InformacionEmpresa
                // table therefore prints only the rules and separators around the header.
                if (dtInformacionempresa.Rows.Count > 0)
                {
                    centradotexto = dtInformacionempresa.Rows[0]["NombreComercial"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                }
                if (dtInformacionempresa.Rows.Count > 0)
                {
                    centradotexto = "NIT: " + dtInformacionempresa.Rows[0]["Nit"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                }
                if (dtInformacionempresa.Rows.Count > 0)
                {
                    centradotexto = dtInformacionempresa.Rows[0]["RazonSocial"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                }
                if (dtInformacionempresa.Rows.Count > 0)
                {
                    centradotexto = dtInformacionempresa.Rows[0]["Direccion"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                }
                if (dtInformacionempresa.Rows.Count > 0)
                {
                    // The telephone and mobile lines appear only when the column is non-empty. A
                    // DBNull value gives an empty string and is skipped as well.
                    if (!string.IsNullOrEmpty(dtInformacionempresa.Rows[0]["Telefono"].ToString()))
                    {
                        centradotexto = "TELEFONO: " + dtInformacionempresa.Rows[0]["Telefono"].ToString();
                        memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                    }
                }
                if (dtInformacionempresa.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dtInformacionempresa.Rows[0]["Celular"].ToString()))
                    {
                        centradotexto = "CELULAR: " + dtInformacionempresa.Rows[0]["Celular"].ToString();
                        memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                    }
                }
                memo.Text = memo.Text + "===".PadRight(largotirilla, '=') + Environment.NewLine;
                memo.Text = memo.Text + Convert.ToChar(29) + Environment.NewLine;
                #endregion

                // The label column is 33 characters at width 48 and loses one character for each
                // column less, so at width 39 it is 24. Item lines and the total use the same
                // width so their values line up under the heading.
                memo.Text = memo.Text + ("MEDIO PAGO".PadRight(33 - (48 - largotirilla)) + " |VALOR".PadRight(10)) + Environment.NewLine;
                memo.Text = memo.Text + "-----".PadRight(largotirilla, '-') + Environment.NewLine;

                // With no tip rows, the receipt keeps the column heading but prints neither item
                // lines nor a total.
                if (dtArchivos.Rows.Count > 0)
                {
                    decimal dtotal;
                    dtotal = 0;

                    for (int i = 0; i < dtArchivos.Rows.Count; i++)
                    {
                        // The query already drops zero tips before grouping. This check catches a
                        // method whose grouped sum is zero, for example cash tips of 5 merged with
                        // a credit-note row of -5.
                        if (Decimal.Parse(dtArchivos.Rows[i]["ValorPropina"].ToString()) == 0)
                            continue;
                        // Each line is the description padded to the label width, then "$ ", then
                        // the tip formatted with c0, which uses the current culture's currency
                        // pattern with no decimals. A description longer than the label width
                        // pushes the value to the right.
                        memo.Text = memo.Text + ((dtArchivos.Rows[i]["DescPropinas"].ToString().PadRight(33 - (48 - largotirilla))) + "$ " + Decimal.Parse(dtArchivos.Rows[i]["ValorPropina"].ToString()).ToString("c0").PadRight(5)) + Environment.NewLine;
                        // Negative credit-note rows lower the running sum, so TOTAL PROPINA is the
                        // net of invoice tips minus credit-note tips.
                        dtotal = dtotal + Decimal.Parse(dtArchivos.Rows[i]["ValorPropina"].ToString());
                    }
                    memo.Text = memo.Text + "-----".PadRight(largotirilla, '-') + Environment.NewLine;
                    memo.Text = memo.Text + ("TOTAL PROPINA".PadRight(33 - (48 - largotirilla)) + "$ " + dtotal.ToString("c0")) + Environment.NewLine;
                }
                memo.Text = memo.Text + "===".PadRight(largotirilla, '=') + Environment.NewLine;
                // Two fixed credit lines are centered at the bottom, followed by a contact number.
                centradotexto = "SOFTWARE DISTRIBUIDO POR";
                memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                centradotexto = "SISTEMAS SELRAZO SAS";
                memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;

                // Reads the partner phone on the same open connection. A missing row or an empty
                // Valor prints the fixed fallback text instead.
                sqlcomando.SelectCommand.CommandText = "select Valor from Configuracion where Definicion='telefonopartner'";
                sqlcomando.Fill(dtTelefono);
                sqlcomando.SelectCommand.Parameters.Clear();
                if (dtTelefono.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dtTelefono.Rows[0]["Valor"].ToString()))
                    {
                        centradotexto = dtTelefono.Rows[0]["Valor"].ToString();
                        memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                    }
                    else
                    {
                        centradotexto = "3000000000";
                        memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                    }
                }
                else
                {
                    centradotexto = "3000000000";
                    memo.Text = memo.Text + string.Format("{0,-" + largotirilla + "}", string.Format("{0," + ((largotirilla + centradotexto.Length) / 2).ToString() + "}", centradotexto)) + Environment.NewLine;
                }
                memo.Text = memo.Text + "-----".PadRight(largotirilla, '-') + Environment.NewLine;

                // Consolas is monospaced, and the padded columns rely on that to line up on paper.
                pcpt.PrinterFont = new System.Drawing.Font("Consolas", 9);

                pcpt.TextToPrint = memo.Text;
                pcpt.OriginAtMargins = false;
                pcpt.DefaultPageSettings.Margins.Left = 1;
                pcpt.DefaultPageSettings.Margins.Right = 1;
                pcpt.DefaultPageSettings.Margins.Top = 1;
                pcpt.DefaultPageSettings.Margins.Bottom = 1;
                pcpt.Print();
                pcpt.Dispose();
                memo.Dispose();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores ofrmerror = new Formularios.frmErrores(ex);
                ofrmerror.BringToFront();
                ofrmerror.ShowDialog(this);
                ofrmerror.Dispose();
            }
            finally
            {
                // Runs on both paths. Closing a SqlConnection that never opened, for example when
                // ConfigurarConexion threw, does nothing.
                sqlcomando.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtArchivos.Dispose();
                dtInformacionempresa.Dispose();
                dtTelefono.Dispose();
            }
        }

        /// <summary>
        /// The range runs from midnight today to the current moment, so the first report covers
        /// today. The current month always passes the permission check.
        /// </summary>
        private void drarolorVentasPropinasp_Load(object sender, EventArgs e)
        {
            try
            {
                dtmFechaFin.DateTime = DateTime.Now;
                dtmFechaInicio.DateTime = DateTime.Today;
                // CargarReporte catches and shows its own errors, so failures inside it do not
                // reach this catch. This catch handles failures in setting the pickers.
                CargarReporte();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores ofrmerror = new Formularios.frmErrores(ex);
                ofrmerror.BringToFront();
                ofrmerror.ShowDialog(this);
                ofrmerror.Dispose();
            }
        }

        /// <summary>
        /// Fills the connection string of the given, not yet opened, connection. With bd_Admin set,
        /// that path is opened as a mapped exe configuration and its globalConexion entry is used;
        /// otherwise the entry comes from the application's own configuration. A missing entry
        /// makes the indexer return null, and reading ConnectionString then throws. Any failure is
        /// rethrown with bd_Admin in the message and the cause as InnerException, so callers' catch
        /// blocks display it.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Leer la cadena de conexión del archivo de configuración indicado
                    System.Configuration.ExeConfigurationFileMap fileMap = new System.Configuration.ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = bd_Admin;
                    System.Configuration.Configuration configuration =
                        System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(
                            fileMap, System.Configuration.ConfigurationUserLevel.None);
                    string connectionstring = configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = connectionstring;
                }
                else
                {
                    // Usar configuración por defecto
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Rebuilds reportViewer1 for the picked range. It checks permissions on the start date and
        /// runs the tip query and the company query into the Ventas and InformacionEmpresa data
        /// sources. It then points the viewer at VentasPropinas.rdlc beside the executable, sets
        /// the header parameters and refreshes. A denied check returns before any connection opens,
        /// which leaves the previous report on screen.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqlcomando = new SqlDataAdapter();
            DataTable dtArchivos = new DataTable();
            DataTable dtInformacionempresa = new DataTable();
            string reportpath;
            string executingpath;

            try
            {
                // ValidarPermisos already shows its own warning or error form, so a false result
                // returns here without another message.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                ConfigurarConexion(sqlconexion);

                sqlconexion.Open();

                sqlcomando.SelectCommand = new SqlCommand();
                sqlcomando.SelectCommand.Connection = sqlconexion;

                // Cleared before adding, so repeated loads replace the two data sources instead of
                // adding duplicate names.
                reportViewer1.LocalReport.DataSources.Clear();

                #region "Ventas"
                // Prop spreads each invoice's valorpropina over that invoice's payment rows in
                // MedioPago order. Each row may take at most the smaller of the tip and its own
                // payment. A running sum of those amounts uses ROWS UNBOUNDED PRECEDING, and once
                // it passes the tip a row takes only what is left, with negatives clamped to 0.
                // Example: tip 10, with payments of 6 by method 01, 20 by 02 and 5 by 03. Method
                // 01 takes 6. Method 02 has a running sum of 16 > 10, so it takes 10 - (16 - 10) =
                // 4. Method 03 has 21, giving 10 - 16 = -6, clamped to 0.
                sqlcomando.SelectCommand.CommandText = string.Format(@"-- Propinas
                                                                            SELECT codigo, DescVentas, SUM(TotalVentas) AS TotalVentas, DescPropinas, SUM(ValorPropina) AS ValorPropina, SUM(Total) AS Total 
                                                                            FROM (
                                                                                --1 Mas externo
                                                                                SELECT Ing.codigo, Ing.DescVentas, Total - ISNULL(ValorPropina, 0) AS TotalVentas, Prop.DescPropinas, ISNULL(Prop.ValorPropina, 0) AS ValorPropina, Ing.Total
                                                                                FROM
                                                                                (
                                                                                    --2
                                                                                    SELECT mp.codigo, mp.descripcion AS DescVentas, SUM(valor - devuelta) AS Total
                                                                                    FROM FormasPago fp
                                                                                    INNER JOIN MediosPago mp ON mp.codigo = fp.mediopago 
                                                                                    WHERE (fp.fecha BETWEEN @inicio AND @fin) AND (fp.anulado = '0' OR fp.anulado = 'False') AND NOT (fp.valor = 0 AND fp.devuelta = 0)  
                                                                                    GROUP BY mp.codigo, mp.descripcion
                                                                                    --2
                                                                                ) Ing
                                                                                LEFT OUTER JOIN 
                                                                                (
                                                                                    --3
                                                                                    SELECT Propinas.mediopago, 'PROPINA ' + mp.descripcion AS DescPropinas, ISNULL(SUM(ValorPropina), 0) AS ValorPropina 
                                                                                    FROM 
                                                                                    (
                                                                                        --4
                                                                                        SELECT P1.mediopago, SUM(Propina) AS ValorPropina 
                                                                                        FROM
                                                                                        (
                                                                                            SELECT MedioPago, numerocajaapertura, numero, pagado AS valorFP, 
                                                                                                   CASE WHEN propinamediopago > 0 THEN propinamediopago ELSE 0 END AS Propina 
                                                                                            FROM (
                                                                                                SELECT *, 
                                                                                                       CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END AS pagable,
                                                                                                       -- Lógica corregida para coincidir con SQLite
                                                                                                       CASE 
                                                                                                           WHEN SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                                OVER (PARTITION BY numerocajaapertura, numero 
                                                                                                                      ORDER BY MedioPago, numerocajaapertura, numero 
                                                                                                                      ROWS UNBOUNDED PRECEDING) > propinaTotal
                                                                                                           THEN propinaTotal - (
                                                                                                               SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                               OVER (PARTITION BY numerocajaapertura, numero 
                                                                                                                     ORDER BY MedioPago, numerocajaapertura, numero 
                                                                                                                     ROWS UNBOUNDED PRECEDING) -
                                                                                                               CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END
                                                                                                           )
                                                                                                           ELSE CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END 
                                                                                                       END AS propinamediopago
                                                                                                FROM (
                                                                                                    SELECT fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, 
                                                                                                           valor - devuelta AS pagado, 
                                                                                                           en.valorpropina AS propinaTotal,
                                                                                                           SUM(valor - devuelta) OVER (
                                                                                                               PARTITION BY fp1.numerocajaapertura, fp1.numero 
                                                                                                               ORDER BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero
                                                                                                           ) AS Acumulado
                                                                                                    FROM FormasPago fp1
                                                                                                    INNER JOIN Facturas1 en ON fp1.numero = en.numero 
                                                                                                    WHERE (fp1.fecha BETWEEN @inicio AND @fin) 
                                                                                                      AND (fp1.anulado = '0' OR fp1.anulado = 'False') 
                                                                                                      AND NOT (fp1.valor = 0 AND fp1.devuelta = 0)
                                                                                                      -- REMOVER este filtro que causa la diferencia:
                                                                                                      -- AND en.valorpropina > 0  
                                                                                                ) A
                                                                                            ) B 
                                                                                        ) P1 
                                                                                        WHERE P1.Propina <> 0
                                                                                        GROUP BY P1.mediopago
                                                                                        --4
                                                                                    ) Propinas 
                                                                                    INNER JOIN MediosPago mp ON mp.codigo = Propinas.mediopago
                                                                                    GROUP BY Propinas.mediopago, mp.descripcion
                                                                                    --3
                                                                                ) Prop ON Prop.mediopago = Ing.codigo

                                                                                UNION ALL

                                                                                SELECT '01' AS codigo, 'EFECTIVO' AS DescVentas, ISNULL(SUM(en.total), 0) * -1 AS TotalVentas, 
                                                                                       'PROPINA EFECTIVO' AS DescPropinas, ISNULL(SUM(en.valorpropina), 0) * -1 AS ValorPropina, 
                                                                                       (ISNULL(SUM(en.total), 0) + ISNULL(SUM(en.valorpropina), 0)) * -1 AS Total  
                                                                                FROM Notas_cxc1 en 
                                                                                WHERE en.anulado = 0 AND (en.fecha BETWEEN @inicio AND @fin)    
                                                                                --1 Mas externo
                                                                            ) A
                                                                            WHERE A.valorpropina <> 0
                                                                            GROUP BY codigo, DescVentas, DescPropinas");
                // Both dates are sent as typed SqlDbType.DateTime values rather than the receipt's
                // text strings. The end still goes through FinDeRango, as in the other handlers.
                sqlcomando.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqlcomando.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                // In this copy, the credit-note row uses minus the notes' total as TotalVentas and
                // minus total plus tip as Total. The receipt's copy uses minus (total - tip) and
                // minus total. The two outputs therefore differ in those columns whenever the
                // range has credit notes with a non-zero tip.
                sqlcomando.Fill(dtArchivos);
                sqlcomando.SelectCommand.Parameters.Clear();

                // "Ventas" and, below, "InformacionEmpresa" must match the dataset names in
                // VentasPropinas.rdlc, or the report cannot find its data.
                var dataset = new ReportDataSource("Ventas", dtArchivos);
                reportViewer1.LocalReport.DataSources.Add(dataset);
                #endregion

                #region "Informacion Empresa"
                sqlcomando.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                sqlcomando.Fill(dtInformacionempresa);
                sqlcomando.SelectCommand.Parameters.Clear();

                var ds_Informacionempresa = new ReportDataSource("InformacionEmpresa", dtInformacionempresa);
                reportViewer1.LocalReport.DataSources.Add(ds_Informacionempresa);
                #endregion

                #region "LocalReport"
                executingpath = AppDomain.CurrentDomain.BaseDirectory;
                reportpath = System.IO.Path.Combine(executingpath, "VentasPropinas.rdlc");
                // The RDLC file is read from the application's base directory on each load, so it
                // must sit next to the executable.
                reportViewer1.LocalReport.ReportPath = reportpath;
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                #region "Parametros Encabezado"
                // The header shows the picker values as text to the minute. fin is the end as
                // picked, not the FinDeRango value used in the query.
                ReportParameter pinicio = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(pinicio);
                ReportParameter pfin = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(pfin);
                #endregion

                reportViewer1.RefreshReport();
                #endregion
            }
            catch (Exception ex)
            {
                Formularios.frmErrores ofrmerror = new Formularios.frmErrores(ex);
                ofrmerror.BringToFront();
                ofrmerror.ShowDialog(this);
                ofrmerror.Dispose();
            }
            finally
            {
                sqlcomando.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtInformacionempresa.Dispose();
                dtArchivos.Dispose();
            }
        }
        
        /// <summary>
        /// Reruns the whole load, including the permission check, for the pickers' current values.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Exports the report now in reportViewer1 to an Excel file and mails it through
        /// EnviarCorreoInformes. It sends whatever the viewer last rendered, not a fresh query for
        /// the pickers, and it applies no permission check of its own.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                string executingpath = AppDomain.CurrentDomain.BaseDirectory;
                // The name is "VENTAS PROPINAS_", then today's date, "_", and six characters from
                // index 1 of a new GUID, so two sends on the same day get different files.
                string nombrearchivo = "VENTAS PROPINAS_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + System.Guid.NewGuid().ToString().Substring(1, 6);
                Byte[] archivobyte = null;
                Warning[] warnings;
                string[] streamids;
                string mimeType, encoding, extension;

                // "Excel" is the LocalReport renderer for the older .xls format, which matches the
                // extension used below.
                archivobyte = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                // The temp folder under the base directory must already exist. FileMode.Create
                // overwrites a file with the same name, and a missing folder throws into the catch
                // below.
                string archivoguardar = System.IO.Path.Combine(executingpath + @"temp\", nombrearchivo + ".xls");
                using (System.IO.FileStream fs = new System.IO.FileStream(archivoguardar, System.IO.FileMode.Create))
                {
                    fs.Write(archivobyte, 0, archivobyte.Length);
                    fs.Close();
                }

                // The subject carries the send time in "hh", a 12-hour clock with no AM/PM marker.
                // The boolean result selects the success or warning message.
                if (ReglasNegocio.General.EnviarCorreoInformes("VENTAS PROPINAS " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS PROPINAS", executingpath + @"temp\\" + nombrearchivo + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores ofrmerror = new Formularios.frmErrores(ex);
                ofrmerror.BringToFront();
                ofrmerror.ShowDialog(this);
                ofrmerror.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Queries the tip rows for the picked range and opens drarolorGraficar non-modally with
        /// that table under the title "VENTAS PROPINAS". It applies the same start-date permission
        /// check as CargarReporte.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqlcomando = new SqlDataAdapter();
            DataTable dtArchivos = new DataTable();

            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                // Configurar conexión usando bd_Admin si está disponible
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // ConfigurarConexion already falls back to the default entry by itself. The
                    // else branch differs only in that its errors reach the catch without the
                    // wrapping message.
                    ConfigurarConexion(sqlconexion);
                }
                else
                {
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }

                sqlconexion.Open();

                sqlcomando.SelectCommand = new SqlCommand();
                sqlcomando.SelectCommand.Connection = sqlconexion;

                #region "Ventas"
                // This copy of the tip query differs from CargarReporte's. Its inner levels GROUP
                // BY MedioPago, numerocajaapertura and numero, and they use nested sum(sum(...))
                // window sums with no ROWS frame. Its credit-note row computes TotalVentas and
                // Total as the receipt's copy does. A change to one copy is not picked up by the
                // others.
                sqlcomando.SelectCommand.CommandText = string.Format(@"--> Propinas

		                                                                Select codigo, DescVentas, sum(TotalVentas) as TotalVentas, DescPropinas, sum(ValorPropina) as ValorPropina, sum(Total) as Total 
		                                                                from (
		                                                                --1 Mas externo
		                                                                Select Ing.codigo, Ing.DescVentas, Total-ISNULL(ValorPropina,0) TotalVentas, Prop.DescPropinas, ISNULL(Prop.ValorPropina,0) as ValorPropina, Ing.Total
		                                                                from
		                                                                (
		
		                                                                --2
		                                                                select mp.codigo, mp.descripcion DescVentas, sum(valor-devuelta) Total
		                                                                from FormasPago fp
		                                                                inner join MediosPago mp on mp.codigo=fp.mediopago 
		                                                                where (fp.fecha between @inicio and @fin)      and (fp.anulado='0' or fp.anulado='False') and not (fp.valor=0 and fp.devuelta=0)  
		                                                                group by mp.codigo, mp.descripcion
		                                                                --2
		
		                                                                ) Ing
		                                                                left outer join 
		                                                                (
		
		
		                                                                --3
		                                                                Select Propinas.mediopago, 'PROPINA ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
		                                                                (
		
		                                                                --4
		                                                                Select P1.mediopago, sum(Propina) ValorPropina from
		                                                                (
		
		                                                                Select MedioPago, numerocajaapertura, numero, pagado valorFP, case when propinamediopago>0 then propinamediopago else 0 end Propina from (
		                                                                Select *, case when propinaTotal>pagado then pagado else propinaTotal end pagable,
		                                                                case when sum(sum(case when propinaTotal>pagado then pagado else propinaTotal end)) over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero)>propinaTotal
		                                                                then propinaTotal-(sum(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero)-
		                                                                case when propinaTotal>pagado then pagado else propinaTotal end)
		                                                                else case when propinaTotal>pagado then pagado else propinaTotal end end propinamediopago
		                                                                from (
			                                                                select fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, valor-devuelta pagado, en.valorpropina propinaTotal, 
			                                                                sum(sum(valor-devuelta)) over (partition by fp1.numerocajaapertura, fp1.numero order by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero) Acumulado
			                                                                from FormasPago fp1
			                                                                inner join Facturas1 en on fp1.numero=en.numero 
			                                                                where (fp1.fecha between @inicio and @fin)  and (fp1.anulado='0' or fp1.anulado='False') and not (fp1.valor=0 and fp1.devuelta=0)  
			                                                                group by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero
		                                                                ) A
		                                                                group by MedioPago, numerocajaapertura, numero)
		                                                                B 
		
		
		                                                                ) P1 
		                                                                where P1.Propina<>0
		                                                                group by P1.mediopago
		
		                                                                --4
		
		
		                                                                ) Propinas inner join MediosPago mp on mp.codigo=Propinas.mediopago
		                                                                group by Propinas.mediopago, mp.descripcion
		                                                                --3
		
		
		                                                                ) Prop on Prop.mediopago=Ing.codigo
		                                                                UNION ALL
		                                                                Select '01' as codigo, 'EFECTIVO' as DescVentas, (ISNULL(sum(en.total),0)-ISNULL(sum(en.valorpropina),0))*-1, 'PROPINA EFECTIVO' as DescPropinas, ISNULL(sum(en.valorpropina),0)*-1 as ValorPropina, 
		                                                                ISNULL(sum(en.total),0)*-1 as Total  from Notas_cxc1 en where en.anulado=0 and (en.fecha between @inicio and @fin)    
		  
		                                                                  --1 Mas externo
		                                                                  ) A
		                                                                  where A.valorpropina!=0
		                                                                group by codigo, DescVentas, DescPropinas
		                                                                ");

                sqlcomando.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqlcomando.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                sqlcomando.Fill(dtArchivos);
                sqlcomando.SelectCommand.Parameters.Clear();
                #endregion

                // The chart form receives the filled table. StartPosition is set before Show so
                // the centering takes effect. Show is non-modal, so this handler returns while the
                // chart stays open.
                var frmGraficar = new drarolorGraficar("VENTAS PROPINAS", dtArchivos);

                frmGraficar.BringToFront();
                frmGraficar.StartPosition = FormStartPosition.CenterScreen;
                frmGraficar.Show();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores ofrmerror = new Formularios.frmErrores(ex);
                ofrmerror.BringToFront();
                ofrmerror.ShowDialog(this);
                ofrmerror.Dispose();
            }
            finally
            {
                sqlcomando.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtArchivos.Dispose();
            }
        }

        #endregion
    }
}
