/*
 * Shows, prints, charts and emails a report of tips and sales per vendor and payment method over a
 * chosen date-time range. The constructor fixes which configuration supplies the connection string
 * and which key the permission check uses. On load, and from the Ver reporte button, CargarReporte
 * checks the month permission in ValidarPermisos, runs a parameterized query that spreads each
 * invoice's tip across its payment lines, and binds the result plus the company row to the local
 * RDLC report. The chart button runs the same kind of query after the same check and hands the
 * table to a separate chart form. The hidden print button builds a fixed-width text ticket from
 * that query. Email renders whatever report the viewer holds to an Excel file and sends it.
 */
using System;

using System.Drawing;

using System.IO;

using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasPropinasVendedores : Form
    {
        /// <summary>
        /// Path of an executable configuration file to read the connection string from. When empty,
        /// the application's own configuration is used by the title and by ConfigurarConexion, and
        /// therefore by the viewer and chart paths. The ticket path always reads the application's
        /// configuration.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report key sent to the permission lookup in ValidarPermisos. It is set once in the
        /// constructor.
        /// </summary>
        string nombre_reporte = "";
        /// <summary>
        /// InitializeComponent runs first so the title can be set on the built form. Both arguments
        /// are stored before Load fires, because the first report load reads them through
        /// ValidarPermisos and ConfigurarConexion.
        /// </summary>
        public drarolorVentasPropinasVendedores(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
            // The trade name in the title comes from the mapped configuration when a path was
            // given and from the default one otherwise, so the window shows whose figures it
            // holds.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS PROPINAS VENDEDORES - " + ReglasNegocio.clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS PROPINAS VENDEDORES - " + ReglasNegocio.clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// Returns whether the user may see a report starting at the given date. Dates in the
        /// current calendar month pass with no lookup. Any other month, past or future, needs the
        /// user's permission row. Any exception, including an empty permission table, shows the
        /// error form and returns false, so callers simply stop.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            System.Data.DataTable dt_ver = new System.Data.DataTable();
            try
            {
                // Both year and month must match the clock. The 15th of this month passes at once,
                // while the same day one year earlier goes to the lookup.
                if (fechadocumento.Year == System.DateTime.Now.Year && fechadocumento.Month == System.DateTime.Now.Month)
                {
                    return true;
                }
                else
                {
                    // Looks up the permission row for this report key and for the logged-in user
                    // id held in drarolorLogin.
                    dt_ver = ReglasNegocio.clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                    // Only the first row is read. With no rows, the indexer throws
                    // IndexOutOfRangeException, which lands in the catch and denies access. The
                    // cell is compared as text, so a boolean false prints as False and matches.
                    switch (dt_ver.Rows[0]["vermesesanteriores"].ToString())
                    {
                        case "False":
                            MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        // Any text other than exactly False grants access, including True and the
                        // text a null cell yields.
                        default:
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error form is shown modally over this form and disposed once closed.
                // Returning false afterwards keeps callers from querying.
                Formularios.frmErrores frmError = new Formularios.frmErrores(ex);
                frmError.BringToFront(); frmError.ShowDialog(this); frmError.Dispose();

                return false;
            }
            finally
            {
                // Runs on every exit, including the early return for the current month, so the
                // table is released on each path.
                dt_ver.Dispose();
            }

        }

        /// <summary>
        /// Builds a plain-text tip summary ticket and sends it straight to a printer. It loads
        /// company data, runs the tip query, lays out fixed-width lines whose width comes from the
        /// printer's configured margin, appends a footer with a contact number, and prints in a
        /// monospaced font. The button starts hidden in the designer. Unlike the viewer and chart
        /// paths, this method does not call ValidarPermisos.
        /// </summary>
        private void btnTirilla_Click(object sender, EventArgs e)
        {
            System.Data.SqlClient.SqlConnection conexion = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlDataAdapter Adap = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataTable dtInformacionEmpresa = new System.Data.DataTable();
            System.Data.DataTable dtTelefono = new System.Data.DataTable();
            // PCPrint carries the ticket text, font, printer and page settings. It is created up
            // front so the printer name can be set once the query has run.
            PC.PCPrint docToPrint = new PC.PCPrint();

            try
            {
                // Reads globalConexion from the application's own configuration directly instead
                // of through ConfigurarConexion, so a path in bd_Admin does not change which
                // database this ticket reads.
                conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                Adap.SelectCommand = new System.Data.SqlClient.SqlCommand();
                Adap.SelectCommand.Connection = conexion;

                Adap.SelectCommand.CommandText = string.Format(@"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa
                                                                        FROM InformacionEmpresa");
                // Only the first company row is used later. An empty table just leaves the company
                // block off the ticket.
                Adap.Fill(dtInformacionEmpresa);
                // Clearing between commands keeps parameters from one statement off the next one
                // sent through the same adapter.
                Adap.SelectCommand.Parameters.Clear();

                // Totals per vendor and payment method for the range. The Ing part sums net
                // payments (valor minus devuelta) per vendor and method from non-annulled payment
                // lines, skipping lines where both amounts are zero. The Prop part spreads each
                // invoice's tip over its payment lines and sums the shares per vendor and method.
                // A left join attaches these shares, and sales are reported as Total minus tip.
                // Credit notes are appended negated under code 01, rows with a zero tip are
                // dropped, and the outer grouping folds matching rows together.
                Adap.SelectCommand.CommandText = string.Format(@"--> Propinas

		                                                                Select vendedor, (SELECT TOP 1 v.nombres from vendedores v where v.idvendedor=vendedor) as nombrevendedor, codigo, DescVentas, sum(TotalVentas) as TotalVentas, DescPropinas, sum(ValorPropina) as ValorPropina, sum(Total) as Total 
                                                                                from (
                                                                                --1 Mas externo
                                                                                Select Ing.vendedor, Ing.codigo, Ing.DescVentas, Total-ISNULL(ValorPropina,0) TotalVentas, Prop.DescPropinas, ISNULL(Prop.ValorPropina,0) as ValorPropina, Ing.Total
                                                                                from
                                                                                (

                                                                                --2
                                                                                select en.vendedor, mp.codigo, mp.descripcion DescVentas, sum(valor-devuelta) Total
                                                                                from FormasPago fp
                                                                                inner join MediosPago mp on mp.codigo=fp.mediopago 
                                                                                inner join Facturas1 en on fp.numero=en.numero  
                                                                                where (fp.fecha between @inicio and @fin)      and (fp.anulado='0' or fp.anulado='False') and not (fp.valor=0 and fp.devuelta=0)  
                                                                                group by mp.codigo, mp.descripcion, en.vendedor
                                                                                --2

                                                                                ) Ing
                                                                                left outer join 
                                                                                (


                                                                                --3
                                                                                Select Propinas.vendedor, Propinas.mediopago, 'PROPINA ' + ' - ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
                                                                                (

                                                                                --4
                                                                                Select P1.vendedor, P1.mediopago, sum(Propina) ValorPropina from
                                                                                (

                                                                                Select vendedor, MedioPago, numerocajaapertura, numero, pagado valorFP, case when propinamediopago>0 then propinamediopago else 0 end Propina from (
                                                                                Select *, case when propinaTotal>pagado then pagado else propinaTotal end pagable,
                                                                                case when sum(sum(case when propinaTotal>pagado then pagado else propinaTotal end)) over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero)>propinaTotal
                                                                                then propinaTotal-(sum(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero)-
                                                                                case when propinaTotal>pagado then pagado else propinaTotal end)
                                                                                else case when propinaTotal>pagado then pagado else propinaTotal end end propinamediopago
                                                                                from (
                                                                                select en.vendedor, fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, valor-devuelta pagado, en.valorpropina propinaTotal, 
                                                                                sum(sum(valor-devuelta)) over (partition by fp1.numerocajaapertura, fp1.numero  order by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero) Acumulado
                                                                                from FormasPago fp1
                                                                                inner join Facturas1 en on fp1.numero=en.numero 
                                                                                where (fp1.fecha between @inicio and @fin)  and (fp1.anulado='0' or fp1.anulado='False') and not (fp1.valor=0 and fp1.devuelta=0)  
                                                                                group by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, en.vendedor
                                                                                ) A
                                                                                group by MedioPago, numerocajaapertura, numero, vendedor)
                                                                                B 


                                                                                ) P1 
                                                                                where P1.Propina<>0
                                                                                group by P1.vendedor, P1.mediopago

                                                                                --4


                                                                                ) Propinas inner join MediosPago mp on mp.codigo=Propinas.mediopago
                                                                                group by Propinas.vendedor, Propinas.mediopago, mp.descripcion
                                                                                --3


                                                                                ) Prop on Prop.mediopago=Ing.codigo and Prop.vendedor= Ing.vendedor
                                                                                UNION ALL

                                                                                Select (SELECT TOP 1 f1.vendedor from Facturas1 f1 where f1.numero=en.factura) as vendedor, 
                                                                                 '01' as codigo, 'EFECTIVO' as DescVentas, (ISNULL(sum(en.total),0)-ISNULL(sum(en.valorpropina),0))*-1, 'PROPINA EFECTIVO' as DescPropinas, ISNULL(sum(en.valorpropina),0)*-1 as ValorPropina, 
                                                                                ISNULL(sum(en.total),0)*-1 as Total  from Notas_cxc1 en where en.anulado=0 and (en.fecha between @inicio and @fin)    

                                                                                --1 Mas externo
                                                                                ) A
                                                                                where A.valorpropina!=0
                                                                                group by vendedor, codigo, DescVentas, DescPropinas
		                                                                    ");
                // Both parameters are typed DateTime and keep the time of day from the editors, so
                // the range runs from one chosen minute to another. An end at midnight covers its
                // whole day.
                Adap.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                Adap.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                // The ticket prints only DescPropinas and ValorPropina from this table. The other
                // columns come back but go unprinted.
                Adap.Fill(dt);

                Adap.SelectCommand.Parameters.Clear();

                // A printer name stored for the logged-in user wins. An empty name falls back to
                // the printer currently set on the report viewer.
                string NombreImpresora = ReglasNegocio.clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);

                if (NombreImpresora != "")
                {
                    docToPrint.PrinterSettings.PrinterName = NombreImpresora;
                }
                else
                    docToPrint.PrinterSettings.PrinterName = reportViewer1.PrinterSettings.PrinterName;
                // The editor is never added to the form. Its Text serves as the buffer that ticket
                // lines are appended to, and it is disposed after printing.
                DevExpress.XtraEditors.MemoEdit memo = new DevExpress.XtraEditors.MemoEdit();

                string txt = "";

                int MargenM = 39;

                // The initial 39 is replaced by the margin configured for the chosen printer, and
                // the next two lines clamp it to 39 through 48 characters. A stored 32 prints 39
                // wide and a stored 60 prints 48 wide. Every rule line, centered line and column
                // width below derives from this value.
                MargenM = ReglasNegocio.clsImpresoras.margeimpresora(docToPrint.PrinterSettings.PrinterName);
                if (MargenM > 48) MargenM = 48;
                if (MargenM < 39) MargenM = 39;

                // PadRight on a three-character string with the same fill character produces a
                // rule of exactly MargenM characters.
                memo.Text += "===".PadRight(MargenM, '=') + System.Environment.NewLine;
                txt = "======VENTAS PROPINAS======";
                // Centers txt in a line of MargenM characters. The inner format right-aligns it in
                // (MargenM + length) / 2 columns, and the outer one left-aligns that result in
                // MargenM. With MargenM 40 and this 27-character title, the inner width is 33,
                // giving 6 leading spaces and 7 trailing. A text longer than MargenM is printed
                // whole with no padding.
                memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;

                memo.Text += "===".PadRight(MargenM, '=') + System.Environment.NewLine;

                memo.Text += System.Convert.ToChar(29) + System.Environment.NewLine;

                // Each block reads only the first company row and is skipped when the table is
                // empty. Name, NIT, legal name and address are centered even when their text is
                // blank.
                if (dtInformacionEmpresa.Rows.Count > 0)
                {
                    txt = dtInformacionEmpresa.Rows[0]["NombreComercial"].ToString();
                    memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                }
                if (dtInformacionEmpresa.Rows.Count > 0)
                {
                    txt = "NIT: " +  dtInformacionEmpresa.Rows[0]["Nit"].ToString();
                    memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                }
                if (dtInformacionEmpresa.Rows.Count > 0)
                {
                    txt = dtInformacionEmpresa.Rows[0]["RazonSocial"].ToString();
                    memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                }

                if (dtInformacionEmpresa.Rows.Count > 0)
                {
                    txt = dtInformacionEmpresa.Rows[0]["Direccion"].ToString();
                    memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                }
                if (dtInformacionEmpresa.Rows.Count > 0)
                {
                    // The phone and mobile lines appear only when their cell text is not empty. A
                    // null cell also yields empty text, so it is skipped as well.
                    if (dtInformacionEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        txt = "TELEFONO: " + dtInformacionEmpresa.Rows[0]["Telefono"].ToString();
                        memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                    }
                }
                if (dtInformacionEmpresa.Rows.Count > 0)
                {
                    if (dtInformacionEmpresa.Rows[0]["Celular"].ToString() != "")
                    {
                        txt = "CELULAR: " + dtInformacionEmpresa.Rows[0]["Celular"].ToString();
                        memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                    }
                }
                memo.Text += "===".PadRight(MargenM, '=') + System.Environment.NewLine;

                memo.Text += System.Convert.ToChar(29) + System.Environment.NewLine;
                // The description column is 33 - (48 - MargenM), that is MargenM - 15 characters
                // wide: 33 at 48 and 24 at 39. The value header and every amount below start right
                // after it, so the columns line up in the monospaced font.
                txt = "MEDIO PAGO".PadRight(33 - (48 - MargenM));
                memo.Text += txt + " |VALOR".PadRight(10) + System.Environment.NewLine;
                memo.Text += "-----".PadRight(MargenM, '-') + System.Environment.NewLine;

                // With no result rows, the detail lines, their separator and the total line are
                // all left out, and the ticket goes straight to the closing rule and footer.
                if (dt.Rows.Count > 0)
                {
                    decimal valorPropinaTotal = decimal.Zero;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Values are parsed from their text with the current culture. The query
                        // drops zero tips before grouping, but a group can still sum to zero when
                        // a negated credit note cancels a tip. Such rows are skipped here, both
                        // from the list and from the total.
                        if (decimal.Parse(dt.Rows[i]["ValorPropina"].ToString()) == decimal.Zero)
                            continue;

                        // Each line is the tip description padded to the description column, then
                        // a literal dollar sign and the amount in the current culture's currency
                        // format with no decimals. A description longer than the column pushes the
                        // amount to the right.
                        memo.Text += dt.Rows[i]["DescPropinas"].ToString().PadRight(33 - (48 - MargenM)) + "$ " + decimal.Parse(dt.Rows[i]["ValorPropina"].ToString()).ToString("c0").PadRight(5) + System.Environment.NewLine;

                        // Adds the same parsed value that was just printed, so the total equals
                        // the sum of the printed lines. For example, lines of 5000 and -1000 give
                        // a total of 4000.
                        valorPropinaTotal += decimal.Parse(dt.Rows[i]["ValorPropina"].ToString());
                    }

                    memo.Text += "-----".PadRight(MargenM, '-') + System.Environment.NewLine;

                    // The total uses the same column layout as the detail lines and follows a
                    // dashed rule.
                    memo.Text += ("TOTAL PROPINA").PadRight(33 - (48 - MargenM)) + "$ " + valorPropinaTotal.ToString("c0") + System.Environment.NewLine;
                }

                memo.Text += "===".PadRight(MargenM, '=') + System.Environment.NewLine;

                txt = "SOFTWARE DISTRIBUIDO POR";
                // The footer lines are centered with the same formula as the header.
                memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;

                txt = "SISTEMAS SELRAZO SAS";
                memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                // Reads the contact number from the Configuracion row whose Definicion is
                // telefonopartner, reusing the open connection and adapter.
                Adap.SelectCommand.CommandText = string.Format("select Valor from Configuracion where Definicion='telefonopartner'  ");
                Adap.Fill(dtTelefono);
                Adap.SelectCommand.Parameters.Clear();
                // No row and an empty value both print the same fixed fallback number, so the
                // footer always has a number line.
                if (dtTelefono.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dtTelefono.Rows[0]["Valor"].ToString()))
                    {
                        txt = dtTelefono.Rows[0]["Valor"].ToString();
                        memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                    }
                    else
                    {
                        txt = "3001234567";
                        memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                    }
                }
                else
                {
                    txt = "3001234567";
                    memo.Text += string.Format("{0,-" + MargenM + "}", string.Format("{0," + (((MargenM + txt.Length) / 2).ToString()) + "}", txt)) + System.Environment.NewLine;
                }

                memo.Text += "-----".PadRight(MargenM, '-') + System.Environment.NewLine;

                // The layout counts characters, so every padded column and centered line assumes
                // equal character widths. A monospaced font keeps them aligned on paper.
                docToPrint.PrinterFont = new System.Drawing.Font("Consolas", 9);
                docToPrint.TextToPrint = memo.Text;
                // With near-zero margins and OriginAtMargins off, the character count in MargenM
                // is what bounds the printed line width.
                docToPrint.OriginAtMargins = false;
                docToPrint.DefaultPageSettings.Margins.Left = 1;
                docToPrint.DefaultPageSettings.Margins.Right = 1;
                docToPrint.DefaultPageSettings.Margins.Top = 1;
                docToPrint.DefaultPageSettings.Margins.Bottom = 1;
                docToPrint.Print();
                docToPrint.Dispose();
                memo.Dispose();
            }
            catch (System.Exception ex)
            {
                Formularios.frmErrores frmError = new Formularios.frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
                return;
            }
            finally
            {
                // Releases the adapter, connection and the three tables on success, error and
                // return alike. Calling Close on a connection that never opened is allowed.
                Adap.Dispose();
                conexion.Close();
                conexion.Dispose();
                dt.Dispose();
                dtInformacionEmpresa.Dispose();
                dtTelefono.Dispose();
            }
        }

        /// <summary>
        /// Load handler that seeds the two date editors and renders the report once, so the form
        /// opens with data.
        /// </summary>
        private void drarolorVentasPropinasp_Load(object sender, EventArgs e)
        {
            try
            {
                // The range runs from midnight today to the current moment, so the first load
                // covers today until the user edits the dates.
                dtmFechaFin.DateTime = DateTime.Now;
                dtmFechaInicio.DateTime = DateTime.Today;
         
                // CargarReporte has its own error handling, so this catch only sees failures in
                // setting the dates.
                CargarReporte();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frmError = new Formularios.frmErrores(ex);
                frmError.BringToFront(); frmError.ShowDialog(this); frmError.Dispose();
            }
        }

        /// <summary>
        /// Puts a connection string into the given connection, which has not been opened yet. With
        /// bd_Admin set, the value is treated as the path of an executable configuration file.
        /// Otherwise the application's own configuration is read. Both cases use the entry named
        /// globalConexion.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin)) //desde el inicio es multirestaurante
                {
                    ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
                    configFileMap.ExeConfigFilename = bd_Admin;

                    // OpenMappedExeConfiguration loads the mapped file.
                    // ConfigurationUserLevel.None means only that file is read, without per-user
                    // settings layered on top.
                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);

                    // If the globalConexion entry is missing, the indexer returns null and the
                    // property access throws, and the catch below wraps that exception.
                    string consql = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;

                    sqlconexion.ConnectionString = consql;
                }
                else
                {
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with bd_Admin in the message and the original as the
                // inner exception. Callers open the connection only after this returns, and their
                // own catch shows the error form.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Fills the report viewer. It checks the month permission, opens a connection prepared by
        /// ConfigurarConexion, replaces the viewer's data sources with the tip query result and the
        /// company row, points the viewer at the RDLC in the program folder, passes the two dates
        /// as text parameters, and refreshes. Errors show the error form instead of propagating.
        /// </summary>
        private void CargarReporte()
        {
            System.Data.SqlClient.SqlConnection conexion = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlDataAdapter Adap = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataTable dtInformacionEmpresa = new System.Data.DataTable();
            string RutaReporte = "";
            string CarpetaActual = "";
            try
            {
                // Only the start date is checked, so a range starting this month passes whatever
                // the end date is. A denial returns before the data sources are cleared, so the
                // viewer keeps the report it last showed.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                // The connection string must be set before Open. A failure in ConfigurarConexion
                // skips Open and goes to the catch.
                ConfigurarConexion(conexion);                conexion.Open();

                Adap.SelectCommand = new System.Data.SqlClient.SqlCommand();
                Adap.SelectCommand.Connection = conexion;

                // Clearing first keeps repeated loads from stacking extra Ventas and
                // InformacionEmpresa sources on the viewer.
                reportViewer1.LocalReport.DataSources.Clear();

                // For each invoice (numerocajaapertura, numero), payment lines are taken in
                // MedioPago order. Each line gets pagable, the smaller of its paid amount and the
                // invoice tip. A running sum of pagable decides the share: while the sum stays
                // within the tip, the share is pagable; once it passes the tip, the share is what
                // remains; negative shares count as 0. Example: tip 10, method 01 paid 6, method
                // 02 paid 20. Pagable is 6 and 10, the running sums are 6 and 16, and the shares
                // are 6 and 10 - (16 - 10) = 4, totaling 10.
                Adap.SelectCommand.CommandText = string.Format(@"--> Propinas
                                                                            SELECT 
                                                                                vendedor, 
                                                                                (SELECT TOP 1 v.nombres FROM vendedores v WHERE v.idvendedor = vendedor) AS nombrevendedor, 
                                                                                codigo, 
                                                                                DescVentas, 
                                                                                SUM(TotalVentas) AS TotalVentas, 
                                                                                DescPropinas, 
                                                                                SUM(ValorPropina) AS ValorPropina, 
                                                                                SUM(Total) AS Total 
                                                                            FROM (
                                                                                SELECT 
                                                                                    Ing.vendedor, 
                                                                                    Ing.codigo, 
                                                                                    Ing.DescVentas, 
                                                                                    Total - ISNULL(ValorPropina,0) TotalVentas, 
                                                                                    Prop.DescPropinas, 
                                                                                    ISNULL(Prop.ValorPropina,0) AS ValorPropina, 
                                                                                    Ing.Total
                                                                                FROM (
                                                                                    SELECT 
                                                                                        en.vendedor, 
                                                                                        mp.codigo, 
                                                                                        mp.descripcion DescVentas, 
                                                                                        SUM(fp.valor-fp.devuelta) Total
                                                                                    FROM FormasPago fp
                                                                                    INNER JOIN MediosPago mp ON mp.codigo = fp.mediopago 
                                                                                    INNER JOIN Facturas1 en ON fp.numero = en.numero  
                                                                                    WHERE (fp.fecha BETWEEN @inicio AND @fin) 
                                                                                    AND (fp.anulado = '0' OR fp.anulado = 'False') 
                                                                                    AND NOT (fp.valor = 0 AND fp.devuelta = 0)  
                                                                                    GROUP BY en.vendedor, mp.codigo, mp.descripcion
                                                                                ) Ing
                                                                                LEFT OUTER JOIN (
                                                                                    SELECT 
                                                                                        Propinas.vendedor, 
                                                                                        Propinas.mediopago, 
                                                                                        'PROPINA - ' + mp.descripcion AS DescPropinas, 
                                                                                        ISNULL(SUM(ValorPropina),0) ValorPropina 
                                                                                    FROM (
                                                                                        SELECT 
                                                                                            P1.vendedor, 
                                                                                            P1.mediopago, 
                                                                                            SUM(Propina) ValorPropina 
                                                                                        FROM (
                                                                                            SELECT 
                                                                                                vendedor, 
                                                                                                MedioPago, 
                                                                                                numerocajaapertura, 
                                                                                                numero, 
                                                                                                pagado AS valorFP, 
                                                                                                CASE WHEN propinamediopago > 0 THEN propinamediopago ELSE 0 END Propina 
                                                                                            FROM (
                                                                                                SELECT 
                                                                                                    vendedor, 
                                                                                                    MedioPago, 
                                                                                                    numerocajaapertura, 
                                                                                                    numero,
                                                                                                    pagado,
                                                                                                    propinaTotal,
                                                                                                    CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END AS pagable,
                                                                                                    CASE 
                                                                                                        WHEN SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                            OVER (PARTITION BY numerocajaapertura, numero 
                                                                                                            ORDER BY MedioPago, numerocajaapertura, numero) > propinaTotal
                                                                                                        THEN propinaTotal - (
                                                                                                            SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                            OVER (PARTITION BY numerocajaapertura, numero 
                                                                                                            ORDER BY MedioPago, numerocajaapertura, numero) -
                                                                                                            CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END
                                                                                                        )
                                                                                                        ELSE CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END 
                                                                                                    END AS propinamediopago
                                                                                                FROM (
                                                                                                    SELECT 
                                                                                                        en.vendedor, 
                                                                                                        fp1.MedioPago, 
                                                                                                        fp1.numerocajaapertura, 
                                                                                                        fp1.numero, 
                                                                                                        (fp1.valor-fp1.devuelta) AS pagado, 
                                                                                                        en.valorpropina AS propinaTotal,
                                                                                                        SUM(fp1.valor-fp1.devuelta) 
                                                                                                            OVER (PARTITION BY fp1.numerocajaapertura, fp1.numero  
                                                                                                            ORDER BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero) AS Acumulado
                                                                                                    FROM FormasPago fp1
                                                                                                    INNER JOIN Facturas1 en ON fp1.numero = en.numero 
                                                                                                    WHERE (fp1.fecha BETWEEN @inicio AND @fin) 
                                                                                                    AND (fp1.anulado = '0' OR fp1.anulado = 'False') 
                                                                                                    AND NOT (fp1.valor = 0 AND fp1.devuelta = 0)
                                                                                                ) A
                                                                                            ) B 
                                                                                        ) P1 
                                                                                        WHERE P1.Propina <> 0
                                                                                        GROUP BY P1.vendedor, P1.mediopago
                                                                                    ) Propinas 
                                                                                    INNER JOIN MediosPago mp ON mp.codigo = Propinas.mediopago
                                                                                    GROUP BY Propinas.vendedor, Propinas.mediopago, mp.descripcion
                                                                                ) Prop ON Prop.mediopago = Ing.codigo AND Prop.vendedor = Ing.vendedor

                                                                                UNION ALL

                                                                                SELECT 
                                                                                    (SELECT TOP 1 f1.vendedor FROM Facturas1 f1 WHERE f1.numero = en.factura) AS vendedor,
                                                                                    '01' AS codigo, 
                                                                                    'EFECTIVO' AS DescVentas, 
                                                                                    ISNULL(SUM(en.total),0) * -1 AS TotalVentas,
                                                                                    'PROPINA - EFECTIVO' AS DescPropinas, 
                                                                                    ISNULL(SUM(en.valorpropina),0) * -1 AS ValorPropina,
                                                                                    (ISNULL(SUM(en.total),0) + ISNULL(SUM(en.valorpropina),0)) * -1 AS Total
                                                                                FROM Notas_cxc1 en 
                                                                                WHERE en.anulado = 0 
                                                                                AND (en.fecha BETWEEN @inicio AND @fin)
                                                                                GROUP BY en.factura
                                                                            ) A
                                                                            WHERE A.ValorPropina != 0
                                                                            GROUP BY vendedor, codigo, DescVentas, DescPropinas
                                                                            ORDER BY SUM(TotalVentas) DESC;");
                // The same two values feed every BETWEEN in the statement: payment lines filter on
                // FormasPago.fecha and credit notes on Notas_cxc1.fecha. The start keeps its
                // minutes from the editor, while the end passes through DateUtils.FinDeRango
                // first.
                Adap.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                Adap.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                // Each result row is one vendor and payment code, with summed sales net of tip,
                // summed tip and summed gross, ordered by sales descending. Credit notes enter
                // negated under code 01 as EFECTIVO, grouped per invoice, with the vendor taken
                // from that invoice. They fold into the code 01 payment row only when both the
                // DescVentas and DescPropinas texts match exactly; otherwise they form a row of
                // their own.
                Adap.Fill(dt);

                Adap.SelectCommand.Parameters.Clear();

                // The name Ventas must match the dataset name inside VentasPropinasVendedores.rdlc
                // for the report to bind this table.
                ReportDataSource rds = new ReportDataSource("Ventas", dt);
                reportViewer1.LocalReport.DataSources.Add(rds);

                Adap.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                Adap.Fill(dtInformacionEmpresa);

                Adap.SelectCommand.Parameters.Clear();

                // Company data goes in as a second dataset, InformacionEmpresa, read over the same
                // connection after the date parameters were cleared.
                ReportDataSource rds1 = new ReportDataSource("InformacionEmpresa", dtInformacionEmpresa);
                reportViewer1.LocalReport.DataSources.Add(rds1);

                CarpetaActual = AppDomain.CurrentDomain.BaseDirectory;

                // The RDLC is loaded from the program's base folder at run time, so the file must
                // sit next to the executable under this exact name.
                RutaReporte = Path.Combine(CarpetaActual, "VentasPropinasVendedores.rdlc");

                // set the report path (RDLC file)
                reportViewer1.LocalReport.ReportPath = RutaReporte;
                // enable external images
                reportViewer1.LocalReport.EnableExternalImages = true;//siempre para que resuelva las imagenes

                // Lets the viewer show its parameter area for the inicio and fin values set below.
                reportViewer1.ShowParameterPrompts = true;

                // Report parameters are passed as text in yyyy-MM-dd HH:mm, the editors' own
                // format. The end date shown is the raw editor value, not the FinDeRango value
                // used by the query. Both inicio and fin must be declared in the RDLC.
                Microsoft.Reporting.WinForms.ReportParameter
                           FechaInicio = new Microsoft.Reporting.WinForms.ReportParameter("inicio",
                           dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(FechaInicio);

                Microsoft.Reporting.WinForms.ReportParameter
                           FechaFin = new Microsoft.Reporting.WinForms.ReportParameter("fin",
                           dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(FechaFin);

                // Rendering starts only here, once the data sources, report path and parameters
                // are all in place.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frmError = new Formularios.frmErrores(ex);
                frmError.BringToFront(); frmError.ShowDialog(this); frmError.Dispose();
            }
            finally
            {
                // Disposes the adapter, connection and both tables on every exit, including the
                // early return after a denied permission.
                Adap.Dispose();
                conexion.Close();
                conexion.Dispose();
                dtInformacionEmpresa.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Reruns the full load with the current editor values, including the permission check.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Emails the report currently in the viewer as an Excel file. After a Yes/No confirmation,
        /// it renders LocalReport to Excel bytes, writes them to a temp folder under the program
        /// directory, and passes that path to EnviarCorreoInformes, whose boolean result picks the
        /// success or warning message. No new query runs, so the mail holds what was last loaded.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
                string CarpetaActual = System.AppDomain.CurrentDomain.BaseDirectory;
                // The file name is a fixed prefix, today's date, and six characters of a new
                // GUID's text starting at index 1, so two sends on the same day write different
                // files.
                string NombreArchivo = "VENTAS PROPINAS VENDEDORES_" + System.DateTime.Now.ToString("yyyy-MM-dd") + "_" + System.Guid.NewGuid().ToString().Substring(1, 6);
                Warning[] warnings;
                string[] streamIds;
                string mimeType, encoding, extension;
                // Rendering with the Excel format name and no device info returns the whole
                // workbook as one byte array. The out values are required by the method signature.
                byte[] bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                // The target folder is BaseDirectory plus temp. FileMode.Create overwrites a file
                // of the same name but does not create the folder, so a missing temp folder throws
                // and goes to the catch.
                string rutaExcel = System.IO.Path.Combine(CarpetaActual + @"temp\" , NombreArchivo + ".xls");//XLS  
                using (var fs = new FileStream(rutaExcel, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }

                // The subject carries the send time with hh, a 12-hour clock. The attachment path
                // is rebuilt from the same folder and file name written above.
                if (ReglasNegocio.General.EnviarCorreoInformes("VENTAS PROPINAS VENDEDORES " + System.DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS PROPINAS VENDEDORES", CarpetaActual + @"temp\\" + NombreArchivo + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frmError = new Formularios.frmErrores(ex);
                frmError.BringToFront(); frmError.ShowDialog(this); frmError.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the tip query and opens the chart form with the result. It checks the month
        /// permission and uses ConfigurarConexion like the viewer path, but runs the same statement
        /// as the ticket, without ordering.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            System.Data.SqlClient.SqlConnection conexion = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlDataAdapter Adap = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // Uses the same start-date permission rule as the viewer. A denial returns before
                // any connection is opened, and the finally still runs.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                // The connection comes from ConfigurarConexion, so a mapped configuration in
                // bd_Admin applies here, unlike on the ticket path.
                ConfigurarConexion(conexion);

                conexion.Open();

                Adap.SelectCommand = new System.Data.SqlClient.SqlCommand();
                Adap.SelectCommand.Connection = conexion;

                Adap.SelectCommand.CommandText = string.Format(@"--> Propinas

		                                                               Select vendedor, (SELECT TOP 1 v.nombres from vendedores v where v.idvendedor=vendedor) as nombrevendedor, codigo, DescVentas, sum(TotalVentas) as TotalVentas, DescPropinas, sum(ValorPropina) as ValorPropina, sum(Total) as Total 
                                                                        from (
                                                                        --1 Mas externo
                                                                        Select Ing.vendedor, Ing.codigo, Ing.DescVentas, Total-ISNULL(ValorPropina,0) TotalVentas, Prop.DescPropinas, ISNULL(Prop.ValorPropina,0) as ValorPropina, Ing.Total
                                                                        from
                                                                        (

                                                                        --2
                                                                        select en.vendedor, mp.codigo, mp.descripcion DescVentas, sum(valor-devuelta) Total
                                                                        from FormasPago fp
                                                                        inner join MediosPago mp on mp.codigo=fp.mediopago 
                                                                        inner join Facturas1 en on fp.numero=en.numero  
                                                                        where (fp.fecha between @inicio and @fin)      and (fp.anulado='0' or fp.anulado='False') and not (fp.valor=0 and fp.devuelta=0)  
                                                                        group by mp.codigo, mp.descripcion, en.vendedor
                                                                        --2

                                                                        ) Ing
                                                                        left outer join 
                                                                        (


                                                                        --3
                                                                        Select Propinas.vendedor, Propinas.mediopago, 'PROPINA ' + ' - ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
                                                                        (

                                                                        --4
                                                                        Select P1.vendedor, P1.mediopago, sum(Propina) ValorPropina from
                                                                        (

                                                                        Select vendedor, MedioPago, numerocajaapertura, numero, pagado valorFP, case when propinamediopago>0 then propinamediopago else 0 end Propina from (
                                                                        Select *, case when propinaTotal>pagado then pagado else propinaTotal end pagable,
                                                                        case when sum(sum(case when propinaTotal>pagado then pagado else propinaTotal end)) over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero)>propinaTotal
                                                                        then propinaTotal-(sum(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero)-
                                                                        case when propinaTotal>pagado then pagado else propinaTotal end)
                                                                        else case when propinaTotal>pagado then pagado else propinaTotal end end propinamediopago
                                                                        from (
                                                                        select en.vendedor, fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, valor-devuelta pagado, en.valorpropina propinaTotal, 
                                                                        sum(sum(valor-devuelta)) over (partition by fp1.numerocajaapertura, fp1.numero  order by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero) Acumulado
                                                                        from FormasPago fp1
                                                                        inner join Facturas1 en on fp1.numero=en.numero 
                                                                        where (fp1.fecha between @inicio and @fin)  and (fp1.anulado='0' or fp1.anulado='False') and not (fp1.valor=0 and fp1.devuelta=0)  
                                                                        group by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, en.vendedor
                                                                        ) A
                                                                        group by MedioPago, numerocajaapertura, numero, vendedor)
                                                                        B 


                                                                        ) P1 
                                                                        where P1.Propina<>0
                                                                        group by P1.vendedor, P1.mediopago

                                                                        --4


                                                                        ) Propinas inner join MediosPago mp on mp.codigo=Propinas.mediopago
                                                                        group by Propinas.vendedor, Propinas.mediopago, mp.descripcion
                                                                        --3


                                                                        ) Prop on Prop.mediopago=Ing.codigo and Prop.vendedor= Ing.vendedor
                                                                        UNION ALL

                                                                        Select (SELECT TOP 1 f1.vendedor from Facturas1 f1 where f1.numero=en.factura) as vendedor, 
                                                                         '01' as codigo, 'EFECTIVO' as DescVentas, (ISNULL(sum(en.total),0)-ISNULL(sum(en.valorpropina),0))*-1, 'PROPINA EFECTIVO' as DescPropinas, ISNULL(sum(en.valorpropina),0)*-1 as ValorPropina, 
                                                                        ISNULL(sum(en.total),0)*-1 as Total  from Notas_cxc1 en where en.anulado=0 and (en.fecha between @inicio and @fin)    

                                                                        --1 Mas externo
                                                                        ) A
                                                                        where A.valorpropina!=0
                                                                        group by vendedor, codigo, DescVentas, DescPropinas
		                                                                ");
                Adap.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                Adap.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                // The parameters match the viewer path: the start keeps its minutes from the
                // editor, and the end passes through FinDeRango.
                Adap.Fill(dt);

                Adap.SelectCommand.Parameters.Clear();

                // The chart form receives the title text and the filled table. Each click opens a
                // new chart window.
                drarolorGraficar frmGraficar = new drarolorGraficar("VENTAS PROPINAS VENDEDORES", dt);

                frmGraficar.BringToFront();
                frmGraficar.StartPosition = FormStartPosition.CenterScreen;
                // Show returns at once rather than waiting for the chart form to close, so this
                // method finishes while the chart stays open.
                frmGraficar.Show();
            }
            catch (System.Exception ex)
            {
                Formularios.frmErrores frmError = new Formularios.frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
                return;
            }
            finally
            {
                // Cleanup runs on every exit, including the early return after a denied
                // permission.
                Adap.Dispose();
                conexion.Close();
                conexion.Dispose();
                dt.Dispose();
            }
        }
    }  
}
