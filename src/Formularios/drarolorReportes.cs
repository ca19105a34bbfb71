/*
 * Shows a named report in a report viewer. On load it opens the globalConexion database and fills
 * two tables: the company data and the report rows, chosen by report name. It binds both to the
 * .rdlc of the same name and refreshes the viewer. The caller's parameter collection feeds both
 * the SQL query and the report itself. When a folder is given, the rendered report is also saved
 * there as a PDF. Any failure shows the error form, and the connection is closed in every case.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Microsoft.Reporting.WinForms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// The report launcher: shows the report that the caller names (a master list, or one
    /// document chosen by its "numero" parameter) in the report viewer, with the company data,
    /// from the .rdlc of that name beside the program. Given a folder, it writes the report there
    /// as a PDF when it loads.
    /// </summary>
    public partial class drarolorReportes : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Also picks the SQL in Consulta and the .rdlc file name, so it must match a case there
        /// and a file beside the program.
        /// </summary>
        string nombre_reporte = "";
        /// <summary>
        /// Shared by the query and the report: every entry becomes a SQL parameter and a report
        /// parameter, so the .rdlc must declare each one.
        /// </summary>
        ReportParameterCollection parametros;
        /// <summary>
        /// Stays empty unless the five-argument constructor is used; it is appended to the PDF file
        /// name.
        /// </summary>
        string numero = "";
        /// <summary>
        /// An empty value means no PDF is written.
        /// </summary>
        string ruta = "";

        public drarolorReportes(string pnombre_reporte)
            : this(pnombre_reporte, new ReportParameterCollection(), false)
        {
        }

        public drarolorReportes(string pnombre_reporte, ReportParameterCollection pparametros, bool pmostrarparametros)
        {
            // Must run before reportViewer1 is touched in the next lines.
            InitializeComponent();
            nombre_reporte = pnombre_reporte;
            parametros = pparametros;
            reportViewer1.ShowParameterPrompts = pmostrarparametros;
            // The caption is the report name in capitals, for example "EGRESOS".
            this.Text = pnombre_reporte.ToUpper();
        }

        /// <summary>
        /// Chains to the three-argument constructor first, then adds the values used only for the
        /// PDF export.
        /// </summary>
        public drarolorReportes(string pnombre_reporte, ReportParameterCollection pparametros, bool pmostrarparametros, string pnumero, string pruta)
            : this(pnombre_reporte, pparametros, pmostrarparametros)
        {
            numero = pnumero;
            ruta = pruta;
        }

        /// <summary>The parameters of a document report: its number.</summary>
        protected static ReportParameterCollection ParametroNumero(string pnumero)
        {
            // A fresh collection each call, so callers can pass it straight to a constructor
            // without sharing it.
            ReportParameterCollection lista = new ReportParameterCollection();
            lista.Add(new ReportParameter("numero", pnumero));
            return lista;
        }

        private void drarolorReportes_Load(object sender, EventArgs e)
        {
            // Everything happens on Load, so a form opened with a folder writes its PDF as soon as
            // it is shown.
            CargarReporte();
        }

        /// <summary>
        /// The rows of each report; a document report takes its number as @numero. Purchase and
        /// purchase-return lines hold their unit value with VAT, stock entries and exits without.
        /// </summary>
        private static string Consulta(string reporte)
        {
            // Matching ignores case, so "Egresos" and "egresos" get the same query.
            switch (reporte.ToLower())
            {
                case "mediospago":
                    return @"SELECT Codigo, descripcion AS Descripcion, Comision, Retencion, GeneraCxC, Cuenta, estado AS Estado FROM MediosPago ORDER BY Codigo";
                case "subgrupos":
                    return @"SELECT s.IdSubgrupo, s.Subgrupo, s.IdGrupo, g.Grupo, s.Estado FROM Subgrupos s LEFT JOIN Grupos g ON g.IdGrupo = s.IdGrupo ORDER BY s.IdGrupo, s.IdSubgrupo";
                case "grupos":
                    return @"SELECT IdGrupo, Grupo, Estado FROM Grupos ORDER BY IdGrupo";
                case "referencias":
                    return @"SELECT r.IdReferencia, r.Referencia, r.IdGrupo, g.Grupo, r.IdUnidad, r.costo AS Costo, r.PrecioVenta1, r.IVA, r.Estado
                             FROM Referencias r LEFT JOIN Grupos g ON g.IdGrupo = r.IdGrupo ORDER BY r.IdReferencia";
                case "gruposcaracteristicas":
                    return @"SELECT g.IdGrupo, g.Grupo, c.caracteristica AS Caracteristica, g.Estado
                             FROM gruposcaracteristicas g LEFT JOIN caracteristicas c ON c.idgrupo = g.IdGrupo ORDER BY g.IdGrupo, c.caracteristica";
                case "bancos":
                    return @"SELECT IdBanco, Banco, cuenta AS Cuenta, tipocuenta AS TipoCuenta, cuentacontable AS CuentaContable, chequeactual AS ChequeActual, Estado FROM Bancos ORDER BY IdBanco";
                case "consecutivos":
                    return @"SELECT IdConsecutivo, Consecutivo, formulario AS Formulario, prefijo AS Prefijo, Desde, Hasta, actual AS Actual, Resolucion, FechaResolucion, estado AS Estado
                             FROM Consecutivos ORDER BY IdConsecutivo";
                case "proveedores":
                    return @"SELECT Nit, DV, RazonSocial, Direccion, Telefono1, Celular, Email, Contacto1, DiasCredito, Estado FROM Proveedores ORDER BY RazonSocial";
                case "devolucioncompras":
                    // Line Total applies the percent discount and rounds to 2 places. For example,
                    // Cantidad 3, Valor 100 and Descuento 10 give 3*100*0.9 = 270.00; a null
                    // Descuento counts as 0.
                    return @"SELECT en.numero AS Numero, en.Fecha, en.Nit, p.RazonSocial, en.NumCompra, en.NumFactura, en.Observaciones, de.IdReferencia, de.Descripcion,
                                    de.Cantidad, de.Valor, de.IVA, de.Descuento, ROUND(de.Cantidad * de.Valor * (1 - ISNULL(de.Descuento,0) / 100.0), 2) AS Total,
                                    en.subtotal AS Subtotal, en.totaliva AS TotalIva, en.retefuente AS Retefuente, en.total AS TotalDocumento
                             FROM DevolucionCompras1 en INNER JOIN DevolucionCompras2 de ON de.numero = en.numero LEFT JOIN Proveedores p ON p.Nit = en.Nit
                             WHERE en.numero = @numero";
                case "egresos":
                    // Debit (D) lines keep their value and any other nature is negated. A credit
                    // of 500 therefore shows as -500.
                    return @"SELECT en.Numero, en.Fecha, en.Nit, p.RazonSocial, en.FormaPago, b.Banco, en.nrocheque AS Cheque, en.observaciones AS Observaciones,
                                    de.Nit AS NitDetalle, CASE WHEN ISNULL(de.Factura,'') <> '' THEN de.Factura ELSE de.documento END AS Factura, de.Descripcion, de.Naturaleza,
                                    CASE WHEN de.Naturaleza = 'D' THEN de.Valor ELSE de.Valor * -1 END AS Valor, en.Valor AS TotalDocumento
                             FROM Egresos1 en INNER JOIN Egresos2 de ON de.Numero = en.Numero LEFT JOIN Proveedores p ON p.Nit = en.Nit LEFT JOIN Bancos b ON b.IdBanco = en.idBanco
                             WHERE en.Numero = @numero";
                // These three report names share the same purchase query over Compras1 and
                // Compras2.
                case "comprasmercancias":
                case "declaracionproduccion":
                case "documentoequivalente":
                    return @"SELECT en.Numero, en.fecha AS Fecha, en.Nit, p.RazonSocial, p.Direccion, p.Telefono1, en.NumFactura, en.Vencimiento, en.Observaciones, de.IdReferencia, de.Descripcion,
                                    de.Cantidad, de.Valor, de.IVA, de.Descuento, ROUND(de.Cantidad * de.Valor * (1 - ISNULL(de.Descuento,0) / 100.0), 2) AS Total,
                                    en.subtotal AS Subtotal, en.totaliva AS TotalIva, en.retefuente AS Retefuente, en.reteiva AS Reteiva, en.reteica AS Reteica, en.total AS TotalDocumento
                             FROM Compras1 en INNER JOIN Compras2 de ON de.Numero = en.Numero LEFT JOIN Proveedores p ON p.Nit = en.Nit
                             WHERE en.Numero = @numero";
                case "entradas":
                    // Unlike the purchase queries, line Total here is just quantity times value,
                    // with no discount term.
                    return @"SELECT en.numero AS Numero, en.fecha AS Fecha, en.IdBodega, b.Descripcion AS Bodega, en.Recibe, en.Observaciones, de.IdReferencia, de.Descripcion,
                                    de.Cantidad, de.valor AS Valor, de.IVA, ROUND(de.Cantidad * de.valor, 2) AS Total, en.total AS TotalDocumento
                             FROM Entradas1 en INNER JOIN Entradas2 de ON de.numero = en.numero LEFT JOIN Bodegas b ON b.IdBodega = en.IdBodega
                             WHERE en.numero = @numero";
                case "salidas":
                    return @"SELECT en.numero AS Numero, en.fecha AS Fecha, en.IdBodega, b.Descripcion AS Bodega, en.Recibe, en.Observaciones, de.IdReferencia, de.Descripcion,
                                    de.cantidad AS Cantidad, de.Valor, de.IVA, ROUND(de.cantidad * de.Valor, 2) AS Total, en.total AS TotalDocumento
                             FROM Salidas1 en INNER JOIN Salidas2 de ON de.numero = en.numero LEFT JOIN Bodegas b ON b.IdBodega = en.IdBodega
                             WHERE en.numero = @numero";
                case "recibos":
                    // TotalDocumento sums only non-annulled lines, with credits (C) positive and
                    // other natures negative. Lines of 1000 C and 200 D give 800.
                    return @"SELECT en.numero AS Numero, en.fecha AS Fecha, en.Nit, c.Nombres, en.Observaciones, de.Factura, de.Documento, de.Descripcion, de.Naturaleza,
                                    de.Valor, (SELECT SUM(CASE WHEN r.Naturaleza = 'C' THEN r.Valor ELSE r.Valor * -1 END) FROM Recibos2 r WHERE r.Numero = en.numero AND r.Anulado = 0) AS TotalDocumento
                             FROM Recibos1 en INNER JOIN Recibos2 de ON de.Numero = en.numero LEFT JOIN Clientes c ON c.IdCliente = en.Nit
                             WHERE en.numero = @numero";
                default:
                    // An unknown name throws here; CargarReporte catches it and shows it in the
                    // error form.
                    throw new Exception(string.Format("El reporte {0} no está definido!", reporte));
            }
        }

        private void CargarReporte()
        {
            SqlConnection con = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dtEmpresa = new DataTable();
            DataTable dtDatos = new DataTable();
            try
            {
                // Throws if the globalConexion entry is missing from the configuration; the catch
                // below reports it.
                con.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                con.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = con;

                // Clears earlier sources so the two added below are the only ones.
                reportViewer1.LocalReport.DataSources.Clear();

                // The 'file:' prefix turns the stored logo path into an external-image URL, which
                // is why EnableExternalImages is set below.
                adapter.SelectCommand.CommandText = @"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, 'file:' + Logo AS Logo, email, TipoEmpresa FROM InformacionEmpresa";
                adapter.Fill(dtEmpresa);
                // "InformacionEmpresa" and "DataSet1" must match the dataset names inside the
                // .rdlc.
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("InformacionEmpresa", dtEmpresa));

                adapter.SelectCommand.CommandText = Consulta(nombre_reporte);
                foreach (ReportParameter parametro in parametros)
                    adapter.SelectCommand.Parameters.AddWithValue(parametro.Name, parametro.Values[0]);
                adapter.Fill(dtDatos);
                // The command is dropped with the adapter in finally, so this clearing only
                // matters if the command is reused before then.
                adapter.SelectCommand.Parameters.Clear();
                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", dtDatos));

                reportViewer1.LocalReport.ReportPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nombre_reporte + ".rdlc");
                reportViewer1.LocalReport.EnableExternalImages = true;
                // Runs after ReportPath is set, because the parameters are checked against the
                // definitions loaded from that file.
                reportViewer1.LocalReport.SetParameters(parametros);
                reportViewer1.RefreshReport();

                // With a folder the report is written there as a PDF, named by report and number.
                if (ruta != "")
                {
                    Warning[] warnings;
                    string[] streamids;
                    string mimeType;
                    string encoding;
                    string extension;
                    byte[] bytes = reportViewer1.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                    // The parts are joined with no separator, so ruta must end with one. For
                    // example, ruta "out\", report "egresos" and numero "15" give
                    // "out\egresos15.pdf".
                    File.WriteAllBytes(ruta + nombre_reporte + numero + ".pdf", bytes);
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs on success and failure alike; closing a connection that never opened does
                // no harm.
                adapter.Dispose();
                con.Close();
                con.Dispose();
            }
        }
    }
}
