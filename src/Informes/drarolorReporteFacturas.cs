/*
 * Loads one invoice from SQL Server and shows it as a printable local report in a Windows Forms
 * window. The constructor stores the invoice number, and the form's Load event calls
 * CargarReporte. That method opens one connection named in the configuration file and reuses a
 * single adapter and command to run eight queries in a fixed sequence. Each query fills its own
 * DataTable, which is registered with the viewer under a dataset name the report definition
 * expects. The method then points the viewer at Facturas.rdlc beside the executable, passes the
 * number as a report parameter and refreshes, sending any exception to the frmErrores dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using Microsoft.Reporting.WinForms;

namespace SELRAZO.Informes
{
    public class drarolorReporteFacturas : Form
    {
        /// <summary>
        /// Fills the form and holds the report viewer, so the viewer resizes with the window.
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// Renders Facturas.rdlc in local mode; CargarReporte sets every data source and parameter
        /// on its LocalReport.
        /// </summary>
        private ReportViewer reportViewer1;
        private string numero = "";
        private bool blngenerapdf = false;
        public string rutapdf = "";
        /// <summary>
        /// Designer container for components. It stays null unless the designer adds some, which is
        /// why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before the fields are set and before Load fires, because it
        /// creates reportViewer1 and attaches the Load handler that builds the report.
        /// </summary>
        public drarolorReporteFacturas(string pnumero, bool pgenerapdf)
        {
            InitializeComponent();
            numero = pnumero;
            blngenerapdf = pgenerapdf;
        }

        /// <summary>
        /// Runs once when the form first loads. CargarReporte catches its own exceptions, so this
        /// handler only sees errors that escape them, such as one thrown inside that method's
        /// finally block or while showing its error dialog.
        /// </summary>
        private void drarolorReporteFacturasP_Load(object sender, EventArgs e)
        {
            try
            {
                CargarReporte();
            }
            catch (Exception ex)
            {
                // Shows the exception modally with this form as owner, then disposes the dialog
                // once the user closes it.
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Runs every query against one open connection, registering each result with the viewer as
        /// soon as it is filled. The dataset names "DataSet1" to "DataSet10", "Impuestos" and
        /// "Nota" must match the datasets declared in Facturas.rdlc, because the viewer binds data
        /// by name. Any failure, from a missing setting to a SQL error, goes to the error dialog.
        /// The finally block then closes the connection.
        /// </summary>
        private void CargarReporte()
        {
            // Name of the connectionStrings entry. If the entry is missing, the indexer returns
            // null and reading ConnectionString throws, which the catch below handles.
            const string ConnectionSettingName = "globalConexion";

            SqlConnection conect = new SqlConnection();
            SqlDataAdapter data = new SqlDataAdapter();
            DataTable dtEmpresa = new DataTable();
            DataTable dtFactura1 = new DataTable();
            DataTable dtVendedor = new DataTable();
            DataTable dtTotAuxiliar = new DataTable();
            DataTable dtInfoMapper = new DataTable();
            DataTable dtFormaPagos = new DataTable();
            DataTable dtMediosPago = new DataTable();
            DataTable dtImpuestos = new DataTable();
            DataTable dtNota = new DataTable();

            string reportPath = "";
            string pathPrinc = "";

            try
            {
                conect.ConnectionString = ConfigurationManager.ConnectionStrings[ConnectionSettingName].ConnectionString;
                conect.Open();

                // The same SqlCommand serves every query that follows. Only its CommandText and
                // parameters change between fills.
                data.SelectCommand = new SqlCommand();
                data.SelectCommand.Connection = conect;

                // Starts from an empty collection so that each named data source is added exactly
                // once.
                this.reportViewer1.LocalReport.DataSources.Clear();

                // Reads the company row for the report header. OUTER APPLY with TOP 1 keeps the
                // company row even when no TipoEmpresa code matches, leaving tiporegimen null, and
                // it never adds duplicate rows. The 'file:' prefix turns the stored logo path into
                // a file URI, which the report can load because external images are enabled
                // further down.
                data.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                        i.Nit, 
                                                                        i.RazonSocial, 
                                                                        i.Direccion, 
                                                                        i.Telefono, 
                                                                        i.Celular, 
                                                                        'file:' + i.Logo AS Logo, 
                                                                        i.email, 
                                                                        i.TipoEmpresa,
                                                                        t.Descripcion AS tiporegimen, 
                                                                        i.nombrecomercial,  
                                                                        i.autoretenedor
                                                                    FROM 
                                                                        InformacionEmpresa i
                                                                    OUTER APPLY (
                                                                        SELECT TOP 1 Descripcion 
                                                                        FROM TipoEmpresa 
                                                                        WHERE Codigo = i.TipoEmpresa
                                                                    ) t");
                data.Fill(dtEmpresa);
                // Clearing after each fill matters because the command is reused. Adding "numero"
                // again to a command that still held it would declare @numero twice.
                data.SelectCommand.Parameters.Clear();

                // A non-empty "nombrecomercial" app setting replaces the trade name read from the
                // database. It writes to Rows[0], so if InformacionEmpresa returned no rows while
                // the setting is present, the indexer throws and the catch shows the error.
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"]))
                    dtEmpresa.Rows[0]["nombrecomercial"] = System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"].ToString();

                // Company data is bound as "DataSet3".
                ReportDataSource infoempresa = new ReportDataSource("DataSet3", dtEmpresa);
                this.reportViewer1.LocalReport.DataSources.Add(infoempresa);
                
                // Reads one row per invoice line, sorted by description, with header, seller and
                // customer fields repeated on every row. The inner joins drop the invoice entirely
                // if its seller or customer record is missing. Prices are stored with tax
                // included, so the base is taken out by dividing by 1 + IVA/100. For example,
                // Valor 11900, Cantidad 2 and IVA 19 give ValorBase 23800 / 1.19 = 20000. A
                // Descuento of 10 then gives valorbasedesc 20000 - 2000 = 18000.
                // Valounitariosiniva is 11900 / 1.19 = 10000 rounded to 2 decimals, and
                // SubtotalENC is that value times the quantity, 20000.
                data.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                        f1.Numero, f1.Mes, f1.Nit, 
                                                                        CAST(f1.FechaCreacion AS DATE) as FechaCreacion, 
                                                                        Vendedores.Nombres, f2.IdReferencia, 
                                                                        f2.Descripcion, f2.lote, f2.Cantidad, f2.Valor, 
                                                                        Clientes.Nombres AS Cliente, 
                                                                        f1.Descuento AS DescDocumento, f2.Descuento, f2.IVA, 
                                                                        ((f2.Valor * f2.Cantidad) / ((f2.IVA / 100.00)+1)) AS ValorBase, 
                                                                        (f2.Valor*f2.Cantidad)-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100.00)+1))) as ValorIva,
                                                                        (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100.00)+1)*(f2.Descuento/100))) as ValorDescuento,
                                                                        (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100.00)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100.00)+1)*(f2.Descuento/100.00)))) as valorbasedesc,
                                                                        (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100.00)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100.00)+1)*(f2.Descuento/100.00))))*(f2.IVA / 100) as ValorIva,
                                                                        (f2.Cantidad * f2.Valor) - ((f2.Cantidad * f2.Valor) * (f2.Descuento / 100)) AS subtotal, 
                                                                        Clientes.Direccion, 
                                                                        Clientes.Telefono,
                                                                        (f2.valor*F2.cantidad) as Subtotaliva,
                                                                        ROUND((((f2.Valor ) / ((f2.IVA / 100.00)+1))),2) as Valounitariosiniva,
                                                                        f1.retefuente,
                                                                        f1.cufe,
                                                                        f2.descripunidad, 
                                                                        ROUND((((f2.Valor ) / ((f2.IVA / 100.00)+1))),2)*f2.cantidad SubtotalENC
                                                                    FROM Facturas1 AS f1 
                                                                    INNER JOIN Facturas2 AS f2 ON f1.Numero = f2.Numero 
                                                                    INNER JOIN Vendedores ON f1.Vendedor = Vendedores.IdVendedor   
                                                                    INNER JOIN Clientes ON f1.Nit = Clientes.IdCliente   
                                                                    WHERE (f1.Numero = @numero) --and f2.oculto=0
                                                                    ORDER BY f2.Descripcion ASC");
                // Binds @numero to the invoice number given to the constructor.
                data.SelectCommand.Parameters.AddWithValue("numero", numero);
                data.Fill(dtFactura1);
                data.SelectCommand.Parameters.Clear();

                // Invoice lines are bound as "DataSet1".
                ReportDataSource facturaini = new ReportDataSource("DataSet1", dtFactura1);
                this.reportViewer1.LocalReport.DataSources.Add(facturaini);

                // Lists the payments recorded for the invoice, with the payment method's
                // description and the bank name. ISNULL gives an empty bank name when a payment
                // has no matching Bancos row. Because the WHERE clause filters on
                // FormasPago.Numero, payment methods with no payment for this invoice do not
                // appear.
                data.SelectCommand.CommandText = string.Format(@"SELECT FormasPago.MedioPago,  
                                                                       MediosPago.Descripcion, 
                                                                       FormasPago.Cheque, 
                                                                       FormasPago.Entidad, 
                                                                       ISNULL(Bancos.Banco,'') as Banco, 
                                                                       FormasPago.Valor, 
                                                                       FormasPago.Devuelta
                                                                FROM MediosPago 
                                                                LEFT OUTER JOIN FormasPago ON MediosPago.Codigo = FormasPago.MedioPago
                                                                LEFT OUTER JOIN Bancos on FormasPago.Entidad = Bancos.IdBanco
                                                                WHERE (FormasPago.Numero = @numero)");
                data.SelectCommand.Parameters.AddWithValue("numero", numero);
                data.Fill(dtFormaPagos);
                data.SelectCommand.Parameters.Clear();

                // Payment rows are bound as "DataSet7".
                ReportDataSource faturapago = new ReportDataSource("DataSet7", dtFormaPagos);
                this.reportViewer1.LocalReport.DataSources.Add(faturapago);

                // Reads the header data for the invoice. DISTINCT merges the duplicates that the
                // joins to detail lines and payments produce. When the customer has a check digit,
                // Nit becomes number-dash-digit, so 123 with DV 4 gives "123-4". When the invoice
                // has a branch (idsede), address, phone and city come from that customer's branch
                // in sucursales; otherwise they come from the customer. dif_dias is the absolute
                // day count between Fecha and FechaVencimiento, so a due date 30 days after the
                // invoice date gives 30. ValorLetras is returned empty.
                data.SelectCommand.CommandText = string.Format(@"SELECT DISTINCT 
                                                                        Vendedores.Nombres AS vendedor, 
                                                                        Clientes.Nombres AS Cliente, 
                                                                        Facturas1.Descuento, 
                                                                        CAST(Facturas1.FechaVencimiento AS DATE) as FechaVencimiento, 
                                                                        CASE 
                                                                            WHEN ISNULL(Clientes.DV,'') != '' THEN (Facturas1.Nit + '-' + Clientes.DV)
                                                                            ELSE Facturas1.Nit
                                                                        END as Nit,
                                                                        CAST(Facturas1.FechaCreacion AS DATE) as FechaCreacion, 
                                                                        CAST(Facturas1.Fecha AS DATE) as Fecha, 
                                                                        Facturas1.placa,
                                                                        clientes.diascredito, 
                                                                        ISNULL(Facturas1.idsede,'') as idsede,
                                                                        CASE 
                                                                            WHEN ISNULL(Facturas1.idsede,'') = '' THEN Clientes.Direccion						
                                                                            ELSE s.Direccion 
                                                                        END as Direccion, 
                                                                        CASE 
                                                                            WHEN ISNULL(Facturas1.idsede,'') = '' THEN Clientes.Telefono						
                                                                            ELSE s.telefono 
                                                                        END as Telefono, 
                                                                        Ciudades.ciudad as Ciudad, 
                                                                        s.Descripcion as Sede,
                                                                        Clientes.Celular, 
                                                                        '' as ValorLetras, 
                                                                        ROUND(ABS(DATEDIFF(DAY, Facturas1.Fecha, Facturas1.FechaVencimiento)), 0) AS dif_dias
                                                                    FROM Facturas1 
                                                                    INNER JOIN Facturas2 ON Facturas1.Numero = Facturas2.Numero 
                                                                    INNER JOIN Vendedores ON Facturas1.Vendedor = Vendedores.IdVendedor   
                                                                    INNER JOIN Clientes ON Facturas1.Nit = Clientes.IdCliente   
                                                                    LEFT OUTER JOIN FormasPago ON Facturas1.Numero = FormasPago.Numero 
                                                                    LEFT OUTER JOIN Vehiculos ON Facturas1.placa = Vehiculos.placa 
                                                                    LEFT OUTER JOIN sucursales s ON Facturas1.idsede = s.Codigo AND Facturas1.Nit = s.idcliente 
                                                                    LEFT OUTER JOIN Ciudades ON Ciudades.IdCiudad =
                                                                        CASE 
                                                                            WHEN ISNULL(Facturas1.idsede,'') = '' THEN Clientes.IdCiudad 
                                                                            ELSE s.IdCiudad 
                                                                        END
                                                                        AND Ciudades.IdDepartamento =
                                                                        CASE
                                                                            WHEN ISNULL(Facturas1.idsede,'') = '' THEN Clientes.IdDepartamento 
                                                                            ELSE s.IdDepartamento 
                                                                        END 
                                                                    WHERE (Facturas1.Numero = @numero)");
                data.SelectCommand.Parameters.AddWithValue("numero", numero);
                data.Fill(dtVendedor);
                data.SelectCommand.Parameters.Clear();

                // Header data is bound as "DataSet10".
                ReportDataSource vendedor = new ReportDataSource("DataSet10", dtVendedor);
                this.reportViewer1.LocalReport.DataSources.Add(vendedor);

                // Reads the stored invoice totals straight from Facturas1. ISNULL turns missing
                // totalipc, total_ibua and total_icui into 0, so the report gets a number for
                // each.
                data.SelectCommand.CommandText = string.Format(@"select subtotal,valordescuento,valoriva,valorimpoconsumo,retefuente,reteica,reteiva,total,Flete, ISNULL(totalipc,0) as totalipc, valorpropina,Observaciones, ISNULL(total_ibua,0) as total_ibua, ISNULL(total_icui,0) as total_icui
                                                                            from Facturas1 where Numero=@numero");
                data.SelectCommand.Parameters.AddWithValue("numero", numero);
                data.Fill(dtTotAuxiliar);
                data.SelectCommand.Parameters.Clear();

                // Totals are bound as "DataSet2".
                ReportDataSource dtAuxiliar = new ReportDataSource("DataSet2", dtTotAuxiliar);
                this.reportViewer1.LocalReport.DataSources.Add(dtAuxiliar);

                // Reads the user and numbering data. Each resolution field prefers the value saved
                // on the invoice and falls back to the numbering sequence in Consecutivos through
                // ISNULL. Rango joins the prefix with the range bounds, so prefix FE with desde 1
                // and hasta 5000 gives "FE1 hasta la FE5000". DatosResolucion is empty when the
                // first InformacionEmpresa row has tipoempresa 'NORESP' or 'RS'. Otherwise it
                // spells out the resolution number, its start and end dates, the resolution type
                // (defaulting to 'HAB') and the range.
                data.SelectCommand.CommandText = string.Format(@"SELECT DISTINCT 
                                                                        Vendedores.Nombres AS vendedor, 
                                                                        Clientes.Nombres AS Cliente, 
                                                                        Facturas1.Descuento, 
                                                                        Clientes.Direccion,
                                                                        Clientes.Telefono, 
                                                                        Facturas1.FechaVencimiento,   
                                                                        CASE 
                                                                            WHEN ISNULL(Clientes.DV,'') != '' THEN (Facturas1.Nit + '-' + Clientes.DV)
                                                                            ELSE Facturas1.Nit
                                                                        END as Nit, 
                                                                        Facturas1.FechaCreacion, 
                                                                        Ciudades.Ciudad, 
                                                                        Usuarios.Descripcion as Usuario, 
                                                                        ISNULL(Facturas1.resolucion, Consecutivos.Resolucion) as Resolucion, 
                                                                        ISNULL(Facturas1.FechaResolucion, Consecutivos.FechaResolucion) AS FechaResolucion, 
                                                                        ISNULL(Facturas1.prefijo, Consecutivos.prefijo) + CAST(CAST(ISNULL(Facturas1.desde, Consecutivos.desde) AS INT) AS VARCHAR(20)) + 
                                                                        ' hasta la ' + ISNULL(Facturas1.prefijo, Consecutivos.prefijo) + CAST(CAST(ISNULL(Facturas1.hasta, Consecutivos.hasta) AS NUMERIC) AS VARCHAR(20)) as Rango,
                                                                        CASE 
                                                                            WHEN (SELECT TOP 1 emp.tipoempresa FROM InformacionEmpresa emp) IN ('NORESP', 'RS') THEN ''
                                                                            ELSE
                                                                                'Resolución DIAN No. ' + ISNULL(Facturas1.resolucion, Consecutivos.Resolucion) + 
                                                                                ' Fecha inicio ' + CAST(ISNULL(Facturas1.FechaResolucion, Consecutivos.FechaResolucion) AS VARCHAR(10)) + 
                                                                                ' Fecha fin ' + CAST(ISNULL(Facturas1.fechafinresolucion, Consecutivos.FechaFinResolucion) AS VARCHAR(10)) + 
                                                                                ' ' + ISNULL(Consecutivos.tiporesolucion, 'HAB') + ' desde la ' + 
                                                                                ISNULL(Facturas1.prefijo, Consecutivos.prefijo) + CAST(CAST(ISNULL(Facturas1.desde, Consecutivos.desde) AS INT) AS VARCHAR(20)) + 
                                                                                ' hasta la ' + ISNULL(Facturas1.prefijo, Consecutivos.prefijo) + CAST(CAST(ISNULL(Facturas1.hasta, Consecutivos.hasta) AS NUMERIC) AS VARCHAR(20))
                                                                        END AS DatosResolucion
                                                                    FROM Facturas1 
                                                                    INNER JOIN Facturas2 ON Facturas1.Numero = Facturas2.Numero 
                                                                    INNER JOIN Vendedores ON Facturas1.Vendedor = Vendedores.IdVendedor 
                                                                    INNER JOIN Clientes ON Facturas1.Nit = Clientes.IdCliente    
                                                                    LEFT OUTER JOIN FormasPago ON Facturas1.Numero = FormasPago.Numero 
                                                                    LEFT OUTER JOIN Vehiculos ON Facturas1.placa = Vehiculos.placa 
                                                                    LEFT OUTER JOIN Ciudades ON Ciudades.IdCiudad = Clientes.IdCiudad AND Ciudades.IdDepartamento = Clientes.IdDepartamento 
                                                                    LEFT OUTER JOIN Usuarios ON Usuarios.IdUsuario = Facturas1.IdUsuario   
                                                                    LEFT OUTER JOIN Consecutivos ON Consecutivos.IdConsecutivo = Facturas1.IdConsecutivo
                                                                    WHERE (Facturas1.Numero = @numero)");
                data.SelectCommand.Parameters.AddWithValue("numero", numero);
                data.Fill(dtInfoMapper);
                data.SelectCommand.Parameters.Clear();

                // Resolution data is bound as "DataSet4".
                ReportDataSource dtinfomapper = new ReportDataSource("DataSet4", dtInfoMapper);
                this.reportViewer1.LocalReport.DataSources.Add(dtinfomapper);

                // Builds the tax summary, with one row for each combined rate (iva + impoconsumo)
                // and classification. Lines with no classification, 'N' or 'NINGUNO' are grouped
                // as 'GRAVADO', and 'impuestobolsa' is labelled 'IMPUESTO A LA BOLSA'. For each
                // line the base is the tax-free unit price, minus its discount, times the
                // quantity, and the tax is that base times the combined rate. Both sums are
                // rounded to whole units. The GROUP BY repeats the CASE expression because SQL
                // Server cannot group by a select-list alias.
                data.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                        de.iva + de.impoconsumo AS porcentaje,  
                                                                        CASE 
                                                                            WHEN UPPER(ISNULL(r.clasificacionimpuesto,'N')) IN ('NINGUNO', 'N') THEN 'GRAVADO' 
                                                                            WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 'IMPUESTO A LA BOLSA' 
                                                                            ELSE UPPER(r.clasificacionimpuesto) 
                                                                        END AS clasificacion,
                                                                        ROUND(SUM(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad), 0) AS base,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)), 0) AS valorimpuesto
                                                                    FROM 
                                                                        Facturas2 de
                                                                    INNER JOIN 
                                                                        Referencias r ON r.idreferencia = de.idreferencia
                                                                    WHERE 
                                                                        de.Numero = @numero 
                                                                    GROUP BY 
                                                                        de.iva + de.impoconsumo,
                                                                        CASE 
                                                                            WHEN UPPER(ISNULL(r.clasificacionimpuesto,'N')) IN ('NINGUNO', 'N') THEN 'GRAVADO' 
                                                                            WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 'IMPUESTO A LA BOLSA' 
                                                                            ELSE UPPER(r.clasificacionimpuesto) 
                                                                        END");
                data.SelectCommand.Parameters.AddWithValue("numero", numero);
                data.Fill(dtImpuestos);
                data.SelectCommand.Parameters.Clear();

                // Tax summary is bound as "Impuestos".
                ReportDataSource impuestos = new ReportDataSource("Impuestos", dtImpuestos);
                this.reportViewer1.LocalReport.DataSources.Add(impuestos);

                // Loads the footer texts. The query has no @numero, so it returns every row that
                // is active and marked facturagrande, whatever the invoice. Each flag matches
                // either its '1' or its 'True' form.
                data.SelectCommand.CommandText = string.Format("select * from textoenfactura where (estado='1' or estado='True') and ( ISNULL(facturagrande,0)=1 or ISNULL(facturagrande,'0')='True' ) ");
                data.Fill(dtNota);
                data.SelectCommand.Parameters.Clear();

                // Footer texts are bound as "Nota".
                ReportDataSource nota = new ReportDataSource("Nota", dtNota);
                this.reportViewer1.LocalReport.DataSources.Add(nota);

                // The report definition is read from the application's base directory, so
                // Facturas.rdlc must sit next to the executable.
                pathPrinc = AppDomain.CurrentDomain.BaseDirectory;
                reportPath = Path.Combine(pathPrinc, "Facturas.rdlc");
                this.reportViewer1.LocalReport.ReportPath = reportPath;
                // Needed for the 'file:' logo URI built in the company query to render. Local
                // reports do not load external images unless this is set.
                this.reportViewer1.LocalReport.EnableExternalImages = true;
                this.reportViewer1.ShowParameterPrompts = true;
                // The report must declare a parameter named "numero", and it must be set before
                // RefreshReport renders the report with the data sources added above.
                ReportParameter parametro = new ReportParameter("numero", numero);
                this.reportViewer1.LocalReport.SetParameters(parametro);
                this.reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs whether or not the queries succeeded. Closing a connection that never
                // opened is allowed, so a failure in Open still reaches the remaining disposals.
                data.Dispose();
                conect.Close();
                conect.Dispose();
                dtEmpresa.Dispose();
                dtFactura1.Dispose();
                dtVendedor.Dispose();
                dtTotAuxiliar.Dispose();
                dtInfoMapper.Dispose();
                dtFormaPagos.Dispose();
                dtImpuestos.Dispose();
            }
        }

        #region "Codigo generado por el diseñador de Windows Forms"
        /// <summary>
        /// Disposes designer components when called from Dispose() rather than a finalizer, then
        /// lets Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panel and the report viewer, docks both to fill the 807×522 client area and
        /// loads the window icon from the form's resources. It also attaches the Load handler,
        /// which is the only place that starts building the report. Layout is suspended while the
        /// controls are configured and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorReporteFacturas));
            this.panel1 = new System.Windows.Forms.Panel();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.reportViewer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(807, 522);
            this.panel1.TabIndex = 0;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(807, 522);
            this.reportViewer1.TabIndex = 3;
            // 
            // drarolorReporteFacturasP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 522);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorReporteFacturasP";
            this.Text = "Factura";
            this.Load += new System.EventHandler(this.drarolorReporteFacturasP_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
