/*
 * Loads a sales order's printable report into the viewer when the form loads. The order number
 * given to the constructor drives two parameterized queries, one for the order header and client
 * and one for its lines. A third query reads company details, and all three tables are bound by
 * name to the local report Pedidos.rdlc. Any failure during loading is shown in the application's
 * error dialog.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Configuration;
using System.IO;

namespace SELRAZO
{
    public partial class drarolorReportePedidosClientes : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        string numero = "";

        public drarolorReportePedidosClientes(string pnumero)
        {
            InitializeComponent();
            // Stored after InitializeComponent and before Load fires, so CargarReporte always sees
            // the caller's value.
            numero = pnumero;            
        }

        private void drarolorReportePedidosClientes_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }

        private void CargarReporte()
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dtEmpresa = new DataTable();
            DataTable dtCliente = new DataTable();
            string path = "";
            string folder = "";

            try
            {
                // A missing "globalConexion" entry or a failed Open throws here and goes to the
                // error dialog below.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = cnn;

                // Clearing first leaves only the three data sources added below bound to the
                // report.
                reportViewer1.LocalReport.DataSources.Clear();
                // Logo is turned into a file: URI so the report can show it as an external image,
                // which needs EnableExternalImages set further down.
                adapter.SelectCommand.CommandText = string.Format("SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, ('file:' + Logo) as Logo, email, TipoEmpresa FROM InformacionEmpresa");
                adapter.Fill(dtEmpresa);
                // Parameters are cleared after each Fill so the shared command can take a new
                // @numero without a duplicate name.
                adapter.SelectCommand.Parameters.Clear();
                // These data source names must match the dataset names defined in Pedidos.rdlc, or
                // the report cannot bind them.
                ReportDataSource dsDetalles = new ReportDataSource("InformacionEmpresa", dtEmpresa);
                reportViewer1.LocalReport.DataSources.Add(dsDetalles);

                // The inner join with Clientes returns no row for an order without a matching
                // client. The left joins keep the order when the vendor or city is missing.
                adapter.SelectCommand.CommandText = string.Format(@"SELECT Vendedores.Nombres AS vendedor, Pedidos1.Nit, Clientes.Nombres AS Cliente, Clientes.Telefono, Clientes.Direccion, Clientes.Contacto, Pedidos1.Descuento, Pedidos1.FechaCreacion, Pedidos1.Observaciones, c.Ciudad, Pedidos1.FechaCreacion as Fecha
                                                            FROM Pedidos1 
                                                                 left JOIN Vendedores ON Pedidos1.Vendedor = Vendedores.IdVendedor 
                                                                 INNER JOIN Clientes ON Pedidos1.Nit = Clientes.IdCliente  
                                                                 left join Ciudades c on c.IdCiudad=clientes.IdCiudad and clientes.IdDepartamento=c.IdDepartamento 
                                                            WHERE (Pedidos1.Numero = @numero)");
                adapter.SelectCommand.Parameters.AddWithValue("numero", numero);
                adapter.Fill(dtCliente);
                adapter.SelectCommand.Parameters.Clear();
                ReportDataSource dtClientes = new ReportDataSource("DataSet2", dtCliente);
                reportViewer1.LocalReport.DataSources.Add(dtClientes);


                // Prices are treated as IVA-inclusive. With decimal columns, Valor 119, IVA 19,
                // Cantidad 2 and Descuento 10 give ValorBase 200, ValorDescuento 20, valorbasedesc
                // 180, ValorIva 34.2 and total 214.2.
                adapter.SelectCommand.CommandText = string.Format(@"SELECT f2.IdReferencia, f2.Descripcion, f2.Cantidad, f2.Valor, 
                                                             f1.Descuento AS DescDocumento, f2.Descuento, f2.IVA, 
                                                             (f2.Valor / ((f2.IVA / 100)+1)) AS ValorSinIVA, 
                                                             ((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)) AS ValorBase, 
                                                             (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))) as ValorDescuento,
                                                             (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100)))) as valorbasedesc,
                                                             (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))))*(f2.IVA / 100) as ValorIva,
                                                             ( f2.Cantidad *(f2.Valor / ((f2.IVA / 100)+1))) AS subtotal,
                                                             (f2.Cantidad * f2.Valor) - ((f2.Cantidad * f2.Valor) * (f2.Descuento / 100)) AS total, '3' as TipoRef
                                                      FROM Pedidos1 AS f1 
                                                           INNER JOIN Pedidos2 AS f2 ON f1.Numero = f2.Numero 
                                                           INNER JOIN referencias r ON r.IdReferencia=f2.IdReferencia         
                                                      WHERE f1.Numero = @numero");
                adapter.SelectCommand.Parameters.AddWithValue("numero", numero);
                adapter.Fill(dt);
                adapter.SelectCommand.Parameters.Clear();
                ReportDataSource ds = new ReportDataSource("DataSet1", dt);
                reportViewer1.LocalReport.DataSources.Add(ds);

                // The report file is looked up in the application's base directory, not the
                // current working directory.
                folder = AppDomain.CurrentDomain.BaseDirectory;
                path = Path.Combine(folder, "Pedidos.rdlc");
                reportViewer1.LocalReport.ReportPath = path;
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // The order number is also passed to the report itself, which must declare a
                // parameter named "numero".
                ReportParameter parametro = new ReportParameter("numero", numero);
                reportViewer1.LocalReport.SetParameters(parametro);
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // The error form is shown modally over this form, so the report stays unloaded
                // until the user closes it.
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs after both success and failure, so the connection is closed either way.
                adapter.Dispose();
                cnn.Close();
                cnn.Dispose();
                dtEmpresa.Dispose();
                dt.Dispose();
                dtCliente.Dispose();
            }
        }
    }
}
