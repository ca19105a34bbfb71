/*
 * Reads and saves warehouse rows in the Bodegas table, including a first/last/next/previous walk
 * over them ordered by IdBodega. Most methods create a clsAccesoDatos, pass one SQL text and any
 * named parameters to EjecutarQry, and return the resulting DataTable. One SeleccionarCombobox
 * overload instead builds its own SqlConnection, optionally from another configuration file.
 * Guardar writes a row as an update followed by a conditional insert. Every method catches any
 * exception and throws a new Exception carrying the caught one's InnerException.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;


namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state; each method opens and
    /// releases its own data access object.
    /// </summary>
    class clsBodegas
    {
        /// <summary>
        /// Returns true when the query finds at least one row whose IdBodega equals Codigo, and
        /// false when it finds none.
        /// </summary>
        public static bool ExisteBodega(string Codigo)
        {

            // A new data access object per call is released in the finally block whether the query
            // succeeds or throws.
            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // string.Format is called with no arguments and the text has no braces, so the SQL
                // passes through unchanged. A null Codigo is sent as an empty string rather than
                // NULL, so it matches only a row whose code is empty.
                dt = objdatos.EjecutarQry(string.Format(@"select IdBodega 
                                                             from Bodegas 
                                                             where IdBodega=@codigo  "), new SqlParameter("codigo", Codigo ?? ""));

                if (dt.Rows.Count > 0)
                    return true;

                return false;


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
                dt.Dispose();
            }

        }


        /// <summary>
        /// Lists every warehouse, active or not, with only its code, description and status
        /// columns.
        /// </summary>
        public static DataTable Seleccionar()
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objdatos.EjecutarQry(string.Format(@"select IdBodega, Descripcion, Estado
                                                             from Bodegas"));


                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
                dt.Dispose();
            }

        }

        /// <summary>
        /// Lists only rows with estado=1 and builds display text from the trimmed code and
        /// description, so code "B01 " with description " Central" becomes "B01: Central". The
        /// alias reuses the name Descripcion for this combined text.
        /// </summary>
        public static DataTable SeleccionarCombobox()
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objdatos.EjecutarQry(string.Format(@"select IdBodega, LTRIM(RTRIM(IdBodega)) + ': ' + LTRIM(RTRIM(Descripcion)) as Descripcion
                                                             from  Bodegas where estado=1 "));


                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos = null;
                dt.Dispose();
            }

        }

        /// <summary>
        /// bd_Admin is the path of a configuration file whose "globalConexion" connection string is
        /// used; when it is null or empty, the application's own configuration supplies that entry.
        /// </summary>
        public static DataTable SeleccionarCombobox(string bd_Admin)
        {

            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Para conectarme a otra base de datos
                    ExeConfigurationFileMap objconfig = new ExeConfigurationFileMap();
                    objconfig.ExeConfigFilename = bd_Admin;
                    // OpenMappedExeConfiguration loads the file at bd_Admin as if it were an
                    // executable's configuration, with no user-level overrides.
                    Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(objconfig, ConfigurationUserLevel.None);

                    // If the file has no "globalConexion" entry, the indexer returns null and
                    // reading ConnectionString throws, which the catch block rethrows as a new
                    // Exception.
                    string setting = configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    Conexion.ConnectionString = setting;
                    // Para conectarme a otra base de datos
                }
                else
                {
                    Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }



                // The connection is opened here and closed only in the finally block, so it stays
                // open across the whole Fill.
                Conexion.Open();


                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = Conexion;

                // Runs the same active-only code-plus-description query as the parameterless
                // overload, but against the chosen database.
                da.SelectCommand.CommandText = string.Format(@"select IdBodega, LTRIM(RTRIM(IdBodega)) + ': ' + LTRIM(RTRIM(Descripcion)) as Descripcion
                                                             from  Bodegas where estado=1");

                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();

                // Unlike the parameterless overload, an empty result here is not returned; a
                // database with no active warehouses makes this method throw.
                if (dt.Rows.Count == 0)
                    throw new Exception("El consecutivo solicitado no se encuentra registrado!");

         

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The adapter is disposed and the connection closed and disposed on both the
                // success and the failure path.
                da.Dispose();
                Conexion.Close();
                Conexion.Dispose();
                dt.Dispose();
            }

        }



        /// <summary>
        /// Returns active warehouses with the raw description rather than the combined display
        /// text, plus the Estado column.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objdatos.EjecutarQry(string.Format(@"select IdBodega, Descripcion as Descripcion, Estado
                                                             from Bodegas where Estado=1"));


                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
                dt.Dispose();
            }

        }



        /// <summary>
        /// Returns every column of the warehouse whose code equals Codigo, or an empty table when
        /// none matches; null is sent as an empty string.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objdatos.EjecutarQry(string.Format(@"select *
                                                             from Bodegas
                                                             where IdBodega=@codigo   "), new SqlParameter("codigo", Codigo ?? ""));


                return dt;



            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
                dt.Dispose();
            }

        }


        /// <summary>
        /// Same filter as SeleccionarActivos but with every column of each active row.
        /// </summary>
        public static DataTable SeleccionarFiltroEstado()
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objdatos.EjecutarQry(string.Format(@"select *
                                                             from Bodegas where Estado=1"));

                return dt;

            }
            catch (Exception ex)
            {
                // Unlike the other methods, the new exception's message is the caught exception's
                // stack trace instead of its message.
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
                dt.Dispose();
            }

        }


        /// <summary>
        /// Ascending order by code makes TOP 1 the lowest code.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // An empty Bodegas table yields a table with zero rows rather than an error.
                dt = objdatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Bodegas
                                                             order by IdBodega asc"));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
                dt.Dispose();
            }

        }



        /// <summary>
        /// Descending order makes TOP 1 the highest code, the last record of the walk; an empty
        /// table gives zero rows.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objdatos.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                             from Bodegas 
                                                             order by IdBodega desc"));


                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
                dt.Dispose();
            }

        }



        /// <summary>
        /// Takes the first row whose code is greater than the given one. The ascending order makes
        /// TOP 1 the nearest code above the given one, which is the next record.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // A null Codigo becomes an empty string, so the comparison is made against a value
                // rather than NULL, which would match no row. When Codigo is already the highest
                // code, no row qualifies and the table comes back empty.
                dt = objdatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Bodegas 
                                                             where IdBodega > @codigo
                                                             order by IdBodega asc"), new SqlParameter("codigo", Codigo ?? ""));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
                dt.Dispose();
            }

        }


        /// <summary>
        /// Takes the nearest code below Codigo: the filter keeps lower codes and descending order
        /// puts the closest one first. At the lowest code the result is empty, which a caller must
        /// treat as the start of the list.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objdatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Bodegas 
                                                             where IdBodega < @codigo  
                                                             order by IdBodega desc"), new SqlParameter("codigo", Codigo ?? ""));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
                dt.Dispose();
            }

        }


        /// <summary>
        /// Saves a warehouse by code, updating it if the code exists and inserting it otherwise.
        /// </summary>
        public static void Guardar(string Codigo, string Descripcion, Boolean Estado, string Email)
        {

            clsAccesoDatos objdatos = new clsAccesoDatos();

            try
            {
                string sql = "";

                // Both statements run in one batch with the same parameters. For an existing code,
                // the update changes the row and the NOT EXISTS check then skips the insert. For a
                // new code, the update touches zero rows and the insert adds it.
                sql = string.Format(@" update Bodegas
	                                    set Descripcion=@descripcion,
                                            Estado=@estado,
                                            email=@email

	                                where IdBodega=@idbodega ;
                                  
	                                insert into Bodegas(IdBodega, Descripcion, Estado, email)
	                                select @idbodega, @descripcion, @estado, @email
                                    where NOT EXISTS(select IdBodega from Bodegas where IdBodega=@idbodega );");


                //Este parámetro es para guardar/actualizar el registro
                objdatos.EjecutarQry(sql, new SqlParameter("idbodega", Codigo),
                                            new SqlParameter("descripcion", Descripcion),                                            
                                            new SqlParameter("estado", Estado),
                                            new SqlParameter("email", Email));


            }
            catch (Exception ex)
            {
                // The result of EjecutarQry is not used; a failure surfaces only as this rethrown
                // exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos.Dispose();
            }


        }





    }
}
