/*
 * Shows one purchase order as the ordendecompra.rdlc report inside a ribbon form. The constructor
 * stores the order number, and Load calls CargarReporte. That method runs three queries through
 * one shared adapter: company data, the order header with supplier, and the order lines. It adds
 * each result to the viewer under the dataset name the layout expects, then sets the "numero"
 * parameter and renders. Errors go to the error dialog, and the finally block releases the
 * connection, adapter and tables.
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
using SELRAZO.Formularios;



namespace SELRAZO
{
    public partial class drarolorReporteOrdenesCompras : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        string numero = "";
        public drarolorReporteOrdenesCompras(string pnumero)
        {
            InitializeComponent();
            numero = pnumero;
        }
        private void drarolorReporteOrdenesCompras_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }

       

        /// <summary>
        /// Builds the three data sources and renders the report; the order of steps matters,
        /// because the data sources and ReportPath must be set before SetParameters and
        /// RefreshReport.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
          
           
          
            DataTable dt=new DataTable ();
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();
            String ruta = "";
            String carpeta = "";

            try
            {

                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                  conn.Open();
                  da.SelectCommand = new SqlCommand();
                 
                
                  da.SelectCommand.Connection = conn;

                // Cleared so only the three data sources added below reach the report.
                reportViewer1.LocalReport.DataSources.Clear ();
                // The Logo column gets a 'file:' prefix so the report can load it as an external
                // image.
                da.SelectCommand.CommandText = string.Format (@"SELECT  Nit, RazonSocial, NombreComercial, Direccion, 
                Telefono, Celular, ('file:' + Logo ) as  Logo, email, TipoEmpresa
                FROM InformacionEmpresa");
                da.Fill (dt);
                da.SelectCommand.Parameters.Clear();
               ReportDataSource rds;

                rds = new ReportDataSource("InformacionEmpresa", dt);
                this.reportViewer1.LocalReport.DataSources.Add(rds);

                //DATASET2
                
                da.SelectCommand.CommandText = string.Format(@"SELECT    ord1.Nit, p.RazonSocial AS Proveedor, 
                P.Telefono1,  P.Direccion, p.Contacto1, ord1.Descuento, 
                ord1.FechaCreacion, ord1.Observaciones, ord1.tasacambio,
                case when p.diascredito=0 then 'CONTADO' ELSE 'CREDITO' END AS FormaPago 
                                                                                    FROM            OrdenesCompra1 ord1 INNER JOIN 
                                                                                                             Proveedores p ON ord1.Nit = P.Nit    
                                                                                    WHERE        (ord1.Numero = @numero)");
                // Parameters are cleared after each Fill so the next query can add numero again
                // without a duplicate.
                da.SelectCommand.Parameters.AddWithValue("numero", numero);
                da.Fill(dt2);
                da.SelectCommand.Parameters.Clear();
                ReportDataSource rds2 = new ReportDataSource("DataSet2", dt2);
                this.reportViewer1.LocalReport.DataSources.Add(rds2);

                // Line detail where Valor includes IVA and the quantity is CantidadPedida. The
                // unit name is looked up by a subquery and returned under the alias idunidad. With
                // Valor 119, IVA 19, CantidadPedida 2 and Descuento 10, in decimal types:
                // ValorBase 200, ValorIva 34.2, total 214.2. Only the header's Anulado is filtered
                // here; line Anulado is not.
                da.SelectCommand.CommandText = string.Format(@"SELECT  f2.IdReferencia, f2.Descripcion, 
                (SELECT TOP 1 Unidad from Unidades u where u.idunidad=F2.idunidad)  as idunidad,
                f2.CantidadPedida as Cantidad, f2.Valor, 
                                                                             f1.Descuento AS DescDocumento, f2.Descuento, f2.IVA, 
                                                                              (f2.Valor / ((f2.IVA / 100)+1)) AS ValorSinIVA, 
                                                                             ((f2.Valor * f2.CantidadPedida) / ((f2.IVA / 100)+1)) AS ValorBase, 
                                                                              (((f2.Valor * f2.CantidadPedida) / ((f2.IVA / 100)+1)*(f2.Descuento/100))) as ValorDescuento,
                                                                              (((f2.Valor * f2.CantidadPedida) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.CantidadPedida) / ((f2.IVA / 100)+1)*(f2.Descuento/100)))) as valorbasedesc,
                                                                              (((f2.Valor * f2.CantidadPedida) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.CantidadPedida) / ((f2.IVA / 100)+1)*(f2.Descuento/100))))*(f2.IVA / 100) as ValorIva,
                                                                             ( f2.CantidadPedida *(f2.Valor / ((f2.IVA / 100)+1))) AS subtotal,
                                                                             (f2.CantidadPedida * f2.Valor) - ((f2.CantidadPedida * f2.Valor) * (f2.Descuento / 100)) AS total, '3' as TipoRef, cast(f1.moneda as varchar) as moneda 
                                                                            FROM  OrdenesCompra1 AS f1 
                                                                                     INNER JOIN OrdenesCompra2 AS f2 ON f1.Numero = f2.Numero 
                                                                                     INNER JOIN referencias r ON r.IdReferencia=f2.IdReferencia            
                                                                            WHERE   f1.Numero = @numero and f1.Anulado =0  ");
                da.SelectCommand.Parameters.AddWithValue("numero", numero);
                da.Fill(dt3);
                da.SelectCommand.Parameters.Clear();
                ReportDataSource rds3 = new ReportDataSource("DataSet1", dt3);
                this.reportViewer1.LocalReport.DataSources.Add(rds3);


              



                carpeta = AppDomain.CurrentDomain.BaseDirectory;
                // The layout is read from the application's base directory and must declare the
                // datasets InformacionEmpresa, DataSet2 and DataSet1.
                ruta = Path.Combine(carpeta, "ordendecompra.rdlc");
                reportViewer1.LocalReport.ReportPath = ruta;
                reportViewer1.LocalReport.EnableExternalImages = true;

                this.reportViewer1.ShowParameterPrompts = true;
                ReportParameter par1 = new ReportParameter("numero", numero);
                // Only "numero" is sent, so ordendecompra.rdlc must declare that parameter.
                this.reportViewer1.LocalReport.SetParameters(par1);
                this.reportViewer1.RefreshReport();

            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.BringToFront();
                err.ShowDialog(this);
                err.Dispose();
            }
            finally
            {
                da.Dispose();
                // Close is called unconditionally, since closing a connection that was never
                // opened does nothing.
                conn.Close ();
                conn.Dispose();
                dt.Dispose();
                dt3.Dispose();
                dt2.Dispose();

            }
        }
        
    }
}
