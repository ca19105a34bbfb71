/*
 * Displays one remission, chosen by the number passed to the constructor, in a ReportViewer that
 * uses Remisiones.rdlc from the application folder. On load, CargarReporte opens a connection from
 * the application's globalConexion entry and runs five queries through one shared adapter and
 * command. They return company data, the remission's lines with per-line tax and discount figures,
 * two versions of the header, and the stored totals. Each result is bound under the dataset name
 * the report expects, and the number is also sent as the report parameter numero.
 */
namespace SELRAZO.Informes {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Configuration;
    using System.IO;
    using Microsoft.Reporting.WinForms;
    using SELRAZO.Formularios;

    public class drarolorReporteRemisiones : System.Windows.Forms.Form {
        /// <summary>
        /// The remission number. It is the only filter in the four remission queries and is also
        /// sent to the report as a parameter.
        /// </summary>
        string numero = "";
        bool blngenerapdf = false;
        public string rutapdf = "";
        private System.Windows.Forms.Panel panel1;
        System.ComponentModel.IContainer components = null;
        private ReportViewer reportViewer1;
        //*********************************************

        public drarolorReporteRemisiones(string pnumero, bool pgenerapdf) {
            // InitializeComponent must run first so that reportViewer1 exists. The fields set
            // after it are only read later, when Load fires.
            InitializeComponent();
            numero = pnumero;
            blngenerapdf = pgenerapdf;
        }
        //*********************************************
        private void drarolorReporteRemisiones_Load(object sender, EventArgs e) {
            // Load is wired to this handler in InitializeComponent, so the report is built once,
            // before the form first appears. CargarReporte shows its own failures through
            // frmErrores, so this catch only sees what escapes its finally block.
            try {
                CargarReporte();
            } catch (Exception ex) {
                SELRAZO.Formularios.frmErrores frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
        //*******************************************
        private void CargarReporte() {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldatatabla = new SqlDataAdapter();

            DataTable dtResultado = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtFactura1 = new DataTable();
            DataTable dtFactura2 = new DataTable();
            DataTable dtFactura3 = new DataTable();

            string strruta = "";
            string strDirActual = "";

            try {
                // The connection always comes from the globalConexion entry of the running
                // application's config. If the entry is missing, the lookup returns null and the
                // catch below shows the resulting exception.
                sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlconexion.Open();
                sqldatatabla.SelectCommand = new SqlCommand();
                sqldatatabla.SelectCommand.Connection = sqlconexion;
                // Clearing first stops data sources from an earlier load from piling up beside the
                // five added below.
                this.reportViewer1.LocalReport.DataSources.Clear();

                // Logo gets a file: prefix so the report can treat the stored path as an external
                // image URL. That image only loads because EnableExternalImages is set further
                // down.
                sqldatatabla.SelectCommand.CommandText = string.Format(@"SELECT  Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, 
                                                                    'file:' + Logo as Logo, 
                                                                    email, 
                                                                    TipoEmpresa,
                                                                    (SELECT TOP 1 Descripcion 
                                                                     FROM TipoEmpresa 
                                                                     WHERE Codigo = InformacionEmpresa.TipoEmpresa) as tiporegimen
                                                            FROM InformacionEmpresa");
                sqldatatabla.Fill(dtResultado);
                sqldatatabla.SelectCommand.Parameters.Clear();
                // Here the company data goes to DataSet3. Every name passed to ReportDataSource
                // must match a dataset declared in Remisiones.rdlc.
                ReportDataSource ec = new ReportDataSource("DataSet3", dtResultado);
                this.reportViewer1.LocalReport.DataSources.Add(ec);

                // Dividing by 1 + IVA/100 treats Valor as a price that already includes IVA. Take
                // decimal values Valor 119, Cantidad 2, IVA 19 and Descuento 10. ValorBase is 238
                // / 1.19 = 200, and the ValorIva before ValorDescuento is 238 - 200 = 38.
                // ValorDescuento is 200 * 0.10 = 20, valorbasedesc is 180, and the ValorIva after
                // it is 180 * 0.19 = 34.2. subtotal is 238 - 23.8 = 214.2, Subtotaliva is 238, and
                // Valounitariosiniva is 119 / 1.19 = 100.
                sqldatatabla.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                    f1.Numero, f1.Mes, f1.Nit, f1.FechaCreacion, Vendedores.Nombres, 
                                                                    f2.IdReferencia, f2.Descripcion, f2.lote, f2.Cantidad, f2.Valor, 
                                                                    Clientes.Nombres AS Cliente, 
                                                                    f1.Descuento AS DescDocumento, f2.Descuento, f2.IVA, 
                                                                    ((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)) AS ValorBase, 
                                                                    (f2.Valor*f2.Cantidad-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)))) as ValorIva,
                                                                    (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))) as ValorDescuento,
                                                                    (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100)))) as valorbasedesc,
                                                                    (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))))*(f2.IVA / 100) as ValorIva,
                                                                    (f2.Cantidad * f2.Valor) - ((f2.Cantidad * f2.Valor) * (f2.Descuento / 100)) AS subtotal, 
                                                                    Clientes.Direccion, 
                                                                    Clientes.Telefono,
                                                                    (f2.valor*F2.cantidad) as Subtotaliva,
                                                                    (((f2.Valor ) / ((f2.IVA / 100)+1))) as Valounitariosiniva
                                                                FROM Remisiones1 AS f1 
                                                                INNER JOIN Remisiones2 AS f2 ON f1.Numero = f2.Numero 
                                                                INNER JOIN Vendedores ON f1.Vendedor = Vendedores.IdVendedor   
                                                                INNER JOIN Clientes ON f1.Nit = Clientes.IdCliente   
                                                                WHERE f1.Numero = @numero 
                                                                ORDER BY f2.Descripcion ASC");
                // Adds the number as @numero. It is cleared right after Fill, so the next query,
                // which reuses this command, can add it again without a duplicate.
                sqldatatabla.SelectCommand.Parameters.AddWithValue("numero", numero);
                // Because of the inner joins, a remission whose vendor or client row is missing
                // yields no lines at all.
                sqldatatabla.Fill(dtDetalle);
                sqldatatabla.SelectCommand.Parameters.Clear();
                ReportDataSource rds = new ReportDataSource("DataSet1", dtDetalle);
                this.reportViewer1.LocalReport.DataSources.Add(rds);

                // Builds one header row that uses the branch (sede) when the remission names one.
                // If idsede is null or empty, address and phone come from the client; otherwise
                // they come from the sucursales row matching both the sede code and the client.
                // Nit gets the check digit appended when DV is not empty, so Nit 123 with DV 4
                // gives 123-4. Joining Remisiones2 repeats the header once per line, and DISTINCT
                // folds those copies into one row.
                sqldatatabla.SelectCommand.CommandText = string.Format(@"SELECT DISTINCT 
                                                                    Vendedores.Nombres AS vendedor, 
                                                                    Clientes.Nombres AS Cliente,  
                                                                    r1.FechaVencimiento,  
                                                                    CASE 
                                                                        WHEN ISNULL(Clientes.DV,'') != '' THEN (r1.Nit + '-' + Clientes.DV)
                                                                        ELSE r1.Nit
                                                                    END as Nit, 
                                                                    r1.FechaCreacion, 
                                                                    r1.Fecha,   
                                                                    CASE 
                                                                        WHEN ISNULL(r1.idsede,'') = '' THEN Clientes.Direccion						
                                                                        ELSE s.Direccion 
                                                                    END as Direccion, 
                                                                    CASE 
                                                                        WHEN ISNULL(r1.idsede,'') = '' THEN Clientes.Telefono						
                                                                        ELSE s.telefono 
                                                                    END as Telefono, 
                                                                    Clientes.Celular,  
                                                                    s.Descripcion as Sede, 	
                                                                    (SELECT TOP 1 CentroCosto 
                                                                     FROM CentroCostos cc 
                                                                     WHERE r1.IdCentroCosto = cc.IdCentroCosto) as CentroCosto 
                                                                FROM Remisiones1 r1 
                                                                INNER JOIN Remisiones2 r2 ON r1.Numero = r2.Numero 
                                                                INNER JOIN Vendedores ON r1.Vendedor = Vendedores.IdVendedor   
                                                                INNER JOIN Clientes ON r1.Nit = Clientes.IdCliente   
                                                                LEFT OUTER JOIN sucursales s ON r1.idsede = s.Codigo AND r1.Nit = s.idcliente 
                                                                LEFT OUTER JOIN Ciudades ON Ciudades.IdCiudad = 
                                                                    CASE 
                                                                        WHEN ISNULL(r1.idsede,'') = '' THEN Clientes.IdCiudad 
                                                                        ELSE s.IdCiudad 
                                                                    END
                                                                    AND Ciudades.IdDepartamento =
                                                                    CASE
                                                                        WHEN ISNULL(r1.idsede,'') = '' THEN Clientes.IdDepartamento 
                                                                        ELSE s.IdDepartamento 
                                                                    END    
                                                                WHERE r1.Numero = @numero");
                sqldatatabla.SelectCommand.Parameters.AddWithValue("numero", numero);
                // The left joins keep the header even when no branch or city matches. The inner
                // join on Remisiones2 means a remission with no lines returns no header here.
                sqldatatabla.Fill(dtFactura1);
                sqldatatabla.SelectCommand.Parameters.Clear();
                // DataSet10 receives the header that takes the branch into account.
                ReportDataSource ec3 = new ReportDataSource("DataSet10", dtFactura1);
                this.reportViewer1.LocalReport.DataSources.Add(ec3);

                // Totals and Observaciones are read as stored on the remission header, not summed
                // from the lines above.
                sqldatatabla.SelectCommand.CommandText = string.Format(@"select subtotal, valordescuento, valoriva, valorimpoconsumo, total, Observaciones
                                                                                from Remisiones1 where Numero=@numero");
                sqldatatabla.SelectCommand.Parameters.AddWithValue("numero", numero);
                sqldatatabla.Fill(dtFactura2);
                sqldatatabla.SelectCommand.Parameters.Clear();
                ReportDataSource ec2 = new ReportDataSource("DataSet2", dtFactura2);
                this.reportViewer1.LocalReport.DataSources.Add(ec2);

                // A second header with no branch logic: address and phone always come from the
                // client, and Ciudad comes from the client's city and department. Nit follows the
                // same DV rule. This query does not join the lines, so a remission without lines
                // still returns its header here.
                sqldatatabla.SelectCommand.CommandText = string.Format(@"SELECT DISTINCT 
                                                                    Vendedores.Nombres AS vendedor, 
                                                                    Clientes.Nombres AS Cliente, 
                                                                    Remisiones1.Descuento, 
                                                                    Clientes.Direccion,
                                                                    Clientes.Telefono, 
                                                                    Remisiones1.FechaVencimiento,   
                                                                    CASE 
                                                                        WHEN ISNULL(Clientes.DV,'') != '' THEN (Remisiones1.Nit + '-' + Clientes.DV)
                                                                        ELSE Remisiones1.Nit
                                                                    END as Nit, 
                                                                    Remisiones1.FechaCreacion, 
                                                                    Ciudades.Ciudad  
                                                                FROM Remisiones1  
                                                                INNER JOIN Vendedores ON Remisiones1.Vendedor = Vendedores.IdVendedor 
                                                                INNER JOIN Clientes ON Remisiones1.Nit = Clientes.IdCliente   
                                                                LEFT OUTER JOIN Ciudades ON Ciudades.IdCiudad = Clientes.IdCiudad AND Ciudades.IdDepartamento = Clientes.IdDepartamento 
                                                                LEFT OUTER JOIN Usuarios ON Usuarios.IdUsuario = Remisiones1.IdUsuario    
                                                                WHERE Remisiones1.Numero = @numero");
                sqldatatabla.SelectCommand.Parameters.AddWithValue("numero", numero);
                sqldatatabla.Fill(dtFactura3);
                sqldatatabla.SelectCommand.Parameters.Clear();
                // DataSet4 receives this client-based header.
                ReportDataSource ec1 = new ReportDataSource("DataSet4", dtFactura3);
                this.reportViewer1.LocalReport.DataSources.Add(ec1);

                strDirActual = AppDomain.CurrentDomain.BaseDirectory;
                // The .rdlc is loaded from the application's base directory, so it has to be
                // deployed next to the executable.
                strruta = Path.Combine(strDirActual, "Remisiones.rdlc");
                this.reportViewer1.LocalReport.ReportPath = strruta;
                // Needed for the file: logo URL built in the company query to be fetched when the
                // report renders.
                this.reportViewer1.LocalReport.EnableExternalImages = true;
                this.reportViewer1.ShowParameterPrompts = true;

                // Comes after ReportPath because the parameter numero has to be declared in the
                // loaded report definition.
                ReportParameter rpEnviar = new ReportParameter("numero", numero);
                this.reportViewer1.LocalReport.SetParameters(rpEnviar);
                // Renders with the data sources and the parameter set above.
                this.reportViewer1.RefreshReport();

            } catch (Exception ex) {
                SELRAZO.Formularios.frmErrores frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            } finally {
                // Fill has already copied every row into the DataTables, so the adapter and the
                // connection are released here whether loading succeeded or failed.
                sqldatatabla.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();

                dtResultado.Dispose();
                dtDetalle.Dispose();
                dtFactura1.Dispose();
                dtFactura2.Dispose();
                dtFactura3.Dispose();                
            }
        }
        /// <summary>
        /// Releases the designer's components before the base form. The connection and tables used
        /// for the report are already released at the end of CargarReporte.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorReporteRemisiones));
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
            // drarolorReporteRemisiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 522);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorReporteRemisiones";
            this.Text = "Remisión";
            this.Load += new System.EventHandler(this.drarolorReporteRemisiones_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
