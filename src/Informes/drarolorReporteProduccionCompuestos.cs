/*
 * Shows a printable production order for compound products. The form takes an order number, and on
 * load it reads the company data, the order header, its finished products and its raw materials
 * into four tables. Each table is bound under a fixed data source name to a local RDLC report read
 * from the application folder, and the number is also passed as a report parameter. All four
 * queries share one open connection and one adapter, so their parameters are cleared between
 * queries.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Configuration;
using System.IO;

using Microsoft.Reporting.WinForms;

using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    public partial class drarolorReporteProduccionCompuestos : Form
    {
        /// <summary>
        /// Order number used by every query and by the report parameter; it stays empty unless the
        /// second constructor sets it.
        /// </summary>
        string numero = "";

        /// <summary>
        /// With this constructor every query filters on an empty number.
        /// </summary>
        public drarolorReporteProduccionCompuestos()
        {
            InitializeComponent();
        }

        public drarolorReporteProduccionCompuestos(string pnumero)
        {
            InitializeComponent();
            this.numero = pnumero;
        }

        /// <summary>
        /// The report is built only when the form loads, so the number must be set at construction.
        /// </summary>
        private void drarolorReporteProduccionCompuestos_Load(object sender, EventArgs e)
        {
            this.CargarReporte();
        }

        private void CargarReporte()
        {
            SqlConnection oConexion = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();

            DataTable dt = new DataTable();
            DataTable dtOrdenProduccion = new DataTable();
            DataTable dtProductos = new DataTable();
            DataTable dtMateriaPrima = new DataTable();

            try
            {
                oConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                oConexion.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = oConexion;

                // Clearing first means only the four sources added below are bound.
                reportViewer1.LocalReport.DataSources.Clear();

                // Prefixing the stored logo path with 'file:' lets the report load it as an
                // external image, which is why EnableExternalImages is set further down.
                da.SelectCommand.CommandText = string.Format(@"SELECT  Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, ('file:' + Logo) as Logo, email, TipoEmpresa FROM InformacionEmpresa");
                da.Fill(dt);

                // The command object is reused for every query, so each step clears its
                // parameters; otherwise the next AddWithValue would add a second numero.
                da.SelectCommand.Parameters.Clear();

                // The data source names must match the dataset names declared in
                // ProduccionCompuestos.rdlc.
                Microsoft.Reporting.WinForms.ReportDataSource rds = new Microsoft.Reporting.WinForms.ReportDataSource("InformacionEmpresa", dt);
                reportViewer1.LocalReport.DataSources.Add(rds);

                // datos de operacion
                da.SelectCommand.CommandText = string.Format(@"select p.Numero, p.Fecha, p.Observaciones,
                                                           (SELECT TOP 1 b.Descripcion from Bodegas b where b.IdBodega=p.IdBodega) as bodegamp, 
                                                           (SELECT TOP 1 b.Descripcion from Bodegas b where b.IdBodega=p.idbodegapt) as bodegapt, 
                                                           p.NumeroEntrada, p.NumeroSalida,
                                                           (case 
                                                           when ISNULL(p.estado,'C')='P' then 'EN PRODUCCION'
                                                           when ISNULL(p.estado,'C')='C' then 'CERRADA'
                                                           else 'CERRADA'
                                                           END) AS estado
                                                           from ProduccionCompuestos1 p 
                                                           where p.numero=@numero");

                // The number is sent as a SQL parameter rather than formatted into the text.
                da.SelectCommand.Parameters.AddWithValue("numero", numero);
                da.Fill(dtOrdenProduccion);

                da.SelectCommand.Parameters.Clear();

                Microsoft.Reporting.WinForms.ReportDataSource rds2 = new Microsoft.Reporting.WinForms.ReportDataSource("OrdenProduccion", dtOrdenProduccion);
                reportViewer1.LocalReport.DataSources.Add(rds2);

                // datos productos
                da.SelectCommand.CommandText = string.Format(@"select 
           p2.IdReferencia, 
           p2.Descripcion, 
           CAST(p2.Cantidad as decimal(20,4)) as Cantidad,
           CAST(ISNULL(p2.cantidadproducida, p2.Cantidad) as decimal(20,4)) as cantidadproducida,
           (SELECT TOP 1 r.IdUnidad from Referencias r where r.IdReferencia=p2.IdReferencia) as idunidad,
           CAST(ISNULL(p2.costo, 0) as decimal(20,4)) as costos,
           CAST(ISNULL(p2.cantidadproducida, p2.Cantidad) * ISNULL(p2.costo, 0) as decimal(20,4)) as totalcosto
           from ProduccionCompuestos2 p2 
           where p2.numero=@numero");
                // For each product the produced quantity falls back to the planned quantity and a
                // null cost counts as 0. For example, Cantidad 5, cantidadproducida null and costo
                // 2.5 give totalcosto 12.5000.
                da.SelectCommand.Parameters.AddWithValue("numero", numero);
                da.Fill(dtProductos);

                da.SelectCommand.Parameters.Clear();

                Microsoft.Reporting.WinForms.ReportDataSource rds3 = new Microsoft.Reporting.WinForms.ReportDataSource("Productos", dtProductos);
                reportViewer1.LocalReport.DataSources.Add(rds3);


                // datos materia prima
                da.SelectCommand.CommandText = string.Format(@"select 
           IdReferencia, 
           Descripcion, 
           CAST(p2.Cantidad as decimal(20,4)) as Cantidad,
           CAST(cantidadtotal as decimal(20,4)) as cantidadtotal,
           (SELECT TOP 1 r.IdUnidad from Referencias r where r.IdReferencia=p2.IdReferencia) as idunidad,
           CAST(ISNULL(p2.costo, 0) as decimal(20,4)) as costos,
           CAST(cantidadtotal * ISNULL(p2.costo, 0) as decimal(20,4)) as totalcosto
           from ProduccionCompuestos3 p2 
           where p2.numero=@numero");
                // Raw material cost is cantidadtotal times cost, with a null cost giving 0; a null
                // cantidadtotal leaves cantidadtotal and totalcosto null.
                da.SelectCommand.Parameters.AddWithValue("numero", numero);
                da.Fill(dtMateriaPrima);

                // limpiar la consulta
                da.SelectCommand.Parameters.Clear();

                Microsoft.Reporting.WinForms.ReportDataSource rds4 = new Microsoft.Reporting.WinForms.ReportDataSource("MateriaPrima", dtMateriaPrima);
                reportViewer1.LocalReport.DataSources.Add(rds4);

                //inicializar parametros para el reporte
                string directorioBase = AppDomain.CurrentDomain.BaseDirectory;
                // The report file is read from the executable's folder at run time, so it has to
                // be deployed beside the program.
                string reportPath = Path.Combine(directorioBase, "ProduccionCompuestos.rdlc");
                reportViewer1.LocalReport.ReportPath = reportPath;

                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // SetParameters throws if the report does not declare a parameter named numero,
                // and the catch below then reports it.
                Microsoft.Reporting.WinForms.ReportParameter pNumero = new Microsoft.Reporting.WinForms.ReportParameter("numero", numero);

                reportViewer1.LocalReport.SetParameters(pNumero);

                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Any failure, whether configuration, connection, query or report setup, is shown
                // in the error dialog instead of escaping the Load event.
                frmErrores ofrmerror = new frmErrores(ex);
                ofrmerror.BringToFront();
                ofrmerror.ShowDialog(this);
                ofrmerror.Dispose();
            }
            finally
            {
                // Runs whether or not loading failed, releasing the adapter, connection and all
                // four tables.
                da.Dispose();
                oConexion.Close();
                oConexion.Dispose();


                dt.Dispose();
                dtMateriaPrima.Dispose();
                dtOrdenProduccion.Dispose();
                dtProductos.Dispose();
            }
        }
    }
}
