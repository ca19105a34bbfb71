/*
 * Shows one quotation as an RDLC report inside a ribbon form. The constructor stores the quotation
 * number, and the Load event calls CargarReporte. CargarReporte reads the company data, then the
 * quotation data, into DataTables through one shared SqlDataAdapter. It adds each table to the
 * viewer as a named data source, picks one of two .rdlc layouts, sets the report parameters and
 * renders. The configuration value "cotizacionmig" decides the queries, the dataset names, the
 * layout file and the parameters sent, so these four must stay matched.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;

using Microsoft.Reporting.WinForms;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using SELRAZO.ReglasNegocio;


namespace SELRAZO
{
    public partial class drarolorReporteCotizaciones : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        string numero = "";
        /// <summary>
        /// The number must be stored here, before the form is shown, because Load reads it through
        /// CargarReporte.
        /// </summary>
        public drarolorReporteCotizaciones(string pnumero)
        {
            InitializeComponent();
            numero = pnumero;
        }
        private void drarolorReporteCotizaciones_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Builds all report data sources and renders the report; any exception is shown in the
        /// error dialog instead of leaving the form.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();
            String ruta = "";
            String carpeta = "";
            Boolean selrazo = false;

            try
            {
                // este selrazo debe llamar al registro de configuracion 
                string valor = clsConfiguracion.SeleccionarValor("cotizacionmig").Trim();
                // Only the exact text "1", after trimming, picks the alternate layout; any other
                // value, including an empty one, picks the standard layout.
                selrazo = valor == "1" ? true : false;

                // If the "globalConexion" entry is absent, this line throws and the catch block
                // shows the error.
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                // One command serves every query in turn; each Fill is followed by
                // Parameters.Clear so the next query starts with no @numero already added.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;

                // Cleared first so the viewer holds only the data sources added below.
                reportViewer1.LocalReport.DataSources.Clear();
                // The 'file:' prefix makes Logo a file reference the report can load as an
                // external image, which is why EnableExternalImages is set later.
                da.SelectCommand.CommandText = @"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, 'file:' + Logo as Logo, email, TipoEmpresa FROM InformacionEmpresa"
                    ;
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();
                // The name "InformacionEmpresa" must match a dataset name declared in both .rdlc
                // files.
                ReportDataSource rds = new ReportDataSource("InformacionEmpresa", dt);
                reportViewer1.LocalReport.DataSources.Add(rds);

                if (selrazo)
                {
                    // Returns one row per line of the quotation, with the quotation's totals
                    // repeated on every row. With Cantidad 2, Valor 100 and a decimal Descuento of
                    // 10: SubtotalLinea 200, DescuentoLinea 20, TotalLinea 180. A null Descuento
                    // counts as 0. Cancelled lines are left out of both the rows and the sums. A
                    // cancelled quotation, or one whose client is missing from Clientes, gives no
                    // rows.
                    da.SelectCommand.CommandText = @"SELECT        
                                                        c1.Numero, 
                                                        c1.Nit, 
                                                        cl.Nombres AS NombreCliente, 
                                                        c1.FechaCreacion, 
                                                        c1.Observaciones, 
                                                        c2.Descripcion, 
                                                        c2.Cantidad, 
                                                        c2.Valor AS ValorUnitario,                              
                                                        c2.Cantidad * c2.Valor AS Total,                        
                                                        c2.Descuento, 
                                                        c2.Cantidad * c2.Valor AS SubtotalLinea, 
                                                        (c2.Cantidad * c2.Valor) * (ISNULL(c2.Descuento, 0) / 100) AS DescuentoLinea, 
                                                        (c2.Cantidad * c2.Valor) * (1 - ISNULL(c2.Descuento, 0) / 100) AS TotalLinea,
                                                        (SELECT SUM(Cantidad * Valor) 
                                                         FROM Cotizaciones2
                                                         WHERE (Numero = c1.Numero) AND (Anulado = 0)) AS SubtotalGeneral,
                                                        (SELECT SUM((Cantidad * Valor) * (ISNULL(Descuento, 0) / 100)) 
                                                         FROM Cotizaciones2 AS Cotizaciones2_2
                                                         WHERE (Numero = c1.Numero) AND (Anulado = 0)) AS TotalDescuentos,
                                                        (SELECT SUM((Cantidad * Valor) * (1 - ISNULL(Descuento, 0) / 100)) 
                                                         FROM Cotizaciones2 AS Cotizaciones2_1
                                                         WHERE (Numero = c1.Numero) AND (Anulado = 0)) AS TotalGeneral
                                                        FROM            
                                                            Cotizaciones1 AS c1 
                                                            INNER JOIN Clientes AS cl ON c1.Nit = cl.IdCliente 
                                                            INNER JOIN Cotizaciones2 AS c2 ON c1.Numero = c2.Numero
                                                        WHERE        
                                                            (c2.Anulado = 0) AND (c1.Anulado = 0) AND (c1.Numero = @numero)
                                                        ORDER BY c2.ID";

                    da.SelectCommand.Parameters.AddWithValue("@numero", numero);
                    da.Fill(dt3);
                    da.SelectCommand.Parameters.Clear();
                    // In this branch the report gets its line data under the name "Cotizaciones",
                    // which cotizacionmig.rdlc must declare.
                    ReportDataSource Cotizaciones = new ReportDataSource("Cotizaciones", dt3);
                    reportViewer1.LocalReport.DataSources.Add(Cotizaciones);
                }
                else
                {
                    // Header data for the standard layout. Because of the inner joins, a quotation
                    // whose vendor or client is missing returns no header row. This query filters
                    // only by number, not by Anulado.
                    da.SelectCommand.CommandText = @"SELECT Vendedores.Nombres AS vendedor, 
                                                Cotizaciones1.Nit, 
                                                Clientes.Nombres AS Cliente, 
                                                Clientes.Telefono, 
                                                Clientes.Direccion, 
                                                Clientes.Contacto, 
                                                Cotizaciones1.Descuento, 
                                                Cotizaciones1.FechaCreacion, 
                                                Cotizaciones1.Observaciones, 
                                                Cotizaciones1.TRM, 
                                                Cotizaciones1.Flete
                                         FROM Cotizaciones1 
                                         INNER JOIN Vendedores ON Cotizaciones1.Vendedor = Vendedores.IdVendedor 
                                         INNER JOIN Clientes ON Cotizaciones1.Nit = Clientes.IdCliente  
                                         WHERE (Cotizaciones1.Numero = @numero)";

                    da.SelectCommand.Parameters.AddWithValue("@numero", numero);
                    da.Fill(dt2);
                    da.SelectCommand.Parameters.Clear();
                    ReportDataSource rds2 = new ReportDataSource("DataSet2", dt2);
                    reportViewer1.LocalReport.DataSources.Add(rds2);

                    // Line detail where Valor includes IVA. With Valor 119, IVA 19, Cantidad 2 and
                    // Descuento 10, in decimal types: ValorSinIVA 100, ValorBase 200,
                    // ValorDescuento 20, valorbasedesc 180, ValorIva 34.2, subtotal 200, total
                    // 214.2. Lines whose IdReferencia is absent from referencias are dropped by
                    // the join.
                    da.SelectCommand.CommandText = @"SELECT f2.IdReferencia, 
                                                f2.Descripcion, 
                                                f2.Cantidad, 
                                                f2.Valor, 
                                                f1.Descuento AS DescDocumento, 
                                                f2.Descuento, 
                                                f2.IVA, 
                                                (f2.Valor / ((f2.IVA / 100)+1)) AS ValorSinIVA, 
                                                ((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)) AS ValorBase, 
                                                (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))) as ValorDescuento,
                                                (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100)))) as valorbasedesc,
                                                (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))))*(f2.IVA / 100) as ValorIva,
                                                (f2.Cantidad *(f2.Valor / ((f2.IVA / 100)+1))) AS subtotal,
                                                (f2.Cantidad * f2.Valor) - ((f2.Cantidad * f2.Valor) * (f2.Descuento / 100)) AS total, 
                                                '3' as TipoRef, 
                                                CAST(f1.moneda as varchar) as moneda
                                         FROM Cotizaciones1 AS f1 
                                         INNER JOIN Cotizaciones2 AS f2 ON f1.Numero = f2.Numero 
                                         INNER JOIN referencias r ON r.IdReferencia = f2.IdReferencia           
                                         WHERE f1.Numero = @numero and f1.Anulado = 0 and f2.Anulado = 0";

                    da.SelectCommand.Parameters.AddWithValue("@numero", numero);
                    da.Fill(dt3);
                    da.SelectCommand.Parameters.Clear();
                    ReportDataSource rds3 = new ReportDataSource("DataSet1", dt3);
                    reportViewer1.LocalReport.DataSources.Add(rds3);
                }

                // The .rdlc files are read from the application's base directory, so they must be
                // deployed next to the executable.
                carpeta = AppDomain.CurrentDomain.BaseDirectory;

                if (selrazo)
                    ruta = Path.Combine(carpeta, "cotizacionmig.rdlc");
                else
                    ruta = Path.Combine(carpeta, "Cotizacion.rdlc");

                reportViewer1.LocalReport.ReportPath = ruta;
                reportViewer1.LocalReport.EnableExternalImages = true;
                // ShowParameterPrompts is set to true on the viewer.
                reportViewer1.ShowParameterPrompts = true;

                string nitemisor = "";
                // nitemisor stays empty when InformacionEmpresa has no rows; otherwise it takes
                // the Nit from the first row only.
                if (dt.Rows.Count > 0)
                {
                    nitemisor = dt.Rows[0]["Nit"].ToString();
                }

                ReportParameter par1 = new ReportParameter("numero", numero);
                ReportParameter par2 = new ReportParameter("nitemisor", nitemisor);

                // Each parameter passed must be declared in the chosen layout. The alternate
                // layout receives both numero and nitemisor, while the standard layout receives
                // only numero.
                if (selrazo)
                    reportViewer1.LocalReport.SetParameters(new ReportParameter[] { par1, par2 });
                else
                    reportViewer1.LocalReport.SetParameters(par1);

                // Rendering starts here, after all data sources and parameters are in place.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // The error form receives the exception and is shown modally, owned by this report
                // form, then disposed.
                Formularios.frmErrores err = new Formularios.frmErrores(ex);
                err.BringToFront();
                err.ShowDialog(this);
                err.Dispose();
            }
            finally
            {
                // The connection is closed only if it is open, since Open or the connection string
                // may have failed before this point.
                if (conn.State == ConnectionState.Open) conn.Close();
                da.Dispose();
                conn.Dispose();
                dt.Dispose();
                dt3.Dispose();
                dt2.Dispose();
            }
        }
    }
}
