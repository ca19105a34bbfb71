/*
 * Loads spreadsheet data into DataTables, changes SQL Server schema, keeps permission rows in
 * GrupoPermisos, and sets up DevExpress grid columns and alert popups. There are two spreadsheet
 * readers: leerExcel drives Excel through COM, and leerExcelDataReader uses the ExcelDataReader
 * library. Both take the first row as column names. ImportarCampos takes a table of that shape,
 * treats its first column as the key and its other columns as values to write, and applies every
 * row inside one transaction. The schema helpers check INFORMATION_SCHEMA first, so calling them
 * again when the table or column is already in the wanted state runs no DDL. Each database method
 * opens and closes its own connection from the "globalConexion" connection string, and several of
 * them qualify INFORMATION_SCHEMA with the database named in the "bdAdmitivo" app setting.
 */
using System;
using System.IO;  
using System.Data;
using System.Linq;
using Excel= Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using System.Configuration;
using SELRAZO.ReglasNegocio;
using SELRAZO.AccesoDatos;
using SELRAZO;
using DevExpress.XtraBars.Alerter;
using System.Drawing;
using ExcelDataReader;
using DevExpress.XtraEditors;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
		/// <summary>
		/// Returns every row of ControlFechaTrabajo through clsAccesoDatos and releases the
		/// data-access object in finally. A SqlException is rethrown as a plain Exception that
		/// keeps only its message and its inner exception, so callers cannot catch SqlException or
		/// read its Number here.
		/// </summary>
		public static DataTable FechaTrabajo()
        {
            clsAccesoDatos clsad = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
			{
                dt = clsad.EjecutarQry(string.Format("select * from ControlFechaTrabajo"));
                return dt;
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                clsad.Dispose();
				dt.Dispose();
            }
        }
		
		/// <summary>
		/// Adds a leftmost unbound "Eliminar" column whose cells show a delete-glyph button. The
		/// indexer returns null when no column has that name, and Contains(null) is false. Because
		/// of this, repeated calls on the same view add the column once.
		/// </summary>
		public static void GridBtnEliminar(GridView vwDetalle, GridControl grdDetalle)
        {
            if (!vwDetalle.Columns.Contains(vwDetalle.Columns["Eliminar"]))
            {
                DevExpress.XtraGrid.Columns.GridColumn columnEliminar;
                DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnEliminar;

                // AddVisible uses "Eliminar" as the field name. Setting UnboundType to Object lets
                // the column exist without a matching field in the grid's data source.
                columnEliminar = vwDetalle.Columns.AddVisible("Eliminar", string.Empty);
                columnEliminar.UnboundType = DevExpress.Data.UnboundColumnType.Object;

                // A new RepositoryItemButtonEdit comes with one default button, so Buttons[0]
                // below is that button. Setting Kind to Glyph makes the grid draw the cached
                // delete image in place of the standard ellipsis.
                btnEliminar = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                btnEliminar.Name = "btneliminar";
                btnEliminar.Buttons[0].ToolTip = "Eliminar registro";
                btnEliminar.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
                btnEliminar.Buttons[0].Image = DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/delete_16x16.png");  
                btnEliminar.ButtonsStyle = BorderStyles.UltraFlat;
                // With the text editor disabled, the cell shows only the button and its value
                // cannot be typed into.
                btnEliminar.TextEditStyle = TextEditStyles.DisableTextEditor;
                // Registering the editor in the grid control's RepositoryItems lets it be assigned
                // to columns of that grid's views.
                grdDetalle.RepositoryItems.Add(btnEliminar);
                columnEliminar.Caption = "";
                columnEliminar.ColumnEdit = btnEliminar;
                // With a width of 15 and VisibleIndex 0, the button column sits as a narrow first
                // column. ShowAlways draws the button on every row, not just on the focused cell.
                columnEliminar.Width = 15;
                columnEliminar.VisibleIndex = 0;
                columnEliminar.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            }
        }
		
		/// <summary>
		/// Opens the workbook read-only through Excel COM automation and walks the used range of
		/// the first worksheet one row at a time. The first row becomes the DataTable's column
		/// names. Each later row is added as strings until a row whose first cell is empty. Excel
		/// must be installed for the Application object to be created.
		/// </summary>
		public static DataTable leerExcel(string pararuta)
		{
			DataTable dtReferenciasExcel= new DataTable();
			Excel.Application oExcel = new Excel.Application();
            Excel.Workbook BookValidacion; 
			
			try
			{
                // The arguments follow Workbooks.Open's positional order: filename, UpdateLinks 0,
                // ReadOnly true, and then format, password, origin, delimiter and load options.
                // Opening read-only lets a file that is already open elsewhere still be read.
                BookValidacion = oExcel.Workbooks.Open(pararuta, 0, true, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
                // COM collections are 1-based, so Worksheets[1] is the first sheet. UsedRange
                // begins at the first used cell, which need not be A1, so leading empty rows and
                // columns are not part of the table.
                Excel.Range rangoDatos = BookValidacion.Worksheets[1].UsedRange;

                bool validacol = false;
                bool validafila = false;

                foreach (Excel.Range rangofilas in rangoDatos.Rows)
                {
                    // Each row's array has the used range's width, so data rows line up with the
                    // header columns. Empty cells stay null in the array.
                    string[] fila = new string[rangofilas.Columns.Count];

                    for (int i = 0; i < rangofilas.Columns.Count; i++)
                    {
                        // Cells[1, i + 1] is relative to the current row range, so it addresses
                        // that row's i-th cell using 1-based indexes. Value2 returns the raw cell
                        // value, so a date cell yields its serial number as text, not a formatted
                        // date.
                        if (rangofilas.Cells[1, i + 1].Value2 != null)
                        {
                            fila[i] = rangofilas.Cells[1, i + 1].Value2.ToString();
                        }
                     }
                    if (!validacol)
                    {
                        // A null or empty header cell makes Columns.Add assign a default name such
                        // as "Column3". Two identical header texts make Columns.Add throw
                        // DuplicateNameException.
                        for (int i = 0; i < fila.Length; i++)
                            dtReferenciasExcel.Columns.Add(fila[i]);
                        validacol = true;
                    }
                    else
                    {
                        // Reading stops at the first data row whose first cell is empty. For
                        // example, with data in rows 2–5, a blank A6 and data again in row 7, only
                        // rows 2–5 are loaded.
                        if (fila[0] == null)
                            validafila = true;
                        if (validafila)
                            break;
                        // The string array is passed as the row's item array. Each position fills
                        // the column at the same index.
                        dtReferenciasExcel.Rows.Add(fila); //agregar las filas restantes
                    }
                }
                return dtReferenciasExcel;
            }
			catch (Exception ex)
			{
				throw new Exception(ex.Message,ex.InnerException);
			}
            finally
            {
                dtReferenciasExcel.Dispose();
                // Workbooks[1] is the workbook opened above, and it is closed with SaveChanges
                // false, so nothing is written back to the file.
                oExcel.Workbooks[1].Close(false);
            }
		}
		
		/// <summary>
		/// Reads the file with ExcelDataReader, which picks the reader for the file's format.
		/// AsDataSet is configured with UseHeaderRow so the first row of each sheet supplies column
		/// names, and the method returns the first sheet's table. The resulting cell values keep
		/// the types the library reads, not strings.
		/// </summary>
		public static DataTable leerExcelDataReader(string pararuta)
		{
            DataTable dtReferenciasExcel = new DataTable();
            DataSet ds = new DataSet();
            DataTable dataresult = new DataTable();
            // File.Open without a FileShare argument opens with FileShare.None. A file that
            // another process holds open for writing therefore cannot be opened and raises an
            // IOException.
            using (var stream = System.IO.File.Open(pararuta, FileMode.Open, FileAccess.Read))
            {    
                using (var reader = ExcelReaderFactory.CreateReader(stream))
                {
                    do
                    { 
                        while (reader.Read())
                        { 
                        }
                    } while (reader.NextResult());
                    ds = reader.AsDataSet(new ExcelDataSetConfiguration()
                    {
                        ConfigureDataTable = (tableReader) => new ExcelDataTableConfiguration()
                        {
                            UseHeaderRow = true
                        }
                    });
                    dtReferenciasExcel = ds.Tables[0];
                }

            }
            return dataresult =dtReferenciasExcel;


        }
		
		/// <summary>
		/// Makes sure a column exists. It counts INFORMATION_SCHEMA.COLUMNS rows that match the
		/// table and column name. If there are none, it runs the caller's full DDL text consultaSQL
		/// on the same open connection. It returns true both when the column is created and when it
		/// already exists. SQL errors are written to the console and rethrown with their original
		/// stack.
		/// </summary>
		public static bool CrearCamposBD(string nombreTabla, string nombreColumna, string consultaSQL)
		{
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
             
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();

                    // Paso 1: Verificar si la columna ya existe en la tabla
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = connection;
                        // The match uses TABLE_NAME only, across every schema in the connection's
                        // database. A same-named table in another schema that has the column
                        // counts as existing.
                        string consultaVerificacion = @"
                    SELECT COUNT(*) 
                    FROM INFORMATION_SCHEMA.COLUMNS 
                    WHERE TABLE_NAME = @nombreTabla AND COLUMN_NAME = @nombreColumna";
                        command.CommandText = consultaVerificacion;
                        command.Parameters.AddWithValue("@nombreTabla", nombreTabla);
                        command.Parameters.AddWithValue("@nombreColumna", nombreColumna);

                        // COUNT(*) is returned as a SQL int, so the cast to int matches the
                        // scalar's type.
                        int existeColumna = (int)command.ExecuteScalar();

                        // Paso 2: Si la columna no existe, procede a crearla
                        if (existeColumna == 0)
                        {
                            Console.WriteLine($"Ejecutando consulta: {consultaSQL}");
                            // consultaSQL runs as given. Nothing checks that it actually creates
                            // nombreColumna on nombreTabla.
                            command.CommandText = consultaSQL;
                            command.Parameters.Clear(); // Limpiar los parámetros para la nueva consulta
                            command.ExecuteNonQuery();
                            Console.WriteLine("Columna creada exitosamente.");
                        }
                        else
                        {
                            Console.WriteLine($"La columna {nombreColumna} ya existe en la tabla {nombreTabla}.");
                        }
                    }
                    return true;
                }
                catch (SqlException ex)
                {
                    Console.WriteLine($"Error de SQL: {ex.Message}");
                    Console.WriteLine($"Número de error: {ex.Number}");
                    Console.WriteLine($"Consulta que causó el error: {consultaSQL}");
                    throw;
                }
            
            }
        }
		
		
		/// <summary>
		/// Creates a table only when it is missing. The check filters on TABLE_TYPE 'BASE TABLE',
		/// so a view with the same name does not count as existing. When the table is missing,
		/// query runs as the caller's full CREATE statement. Both outcomes return true. Any failure
		/// is rethrown with the table name in the message and the original exception as inner.
		/// </summary>
		public static bool CrearTablaBD(string pnombretabla, string query)
		{
            

            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    try
                    {
                        conn.Open();
                        command.Connection = conn;
                        // Verificar si la tabla ya existe
                        command.CommandText = @"
                SELECT COUNT(*) 
                FROM INFORMATION_SCHEMA.TABLES 
                WHERE TABLE_NAME = @nombretabla AND TABLE_TYPE = 'BASE TABLE'";

                        command.Parameters.AddWithValue("@nombretabla", pnombretabla);

                        int tablaExiste = (int)command.ExecuteScalar();

                        if (tablaExiste > 0)
                            return true;

                        command.CommandText = query;
                        command.Parameters.Clear(); // Limpiar los parámetros para la nueva consulta
                        command.ExecuteNonQuery();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Error al crear la tabla {pnombretabla}: {ex.Message}", ex);
                    }
                }
            }
        }
		
		/// <summary>
		/// Drops a column if it exists in the database named by "bdAdmitivo". It first drops a
		/// default constraint called DF_&lt;table&gt;_&lt;column&gt; if one exists, and then drops
		/// the column. SQL Server refuses DROP COLUMN while any constraint still references the
		/// column, and only a constraint with this exact name is removed here. It returns true
		/// whether or not the column was present.
		/// </summary>
		public static bool EliminarCamposBD(string pnombretabla,string pnombrecampo)
		{
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                string basedatos = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;
                //Validamos si el campo existe
                string query = string.Format(@"Select Column_Name
                                                  From {0}.INFORMATION_SCHEMA.COLUMNS
                                                  Where Table_Name = @nombretabla
                                                    And Column_Name = @nombrecampo", basedatos);
				
                da.SelectCommand.CommandText = query;
                da.SelectCommand.Parameters.AddWithValue("nombretabla", pnombretabla);
                da.SelectCommand.Parameters.AddWithValue("nombrecampo", pnombrecampo);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();
				
                if (dt.Rows.Count > 0)
                {
                    // Bracket-quoting doubles any closing bracket so the name stays one
                    // identifier. For example, a]b becomes [a]]b].
                    string tabla = "[" + pnombretabla.Replace("]", "]]") + "]";
                    string campo = "[" + pnombrecampo.Replace("]", "]]") + "]";
                    // The constraint name is built from the raw names. For table Clientes and
                    // field Zona it is DF_Clientes_Zona. The plain form is passed as a parameter
                    // to the sysobjects lookup, and a bracket-quoted form is used in DROP
                    // CONSTRAINT.
                    string restriccion = "DF_" + pnombretabla + "_" + pnombrecampo;
                    //Eliminamos el Constraint
                    query = string.Format(@"IF EXISTS (SELECT * FROM sysobjects WHERE name = @restriccion)
                                                            BEGIN
                                                              ALTER TABLE {1}
                                                              DROP CONSTRAINT {3}
                                                            END", basedatos, tabla, campo, "[" + restriccion.Replace("]", "]]") + "]");
                    da.SelectCommand.CommandText = query;
                    da.SelectCommand.Parameters.AddWithValue("restriccion", restriccion);
                    da.SelectCommand.ExecuteNonQuery();
                    da.SelectCommand.Parameters.Clear();
                    //Eliminamos el campo
                    query = string.Format(@"ALTER TABLE {1}
                                               DROP column {2} ", basedatos, tabla, campo);
                    da.SelectCommand.CommandText = query;
                    da.SelectCommand.ExecuteNonQuery(); 
                }
                
                return true;
            }
			catch (Exception ex)
			{
				throw new Exception(ex.Message,ex.InnerException);
			}
            finally
            {
                //Cerramos en caso de que alla alguna conexion abierta
                if (conn.State == ConnectionState.Open)
                    conn.Close();
                conn.Dispose();
				da.Dispose();
            }
		}
		
		
		
		/// <summary>
		/// Renames or creates a permission tag in GrupoPermisos. If rows with the old tag exist,
		/// all of them get the new tag and the given form name. If none exist and the new tag is
		/// also absent, one row is inserted for IdGrupo 1 with every permission flag set to true.
		/// If only the new tag exists, nothing changes. For example, with old "frmA" missing and
		/// new "frmB" present, no statement is run after the two lookups.
		/// </summary>
		public static bool ActualizarTagGrupoPermisos(string paraformulario, string paratagviejo, string paratagnuevo)
		{
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                string basedatos = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;
                //Validamos si el registro del tag viejo existe
                string query = string.Format(@"Select Tag
                                                  From GrupoPermisos
                                                   where Tag=@tagviejo", basedatos);
				
                da.SelectCommand.CommandText = query;
                da.SelectCommand.Parameters.AddWithValue("tagviejo", paratagviejo);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();
				

                if (dt.Rows.Count > 0)
                {
                    //Actualizar tag viejo por tag nuevo
                    query = string.Format(@"update GrupoPermisos 
                                                    set Tag=@tagnuevo, Formulario=@formulario
                                                    where Tag=@tagviejo", basedatos);
                    da.SelectCommand.CommandText = query;
                    // Parameters were cleared after the lookup, so tagviejo is added again along
                    // with the two new values.
                    da.SelectCommand.Parameters.AddWithValue("tagviejo", paratagviejo);
                    da.SelectCommand.Parameters.AddWithValue("tagnuevo", paratagnuevo);
                    da.SelectCommand.Parameters.AddWithValue("formulario", paraformulario);
                    da.SelectCommand.ExecuteNonQuery();
                    da.SelectCommand.Parameters.Clear(); 
                }
                
                else
				{
					//Si no existe el tag viejo, validar si existe el nuevo
					query = string.Format(@"Select Tag
                                                  From GrupoPermisos
                                                   where Tag=@tagnuevo", basedatos);
				
					da.SelectCommand.CommandText = query;
					da.SelectCommand.Parameters.AddWithValue("tagnuevo", paratagnuevo);
					// This branch runs only when the first fill returned no rows, so dt is still
					// empty here. After this fill, its row count reflects the new-tag lookup
					// alone.
					da.Fill(dt);
					da.SelectCommand.Parameters.Clear();
					
					//Si no existe un tag viejo ni un tag nuevo, agregamos nuevo
					if (dt.Rows.Count==0)
					{
						// The inserted row always belongs to IdGrupo 1, and all eight permission
						// columns receive true.
						query = string.Format(@"insert into GrupoPermisos(IdGrupo, Formulario, Tag, Apertura, Edicion, Navegacion, Impresion, modificadocmesanteriores, Editar, Nuevo, Anular) 
                                                                        values (@idgrupo, @formulario, @tag, @apertura, @edicion, @navegacion, @impresion, @modificadocmesanteriores, @editar, @nuevo, @anular)", basedatos);
						da.SelectCommand.CommandText = query;
						da.SelectCommand.Parameters.AddWithValue("idgrupo", "1");
						da.SelectCommand.Parameters.AddWithValue("formulario", paraformulario);
						da.SelectCommand.Parameters.AddWithValue("tag", paratagnuevo);
						da.SelectCommand.Parameters.AddWithValue("apertura", true);
						da.SelectCommand.Parameters.AddWithValue("edicion", true);
						da.SelectCommand.Parameters.AddWithValue("navegacion", true);
						da.SelectCommand.Parameters.AddWithValue("impresion", true);
						da.SelectCommand.Parameters.AddWithValue("modificadocmesanteriores", true);
						da.SelectCommand.Parameters.AddWithValue("editar", true);
						da.SelectCommand.Parameters.AddWithValue("nuevo", true);
						da.SelectCommand.Parameters.AddWithValue("anular", true);
						da.SelectCommand.ExecuteNonQuery();
						da.SelectCommand.Parameters.Clear();
					}
                    

                }
					
                return true;
            }
			catch (Exception ex)
			{
				throw new Exception(ex.Message,ex.InnerException);
			}
            finally
            {
                //Cerramos en caso de que alla alguna conexion abierta
                if (conn.State == ConnectionState.Open)
                    conn.Close();
                conn.Dispose();
				da.Dispose();
            }
		}
		
		/// <summary>
		/// Sets the alert's look and behaviour and then shows one popup with the given caption,
		/// text and hot-tracked text. AutoFormDelay is in milliseconds, so the popup closes by
		/// itself after 7 seconds. FormMaxCount limits how many alert windows can be open at the
		/// same time to 10. The settings are written onto the caller's AlertControl, so they
		/// persist on it after the call.
		/// </summary>
		public static bool Notificaciones(AlertControl AlertControlNotificaion, string Caption, string Texto, string HotTrackedText)
		{
            drarolorPrincipal rbfprincipal = new drarolorPrincipal();
            try
            {
                AlertControlNotificaion.AppearanceCaption.ForeColor = Color.Green;
                AlertControlNotificaion.AppearanceText.ForeColor = Color.Black;
                AlertControlNotificaion.AutoFormDelay = 7000;
                AlertControlNotificaion.AutoHeight = false;
                AlertControlNotificaion.ControlBoxPosition = AlertFormControlBoxPosition.Top;
                AlertControlNotificaion.FormDisplaySpeed = AlertFormDisplaySpeed.Moderate;
                AlertControlNotificaion.FormLocation = AlertFormLocation.BottomRight;
                AlertControlNotificaion.FormMaxCount = 10;
                AlertControlNotificaion.FormShowingEffect = AlertFormShowingEffect.SlideVertical;
                // A temporary drarolorPrincipal form is the alert's owner, and it is disposed in
                // finally right after Show returns.
                AlertControlNotificaion.Show(rbfprincipal, Caption, Texto, HotTrackedText);
                AlertControlNotificaion.ButtonClick += AlertControlNotificaion_ButtonClick;
                return true;
            }
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex.InnerException);
			}
            finally
            {
                rbfprincipal.Dispose();
            }
		}
		
		private static void AlertControlNotificaion_ButtonClick(object sender, AlertButtonClickEventArgs e)
        {   
            if (e.ButtonName == "alertbtnCerrar")
            {
            }

        }
		
		/// <summary>
		/// Shows a fixed limit warning about the billing sequence. The settings match
		/// Notificaciones except that it uses the MoveVertical showing effect. The hot-tracked text
		/// comes from clsConsecutivos.ValidarConsecutivoAlerta, and the popup is shown only when
		/// that text is not empty. The method returns true whether or not a popup appeared.
		/// </summary>
		public static bool NotificacionesConsecutivo(AlertControl AlertControlNotificaion, string idconsecutivo)
		{
            drarolorPrincipal rbfprincipal = new drarolorPrincipal();
            try
            {
                AlertControlNotificaion.AppearanceCaption.ForeColor = Color.Green;
                AlertControlNotificaion.AppearanceText.ForeColor = Color.Black;
                AlertControlNotificaion.AutoFormDelay = 7000;
                AlertControlNotificaion.AutoHeight = false;
                AlertControlNotificaion.ControlBoxPosition = AlertFormControlBoxPosition.Top;
                AlertControlNotificaion.FormDisplaySpeed = AlertFormDisplaySpeed.Moderate;
                AlertControlNotificaion.FormLocation = AlertFormLocation.BottomRight;
                AlertControlNotificaion.FormMaxCount = 10;
                AlertControlNotificaion.FormShowingEffect = AlertFormShowingEffect.MoveVertical;
                var Caption = "Alerta Consecutivo";
                var Texto = "El consecutivo de facturación esta llegando a su limite, por favor tenga presente para que realice el cambio.";
                var HotTrackedText = clsConsecutivos.ValidarConsecutivoAlerta(idconsecutivo);
                if (HotTrackedText != "")
                    AlertControlNotificaion.Show(rbfprincipal, Caption, Texto, HotTrackedText);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                rbfprincipal.Dispose();
            }
        }
		
		/// <summary>
		/// Returns a single-column table (COLUMN_NAME_RIBI) that lists the table's column names
		/// from the "bdAdmitivo" database, plus one extra empty-string entry added by the UNION
		/// ALL. For example, a table with columns Codigo and Nombre yields three rows: '', Codigo
		/// and Nombre. An unknown table name yields only the empty entry.
		/// </summary>
		public static DataTable ComposTabla(string pnombretabla)
		{
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                string basedatos = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;
                //Consultamos las columnas de la tabla
                string query = string.Format(@"SELECT '' as COLUMN_NAME_RIBI
                                                    UNION ALL
                                                  Select COLUMN_NAME as COLUMN_NAME_RIBI
                                                    From {0}.INFORMATION_SCHEMA.COLUMNS
                                                  Where Table_Name = @nombretabla", basedatos);

                da.SelectCommand.CommandText = query;
                da.SelectCommand.Parameters.AddWithValue("nombretabla", pnombretabla);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();

                return dt;
            }
			catch (Exception ex)
			{
				throw new Exception(ex.Message,ex.InnerException);
			}
            finally
            {
                //Cerramos en caso de que alla alguna conexion abierta
                if (conn.State == ConnectionState.Open)
                    conn.Close();
                conn.Dispose();
				da.Dispose();
            }
		}
		
		
		/// <summary>
		/// Writes spreadsheet values into existing rows. Column 0 of the DataTable is the key
		/// matched in WHERE, and columns 1..n are the values set. All row updates share one
		/// transaction, which is committed after the last row, so any exception rolls back every
		/// row already written. A key that matches no row updates nothing and raises no error. The
		/// method returns false when the table has no rows or only one column.
		/// </summary>
		public static bool ImportarCampos(DataTable dtReferenciasExcel, string NombreTabla)
		{
			clsAccesoDatos clsad= new clsAccesoDatos();
			SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString);
			SqlDataAdapter da= new SqlDataAdapter();
			SqlTransaction transaccion = null;
			
			try
			{
                string basedatos = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                conn.Open();
                transaccion = conn.BeginTransaction();

                if (dtReferenciasExcel.Rows.Count == 0)
                {
                    return false;
                }

                // The command must carry the transaction. SqlClient rejects commands on a
                // connection with a pending local transaction unless that transaction is assigned.
                da.SelectCommand = new SqlCommand("", conn, transaccion);

                string query = "";
                DataTable dtcamposbd = new DataTable();
                if (dtReferenciasExcel.Columns.Count > 1)
                {
                    //Creamos la sentencia dinamicamente
                    for (int i = 1; i < dtReferenciasExcel.Columns.Count; i++)
                    {
                        query += string.Format("[{0}]=@p{1},", dtReferenciasExcel.Columns[i].ColumnName.ToString().Replace("]", "]]"), i);
                    }
                    // TrimEnd removes the comma left after the last SET item.
                    query = query.TrimEnd(',');
                    query = string.Format(@"update {1}
                                                set  ", basedatos, "[" + NombreTabla.Replace("]", "]]") + "]") + query;
                    query += string.Format(" where [{0}]=@p0", dtReferenciasExcel.Columns[0].ColumnName.ToString().Replace("]", "]]"));

                    //Ciclamos las filas
                    string consultafinal = "";
                    for (int irow = 0; irow < dtReferenciasExcel.Rows.Count; irow++)
                    {
                        consultafinal = query;

                        //Si el codigo viene en blanco
                        //Paso al siguiente registro
                        if (dtReferenciasExcel.Rows[irow][dtReferenciasExcel.Columns[0].ColumnName.ToString()].ToString() == "")
                        continue;   

                        // A key that contains character code 160 stops the whole import. The
                        // exception is caught below, which rolls back every update made so far.
                        if (dtReferenciasExcel.Rows[irow][dtReferenciasExcel.Columns[0].ColumnName.ToString()].ToString().IndexOf((char)160) >= 0)//caracter no válido 160
                        { 
                            throw new Exception(string.Format("La registro {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", dtReferenciasExcel.Rows[irow][dtReferenciasExcel.Columns[0].ColumnName.ToString()].ToString()));
                        }

                        da.SelectCommand.CommandText = consultafinal;

                        // Parameters p0..pn carry each cell value in column order. Values that
                        // arrive as strings are converted by SQL Server to the target column
                        // types, so a non-convertible value fails the statement and rolls the
                        // import back.
                        for (int icolumn = 0; icolumn < dtReferenciasExcel.Columns.Count; icolumn++)
                        {
                            da.SelectCommand.Parameters.Add(new SqlParameter("p" + icolumn, dtReferenciasExcel.Rows[irow][dtReferenciasExcel.Columns[icolumn].ColumnName.ToString()]));
                        }

                        da.SelectCommand.ExecuteNonQuery();
                        // Clearing the parameters after each row lets the next row add p0..pn
                        // again without name clashes.
                        da.SelectCommand.Parameters.Clear();
                    }
                    
                    transaccion.Commit();
                }
                else
                    return false;
				return true;
            }
			catch (Exception ex)
			{
				// The transaction is null only if the failure happened before BeginTransaction.
				// Otherwise, Rollback undoes every row updated in this call.
				if (transaccion != null)
					transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
			}
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
                conn.Dispose();
                da.Dispose();
				clsad= null;
            }
		}
    }
}
