/*
 * Builds a sales-by-product report that merges results from several company databases into one
 * read-only grid. The form receives a table of companies. CargarReporte checks whether the user
 * may see earlier months, then calls info once per company. info picks that company's connection
 * string, runs one of four variants of a net-sales query filtered by the date range and the
 * optional family and product boxes, and returns the rows. The rows are appended into a single
 * table that becomes the grid's source. Form Load, the query button and Enter in either filter box
 * all lead to CargarReporte, while the chart and Excel buttons work from whatever table the grid
 * currently holds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.Printing;
using DevExpress.XtraPrinting;
using DevExpress.Export;
using DevExpress.Export.Xl;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using DevExpress.Data;
using DevExpress.XtraEditors;


namespace SELRAZO.Informes
{
    public partial class drarolorVentasProductosConsolidadoEmpresas : Form
    {
        /// <summary>
        /// Report name passed by the caller; ValidarPermisos uses it with the logged-in user's id
        /// to look up that user's rights for this report.
        /// </summary>
        String nombre_reporte = "";
        /// <summary>
        /// Companies to consolidate, one row per company. CargarReporte reads each row's "rutabd"
        /// value and passes it to info as the path of a config file; an empty value means the
        /// application's own config.
        /// </summary>
        private DataTable dtbd_Admin;
        /// <summary>
        /// The display editors are kept as fields, so each CargarReporte run reconfigures the same
        /// instances and attaches them again to the Cantidad and TOTAL columns.
        /// </summary>
        private RepositoryItemTextEdit editorCantidad = new RepositoryItemTextEdit();
        private RepositoryItemTextEdit editorValor = new RepositoryItemTextEdit();

        /// <summary>
        /// Stores the caller's report name and company table. No query runs here; the first one
        /// happens in the Load handler.
        /// </summary>
        public drarolorVentasProductosConsolidadoEmpresas(string pnombre_reporte, DataTable pdtbd_Admin)
        {
            InitializeComponent();
            dtbd_Admin = pdtbd_Admin;
            nombre_reporte = pnombre_reporte;
            // Replaces the title that InitializeComponent sets from the designer.
            this.Text = "VENTAS PRODUCTOS Y SERVICIOS AGRUPADOS";
        }
        /// <summary>
        /// Returns whether the user may see a report starting at fechadocumento. A date in the
        /// current calendar month passes without any lookup. Otherwise the permission row is read,
        /// and only the exact string "False" in vermesesanteriores blocks; any other value,
        /// including an empty or null field, allows it. Any exception, such as an empty permission
        /// table making Rows[0] fail, shows the error form and denies.
        /// </summary>
        bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtbPermisos = new DataTable();
            try
            {

                // Si es el mes en curso no se requiere permiso
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }

                // Reached only for dates outside the current month. The lookup is keyed by
                // nombre_reporte and drarolorLogin.IdUsuario, and only the first returned row is
                // read.
                dtbPermisos = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                switch (dtbPermisos.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        // The warning is shown here, so callers only need to stop when the result
                        // is false.
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    default:
                        return true;
                }

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return false;
            }
            finally
            {
                // Runs on every exit path, including both early returns and the catch.
                dtbPermisos.Dispose();
            }
        }

        /// <summary>
        /// Load handler. It fills the date editors and runs the first query.
        /// </summary>
        void drarolorVentasProductosConsolidado_Load(object sender, EventArgs e)
        {
            try
            {
                // The range starts at midnight today and ends at the current instant, and the query
                // runs once right away.
                dtmFechaFin.DateTime = DateTime.Now;
                dtmFechaInicio.DateTime = DateTime.Today;
                // Because the start date is today, ValidarPermisos accepts it by the current-month
                // rule before any permission lookup.
                CargarReporte();

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        /// <summary>
        /// Consolidates one result per company into a single table, binds it to the grid and sets
        /// the numeric display formats. The permission check looks only at the start date.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            DataTable dtbDatos = new DataTable();

            DataTable dtbDatosAgregar = new DataTable();


            try
            {
                // On denial the method returns before touching the grid, so the previous results
                // stay visible.
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                // Companies are queried one after another in the order of dtbd_Admin. The combined
                // table therefore lists each company's rows as a block, and each block is ordered
                // by family and product code as the query sorts it.
                for (int i = 0; i < dtbd_Admin.Rows.Count; i++)
                {
                    dtbDatosAgregar.Rows.Clear();
                    // info reads the date and filter boxes directly, so every company is queried
                    // with the same range and filters. When a company fails, info has already
                    // shown the error and returns a table with no columns and no rows, which adds
                    // nothing here.
                    dtbDatosAgregar = info(dtbd_Admin.Rows[i]["rutabd"].ToString());
                    // The combined table takes its columns from the first company's result that
                    // has columns. Later companies are imported into that schema, and ImportRow
                    // matches columns by name.
                    if (dtbDatos.Columns.Count == 0)
                        dtbDatos = dtbDatosAgregar.Clone();

                    for (int p = 0; p < dtbDatosAgregar.Rows.Count; p++)
                    {
                        // ImportRow copies each row into the combined table rather than moving it
                        // from the per-company table.
                        dtbDatos.ImportRow(dtbDatosAgregar.Rows[p]);
                    }
                }

                // Marks all imported rows as unchanged before binding.
                dtbDatos.AcceptChanges();

                // Setting the data source replaces any earlier result in the grid.
                grdDetalle.DataSource = dtbDatos;

                // This lookup and the two below rely on the Empresa, Cantidad and TOTAL columns
                // that every query variant returns.
                vwDetalle.Columns["Empresa"].Width = 120;


                //formatos
                editorCantidad.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // Quantities use the currency format with the decimal count taken from
                // drarolorLogin.NumDecimalInventario. For example, a value of 3 gives "c3", so
                // 12.5 shows three decimals and the culture's currency symbol.
                editorCantidad.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                // Makes the grid show values through this mask even though the view is not
                // editable.
                editorCantidad.Mask.UseMaskAsDisplayFormat = true;

                editorValor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // Totals always show two decimals, although the query already rounds each line
                // total to whole units.
                editorValor.Mask.EditMask = "c2";
                editorValor.Mask.UseMaskAsDisplayFormat = true;

                vwDetalle.Columns["Cantidad"].ColumnEdit = editorCantidad;
                // The editors are attached after binding because the columns they target must
                // already exist in the view.
                vwDetalle.Columns["TOTAL"].ColumnEdit = editorValor;
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dataAdapter.Dispose();
                conn.Close();
                conn.Dispose();
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Runs the report query against one company's database and returns its rows, or an empty
        /// table after showing an error. bd_Admin is the path of a config file holding a
        /// "globalConexion" connection string; an empty value uses the application's own config.
        /// The family box and the product box, each empty or not, choose one of four query texts.
        /// All four share the same net-sales calculation and differ only in their filter lines.
        /// </summary>
        DataTable info(string bd_Admin)
        {
			SqlConnection conn = new SqlConnection();
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            DataTable dtbDatos = new DataTable();

            try
            {

				//Si hay ruta a la bd_Admin, abrimos una conexion desde ese archivo config, 
				//en caso contrario abrimos una conexión desde el archivo config del sistema
                try
                {

                    
                    // An empty or null path selects the application's own configuration in the
                    // else branch.
                    if (!String.IsNullOrEmpty(bd_Admin))
                    {
                        var Configuracion = new ExeConfigurationFileMap();

                        Configuracion.ExeConfigFilename = bd_Admin;
                        // OpenMappedExeConfiguration reads the given file as if it were an
                        // executable's config. The file must therefore contain a connectionStrings
                        // section with an entry named globalConexion.
                        System.Configuration.Configuration AppConfig = ConfigurationManager.OpenMappedExeConfiguration(Configuracion, ConfigurationUserLevel.None);
                        String connStr = AppConfig.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                        conn.ConnectionString = connStr;


                    }
                    else
                    {
                        conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    }
				 }
				 catch (Exception ex)
				 {
					 // Any failure here, such as a missing file or a missing entry, is rethrown
					 // with the path in the message and the original exception attached, and the
					 // outer catch shows it.
					 throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
				 }


				 // The connection is opened explicitly and closed in finally; Fill leaves an
				 // already open connection open.
				 conn.Open();
                dataAdapter.SelectCommand = new SqlCommand();
                dataAdapter.SelectCommand.Connection = conn;

                // Both filter boxes are read from the form for every company. A non-empty family
                // box adds a group filter, and a non-empty product box adds an exact product-code
                // match.
                if (txtGrupo.Text != "")
                {

                    if (txtProducto.Text == "")
                    {
                        // Invoice lines (Facturas) and credit-note lines (Notas_CxC) are combined
                        // with UNION ALL. Credit-note quantities and totals are negated, so the
                        // outer SUM gives the net quantity and value per product. Voided documents
                        // (Anulado='0' is kept) are excluded on both sides, and invoices must also
                        // have espera=0.
                        // BETWEEN includes both ends, down to the time entered in the date
                        // editors.
                        dataAdapter.SelectCommand.CommandText = string.Format(@" --Venta por productos y servicios agrupados

                                                                            select  (SELECT TOP 1 nombrecomercial from InformacionEmpresa) as Empresa, V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)   
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0)) * -1 as TOTAL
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

                        // The start is bound as entered; the end is passed through
                        // Utilidades.DateUtils.FinDeRango before it is bound to @fin.
                        dataAdapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataAdapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        // The family code is bound as text. It is never null here, so
                        // ISNULL(@idgrupo, R.IdGrupo) in the query reduces to an equality on
                        // R.IdGrupo.
                        dataAdapter.SelectCommand.Parameters.AddWithValue("idgrupo", txtGrupo.Text);
                        dataAdapter.Fill(dtbDatos);

                        // Clears the bound values after Fill, so the command keeps no parameters
                        // once this branch ends.
                        dataAdapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Same query as the family-only branch, plus an exact match on
                        // DE.IdReferencia on both sides of the UNION ALL. Each line's TOTAL strips
                        // IVA plus impoconsumo from the unit price, applies the discount
                        // percentage, multiplies by quantity, adds the taxes back and rounds to
                        // whole units. With decimal values, Valor 119, IVA 19, impoconsumo 0,
                        // descuento 10 and Cantidad 2 give 119/1.19 = 100, less 10% = 90, times 2
                        // = 180, times 1.19 = 214.2, rounded to 214.
                        dataAdapter.SelectCommand.CommandText = string.Format(@" --Venta por productos y servicios agrupados

                                                                            select   (SELECT TOP 1 nombrecomercial from InformacionEmpresa) as Empresa, V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              and R.IdGrupo=ISNULL(@idgrupo,R.IdGrupo)     and DE.IdReferencia = @idreferencia   
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0)) * -1 as TOTAL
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

                        dataAdapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataAdapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataAdapter.SelectCommand.Parameters.AddWithValue("idgrupo", txtGrupo.Text);
                        // Both filters are bound here, so a product outside the chosen family
                        // returns no rows.
                        dataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", txtProducto.Text);
                        dataAdapter.Fill(dtbDatos);

                        dataAdapter.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    if (txtProducto.Text == "")
                    {
                        // With no filters, every product with invoice or credit-note lines in the
                        // range is grouped. The Empresa column comes from the first
                        // nombrecomercial row of InformacionEmpresa in the queried database, which
                        // keeps rows from different companies apart in the combined table. HAVING
                        // drops products whose net quantity is zero: 5 sold and 5 returned give 5
                        // + (-5) = 0, so the product is left out even if its net TOTAL is not
                        // zero.
                        dataAdapter.SelectCommand.CommandText = string.Format(@"--Venta por productos y servicios agrupados

                                                                            select  (SELECT TOP 1 nombrecomercial from InformacionEmpresa) as Empresa, V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                            from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0)) as TOTAL
	                                                                              FROM Facturas1 EN 
	                                                                              INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                              INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                              INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                              WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                              
	                                                                              group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                              union ALL

	                                                                              select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0)) * -1 as TOTAL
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

                        dataAdapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataAdapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataAdapter.Fill(dtbDatos);

                        dataAdapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Only the product filter applies here, so the product is reported
                        // whatever family it belongs to. The inner joins with Referencias and
                        // Grupos count only lines whose product row and group row both exist.
                        dataAdapter.SelectCommand.CommandText = string.Format(@"--Venta por productos y servicios agrupados

                                                                                select  (SELECT TOP 1 nombrecomercial from InformacionEmpresa) as Empresa, V.cod_producto, V.Nombre_producto, V.IdGrupo,  V.Familia, sum(V.Cantidad) Cantidad, sum(V.TOTAL) TOTAL 
                                                                                from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, sum(DE.Cantidad) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0)) as TOTAL
	                                                                                  FROM Facturas1 EN 
	                                                                                  INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero                                                                         
	                                                                                  INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia    
	                                                                                  INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo    
	                                                                                  WHERE EN.Anulado='0' AND EN.espera=0  and (EN.Fecha between  @inicio and @fin)
	                                                                                  and DE.IdReferencia = @idreferencia   
	                                                                                  group by R.IdGrupo, G.Grupo , R.IdReferencia,  R.Referencia

	                                                                                  union ALL

	                                                                                  select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto,  R.IdGrupo, G.Grupo as Familia, (sum(DE.Cantidad)*-1) as Cantidad, sum(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0)) * -1 as TOTAL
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

                        dataAdapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                        dataAdapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                        dataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", txtProducto.Text);
                        dataAdapter.Fill(dtbDatos);

                        dataAdapter.SelectCommand.Parameters.Clear();
                    }
                }

                // Returned inside try, so the finally block runs before the caller receives this
                // table.
                return dtbDatos;

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                // After showing the error, this returns an empty table to the caller.
                return new DataTable();
            }
            finally
            {
                dataAdapter.Dispose();
                conn.Close();
                conn.Dispose();
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Runs the full consolidation again with the current dates and filters. The Enter handlers
        /// of both filter boxes also end up here through PerformClick.
        /// </summary>
        void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Only a bare Enter is handled, because KeyData includes modifiers; Shift+Enter or
        /// Ctrl+Enter do nothing. With an empty box, Enter opens the family search dialog.
        /// Cancelling it leaves the box empty and skips the query, while a selection fills in its
        /// IdGrupo. A non-empty box is used as typed, with no check that the family exists.
        /// </summary>
        void txtGrupo_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow drRegistroSeleccionado;

            try
            {

                switch (e.KeyData)
                {
                    case Keys.Return:
                        if (txtGrupo.Text.Trim() == "")
                        {
                            // The dialog is modal, so the selected row is read only after it
                            // closes and before it is disposed.
                            drarolorBusqueda grupos = new drarolorBusqueda("grupos", "Familias", "", "");
                            grupos.ShowDialog();

                            drRegistroSeleccionado = grupos.drRegistroSeleccionado;

                            grupos.Dispose();

                            if (drRegistroSeleccionado == null)
                            {
                                txtGrupo.Text = "";
                                txtGrupo.Focus();
                                return;
                            }
                            txtGrupo.Text = drRegistroSeleccionado["IdGrupo"].ToString();
                        }
                        txtGrupo.Focus();
                        // PerformClick goes through btnConsultar_Click, so this runs the same
                        // CargarReporte path as the button.
                        btnConsultar.PerformClick();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                drRegistroSeleccionado = null;
            }
        }

        /// <summary>
        /// Opens the chart window non-modally with the table currently bound to the grid, so it
        /// shows the last consolidation that was bound. If nothing has been bound yet, the cast
        /// yields null.
        /// </summary>
        void btnGrafica_Click(object sender, EventArgs e)
        {
            try
            {
                drarolorGraficar drarolorGraficar = new drarolorGraficar("VENTAS PRODUCTOS CONSOLIDADOS", (DataTable)grdDetalle.DataSource);
                drarolorGraficar.BringToFront();
                drarolorGraficar.StartPosition = FormStartPosition.CenterScreen;
                drarolorGraficar.Show();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        /// <summary>
        /// Closes the form without asking for confirmation.
        /// </summary>
        void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Same flow as the family box, but the search dialog lists products, and the chosen row's
        /// IdReferencia is placed in the box.
        /// </summary>
        void txtProducto_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow drRegistroSeleccionado;

            try
            {

                switch (e.KeyData)
                {
                    case Keys.Return:


                        if (txtProducto.Text.Trim() == "")
                        {
                            // The first argument selects which lookup the search dialog runs; the
                            // second is its caption.
                            drarolorBusqueda referencias = new drarolorBusqueda("referenciafacturaciontpv", "Productos - artículos", "", "");
                            referencias.ShowDialog();

                            drRegistroSeleccionado = referencias.drRegistroSeleccionado;

                            referencias.Dispose();

                            if (drRegistroSeleccionado == null)
                            {
                                txtProducto.Text = "";
                                txtProducto.Focus();
                                return;
                            }
                            txtProducto.Text = drRegistroSeleccionado["IdReferencia"].ToString();
                        }
                        txtProducto.Focus();
                        btnConsultar.PerformClick();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                drRegistroSeleccionado = null;
            }
        }

        /// <summary>
        /// Exports the grid to an .xlsx file and opens it. Nothing happens when the view shows no
        /// rows, which also covers a filter row that hides every record.
        /// </summary>
        void bbExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (vwDetalle.RowCount == 0)
                    return;

                // This is a static setting of the DevExpress export engine, so it also applies to
                // later exports elsewhere in the application. Data-aware mode is the mode in which
                // CustomizeSheetHeader is raised.
                ExportSettings.DefaultExportType = ExportType.DataAware;

                //Inicializa  opciones para exportar a Excel
                XlsxExportOptionsEx options = new XlsxExportOptionsEx();

                // The handler is attached to this options object only, so each export adds the
                // header once.
                options.CustomizeSheetHeader += options_CustomizeSheetHeader;

                //Inicializa path del excel exportado
                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                // The suggested name ends with today's date in yyyy-MM-dd form.
                sfdRuta.FileName = "VENTAS PRODUCTOS AGRUPADOS_" + DateTime.Now.ToString("yyyy-MM-dd");
                // Cancelling the dialog skips both the export and the opening of the file.
                if (sfdRuta.ShowDialog() == DialogResult.OK)
                {
                    //Ejecuta la exportacion
                    grdDetalle.ExportToXlsx(sfdRuta.FileName, options);
                    //Abre el Excel con los datos exportados
                    System.Diagnostics.Process.Start(sfdRuta.FileName);
                }

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        /// <summary>
        /// Writes a title block above the exported data: three text lines in one bold 14-point
        /// cell, then an empty row, merged over both rows and across every data column.
        /// </summary>
        void options_CustomizeSheetHeader(ContextEventArgs e)
        {
            try
            {
                //Escribe encabezado del reporte en Excel
                string Encabezado = "";
                Encabezado += "Ventas productos agrupados" + Environment.NewLine;
                // The dates use DateTime's default ToString, so their format follows the current
                // culture rather than the editors' yyyy-MM-dd HH:mm mask.
                Encabezado += "Fecha inicio: " + dtmFechaInicio.DateTime + Environment.NewLine;
                Encabezado += "Fecha fin: " + dtmFechaFin.DateTime + Environment.NewLine;


                //ADD ROW CONTAINING THE NAME OF THE DOCUMENT
                var cell = new DevExpress.Printing.ExportHelpers.CellObject();
                cell.Value = Encabezado;
                cell.Formatting = new DevExpress.Export.XlFormattingObject()
                {
                    Font = new DevExpress.Export.XlCellFont()
                    {
                        Bold = true,
                        Size = 14,
                    },
                    Alignment = new XlCellAlignment()
                    {
                        HorizontalAlignment = XlHorizontalAlignment.Center,
                        VerticalAlignment = XlVerticalAlignment.Top
                    },
                };
                // The second, empty row gives the merged header two rows of height before the data
                // begins.
                e.ExportContext.AddRow(new[] { cell });
                e.ExportContext.AddRow();

                // XlCellPosition takes the column first, then the row, so the range runs from
                // column 0, row 0 to the last column, row 1. With the seven columns the query
                // returns, that is columns 0 to 6. The width comes from the bound table, not from
                // the columns visible in the grid.
                e.ExportContext.MergeCells(new XlCellRange(new XlCellPosition(0, 0), new XlCellPosition((((DataTable)grdDetalle.DataSource).Columns.Count - 1), 1)));
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
    }
}
