/*
 * Data-access routines for salon records and related tables. They check whether a salon exists,
 * look one up, list all or only active ones, and move to the first, last, next or previous record
 * ordered by codigo. They also save (update or insert) and delete salons, read and clear rows of
 * controlmesasusuarios, and import spreadsheet rows into Vehiculos. Read methods and the two
 * single-statement writes go through clsAccesoDatos.EjecutarQry with named SqlParameters. Guardar,
 * Eliminar and ImportarMesas open their own SqlConnection from the "globalConexion" connection
 * string and commit their work in one local transaction. Every catch rethrows a plain Exception
 * built from the caught message and its inner exception, so callers see only that type. All
 * members are static and share no state, so calls need no particular order.
 */
using System;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using SELRAZO.Formularios;


namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Stateless holder of static methods; each call builds its own clsAccesoDatos or connection,
    /// so calls can be made in any order.
    /// </summary>
    class clsSalones
    {
        /// <summary>
        /// Returns true when at least one Salones row has this codigo, so duplicate rows still give
        /// true; a null codigo is sent as the empty string.
        /// </summary>
        public static bool Existe(string codigo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                registros = acceso.EjecutarQry(string.Format(@"select codigo 
                                                from salones where codigo=@codigo   "),
                                                new SqlParameter("codigo", codigo ?? ""));

                // Only the row count matters here; the selected codigo column itself is not read.
                if (registros.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // The new exception keeps the message and the inner exception of the caught one,
                // but not its type or stack trace.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Returns every column of the salons whose codigo matches; no match gives a table with
        /// columns and zero rows, and null is searched as the empty string.
        /// </summary>
        public static DataTable Seleccionar(string codigo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                registros = acceso.EjecutarQry(string.Format(@"Select *
                                                            from Salones
                                                            where codigo=@codigo   "),
                                                            new SqlParameter("codigo", codigo ?? ""));

                return registros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Returns all salons with no filter and no ORDER BY, so row order is whatever the server
        /// returns.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                registros = acceso.EjecutarQry(string.Format(@"Select *
                                                            from Salones"));

                return registros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Filters on estado=1, which matches rows that Guardar saved with pestado true, since a
        /// true bool parameter is stored as 1.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                registros = acceso.EjecutarQry(string.Format(@"Select *
                                                            from Salones where estado=1"));

                return registros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Used for record navigation together with the last, next and previous lookups, which all
        /// order by codigo; an empty Salones table gives zero rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                // Only one row is requested, the lowest code.
                registros = acceso.EjecutarQry(string.Format(@"SELECT TOP 1 * from salones order by codigo"));

                return registros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Same as the first-record lookup but ordered descending, so the single row returned has
        /// the highest codigo.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                registros = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * from salones order by codigo desc"));

                return registros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Finds the nearest codigo strictly greater than the given one; when the given code is
        /// already the highest, the result has zero rows, and a null placa is compared as the empty
        /// string.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string placa)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                registros = acceso.EjecutarQry(string.Format(@"SELECT TOP 1 * from salones where codigo > @codigo order by codigo"), new SqlParameter("codigo", placa ?? ""));

                return registros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Mirror of the next-record lookup: codigo strictly less, ordered descending so TOP 1 is
        /// the closest lower code, and zero rows when nothing is lower.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string placa)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                registros = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * from salones where codigo < @codigo order by codigo desc"), new SqlParameter("codigo", placa ?? ""));

                return registros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Saves a salon by running an UPDATE and then a conditional INSERT in one batch. For a new
        /// codigo the update touches 0 rows and the insert adds one. For an existing codigo the
        /// update changes the row and NOT EXISTS blocks the insert. Both statements run under one
        /// transaction.
        /// </summary>
        public static void Guardar(string pcodigo, string pnombre, bool pestado, string pimpresora)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            SqlConnection conexion = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter adaptador = new SqlDataAdapter();

            try
            {
                // If the "globalConexion" entry is absent the indexer returns null and this line
                // throws before any transaction exists, so the catch skips the rollback.
                conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                // SqlClient requires a command on a connection with a pending local transaction to
                // have that transaction assigned, otherwise ExecuteNonQuery throws
                // InvalidOperationException; hence the assignment below.
                transaccion = conexion.BeginTransaction();

                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = conexion;
                adaptador.SelectCommand.Transaction = transaccion;

                string query = "";

                query = string.Format(@" update Salones
	                                    set nombre=@nombre,                                         
                                            estado=@estado, impresora=@impresora

	                                where codigo=@codigo;
                                  
	                                insert into Salones(codigo, nombre,  estado, impresora)
	                                select @codigo, @nombre, @estado, @impresora
                                    where NOT EXISTS(select codigo from Salones where codigo=@codigo);");

                adaptador.SelectCommand.CommandText = query;
 
                // AddWithValue with a null C# value does not send SQL NULL; the server reports the
                // parameter as not supplied, and the catch rolls the transaction back.
                adaptador.SelectCommand.Parameters.AddWithValue("codigo", pcodigo);
                adaptador.SelectCommand.Parameters.AddWithValue("nombre", pnombre);
                adaptador.SelectCommand.Parameters.AddWithValue("estado", pestado);
                adaptador.SelectCommand.Parameters.AddWithValue("impresora", pimpresora);

                adaptador.SelectCommand.ExecuteNonQuery();
                // Clears the parameters once the command has run; nothing else executes on this
                // command afterwards.
                adaptador.SelectCommand.Parameters.Clear();


                transaccion.Commit();
            }
            catch (Exception ex)
            {
                // The transaction is null when the failure happened before BeginTransaction, for
                // example while opening the connection.
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Closes only an open connection, then disposes the connection, the adapter and,
                // if one was started, the transaction.
                if (conexion.State == System.Data.ConnectionState.Open)
                    conexion.Close();

                conexion.Dispose();
                adaptador.Dispose();
                if (transaccion != null) transaccion.Dispose();
            }
        }

        /// <summary>
        /// Deletes every Salones row with this codigo inside its own transaction; an unknown codigo
        /// deletes nothing, raises no error and still commits.
        /// </summary>
        public static void Eliminar(string codigo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            SqlConnection conexion = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter adaptador = new SqlDataAdapter();

            try
            {
                conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                transaccion = conexion.BeginTransaction();

                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = conexion;
                adaptador.SelectCommand.Transaction = transaccion;

                string query = "";
                query = string.Format(@" delete from salones where codigo=@codigo");


                adaptador.SelectCommand.CommandText = query;

                adaptador.SelectCommand.Parameters.AddWithValue("codigo", codigo);


                adaptador.SelectCommand.ExecuteNonQuery();
                adaptador.SelectCommand.Parameters.Clear();


                transaccion.Commit();
            }
            catch (Exception ex)
            {
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (conexion.State == System.Data.ConnectionState.Open)
                    conexion.Close();

                conexion.Dispose();
                adaptador.Dispose();
                if (transaccion != null) transaccion.Dispose();
            }
        }

        /// <summary>
        /// Lists every controlmesasusuarios row (table id, table, user id, user, date) ordered by
        /// idmesa; the query text references no parameter.
        /// </summary>
        public static DataTable ControlMesa()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                registros = acceso.EjecutarQry(string.Format(@"select idmesa, mesa, idusuario, usuario, fecha
                                                             from controlmesasusuarios                                                              
                                                             order by idmesa"),
                                                new SqlParameter("fechaactual", DateTime.Now));

                return registros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Returns all columns of the control rows for one idmesa, or zero rows when none match.
        /// </summary>
        public static DataTable ControlMesa(string pidmesa)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable registros = new DataTable();

            try
            {
                registros = acceso.EjecutarQry(string.Format(@"select *
                                                             from controlmesasusuarios                                                              
                                                             where idmesa=@idmesa"),
                                                new SqlParameter("idmesa", pidmesa));

                return registros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                registros.Dispose();
            }
        }

        /// <summary>
        /// Writes pnombre into the color column of the vehiculos row whose placa equals pidmesa; a
        /// null pidmesa is sent as the empty string. No result is read.
        /// </summary>
        public static void ActualizarNombreMesa(string pidmesa, string pnombre)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();

            try
            {
                acceso.EjecutarQry(string.Format(@" update vehiculos
                                                    set color=@nombre
                                                    where placa=@placa "),
                                                    new SqlParameter("nombre", pnombre),
                                                    new SqlParameter("placa", pidmesa ?? ""));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
            }
        }

        /// <summary>
        /// Deletes every controlmesasusuarios row for the given idmesa in a single statement, with
        /// no explicit transaction.
        /// </summary>
        public static void LiberarMesa(string pidmesa)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();

            try
            {
                acceso.EjecutarQry(string.Format(@" delete from controlmesasusuarios where idmesa=@idmesa "),
                                                    new SqlParameter("idmesa", pidmesa));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
            }
        }

        /// <summary>
        /// Imports spreadsheet rows into Vehiculos inside one transaction and returns true after
        /// committing, or false when the sheet has no rows. Any failure rolls back every row
        /// written so far, so the import is all or nothing. Example: for rows A, B and C where B
        /// holds a non-breaking space, A's upsert is undone and nothing is saved.
        /// </summary>
        public static bool ImportarMesas(string RutaArchivoExcel)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adaptador = new SqlDataAdapter();
            SqlTransaction transaccion = null;


            System.Data.DataTable registros = new DataTable();

            try
            {
                conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                transaccion = conexion.BeginTransaction();


                // The sheet is read after the transaction has begun. The rows must have "codigo"
                // and "descripcion" columns, because indexing a missing column throws
                // ArgumentException, which rolls back.
                registros = General.leerExcel(RutaArchivoExcel);

                // Returning here skips Commit; nothing has been written, and the finally block
                // still closes and disposes the connection.
                if (registros.Rows.Count == 0)
                    return false;

                // The command is created once, bound to the connection and the transaction, and
                // reused for every row in the loop.
                adaptador.SelectCommand = new SqlCommand("", conexion, transaccion);

                string query = "";

                string validarcaracter = "";

                // Rows whose codigo is empty or only whitespace after Trim fall into the empty
                // branch and are skipped without error.
                for (int i=0; i<registros.Rows.Count; i++)
                {
                    validarcaracter = registros.Rows[i]["codigo"].ToString();

                    if(validarcaracter.Trim()=="")
                    {

                    }
                    else
                    {
                        // '\xA0' is the Unicode non-breaking space, which Trim removes at the ends
                        // but which can also sit inside a code. Any occurrence aborts the whole
                        // import with a message naming the code.
                        if (validarcaracter.IndexOf('\xA0') >= 0)
                        {
                            throw new System.Exception(string.Format("La mesa {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", validarcaracter));
                        }

                        // Same update-then-insert-if-missing pattern as Guardar, keyed by placa.
                        // The UPDATE leaves idusuario and historia untouched, so existing vehicles
                        // keep them, while the INSERT sets historia to null.
                        query = string.Format(@" update Vehiculos
	                                    set idcliente=@idcliente,
                                            modelo=@modelo,
                                            color=@color,
                                            idconductor=@idconductor,
                                            conductor=@conductor,
                                            chasis=@chasis,
	                                        motor=@motor,
                                            estado=@estado,
                                            observaciones=@observaciones,
                                            fechamodificacion=@fechamodificacion,
                                            kilometraje=@kilometraje,
                                            Soat=@soat,
                                            VencimientoSoat=@vencimientosoat,
                                            Seguro=@seguro,
                                            VencimientoSeguro=@vencimientoseguro,
                                            fechacreacion=@fechacreacion,
                                            IdMarca=@idmarca,
                                            IdModelo=@idmodelo,
                                            Empresa=@empresa,
                                            fechaextracontra=@fechaextracontra,
                                            fechatarjetaoperacion=@fechatarjetaoperacion,
                                            fechacertificadogas=@fechacertificadogas,
                                            fechainicio=@fechainicio

	                                where placa=@placa;
                                  
	                                insert into Vehiculos(placa, idcliente, modelo, color, idconductor, conductor, chasis, motor, estado, observaciones, fechacreacion, idusuario, kilometraje, Soat, VencimientoSoat, Seguro, VencimientoSeguro, historia, IdMarca, IdModelo, Empresa, fechaextracontra, fechatarjetaoperacion, fechacertificadogas, fechainicio)
	                                select @placa, @idcliente, @modelo, @color, @idconductor, @conductor, @chasis, @motor, @estado, @observaciones, @fechacreacion, @idusuario, @kilometraje, @soat, @vencimientosoat, @seguro, @vencimientoseguro, null, @idmarca, @idmodelo, @empresa, @fechaextracontra, @fechatarjetaoperacion, @fechacertificadogas, @fechainicio 
                                    where NOT EXISTS(select placa from Vehiculos where placa=@placa);");

                        adaptador.SelectCommand.CommandText = query;

                        // Column mapping: the sheet's codigo becomes placa and descripcion becomes
                        // modelo. A DBNull cell turns into the empty string through ToString.
                        adaptador.SelectCommand.Parameters.AddWithValue("placa", registros.Rows[i]["codigo"].ToString());
                        // The remaining values are fixed defaults: idcliente "01", estado true,
                        // kilometraje 0, empty text fields, and the current time for every date
                        // field.
                        adaptador.SelectCommand.Parameters.AddWithValue("idcliente", "01");
                        adaptador.SelectCommand.Parameters.AddWithValue("modelo", registros.Rows[i]["descripcion"].ToString());
                        adaptador.SelectCommand.Parameters.AddWithValue("color", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("idconductor", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("conductor", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("chasis", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("motor", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("estado", true);
                        adaptador.SelectCommand.Parameters.AddWithValue("observaciones", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                        adaptador.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                        // The user id comes from drarolorLogin.IdUsuario at the moment each row is
                        // written.
                        adaptador.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                        adaptador.SelectCommand.Parameters.AddWithValue("kilometraje", 0);
                        adaptador.SelectCommand.Parameters.AddWithValue("soat", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("vencimientosoat", DateTime.Now);
                        adaptador.SelectCommand.Parameters.AddWithValue("seguro", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("vencimientoseguro", DateTime.Now);
                        adaptador.SelectCommand.Parameters.AddWithValue("idmarca", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("idmodelo", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("empresa", "");
                        adaptador.SelectCommand.Parameters.AddWithValue("fechaextracontra", DateTime.Now);
                        adaptador.SelectCommand.Parameters.AddWithValue("fechatarjetaoperacion", DateTime.Now);
                        adaptador.SelectCommand.Parameters.AddWithValue("fechacertificadogas", DateTime.Now);
                        adaptador.SelectCommand.Parameters.AddWithValue("fechainicio", DateTime.Now);

                        adaptador.SelectCommand.CommandText = query;

                        adaptador.SelectCommand.ExecuteNonQuery();
                        // Clearing is required because the same command is reused. Without it, the
                        // next row would add a second "placa" parameter and the server would
                        // reject the duplicate name.
                        adaptador.SelectCommand.Parameters.Clear();
                    }
                }


                // Commits only after every non-blank row has been upserted, making all rows
                // visible at once.
                transaccion.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on success, on the early false return and on failure alike. It closes and
                // disposes the connection, then disposes the adapter, the spreadsheet table and
                // the data-access object.
                if (conexion.State == System.Data.ConnectionState.Open)
                    conexion.Close();


                conexion.Dispose();
                adaptador.Dispose();
                registros.Dispose();
                acceso.Dispose();
            }
        }
    }
}
