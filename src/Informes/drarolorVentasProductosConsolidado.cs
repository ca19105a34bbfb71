/*
 * Shows, prints, charts and e-mails net sales per product, grouped by family (Grupos), over a
 * chosen date-time range. CargarReporte, btnTirilla_Click and btnGrafica_Click each run
 * ValidarPermisos on the start date and build a SqlConnection through ConfigurarConexion. Each
 * then picks one of four SQL texts, depending on whether the family and product boxes are empty,
 * and fills a DataTable. That table feeds the ReportViewer, a raw-text receipt, or
 * drarolorGraficar. btnEnviarCorreo_Click exports whatever the viewer last rendered, and the two
 * Enter handlers fill the filter boxes from a search dialog before rerunning the report through
 * btnConsultar.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.Formularios;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Reporting.WinForms;
using System.Configuration;
using SELRAZO.ReglasNegocio;
using RawPrint;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasProductosConsolidado : Form
    {
        /// <summary>
        /// Path of an alternate .exe configuration file. ConfigurarConexion reads it, and the
        /// constructor passes it to clsEmpresas for the title. An empty string means the
        /// application's own configuration is used.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report key handed to clsSeguridad.ValidarPermisosReportes when a range starts outside
        /// the current month. It is used nowhere else in the form.
        /// </summary>
        string nombre_reporte = "";

        /// <summary>
        /// Both values are stored before any query can run, because Load fires after construction
        /// and reaches them through CargarReporte. InitializeComponent comes first so the controls
        /// exist before the caption is replaced.
        /// </summary>
        public drarolorVentasProductosConsolidado(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
            // Overwrites the designer caption with an upper-case title plus a trade name. With a
            // configuration path the name comes from clsEmpresas.nombrecomercialrutabd(bd_Admin),
            // otherwise from clsEmpresas.nombrecomercial(), so the title names the same source the
            // queries will use.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS PRODUCTOS Y SERVICIOS AGRUPADOS - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS PRODUCTOS Y SERVICIOS AGRUPADOS - " + clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// Returns true when the caller may run a report whose range starts at fechadocumento. Only
        /// the start date is checked, so a range that starts this month passes whatever its end.
        /// Any exception, including a lookup that returns no rows, is shown in frmErrores and
        /// yields false. False makes every caller return before configuring or opening a
        /// connection.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            try
            {
                // Same calendar month and year as the local clock needs no lookup. Example: a
                // start at midnight today passes here. A start on the last day of the previous
                // month, or on any day of a later month, falls through to the permission lookup.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }
                else
                {
                    // Reads the user's rights for this report key. Only the first row is used; an
                    // empty result throws on Rows[0], and the catch turns that into a denial.
                    dt = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                    // Compares the column's text form. Only a value whose ToString is exactly
                    // "False", as a bit column read as bool gives, denies access. True, DBNull
                    // (empty text) or any other text falls to the default case and grants access.
                    switch (dt.Rows[0]["vermesesanteriores"].ToString())
                    {
                        // The denial message is shown here, so callers only need to return quietly
                        // when they get false.
                        case "False":
                            System.Windows.Forms.MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return false;
                        default:
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error form is modal over this form. Returning false afterwards means a
                // failed lookup blocks the report instead of letting it run.
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early true for the current month, where
                // dt is still the empty table created above.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Both pickers are set before CargarReporte, which reads them and checks permission on
        /// dtmFechaInicio. An exception from either step is shown in frmErrores and the form stays
        /// open.
        /// </summary>
        private void drarolorVentasProductosConsolidado_Load(object sender, EventArgs e)
        {
            try
            {
                // The range runs from midnight today to the current moment. The first report covers
                // today and passes the permission check as current month. Earlier data needs a new
                // range and Ver reporte.
                dtmFechaFin.DateTime = DateTime.Now;
                dtmFechaInicio.DateTime = DateTime.Today;
                CargarReporte();
            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
        }

        /// <summary>
        /// Sets the connection string on a connection supplied by the caller, who still owns
        /// opening, closing and disposing it. An entry named globalConexion must exist in whichever
        /// configuration is chosen.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Maps bd_Admin as the exe configuration file, so the queries can target a
                    // database other than the one in the application's own configuration.
                    // ConfigurationUserLevel.None reads that file without user-level overrides.
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = bd_Admin;
                    System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    // A mapped file without a globalConexion entry makes the indexer return null.
                    // The .ConnectionString access then throws, and the catch below wraps that
                    // exception.
                    string connectionString = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = connectionString;
                }
                else
                {
                    // With bd_Admin empty, the application's own configuration supplies
                    // globalConexion.
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Rethrows with bd_Admin in the message and the original exception as
                // InnerException. The path part is empty when the default configuration failed.
                // Callers catch this and show frmErrores, so no query runs.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Rebuilds the on-screen report in this order: permission check, one of four sales queries
        /// chosen by the two filter boxes, the company header table, then the RDLC path and the
        /// inicio/fin parameters. It is called from Load and from btnConsultar, which the Enter
        /// handlers of both filter boxes also trigger. Every ADO.NET object is created here and
        /// released in finally, so each call works on a fresh connection.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter dataadapter = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable datosempresa = new DataTable();

            string reportPath = "";
            string mypath = "";

            try
            {
                // Permission is checked before the connection is configured or opened. Returning
                // here still runs finally, which closes and disposes a connection that was never
                // opened, and the viewer keeps its previous report.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();
                // One SqlCommand serves both the sales query and the InformacionEmpresa query, so
                // its parameter list is cleared between them.
                dataadapter.SelectCommand = new SqlCommand();
                dataadapter.SelectCommand.Connection = sqlconexion;

                // Old data sources are removed first, so each refresh binds only the two tables
                // filled in this call.
                reportViewer1.LocalReport.DataSources.Clear();

                // Four query texts cover the filter combinations: family and product, family only,
                // product only, neither. The text is tested exactly, so a box holding only spaces
                // counts as filled and is sent as the filter value.
                if (txtGrupo.Text != "")
                {
                    if (txtProducto.Text == "")
                    {
                        // Family-only query. Invoice lines from Facturas1/Facturas2 with
                        // Anulado='0' and espera=0 add positive rows. Lines from
                        // Notas_CxC1/Notas_CxC2 with Anulado='0' add rows with quantity and total
                        // negated. UNION ALL keeps both and the outer GROUP BY nets them per
                        // product. TOTAL per line strips IVA plus impoconsumo from Valor, applies
                        // descuento, multiplies by cantidad, adds the taxes back and rounds to
                        // zero decimals. Example: Valor 119, IVA 19, impoconsumo 0, descuento 10,
                        // cantidad 2 gives 100, 90, 180, 214.2, then 214.
                        dataadapter.SelectCommand.CommandText = string.Format(@" --Venta por productos y servicios agrupados

                                                                            select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)   
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                              FROM Notas_CxC1 EN 
	                                                                              INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)   
		                                                                            group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                            ) as V

                                                                            GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                            having SUM(V.Cantidad) !=  0
                                                                            order by  V.Familia, V.cod_producto");
                        // The start bound goes to SQL exactly as picked, hour and minute included.
                        // BETWEEN includes rows stamped at exactly this instant.
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        // The end bound is passed through Utilidades.DateUtils.FinDeRango, not the
                        // raw picker value. BETWEEN is inclusive at both ends, so the instant
                        // returned is itself included. The report parameter set further down shows
                        // the raw picker value instead.
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        // The box text is never null here, so ISNULL(@idgrupo, R.IdGrupo) reduces
                        // to an equality on R.IdGrupo. Only that family's products survive in both
                        // halves of the union.
                        dataadapter.SelectCommand.Parameters.AddWithValue("idgrupo", txtGrupo.Text);
                        // The connection is already open, so Fill leaves it open for the company
                        // query. The HAVING clause drops products whose net quantity is zero, e.g.
                        // 5 sold and 5 returned, even when their net total is not zero.
                        dataadapter.Fill(dt);
                        // Clears @inicio, @fin and idgrupo, so the InformacionEmpresa query below
                        // runs on the same command with an empty parameter list.
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Family plus product: the same union with an extra DE.IdReferencia =
                        // @idreferencia in both halves. Only rows for that product can come back,
                        // and none if its family differs from the typed one.
                        dataadapter.SelectCommand.CommandText = string.Format(@" --Venta por productos y servicios agrupados

                                                                            select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL  
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0))  as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)     and DE.IdReferencia = @idreferencia   
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                              FROM Notas_CxC1 EN 
	                                                                              INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)     and DE.IdReferencia = @idreferencia   
		                                                                            group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                            ) as V

                                                                            GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                            having SUM(V.Cantidad) !=  0
                                                                            order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.SelectCommand.Parameters.AddWithValue("idgrupo", txtGrupo.Text);
                        // Both filters come from the text boxes as strings. The product code is
                        // compared with DE.IdReferencia inside SQL.
                        dataadapter.SelectCommand.Parameters.AddWithValue("idreferencia", txtProducto.Text);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    if (txtProducto.Text == "")
                    {
                        // Unfiltered variant. The family condition is removed from the SQL text
                        // rather than sent as NULL, so only the date range and the Anulado/espera
                        // conditions limit the rows.
                        dataadapter.SelectCommand.CommandText = string.Format(@"--Venta por productos y servicios agrupados

                                                                            select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                              FROM Notas_CxC1 EN 
	                                                                              INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                               
		                                                                            group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                            ) as V

                                                                            GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                            having SUM(V.Cantidad) !=  0
                                                                            order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Product-only variant. The family clause is gone and DE.IdReferencia =
                        // @idreferencia is the only extra condition, so the product's own family
                        // comes back in the Familia column.
                        dataadapter.SelectCommand.CommandText = string.Format(@"--Venta por productos y servicios agrupados

                                                                                select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                                from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                                  FROM Facturas1 EN 
	                                                                                  INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                                  INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                                  INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                                  WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                                  and DE.IdReferencia = @idreferencia   
	                                                                                  group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                                  union ALL

	                                                                                  select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                                  FROM Notas_CxC1 EN 
	                                                                                  INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                                  INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                                  INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                                  WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                                  and DE.IdReferencia = @idreferencia   
			                                                                                group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                                ) as V

                                                                                GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                                having SUM(V.Cantidad) !=  0
                                                                                order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        // Only idreferencia accompanies the two dates here; this query text has no
                        // idgrupo placeholder.
                        dataadapter.SelectCommand.Parameters.AddWithValue("idreferencia", txtProducto.Text);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                }

                // The name VentasProducto has to match a dataset name in the RDLC. The table
                // carries the query's columns: cod_producto, Nombre_producto, IdGrupo, Familia,
                // Cantidad and TOTAL.
                ReportDataSource source = new ReportDataSource("VentasProducto", dt);
                reportViewer1.LocalReport.DataSources.Add(source);

                // The company header reuses the open connection and command and is bound below as
                // InformacionEmpresa. The query has no parameters, and the Clear afterwards just
                // leaves the list empty.
                dataadapter.SelectCommand.CommandText = string.Format($@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                dataadapter.Fill(datosempresa);
                dataadapter.SelectCommand.Parameters.Clear();
                ReportDataSource sourceie = new ReportDataSource("InformacionEmpresa", datosempresa);
                reportViewer1.LocalReport.DataSources.Add(sourceie);

                mypath = System.AppDomain.CurrentDomain.BaseDirectory;
                // The RDLC is loaded from the application's base directory at run time, so the
                // file has to sit beside the executable. If it is missing, the LocalReport calls
                // below throw into the catch.
                reportPath = System.IO.Path.Combine(mypath, "VentasXProductosConsolidados.rdlc");
                reportViewer1.LocalReport.ReportPath = reportPath;
                // Allows image items in the RDLC that reference external sources to render in the
                // viewer.
                reportViewer1.LocalReport.EnableExternalImages = true;
                this.reportViewer1.ShowParameterPrompts = true;

                // Both report parameters are strings in the same yyyy-MM-dd HH:mm layout as the
                // pickers. They come from the picker values, not from the FinDeRango value sent to
                // SQL.
                ReportParameter pfechadesde = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(pfechadesde);

                ReportParameter pfechahasta = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(pfechahasta);

                // Processes the RDLC with the sources and parameters set above, so it has to come
                // after all of them.
                this.reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Any failure here (configuration, SQL, RDLC) is shown modally. The viewer keeps
                // whatever state it had reached.
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                // Releases the adapter, the connection and both tables on every path, including
                // the early return on a denied permission.
                dataadapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                datosempresa.Dispose();
                dt.Dispose();
            }

        }

        /// <summary>
        /// Also reached through PerformClick from the Enter handlers of both filter boxes.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Prints the same consolidated sales as a raw-text receipt. It checks permission, loads
        /// company data and one of the four query results, and formats a fixed-width text block
        /// whose width comes from the user's printer. Then it sends the text and a cut command
        /// straight to that printer with RawPrinterHelper. The ReportViewer is not involved, so the
        /// receipt follows the current filters even if Ver reporte was not pressed.
        /// </summary>
        private void btnTirilla_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter dataadapter = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable datosempresa = new DataTable();
            DataTable datoswhatsapp = new DataTable();

            // Comprobante is used only for its PrinterSettings, which supply the printer name for
            // the margin lookup and for both raw sends.
            PC.PCPrint Comprobante = new PC.PCPrint();

            try
            {
                // Permission failure returns before any query, and finally still releases the
                // connection objects and tables.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();
                dataadapter.SelectCommand = new SqlCommand();
                dataadapter.SelectCommand.Connection = sqlconexion;

                // Company data is read first in this method. Its parameters are then cleared so
                // the sales query that follows starts on an empty list.
                dataadapter.SelectCommand.CommandText = string.Format($@"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa
                                                                        FROM InformacionEmpresa");
                dataadapter.Fill(datosempresa);
                dataadapter.SelectCommand.Parameters.Clear();

                // Same four-way choice and SQL texts as CargarReporte and btnGrafica_Click. A
                // change to the query has to be made in all three places to keep screen, receipt
                // and chart in agreement.
                if (txtGrupo.Text != "")
                {
                    if (txtProducto.Text == "")
                    {
                        // Family filter only: ISNULL(@idgrupo, R.IdGrupo) receives the box text,
                        // so only that family's invoice and Notas_CxC lines are netted.
                        dataadapter.SelectCommand.CommandText = string.Format(@" --Venta por productos y servicios agrupados

                                                                            select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)   
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                              FROM Notas_CxC1 EN 
	                                                                              INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)   
		                                                                            group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                            ) as V

                                                                            GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia  
                                                                            having SUM(V.Cantidad) !=  0
                                                                            order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.SelectCommand.Parameters.AddWithValue("idgrupo", txtGrupo.Text);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Family and product: both halves of the union also require
                        // DE.IdReferencia = @idreferencia.
                        dataadapter.SelectCommand.CommandText = string.Format(@" --Venta por productos y servicios agrupados

                                                                            select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)     and DE.IdReferencia = @idreferencia   
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                              FROM Notas_CxC1 EN 
	                                                                              INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)     and DE.IdReferencia = @idreferencia   
		                                                                            group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                            ) as V

                                                                            GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                            having SUM(V.Cantidad) !=  0
                                                                            order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.SelectCommand.Parameters.AddWithValue("idgrupo", txtGrupo.Text);
                        dataadapter.SelectCommand.Parameters.AddWithValue("idreferencia", txtProducto.Text);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    if (txtProducto.Text == "")
                    {
                        // No filter. Invoices are limited only by dates, Anulado and espera;
                        // Notas_CxC lines only by dates and Anulado.
                        dataadapter.SelectCommand.CommandText = string.Format(@"--Venta por productos y servicios agrupados

                                                                            select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0))  * -1 as TOTAL
	                                                                              FROM Notas_CxC1 EN 
	                                                                              INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                               
		                                                                            group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                            ) as V

                                                                            GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                            having SUM(V.Cantidad) !=  0
                                                                            order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Product only: rows are limited to DE.IdReferencia, whatever family it
                        // belongs to.
                        dataadapter.SelectCommand.CommandText = string.Format(@"--Venta por productos y servicios agrupados

                                                                                select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                                from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                                  FROM Facturas1 EN 
	                                                                                  INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                                  INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                                  INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                                  WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                                  and DE.IdReferencia = @idreferencia   
	                                                                                  group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                                  union ALL

	                                                                                  select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                                  FROM Notas_CxC1 EN 
	                                                                                  INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                                  INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                                  INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                                  WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                                  and DE.IdReferencia = @idreferencia   
			                                                                                group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                                ) as V

                                                                                GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                                having SUM(V.Cantidad) !=  0
                                                                                order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.SelectCommand.Parameters.AddWithValue("idreferencia", txtProducto.Text);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();                        
                    }
                }

                //validar impresora según el usuario en el PC en que se esté haciendo la tirilla
                string nombreimpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                // An empty name from clsUsuario.nombreimpresora keeps the printer name
                // PrinterSettings started with. Both the margin lookup and the raw sends then use
                // that name.
                if (nombreimpresora != "")
                {
                    Comprobante.PrinterSettings.PrinterName = nombreimpresora;
                }
                
                // A MemoEdit that is never shown serves as the text buffer. Each step appends to
                // its Text, and the final Text is what reaches the printer.
                DevExpress.XtraEditors.MemoEdit memoEdit = new DevExpress.XtraEditors.MemoEdit();
                string datos = "";
                // The initial 39 is replaced by the margeimpresora result on the next statement.
                // The clamp below then forces the width into 39..48 characters.
                int margen = 39;

                //funcion para imprimir el margen extrayéndolo de la configuración de la impresora
                margen = clsImpresoras.margeimpresora(Comprobante.PrinterSettings.PrinterName);

                // Every layout width below derives from margen, and the clamp keeps them in range:
                // name column margen-15 (24..33), subtotal indent margen-23 (16..25). Example: a
                // printer reporting 32 prints at 39 columns, and one reporting 64 prints at 48.
                if (margen > 48)
                    margen = 48;
                if (margen < 39)
                    margen = 39;

                // PadRight on a three-character string gives exactly margen '=' characters, e.g.
                // 42 with margen 42.
                memoEdit.Text = memoEdit.Text + "===".PadRight(margen, '=') + Environment.NewLine;
                datos = "======VENTAS PRODUCTOS AGRUPADOS======";
                // Centres datos in margen columns. The inner format right-aligns it in
                // (margen+length)/2, and the outer pads the right side to margen. Example: this
                // title is 38 characters; with margen 40 the inner width is 39, giving one space
                // before, and the outer format adds one after. Text longer than margen gets no
                // padding and runs past the line.
                memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                memoEdit.Text = memoEdit.Text + "===".PadRight(margen, '=') + Environment.NewLine;

                // Writes character 29 alone on its own line. It is the same GS code used later in
                // the cut command, and the receipt repeats it after each block.
                memoEdit.Text = memoEdit.Text + ((char)(29)) + Environment.NewLine;
                // Each header line is guarded separately on the table having a row. With no
                // InformacionEmpresa row, the whole company block is skipped and the date range
                // follows the title.
                if (datosempresa.Rows.Count > 0)
                {
                    datos = datosempresa.Rows[0]["NombreComercial"].ToString();
                    memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                }
                if (datosempresa.Rows.Count > 0)
                {
                    datos = "NIT: " + datosempresa.Rows[0]["Nit"].ToString();
                    memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                }
                if (datosempresa.Rows.Count > 0)
                {
                    datos = datosempresa.Rows[0]["RazonSocial"].ToString();
                    memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                }
                if (datosempresa.Rows.Count > 0)
                {
                    datos = datosempresa.Rows[0]["Direccion"].ToString();
                    memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                }
                if (datosempresa.Rows.Count > 0)
                {
                    // Phone and cellphone lines appear only when their text is non-empty.
                    // NombreComercial, Nit, RazonSocial and Direccion print even when empty, as
                    // blank centred lines or the bare NIT label.
                    if (datosempresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        datos = "TELEFONO: " + datosempresa.Rows[0]["Telefono"].ToString();
                        memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                    }

                }
                if (datosempresa.Rows.Count > 0)
                {
                    if (datosempresa.Rows[0]["Celular"].ToString() != "")
                    {
                        datos = "CELULAR: " + datosempresa.Rows[0]["Celular"].ToString();
                        memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                    }
                }
                // The range is printed from the raw pickers in yyyy-MM-dd HH:mm, not from the
                // FinDeRango value sent to SQL.
                datos = "INICIO: " + dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm");
                memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                datos = "FIN: " + dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm");
                memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                memoEdit.Text = memoEdit.Text + "===".PadRight(margen, '=') + Environment.NewLine;
                memoEdit.Text = memoEdit.Text + ((char)(29)) + Environment.NewLine;

                // CopyToDataTable throws on an empty sequence, so the family grouping runs only
                // when the query returned rows. An empty result prints just the header and the
                // footer.
                if (dt.Rows.Count > 0)
                {
                    //como agrupar un datable
                    var dtagruparcategoria = dt.AsEnumerable().
                    GroupBy(r => r.Field<string>("Familia")).
                    Select(g => g.First()).CopyToDataTable();

                    // Holds one family's rows at a time and is replaced on every pass of the loop
                    // below.
                    DataTable dtFamilia = new DataTable();
                    EnumerableRowCollection<DataRow> datosingrupo;
                    // dtagruparcategoria holds the first row of each Familia value in first-seen
                    // order. That order is alphabetical, because the SQL orders by V.Familia. Each
                    // pass prints one family block.
                    for (int i = 0; i < dtagruparcategoria.Rows.Count; i++)
                    {
                        memoEdit.Text = memoEdit.Text + "---------->" + dtagruparcategoria.Rows[i]["Familia"].ToString() + Environment.NewLine;

                        // Selects the rows whose Familia equals this family's name. The query is
                        // deferred and runs when Any and CopyToDataTable enumerate it, and rows
                        // keep the SQL order by cod_producto.
                        datosingrupo = dt.AsEnumerable().Where(w => w.Field<string>("Familia") == dtagruparcategoria.Rows[i]["Familia"].ToString());
                        // Clone gives an empty table with the same columns, so an empty match
                        // leaves the inner loop with nothing to do instead of throwing.
                        dtFamilia = datosingrupo.Any() ? datosingrupo.CopyToDataTable() : dt.Clone();
                        // Per-family accumulators. They restart at zero for every family, so each
                        // subtotal covers only its own products.
                        decimal total = 0;
                        decimal cantidad = 0;

                        for (int k = 0; k < dtFamilia.Rows.Count; k++)
                        {
                            // A name fits when its length is at most margen-16. Example: margen 48
                            // allows 32 characters, padded to 33; margen 39 allows 23, padded to
                            // 24. After the padded name come the quantity (format c with
                            // NumDecimalInventario decimals), two spaces, "$" and the total with
                            // no decimals.
                            if (dtFamilia.Rows[k]["Nombre_producto"].ToString().Length <= (32 - (48 - margen)))
                            {
                                // The total is read as "total" although the query names it TOTAL.
                                // DataRow lookup by name falls back to a case-insensitive match,
                                // so the same column is found.
                                memoEdit.Text = memoEdit.Text + dtFamilia.Rows[k]["Nombre_producto"].ToString().PadRight(33 - (48 - margen))
                                                + decimal.Parse(dtFamilia.Rows[k]["Cantidad"].ToString()).ToString("c" + drarolorLogin.NumDecimalInventario) + "  " + "$" + decimal.Parse(dtFamilia.Rows[k]["total"].ToString()).ToString("c0")
                                                + Environment.NewLine;

                            }
                            else
                            {
                                // A longer name is cut to its first 23 characters and padded to
                                // margen-15. This branch only runs when the length exceeds
                                // margen-16, which is at least 23 because margen is at least 39,
                                // so Substring(0, 23) always has enough characters.
                                memoEdit.Text = memoEdit.Text + dtFamilia.Rows[k]["Nombre_producto"].ToString().Substring(0, 23).PadRight(33 - (48 - margen))
                                               + decimal.Parse(dtFamilia.Rows[k]["Cantidad"].ToString()).ToString("c" + drarolorLogin.NumDecimalInventario) + "  " + "$" + decimal.Parse(dtFamilia.Rows[k]["total"].ToString()).ToString("c0")
                                               + Environment.NewLine;
                            }
                            // Sums the unformatted values, so the subtotal is not affected by the
                            // decimals shown on each printed quantity.
                            total = total + decimal.Parse(dtFamilia.Rows[k]["total"].ToString());
                            cantidad = cantidad + decimal.Parse(dtFamilia.Rows[k]["Cantidad"].ToString());
                        }
                        // An underline of margen '_' characters separates the family's product
                        // lines from its subtotal.
                        memoEdit.Text = memoEdit.Text + "___".PadRight(margen, '_') + Environment.NewLine;
                        // Subtotal line: margen-23 spaces (25 at margen 48, 16 at 39), then the
                        // summed quantity and "$ " with the summed total.
                        memoEdit.Text = memoEdit.Text + " ".PadRight(25 - (48 - margen))
                                       + cantidad.ToString("c" + drarolorLogin.NumDecimalInventario) + "  " + "$ " + total.ToString("c0")
                                       + Environment.NewLine;
                        memoEdit.Text = memoEdit.Text + ((char)(29)) + Environment.NewLine;
                    }
                    // Closes the product section with a full-width '=' rule after the last family.
                    memoEdit.Text = memoEdit.Text + "===".PadRight(margen, '=') + Environment.NewLine;
                    datosingrupo = null;
                    dtagruparcategoria.Dispose();
                    dtFamilia.Dispose();
                }

                // Footer lines are centred with the same two-step format as the header. They print
                // whether or not any sales rows came back.
                datos = "SOFTWARE DISTRIBUIDO POR";
                memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                datos = "SISTEMAS SELRAZO SAS";
                memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                // Reads the telefonopartner value from Configuracion on the same open command. It
                // takes no parameters, and the Clear afterwards leaves the list empty.
                dataadapter.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='telefonopartner'  ");
                dataadapter.Fill(datoswhatsapp);
                dataadapter.SelectCommand.Parameters.Clear();
                // A row with a non-empty Valor prints that value. A missing row or an empty value
                // prints the fixed fallback string instead, so the footer always has this line.
                if (datoswhatsapp.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(datoswhatsapp.Rows[0]["Valor"].ToString()))
                    {
                        datos = datoswhatsapp.Rows[0]["Valor"].ToString();
                        memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                    }
                    else
                    {
                        datos = "3000000000";
                        memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                    }

                }
                else
                {
                    datos = "3000000000";
                    memoEdit.Text = memoEdit.Text + String.Format("{0,-" + margen + "}", String.Format("{0," + ((margen + datos.Length) / 2).ToString() + "}", datos)) + Environment.NewLine;
                }

                // Two dashed rules and two lines of character 29 end the text before the cut
                // command is sent.
                memoEdit.Text = memoEdit.Text + "-----".PadRight(margen, '-') + Environment.NewLine;
                memoEdit.Text = memoEdit.Text + "-----".PadRight(margen, '-') + Environment.NewLine;
                memoEdit.Text = memoEdit.Text + ((char)(29)) + Environment.NewLine;
                memoEdit.Text = memoEdit.Text + ((char)(29)) + Environment.NewLine;

                // ESC @ and GS V 1 are ESC/POS commands: initialise the printer, then cut the
                // paper. They go out in a second raw send after the text.
                string ESC = ((char)27).ToString();
                string GS = ((char)29).ToString();
                string CUT_PAPER = "";
                CUT_PAPER = ESC + "@";
                CUT_PAPER += GS + "V" + ((char)1);

                // Both strings go raw to the printer named in PrinterSettings, bypassing Windows
                // page layout. The text is sent first, so the cut comes after the footer and its
                // trailing lines.
                RawPrinterHelper.SendStringToPrinter(Comprobante.PrinterSettings.PrinterName, memoEdit.Text);
                RawPrinterHelper.SendStringToPrinter(Comprobante.PrinterSettings.PrinterName, CUT_PAPER);
                // Disposed only after both raw sends, since each send reads the printer name from
                // Comprobante.
                Comprobante.Dispose();
                memoEdit.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure (permission lookup, SQL, printer) shows frmErrores. Anything already
                // sent to the printer stays sent.
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                // Releases the connection objects and all three tables on every exit path,
                // including the denied-permission return.
                dataadapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                datosempresa.Dispose();
                dt.Dispose();
                datoswhatsapp.Dispose();
            }
        }

        /// <summary>
        /// Exports the report currently loaded in the viewer to an Excel file under the
        /// application's temp folder and mails it with General.EnviarCorreoInformes. It does not
        /// re-query, so the file reflects the last CargarReporte run, not filters typed since. No
        /// permission check is made in this method.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No returns before anything is rendered or written.
                if (MessageBox.Show($"¿Está seguro de enviar el correo", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                string mypath = System.AppDomain.CurrentDomain.BaseDirectory;
                // The file name is a fixed prefix, today's date and six characters of a new GUID
                // taken from index 1. Repeated sends on the same day therefore get different
                // files.
                string filename = "VENTAS PRODUCTOS CONSOLIDADO_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                Microsoft.Reporting.WinForms.Warning[] warnings;
                string[] streamids;
                string mimeType, encoding, extension;


                // Renders the viewer's LocalReport under the "Excel" format name into a byte
                // array. mimeType, encoding, extension, streamids and warnings are required out
                // arguments and are not inspected.
                byte[] bytes = reportViewer1.LocalReport.Render(
                 "Excel", null, out mimeType, out encoding, out extension,
                 out streamids, out warnings);


                // The temp folder must already exist under the base directory. FileStream does not
                // create folders, and a missing one throws DirectoryNotFoundException into the
                // catch.
                var fileName = System.IO.Path.Combine(mypath + @"temp\", filename + ".xls");
                // FileMode.Create overwrites a file of the same name. The using block closes the
                // stream before the mail step reads the file.
                using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }

                // The subject carries the current time in hh:mm, 12-hour form. The attachment path
                // is built again from mypath, the temp folder and the same file name. A false
                // return shows a warning rather than the error form.
                if (General.EnviarCorreoInformes("VENTAS PRODUCTOS CONSOLIDADO " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS PRODUCTOS CONSOLIDADO", mypath + "temp\\\\" + filename + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
        }

        /// <summary>
        /// Enter in the family box. An empty box opens the family search and takes the chosen
        /// IdGrupo; a filled box is used as typed. Either way the report is rebuilt through
        /// btnConsultar, and other keys are ignored.
        /// </summary>
        private void txtGrupo_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow row = null;
            try
            {
                // KeyData includes modifiers, so Shift+Enter or Ctrl+Enter do not match
                // Keys.Enter.
                switch (e.KeyData)
                {
                    case Keys.Enter:
                        // Trim decides whether to search, so a box of spaces opens the dialog.
                        // CargarReporte, by contrast, tests the untrimmed text.
                        if (txtGrupo.Text.Trim() == "")
                        {
                            drarolorBusqueda busqueda = new Formularios.drarolorBusqueda("grupos", "Familias");
                            busqueda.ShowDialog();
                            row = busqueda.drRegistroSeleccionado;
                            busqueda.Dispose();
                            // Closing the search without a choice leaves drRegistroSeleccionado
                            // null. The box is then cleared and the report is not refreshed.
                            if (row == null)
                            {
                                txtGrupo.Text = "";
                                txtGrupo.Focus();
                                return;
                            }
                            txtGrupo.Text = row["IdGrupo"].ToString();
                        }
                        // Focus stays on the box, and PerformClick runs btnConsultar_Click, which
                        // calls CargarReporte with the new filter.
                        txtGrupo.Focus();
                        btnConsultar.PerformClick();
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                row = null;
            }
        }

        /// <summary>
        /// Runs the same permission check and four-way query as CargarReporte. It hands the
        /// resulting table to drarolorGraficar, shown modeless so this form stays usable. The chart
        /// gets the raw query columns and no company data.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter dataadapter = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();
                dataadapter.SelectCommand = new SqlCommand();
                dataadapter.SelectCommand.Connection = sqlconexion;

                // Same filter choice, SQL texts and parameters as CargarReporte and
                // btnTirilla_Click.
                if (txtGrupo.Text != "")
                {
                    if (txtProducto.Text == "")
                    {
                        dataadapter.SelectCommand.CommandText = string.Format(@" --Venta por productos y servicios agrupados

                                                                            select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)   
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                              FROM Notas_CxC1 EN 
	                                                                              INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)   
		                                                                            group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                            ) as V

                                                                            GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                            having SUM(V.Cantidad) !=  0
                                                                            order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.SelectCommand.Parameters.AddWithValue("idgrupo", txtGrupo.Text);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        dataadapter.SelectCommand.CommandText = string.Format(@" --Venta por productos y servicios agrupados

                                                                            select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)     and DE.IdReferencia = @idreferencia   
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                              FROM Notas_CxC1 EN 
	                                                                              INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)     and DE.IdReferencia = @idreferencia   
		                                                                            group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                            ) as V

                                                                            GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                            having SUM(V.Cantidad) !=  0
                                                                            order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.SelectCommand.Parameters.AddWithValue("idgrupo", txtGrupo.Text);
                        dataadapter.SelectCommand.Parameters.AddWithValue("idreferencia", txtProducto.Text);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    if (txtProducto.Text == "")
                    {
                        dataadapter.SelectCommand.CommandText = string.Format(@"--Venta por productos y servicios agrupados

                                                                            select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                              FROM Notas_CxC1 EN 
	                                                                              INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                               
		                                                                            group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                            ) as V

                                                                            GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                            having SUM(V.Cantidad) !=  0
                                                                            order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        dataadapter.SelectCommand.CommandText = string.Format(@"--Venta por productos y servicios agrupados

                                                                                select V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                                from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) as TOTAL
	                                                                                  FROM Facturas1 EN 
	                                                                                  INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                                  INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                                  INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                                  WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                                  and DE.IdReferencia = @idreferencia   
	                                                                                  group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                                  union ALL

	                                                                                  select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0)) * -1 as TOTAL
	                                                                                  FROM Notas_CxC1 EN 
	                                                                                  INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                                  INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                                  INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                                  WHERE EN.Anulado='0'  and (EN.Fecha between  @inicio and @fin)
	                                                                                  and DE.IdReferencia = @idreferencia   
			                                                                                group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia
                                                                                ) as V

                                                                                GROUP by V.cod_producto, V.Nombre_producto,  V.IdGrupo, V.Familia 
                                                                                having SUM(V.Cantidad) !=  0
                                                                                order by  V.Familia, V.cod_producto");
                        dataadapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataadapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataadapter.SelectCommand.Parameters.AddWithValue("idreferencia", txtProducto.Text);
                        dataadapter.Fill(dt);
                        dataadapter.SelectCommand.Parameters.Clear();
                    }
                }
                // The chart form receives a fixed caption and the filled table. Show returns at
                // once, so this method continues straight into finally.
                drarolorGraficar frmGraficar = new drarolorGraficar("VENTAS PRODUCTOS CONSOLIDADOS", dt);
                frmGraficar.BringToFront();
                frmGraficar.StartPosition = FormStartPosition.CenterScreen;
                frmGraficar.Show();

            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                // Disposes the adapter, connection and table on every path, after the chart form
                // has been shown or an error reported.
                dataadapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Closes the form; the designer labels this button Salir.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Mirror of txtGrupo_KeyDown for the product box. Enter with an empty box opens the
        /// product search and takes IdReferencia; a filled box is used as typed. Both paths refresh
        /// the report.
        /// </summary>
        private void txtProducto_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow row = null;
            try
            {
                switch (e.KeyData)
                {
                    case Keys.Enter:
                        if (txtProducto.Text.Trim() == "")
                        {
                            // The search uses a different source key from the family handler. The
                            // chosen row must carry an IdReferencia column, which is read right
                            // after the dialog closes.
                            drarolorBusqueda busqueda = new Formularios.drarolorBusqueda("referenciafacturaciontpv", "Productos - artículos");
                            busqueda.ShowDialog();
                            row = busqueda.drRegistroSeleccionado;
                            busqueda.Dispose();
                            // No selection clears the box and returns without querying.
                            if (row == null)
                            {
                                txtProducto.Text = "";
                                txtProducto.Focus();
                                return;
                            }
                            txtProducto.Text = row["IdReferencia"].ToString();
                        }
                        txtProducto.Focus();
                        // Rebuilds the report with this product filter, combined with any family
                        // already in txtGrupo.
                        btnConsultar.PerformClick();
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                row = null;
            }
        }
    }
}
