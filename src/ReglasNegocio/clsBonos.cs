/*
 * Reads and writes rows of the Bonos table. Most methods create a fresh clsAccesoDatos per call
 * and run one parameterised statement through EjecutarQry. The read methods return DataTables for
 * one code, for all rows, for active rows and for unsold active rows, plus first, last, next and
 * previous rows in codigo order for browsing record by record. Guardar inserts or updates a bono;
 * when it gets no code it draws one from GenerarCodigo, which calls Existe to retry until the code
 * is unused. VenderBono and RedimirBono then stamp the sale and redemption fields on a row, and
 * ActualizarResponsable assigns responsables to many rows in one transaction.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Security.Cryptography;

namespace SELRAZO.ReglasNegocio
{
    class clsBonos
    {
        /// <summary>
        /// Returns true when at least one Bonos row has exactly this codigo. Only the codigo column
        /// is fetched, because the row count alone decides the answer. GenerarCodigo calls this
        /// once for every candidate code.
        /// </summary>
        public static Boolean Existe(String Codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();
            DataTable infoBonos = new DataTable();
            try
            {
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"select codigo 
                                                             from Bonos
                                                             where codigo=@codigo "),
                            new SqlParameter("codigo", Codigo));

                if (infoBonos.Rows.Count > 0)
                    return true;

                return false;

            }
            catch (Exception Err)
            {
                // Every catch in this class throws a new plain Exception that carries the original
                // message and the original's inner exception. Callers therefore cannot catch
                // SqlException or any other specific type from these methods.
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Returns every Bonos row with all columns and no filter. The query has no ORDER BY, so
        /// the row order is not guaranteed.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoBonos = new DataTable();
            try
            {
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"select *
                                                             from Bonos"));
                return infoBonos;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Works like Seleccionar(String), except that a null codigo is sent as an empty string.
        /// SqlClient treats a parameter whose Value is null as not supplied and fails the query, so
        /// this overload searches for an empty code instead of throwing.
        /// </summary>
        public static DataTable SeleccionarBono(String codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoBonos = new DataTable();
            try
            {
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"select *
                                                             from Bonos where codigo=@codigo"),
                            new SqlParameter("codigo", codigo ?? string.Empty));
                return infoBonos;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Lists the bonos still available to hand out: estado=1 and vendido either 0 or NULL,
        /// because ISNULL maps a missing vendido to 0. Only codigo, valor and responsable come
        /// back, ordered by codigo. Rows that already have a responsable are included, and the
        /// table has the codigo and responsable columns that ActualizarResponsable reads.
        /// </summary>
        public static DataTable SeleccionarBonosEntraga()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoBonos = new DataTable();
            try
            {
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"select codigo, valor, responsable
                                                             from Bonos where estado=1 and ISNULL(vendido,0)=0
                                                              order by codigo asc"));
                return infoBonos;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Returns all columns of the rows with estado=1. Sold and redeemed bonos are included,
        /// because vendido and redimido are not filtered.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoBonos = new DataTable();
            try
            {
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"select *
                                                             from Bonos where estado=1"));
                return infoBonos;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion.Dispose();
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Returns the rows whose codigo equals Codigo; an empty table means there is no match.
        /// Unlike SeleccionarBono, a null Codigo is passed to the query unchanged.
        /// </summary>
        public static DataTable Seleccionar(String Codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoBonos = new DataTable();
            try
            {
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"select *
                                                            from Bonos
                                                            where codigo=@codigo"),
                            new SqlParameter("codigo", Codigo));

                return infoBonos;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Ordered by codigo, so the row with the lowest code is returned.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoBonos = new DataTable();
            try
            {
                // When Bonos has no rows the result is an empty table, so callers must check
                // Rows.Count before reading Rows[0]; the same holds for the other navigation
                // methods.
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"SELECT TOP 1 * from Bonos order by codigo asc"));

                return infoBonos;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Mirrors SeleccionarPrimerRegistro: descending codigo order makes TOP 1 return the
        /// highest code.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoBonos = new DataTable();
            try
            {
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"SELECT TOP 1  * from Bonos order by codigo desc"));

                return infoBonos;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Ordered by codigo, so the smallest greater code comes back.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(String Codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoBonos = new DataTable();
            try
            {
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"SELECT TOP 1 * from Bonos where codigo > @codigo order by codigo asc"),
                            new SqlParameter("codigo", Codigo));

                return infoBonos;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Counterpart of SeleccionarSiguienteRegistro: a strict &lt; with descending order returns
        /// the greatest code below Codigo. For example, with codes 100, 200 and 300, Codigo 300
        /// gives 200 and Codigo 100 gives an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(String Codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            DataTable infoBonos = new DataTable();
            try
            {
                infoBonos = ObjetoConexion.EjecutarQry(string.Format(@"SELECT TOP 1 * from Bonos where codigo < @codigo order by codigo desc"),
                            new SqlParameter("codigo", Codigo));

                return infoBonos;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoBonos.Dispose();
            }
        }

        /// <summary>
        /// Inserts or updates one bono in a single batch. If the code exists, only valor, estado
        /// and fechavencimiento change; pvendido, predimido, pvalorredimido and fechacreacion take
        /// effect only when the row is created. The method returns true or throws; it never returns
        /// false.
        /// </summary>
        public static Boolean Guardar(String pcodigo, Decimal pvalor, Boolean pestado,
                                      decimal pvalorredimido,
                                      Boolean pvendido,
                                      Boolean predimido,
                                      DateTime pfechavencimiento   
            )
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            try
            {
                // A null or empty code is replaced by a fresh random code from GenerarCodigo. The
                // generated code is not handed back to the caller.
                if (string.IsNullOrEmpty(pcodigo))
                {
                    pcodigo = GenerarCodigo().ToString();
                }


                string Qry = "";
                // The NOT EXISTS guard turns the INSERT into a no-op when the UPDATE has already
                // matched the code, so a single call never adds a second row for an existing
                // codigo.
                Qry = string.Format(@"  update Bonos
	                                            set valor=@valor,
                                                    estado=@estado, 
                                                    fechavencimiento=@fechavencimiento
	                                        where codigo=@codigo;
                                            
	                                        insert into Bonos(codigo, valor, estado, fechacreacion, fechavencimiento, vendido, redimido, valorredimido)
	                                            select @codigo, @valor, @estado, @fechacreacion, @fechavencimiento, @vendido, @redimido, @valorredimido
                                            where not exists (select codigo from Bonos where codigo=@codigo); ");

                ObjetoConexion.EjecutarQry(Qry,
                        new SqlParameter("codigo", pcodigo),
                        new SqlParameter("valor", pvalor),
                        new SqlParameter("estado", pestado),
                        new SqlParameter("fechacreacion", DateTime.Now),
                        new SqlParameter("fechavencimiento", pfechavencimiento),
                        new SqlParameter("vendido", pvendido),
                        new SqlParameter("redimido", predimido),
                        new SqlParameter("valorredimido", pvalorredimido)     
                    
                    );

                return true;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
            }
        }


        /// <summary>
        /// Writes responsable and fechaentrega, the current local time taken for each row, into
        /// every row of dtInfoReferencia; the table must have codigo and responsable columns. The
        /// method opens its own SqlConnection from the globalConexion connection string so that all
        /// the updates share one transaction: either every non-blank row is saved or, on any error,
        /// none is.
        /// </summary>
        public static Boolean ActualizarResponsable(DataTable dtInfoReferencia)
        {
            SqlConnection ObjetoConexion = new SqlConnection();
            SqlDataAdapter infoAdapter = new SqlDataAdapter();
            SqlTransaction Transaccion = null;

            try
            {
                ObjetoConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                ObjetoConexion.Open();
                Transaccion = ObjetoConexion.BeginTransaction();


                // One command object is reused for every row. It is bound to the transaction,
                // which SqlClient requires for commands on a connection that has an open local
                // transaction.
                infoAdapter.SelectCommand = new SqlCommand("", ObjetoConexion, Transaccion);


                string Qry = "";

                for (int i = 0; i < dtInfoReferencia.Rows.Count; i++)
                {
                    // Rows with an empty or whitespace responsable are skipped and keep their
                    // stored values. A DBNull responsable also counts as empty, because its
                    // ToString() is an empty string.
                    if (string.IsNullOrEmpty(dtInfoReferencia.Rows[i]["responsable"].ToString().Trim()))
                        continue;

                    Qry = string.Format(@"update Bonos
	                                                set responsable=@responsable,
                                                            fechaentrega=@fechaentrega  

	                                                where codigo=@codigo ;");

                    infoAdapter.SelectCommand.CommandText = Qry;
                    infoAdapter.SelectCommand.Parameters.AddWithValue("responsable", dtInfoReferencia.Rows[i]["responsable"].ToString());
                    infoAdapter.SelectCommand.Parameters.AddWithValue("codigo", dtInfoReferencia.Rows[i]["codigo"]);
                    infoAdapter.SelectCommand.Parameters.AddWithValue("fechaentrega", DateTime.Now);

                    infoAdapter.SelectCommand.ExecuteNonQuery();
                    // The parameters must be cleared after each row. Otherwise the next row's
                    // AddWithValue calls would add duplicate parameter names and the command would
                    // fail.
                    infoAdapter.SelectCommand.Parameters.Clear();
                    
                }

                Transaccion.Commit();
                return true;

            }
            catch (Exception err)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                if (ObjetoConexion.State == ConnectionState.Open)
                    ObjetoConexion.Close();

                ObjetoConexion.Dispose();
                infoAdapter.Dispose();
                // The caller's DataTable is disposed here on both success and failure, so the
                // caller must not rely on it after this call.
                dtInfoReferencia.Dispose();
            }
        }

        /// <summary>
        /// Marks the bono as sold and stamps fechavendido with the local time. It returns "OK" even
        /// when no row has that codigo, because the affected row count is not checked; failures
        /// come back as exceptions.
        /// </summary>
        public static string VenderBono(String codigo)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            try
            {
                string Qry = string.Format(@"update Bonos
                                                    set vendido=@vendido, fechavendido=@fechavendido
                                                    where codigo=@codigo  ");

                ObjetoConexion.EjecutarQry(Qry,
                   new SqlParameter("codigo", codigo),
                   new SqlParameter("vendido", true),
                   new SqlParameter("fechavendido", DateTime.Now)
                  
                );

                return "OK";
            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion.Dispose();
            }



        }

        /// <summary>
        /// Records a redemption: it sets redimido, the current time, the redeemed amount and the
        /// sale point. The row is updated whatever its vendido or redimido values are, so a
        /// repeated call overwrites the earlier redemption data. Like VenderBono, it returns "OK"
        /// whether or not a row matched.
        /// </summary>
        public static string RedimirBono(String codigo, decimal valorredimido, string puntoventaredimido)
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            try
            {
                string Qry = string.Format(@"update Bonos
                                                    set redimido=@redimido, 
                                                        fecharedimido=@fecharedimido, 
                                                        valorredimido=@valorredimido,
                                                        puntoventaredimido=@puntoventaredimido

                                                    where codigo=@codigo  ");

                ObjetoConexion.EjecutarQry(Qry,
                   new SqlParameter("codigo", codigo),
                   new SqlParameter("redimido", true),
                   new SqlParameter("fecharedimido", DateTime.Now),
                   new SqlParameter("valorredimido", valorredimido),
                   new SqlParameter("puntoventaredimido", puntoventaredimido)
                );

                return "OK";
            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion.Dispose();
            }



        }

        /// <summary>
        /// Draws 4 bytes from the cryptographic RNG, reads them as an unsigned 32-bit value and
        /// maps that value into 1..999999998. The remainder of division by 999999998 lies in
        /// 0..999999997, and adding 1 shifts it up. For example, a raw value of 999999998 gives
        /// remainder 0 and code 1. The result always fits in an int. The method recurses, with one
        /// database query per attempt, until Existe reports that the code is unused.
        /// </summary>
        static int GenerarCodigo()
        {
            int randomNumber;
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                random.GetBytes(bytes);
                randomNumber = (int)(BitConverter.ToUInt32(bytes, 0) % 999999998) + 1;
            }
            if (Existe(randomNumber.ToString())) return GenerarCodigo();

            return randomNumber;
        }

    }
}
