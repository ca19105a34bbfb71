/*
 * Reads and maintains rows of dbo.ConversionUnidades, each holding a Factor keyed by the pair
 * IdUnidadDe and IdUnidadA. It also converts a quantity of a reference into a given unit. Most
 * methods create a clsAccesoDatos, pass a parameterized SQL statement to EjecutarQry and dispose
 * it in finally. The first, last, next and previous methods walk the table in (IdUnidadDe,
 * IdUnidadA) order, so a caller steps through records by passing back the current key. Both
 * ConvertirCantidadReferencia overloads first look for a factor from the reference's own unit to
 * the target unit, then accept a target equal to that unit with factor 1, and otherwise throw.
 * Every method rethrows failures as a new Exception carrying the caught message and inner
 * exception.
 */
using System.Data; //IMPORTA LA BIBLIOTECA DADA PARA CONTROLAR EL ERROR INDICADO, DATATABLE. PASAR SER USADA EN TODO EL ARCHIVO
using System;
using System.Linq;



namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds no fields. Every method except the adapter-based overload creates its own
    /// clsAccesoDatos, so calls share no state.
    /// </summary>
    class clsConversionUnidades
    {
        //Selecciona todos las unidades registradas
        public static DataTable Seleccionar()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Renames the columns to De, A and Factor. The query has no ORDER BY, so row order
                // is whatever the database returns.
                tabla = manejadatos.EjecutarQry(@"select IdUnidadDe AS De, IdUnidadA AS A, Factor
                                                from dbo.ConversionUnidades ");

                return tabla;
            }
            catch (Exception ex)
            {
                // The new exception keeps the caught message and inner exception but not the
                // caught type, so callers can only catch Exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        //Selecciona el código del registro.
        public static DataTable Seleccionar(string IdUnidadDe, string IdUnidadA)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Null arguments become empty strings through ??, so both parameters always carry
                // a value. Only rows matching both units are returned.
                tabla = manejadatos.EjecutarQry(@"select IdUnidadDe AS De, IdUnidadA AS A, Factor
                                                from dbo.ConversionUnidades
                                                where IdUnidadDe=@idunidadde
                                                    And IdUnidadA=@idunidada "
                                                , new System.Data.SqlClient.SqlParameter("idunidadde", IdUnidadDe ?? "")
                                                , new System.Data.SqlClient.SqlParameter("idunidada", IdUnidadA ?? ""));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }



        //Eliminar registro
        public static void Eliminar(string IdUnidadDe, string IdUnidadA)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                // Deletes by the same pair key. If no row matches, the statement deletes nothing
                // and this method raises no error.
                manejadatos.EjecutarQry("delete dbo.ConversionUnidades where IdUnidadDe=@idunidadde And IdUnidadA=@idunidada "
                                        , new System.Data.SqlClient.SqlParameter("idunidadde", IdUnidadDe ?? "")
                                        , new System.Data.SqlClient.SqlParameter("idunidada", IdUnidadA ?? ""));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
            }
        }

        
        /// <summary>
        /// Multiplies paraCantidad by the factor stored for converting the reference's own unit
        /// (Referencias.IdUnidad) to paraidunidada. With a factor of 12 and a quantity of 3, the
        /// result is 36.
        /// </summary>
        public static decimal ConvertirCantidadReferencia(string paraidreferencia, string paraidunidada, decimal paraCantidad)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // The join requires a ConversionUnidades row that matches both the reference and
                // its own unit, with IdUnidadA equal to the target. ISNULL turns a null Factor
                // into 0, so such a row yields 0 instead of null.
                tabla = manejadatos.EjecutarQry(string.Format(@"select ISNULL(cu.Factor,0) * @cantidad AS conversion
                                                                       from Referencias r
	                                                                        INNER JOIN ConversionUnidades cu ON r.idreferencia=cu.idreferencia AND r.IdUnidad=cu.IdUnidadDe
                                                                       where r.IdReferencia=@idreferencia
	                                                                        AND cu.IdUnidadA=@idunidada", bdAdmitivo)
                                                                       , new System.Data.SqlClient.SqlParameter("idreferencia", paraidreferencia)
                                                                       , new System.Data.SqlClient.SqlParameter("idunidada", paraidunidada)
                                                                       , new System.Data.SqlClient.SqlParameter("cantidad", paraCantidad)
                                                                       );
                        // The switch has only case 0. With one or more factor rows the first
                        // query's table is kept, and the first row is used below.
                        switch (tabla.Rows.Count)
                        {
                            case 0:
                                // In the fallback, if the target unit is the reference's own unit,
                                // the quantity comes back unchanged. For example, 3 stays 3.
                                tabla = manejadatos.EjecutarQry(string.Format(@"select 1 * @cantidad AS conversion
                                                                             from Referencias
                                                                             where idreferencia=@idreferencia
                                                                                AND idunidad=@idunidada", bdAdmitivo)
                                                                       , new System.Data.SqlClient.SqlParameter("idreferencia", paraidreferencia)
                                                                       , new System.Data.SqlClient.SqlParameter("idunidada", paraidunidada)
                                                                       , new System.Data.SqlClient.SqlParameter("cantidad", paraCantidad)
                                                                       );
                                // Neither a factor row nor a matching own unit exists. The message
                                // names the reference and the unit, and it survives the catch
                                // below because only the message and inner exception are carried
                                // over.
                                if (tabla.Rows.Count == 0)
                                {
                                    throw new Exception(string.Format("No se ha configurado un factor de conversión para la referencia {0} a la unidad {1}", paraidreferencia, paraidunidada));
                                }
                                break;
                        }

                // The value is turned to text and parsed back with NumberStyles.Float under the
                // current culture. If several factor rows matched, only the first one is used.
                return decimal.Parse(tabla.Rows[0]["conversion"].ToString(), System.Globalization.NumberStyles.Float);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Runs on a caller's SqlDataAdapter, whose SelectCommand must already be usable. It
        /// divides by the factor from the reference's own unit to paraidunidada. A quantity given
        /// in that target unit therefore returns to the reference's unit: with a factor of 12, 36
        /// becomes 3. The parameter named idunidadde is bound to paraidunidada and compared with
        /// IdUnidadA.
        /// </summary>
        public static double ConvertirCantidadReferencia(string paraidreferencia, string paraidunidada, double paraCantidad, System.Data.SqlClient.SqlDataAdapter parasqladapt)
        {
            DataTable tabla = new DataTable();
            try
            {
                // An empty target unit means no conversion, so the quantity is returned before the
                // adapter is touched. The finally block still clears the adapter's parameters.
                if (paraidunidada == "")
                    return paraCantidad;
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                parasqladapt.SelectCommand.CommandText = string.Format(@"select @cantidad / ISNULL(cu.Factor,0) AS conversion
                                                                       from Referencias r
	                                                                        INNER JOIN ConversionUnidades cu ON r.idreferencia=cu.idreferencia AND r.IdUnidad=cu.IdUnidadDe
                                                                       where r.IdReferencia=@idreferencia
	                                                                        AND cu.IdUnidadA=@idunidadde", bdAdmitivo);
                // AddWithValue infers the SQL types from the .NET values. The parameters are added
                // to whatever the SelectCommand already holds, which is why the finally block
                // clears them.
                parasqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                parasqladapt.SelectCommand.Parameters.AddWithValue("idunidadde", paraidunidada);
                parasqladapt.SelectCommand.Parameters.AddWithValue("cantidad", paraCantidad);
                // Fill appends rows to tabla, which is empty before this call, so the row count
                // reflects this query alone.
                parasqladapt.Fill(tabla);
                if (tabla.Rows.Count == 0)
                {
                    // Removes the first query's parameters before binding the fallback. Otherwise
                    // the same names would be added a second time.
                    parasqladapt.SelectCommand.Parameters.Clear();
                    // The same fallback as the decimal overload: a target equal to the reference's
                    // own unit passes the quantity through with factor 1.
                    parasqladapt.SelectCommand.CommandText = string.Format(@"select 1 * @cantidad AS conversion
                                                                             from Referencias
                                                                             where idreferencia=@idreferencia
                                                                                AND idunidad=@idunidada", bdAdmitivo);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("idunidada", paraidunidada);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("cantidad", paraCantidad);
                    // tabla is still empty here, so row 0 afterwards comes from the fallback
                    // query.
                    parasqladapt.Fill(tabla);
                    if (tabla.Rows.Count == 0)
                    {
                        // The same message as the decimal overload, so callers see one wording
                        // whichever overload failed.
                        throw new Exception(string.Format("No se ha configurado un factor de conversión para la referencia {0} a la unidad {1}", paraidreferencia, paraidunidada));
                    }
                }

                // Parsed with NumberStyles.Float under the current culture, matching how the value
                // was turned into text.
                return double.Parse(tabla.Rows[0]["conversion"].ToString(), System.Globalization.NumberStyles.Float);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                tabla.Dispose();
                // Runs on success and on failure, so the caller can reuse the adapter. CommandText
                // is left holding the last query that ran.
                parasqladapt.SelectCommand.Parameters.Clear();
            }
        }

        //Seleccionar el primer registro
        public static DataTable SeleccionarPrimerRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Takes the lowest row in ascending order of IdUnidadDe and then IdUnidadA. The
                // select * returns the real column names, not the De and A aliases used by
                // Seleccionar.
                tabla = manejadatos.EjecutarQry(@"select top 1 * from dbo.ConversionUnidades order by IdUnidadDe, IdUnidadA");

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        //Seleccionar el último registro
        public static DataTable SeleccionarUltimoRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // The same composite order reversed, so the highest key pair comes first.
                tabla = manejadatos.EjecutarQry(@"select top 1 * from dbo.ConversionUnidades order by IdUnidadDe desc, IdUnidadA desc");

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        //Seleccionar el siguiente registro
        public static DataTable SeleccionarSiguienteRegistro(string IdUnidadDe, string IdUnidadA)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // The next record is either a greater IdUnidadDe, or the same IdUnidadDe with a
                // greater IdUnidadA. From (B,X) this gives (B,Y) if that row exists, otherwise the
                // first row whose IdUnidadDe is above B. Past the last record the table is empty.
                tabla = manejadatos.EjecutarQry("select top 1 * from dbo.ConversionUnidades where IdUnidadDe>@idunidadde Or (IdUnidadDe=@idunidadde And IdUnidadA>@idunidada) order by IdUnidadDe, IdUnidadA"
                                                , new System.Data.SqlClient.SqlParameter("idunidadde", IdUnidadDe ?? "")
                                                , new System.Data.SqlClient.SqlParameter("idunidada", IdUnidadA ?? ""));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        //Seleccionar el anterior registro
        public static DataTable SeleccionarAnteriorRegistro(string IdUnidadDe, string IdUnidadA)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Mirrors the next-record query with reversed comparisons and descending order.
                // Before the first record the table is empty.
                tabla = manejadatos.EjecutarQry("select top 1 * from dbo.ConversionUnidades where IdUnidadDe<@idunidadde Or (IdUnidadDe=@idunidadde And IdUnidadA<@idunidada) order by IdUnidadDe desc, IdUnidadA desc"
                                                , new System.Data.SqlClient.SqlParameter("idunidadde", IdUnidadDe ?? "")
                                                , new System.Data.SqlClient.SqlParameter("idunidada", IdUnidadA ?? ""));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        //Guardar
        public static void Guardar(string IdUnidadDe, string IdUnidadA, float Factor)
        {
            // Inserts the pair if it is absent and otherwise overwrites its Factor. Calling it
            // twice for the same pair, with 2 and then 3, leaves one row with Factor 3.
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                string Instruccion = "";
                // Both branches use the same key parameters. The update changes only Factor, so
                // IdUnidadDe and IdUnidadA of an existing row stay as they are.
                Instruccion = @"if exists(select IdUnidadDe from dbo.ConversionUnidades where IdUnidadDe=@idunidadde And IdUnidadA=@idunidada) 
                                    update dbo.ConversionUnidades
	                                    set Factor=@factor
	                                where IdUnidadDe=@idunidadde And IdUnidadA=@idunidada
                                    else
	                                insert into dbo.ConversionUnidades(IdUnidadDe, IdUnidadA, Factor)
	                                values (@idunidadde, @idunidada, @factor)";
                // Sent through EjecutarQry as a single batch, and no result is read from it.
                manejadatos.EjecutarQry(Instruccion
                                        , new System.Data.SqlClient.SqlParameter("idunidadde", IdUnidadDe ?? "")
                                        , new System.Data.SqlClient.SqlParameter("idunidada", IdUnidadA ?? "")
                                        , new System.Data.SqlClient.SqlParameter("factor", Factor));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
            }
        }


    }
}
