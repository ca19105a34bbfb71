/*
 * Reads and writes stock receipt entries, with a header row in Entradas1 and line rows in
 * Entradas2, and keeps warehouse balances in SaldosBodega and item costs in Referencias in step
 * with them. Plain lookups each create their own clsAccesoDatos. The overloads that take a
 * SqlDataAdapter reuse its SelectCommand, so they run on whatever connection and transaction the
 * caller attached to it. Guardar numbers a new entry through clsConsecutivos, or on edit first
 * reverses the stock the old lines added. It then upserts the header, replaces every line, adds
 * stock and recalculates costs. Each step on the shared command sets its text and parameters,
 * runs, then clears the parameters.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods and no fields, so no state survives between calls. The database
    /// and the caller's adapter carry everything that links one step to the next.
    /// </summary>
    class clsEntradas
    {
        /// <summary>
        /// Operacion starts at 0 for a new entry and takes this value when Guardar receives a
        /// non-blank Numero. Code only compares against it to choose between the create and edit
        /// paths, so the number matters only in that it differs from 0.
        /// </summary>
        private const int OperacionEditar = 2;

        /// <summary>
        /// Seleccionar las entradas
        /// </summary>
        public static DataTable Seleccionar()
        {
            // Returns every row and column of Entradas1 with no filter and no order, so the row
            // order is whatever the server gives.
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            // The catch below rethrows a new Exception that carries only the message and the
            // original's InnerException. The original exception type and stack trace are dropped.
            // Every method in this class follows the same pattern, so callers can only catch the
            // base Exception.
            try
            {
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"select * 
                                                             from Entradas1  "));
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                // The finally block runs on both success and failure, so the clsAccesoDatos
                // instance is released whichever way the method leaves.
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }
        /// <summary>
        /// Seleccionar una entrada por su número
        /// </summary>
        /// <param name="Numero"></param>
        /// <returns></returns>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                // A null Numero is sent as an empty string, so the query looks for rows whose
                // numero is empty instead of sending a null parameter. An unknown number gives an
                // empty table, not an exception.
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"select * 
                                                             from Entradas1 
                                                             where  numero=@numero"), new SqlParameter("numero", Numero ?? ""));
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        /// <summary>
        /// Runs the same lookup on the caller's adapter, so it joins that adapter's connection and
        /// transaction and sees rows written earlier in it. The adapter's SelectCommand must
        /// already exist and have a connection.
        /// </summary>
        public static DataTable Seleccionar(string Numero, SqlDataAdapter sqlAdapt)
        {
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                String sSQL = String.Format(@"select * from Entradas1 where numero=@numero");
                // CommandText is replaced and stays set to this query afterwards, so any text the
                // caller left on the shared command is lost.
                sqlAdapt.SelectCommand.CommandText = sSQL;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero ?? "");
                sqlAdapt.Fill(dtReglasNegocio);
                // Clearing stops @numero from being carried into the next command run on the same
                // adapter. The clear is skipped when Fill throws, so a failed call leaves the
                // parameter attached.
                sqlAdapt.SelectCommand.Parameters.Clear();

                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                dtReglasNegocio.Dispose();
            }
        }
        /// <summary>
        /// Seleccionar el detalle de la base de datos
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                // The column list is explicit, and ISNULL turns missing tax values into 0. A
                // caller reading impoconsumo, ipc, imp_ibua or imp_icui therefore always gets a
                // number. IVA and Descuento come back as stored, so they may be null.
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"select ID, Numero, IdReferencia, Descripcion,  lote, idunidad, Cantidad, Valor,  Descuento, IVA, ISNULL(impoconsumo,0) as impoconsumo, ISNULL(ipc,0) as ipc, ISNULL(imp_ibua,0) as imp_ibua, ISNULL(imp_icui,0) as imp_icui, remision, idfuente
                                                                 from Entradas2 where numero=@numero"), new SqlParameter("numero", Numero ?? ""));
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        public static DataTable SeleccionarDetalle(string Numero, string ID)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                // Parameters are matched by name, so passing id before numero does not matter.
                // Unlike the other lookups, this one does not replace null arguments with an empty
                // string.
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"select * from Entradas2 where numero=@numero and id=@id"), new SqlParameter("id", ID), new SqlParameter("numero", Numero));
                
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        /// <summary>
        /// Guardar and Anular call this before they change Entradas2, so the lines it returns are
        /// the ones currently stored. Those are the quantities then subtracted from SaldosBodega.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero, SqlDataAdapter sqlAdapt)
        {
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                String sSQL = String.Format(@"select * from Entradas2 where numero=@numero");
                sqlAdapt.SelectCommand.CommandText = sSQL;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero ?? "");
                sqlAdapt.Fill(dtReglasNegocio);
                sqlAdapt.SelectCommand.Parameters.Clear();
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                dtReglasNegocio.Dispose();
            }
        }

        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                // IdConsecutivo is an int, so formatting it into the text can only produce digits.
                // TOP 1 with ascending fechacreacion gives the earliest entry of that consecutive,
                // and a consecutive with no entries gives an empty table.
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Entradas1 
                                                             where   IdConsecutivo={0}
                                                             order by fechacreacion", IdConsecutivo));
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                // Same query ordered descending, so it gives the newest entry of the consecutive.
                // When two entries share the same fechacreacion, the query does not fix which one
                // comes back.
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Entradas1 
                                                             where  IdConsecutivo={0}
                                                             order by fechacreacion desc", IdConsecutivo));
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                // The subquery reads the creation time of Numero from any consecutive, and the
                // outer query takes the next later entry within IdConsecutivo. Example: entries
                // created at times 1, 2 and 3 with Numero at 2 return the one at 3. At the last
                // entry, or for an unknown Numero, the subquery result is null or nothing matches,
                // so the table is empty.
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Entradas1 
                                                             where fechacreacion > (select fechacreacion from Entradas1 where numero=@numero)
                                                            and IdConsecutivo={0}
                                                             order by fechacreacion", IdConsecutivo), new SqlParameter("numero", Numero ?? ""));
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // Mirror of the next-record query: strictly earlier fechacreacion, sorted
                // descending, so the nearest previous entry comes first. At the first entry of the
                // consecutive, or for an unknown Numero, the table is empty.
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Entradas1 
                                                             where fechacreacion < (select fechacreacion from Entradas1 where numero=@numero) and IdConsecutivo={0}
                                                             order by fechacreacion desc", IdConsecutivo), new SqlParameter("numero", Numero ?? ""));
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        public static string UltimoRegistro()
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                // The query looks across all consecutives, so the result is the Numero of the most
                // recently created entry of any kind.
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 Numero 
                                                             from Entradas1  
                                                             order by fechacreacion desc"));
                // An empty Entradas1 gives an empty string instead of an exception, so callers
                // test for "" rather than null.
                if (dtReglasNegocio.Rows.Count > 0)
                    return dtReglasNegocio.Rows[0]["Numero"].ToString();
                else return "";
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }
        public static DataTable SeleccionarFiltrado(string Filtro)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                // Filtro is a finished SQL condition that is placed verbatim after where, so it
                // must be valid T-SQL over Entradas1 columns. A blank filter returns null rather
                // than an empty table, and a null filter throws at Trim.
                if (Filtro.Trim() == "") return null;

                // The select below returns IdProyecto under the alias Proyecto, so a filter
                // written against the alias is rewritten to the stored column and its brackets are
                // stripped. Example: "[Proyecto] = '7'" has Proyecto at index 1 and becomes
                // "IdProyecto = '7'". Because the test is > 0, a filter that begins with Proyecto
                // at index 0 is left unchanged. The brackets are removed from the whole filter,
                // not only around that name.
                if (Filtro.IndexOf("Proyecto") > 0)
                    Filtro = Filtro.Replace("Proyecto", "IdProyecto").Replace("[", "").Replace("]", "");

                // Only these seven columns come back, and IdProyecto appears as Proyecto. The same
                // alias is what the rewrite above maps back from.
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"select   Numero, Anulado, IdBodega, Observaciones, FechaCreacion, Recibe, IdProyecto AS Proyecto
                                                             from Entradas1
                                                             where {0}", Filtro));
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        public static DataTable SeleccionarFiltradoConsecutivo(string Filtro, int IdConsecutivo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                // Uses the same blank, null and Proyecto handling as SeleccionarFiltrado. The
                // result is also limited to one consecutive by appending an and condition after
                // the caller's filter.
                if (Filtro.Trim() == "") return null;

                if (Filtro.IndexOf("Proyecto") > 0)
                    Filtro = Filtro.Replace("Proyecto", "IdProyecto").Replace("[", "").Replace("]", "");

                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"select   Numero, Anulado, IdBodega, Observaciones, FechaCreacion, Recibe, IdProyecto AS Proyecto
                                                             from Entradas1
                                                             where {0} and IdConsecutivo={1}", Filtro, IdConsecutivo));
                return dtReglasNegocio;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        public static int SeleccionarConsecutivo(string Numero)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtReglasNegocio = new DataTable();
            try
            {
                dtReglasNegocio = AccesoDatos.EjecutarQry(string.Format(@"select IdConsecutivo 
                                                             from Entradas1 
                                                             where Numero=@numero"), new SqlParameter("numero", Numero ?? ""));
                // Returns the IdConsecutivo of the entry, or -1 when no entry has that number. A
                // null IdConsecutivo in the row becomes an empty string, so int.Parse throws and
                // the catch rethrows it.
                if (dtReglasNegocio.Rows.Count > 0)
                    return int.Parse(dtReglasNegocio.Rows[0]["IdConsecutivo"].ToString());
                else return -1;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                AccesoDatos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        /// <summary>
        /// Guardar la entrada
        /// </summary>
        /// <param name="Numero"></param>
        /// <param name="Observaciones"></param>
        /// <param name="IdConsecutivo"></param>
        /// <param name="IdProyecto"></param>
        /// <returns></returns>
        public static string Guardar(string bd_Admin, string IdConsecutivo, string Numero, bool Anulado, string IdBodega,
            string CuentaDebito, string CuentaCredito, string Observaciones, DataTable dtDetalleEntrada, 
            string IdProyecto, DataTable dtSeriales, DateTime parafecha, string paraidcliente, Decimal parasubtotal, 
            Decimal paratotal_iva, Decimal paratotal_impoconsumo, Decimal paratotal_ipc, Decimal paratotal_ibua, 
            Decimal paratotal_icui, Decimal paratotal)
        {
            // Saves a whole entry inside one transaction, on a connection this method opens
            // itself. A blank Numero creates a new entry, and a non-blank one edits the entry with
            // that number. All statements share AccesoDatos.SelectCommand, which is why parameters
            // are cleared after every step. The return value is the final Numero, with the prefix
            // included when a number was generated.
            int Operacion = 0;
            SqlConnection Conexion = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter AccesoDatos = new SqlDataAdapter();
            DataTable dtReglasNegocio = new DataTable();
            DataTable dtReferencia = new DataTable();
            DataTable dtDetalleReferenciasCompuestos = new DataTable();
            DataTable dtEntradaTemporal = new DataTable();
            DataTable dtReferenciasCompuestos = new DataTable();

            try
            {
                string sSQL; string Prefijo; string ID; string IDTmp;
                // When bd_Admin is given, it is treated as the path of a .config file, and
                // globalConexion is read from that file instead of from the application's own
                // configuration. If globalConexion is missing from either source, the
                // ConnectionString access throws before the connection opens. transaccion is then
                // still null, so the catch attempts no rollback.
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = bd_Admin;
                    System.Configuration.Configuration config =
                    ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    string bd = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    Conexion.ConnectionString = bd;
                }
                else
                {
                    Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }

                Conexion.Open();
                transaccion = Conexion.BeginTransaction();

                // Once a connection has a pending local transaction, SqlClient refuses to run any
                // command on it that does not carry that transaction. The transaction is therefore
                // attached to the one shared command here, and every later statement reuses that
                // command.
                AccesoDatos.SelectCommand = new SqlCommand();
                AccesoDatos.SelectCommand.Connection = Conexion;
                AccesoDatos.SelectCommand.Transaction = transaccion;

                Prefijo = "";
                // Number allocation runs on the transactional adapter, so a later failure and
                // rollback also undo whatever AumentarConsecutivo executed through it. The prefix
                // is added after the counter call. Example: prefix EN and number 105 give EN105,
                // and that full value is what is stored and returned.
                if (Numero.Trim() == "")
                {
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, AccesoDatos);
                    Prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, AccesoDatos);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, Prefijo, AccesoDatos);
                    Numero = Prefijo + Numero;
                }
                else Operacion = OperacionEditar;
                

                // Verificar si existe el numero
                if (Operacion != OperacionEditar)
                {
                    // Guards against a generated number that already belongs to an entry. The
                    // lookup runs inside the same transaction, and a hit throws, which rolls back
                    // the counter advance together with everything else.
                    dtReglasNegocio = Seleccionar(Numero,AccesoDatos);
                    if (dtReglasNegocio.Rows.Count > 0)
                    {
                        throw new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }

                sSQL = "";
                if (Operacion == OperacionEditar)
                {
                    // Edit path: the stored IdBodega is read before the header is overwritten,
                    // because the old quantities must come out of the warehouse they were added
                    // to. An unknown Numero throws here, since Rows[0] is read without checking
                    // the row count.
                    dtReglasNegocio = Seleccionar(Numero,AccesoDatos);
                    string IdBodegaAnterior = dtReglasNegocio.Rows[0]["IdBodega"].ToString();

                    // These are the lines as currently stored. They are read before the delete
                    // further down removes them, so the reversal uses the quantities that were
                    // actually applied.
                    dtDetalleReferenciasCompuestos = SeleccionarDetalle(Numero, AccesoDatos);
                    for (int fila = 0; fila < dtDetalleReferenciasCompuestos.Rows.Count; fila++)
                    {
                        // Subtracts each stored line from SaldosBodega for the month, the old
                        // warehouse, the reference and the lot. When no balance row exists, the
                        // update touches nothing and the insert creates one with entradas set to
                        // the negative quantity, so the reversal is never lost. Example: a 10-unit
                        // line in warehouse A with no balance row leaves A at entradas -10. ISNULL
                        // lets a null lot match an empty lot string.
                        sSQL = string.Format(@"update SaldosBodega
                                                 set entradas=entradas-@cantidad
                                                 where Mes=@mes AND IdBodega=@idbodega
                                                  AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;
                                                
                                                 insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)
                                                 select @idbodega, @mes, @idreferencia, 0, 0, 0, -@cantidad, 0, 0, @lote
                                                 where NOT EXISTS(select idbodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );");
                        AccesoDatos.SelectCommand.CommandText = sSQL;
                        // The month key is the first six characters of drarolorLogin.Mes, and a
                        // shorter value throws at Substring. The reversal uses this session month,
                        // not the Mes stored on the entry.
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0,6));
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleReferenciasCompuestos.Rows[fila]["IdReferencia"].ToString());
                        // NumberStyles.Float accepts sign, decimal point and exponent but no
                        // thousands separator, under the current culture. With a dot as decimal
                        // separator, 1.5E2 parses as 150 and 1,500 throws. The line insert below
                        // parses Cantidad with the default style, which accepts thousands
                        // separators but no exponent.
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("cantidad", Decimal.Parse(dtDetalleReferenciasCompuestos.Rows[fila]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("idbodega", IdBodegaAnterior);
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("lote", dtDetalleReferenciasCompuestos.Rows[fila]["lote"].ToString());
                        AccesoDatos.SelectCommand.ExecuteNonQuery();
                        AccesoDatos.SelectCommand.Parameters.Clear();
                    }
                }

                // One batch both updates and inserts. On an edit the update hits the row and the
                // insert's NOT EXISTS is false. For a new number the update touches nothing and
                // the insert creates the row. Mes and FechaCreacion are written only by the
                // insert, so an edit keeps the original month and creation time and refreshes only
                // fechamodificacion.
                sSQL = string.Format(@"update Entradas1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    CuentaDebito=@cuentadebito,
                                                    CuentaCredito=@cuentacredito,
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,
                                                    IdProyecto=@idproyecto,
                                                    fechamodificacion=@fechamodificacion,
                                                    IdConsecutivo=@idconsecutivo,
                                                    fecha=@fecha,
                                                    idcliente=@idcliente,
                                                    subtotal=@subtotal,
                                                    total_iva=@total_iva,
                                                    total_impoconsumo=@total_impoconsumo,
                                                    total_ipc=@total_ipc,
                                                    total_ibua=@total_ibua,
                                                    total_icui=@total_icui,   
                                                    total=@total
 
	                                            where numero=@numero;
                                          
	                                            insert into Entradas1(Numero, Mes, Anulado, IdBodega, CuentaDebito, CuentaCredito, Observaciones, FechaCreacion, IdUsuario, IdProyecto, fechamodificacion, IdConsecutivo, fecha, idcliente,
                                                                     subtotal, total_iva, total_impoconsumo, total_ipc, total_ibua, total_icui, total)
	                                            select @numero, @mes, @anulado, @idbodega, @cuentadebito, @cuentacredito, @observaciones, @fechacreacion, @idusuario, @idproyecto, @fechacreacion, @idconsecutivo, @fecha, @idcliente,
                                                                      @subtotal, @total_iva, @total_impoconsumo, @total_ipc, @total_ibua, @total_icui, @total
                                                where NOT EXISTS(select Numero from Entradas1 where numero=@numero);");
                AccesoDatos.SelectCommand.CommandText = sSQL;
                AccesoDatos.SelectCommand.Parameters.AddWithValue("numero", Numero);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0,6));
                // Anulado is sent as 0 or 1 through Convert.ToInt16.
                AccesoDatos.SelectCommand.Parameters.AddWithValue("anulado", Convert.ToInt16(Anulado));
                AccesoDatos.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                // On insert, @fechacreacion fills both FechaCreacion and fechamodificacion. On
                // edit, only @fechamodificacion is used, through the update.
                AccesoDatos.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("cuentadebito", CuentaDebito);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("cuentacredito", CuentaCredito);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("idproyecto", IdProyecto);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("fecha", parafecha);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("idcliente", paraidcliente);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("total_iva", paratotal_iva);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("total_impoconsumo", paratotal_impoconsumo);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("total_ipc", paratotal_ipc);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("total_ibua", paratotal_ibua);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("total_icui", paratotal_icui);
                AccesoDatos.SelectCommand.Parameters.AddWithValue("total", paratotal);
                AccesoDatos.SelectCommand.ExecuteNonQuery();
                AccesoDatos.SelectCommand.Parameters.Clear();

                // Lines are replaced rather than merged. Every stored line of the entry is deleted
                // and the rows of dtDetalleEntrada are inserted again, so a line missing from the
                // table disappears from the entry. On edit, its stock effect was already reversed
                // above.
                sSQL = string.Format("delete from Entradas2 where numero=@numero");
                AccesoDatos.SelectCommand.CommandText = sSQL;
                AccesoDatos.SelectCommand.Parameters.AddWithValue("numero", Numero);
                AccesoDatos.SelectCommand.ExecuteNonQuery();
                AccesoDatos.SelectCommand.Parameters.Clear();

                ID = "";
                IDTmp = "";
                // A row keeps its ID unless the ID is blank or starts with an underscore. In those
                // cases GenerarID builds one from the number and the zero-based row index, and the
                // new ID is written back into dtDetalleEntrada. The caller's table therefore holds
                // the stored IDs afterwards.
                for (int fila = 0; fila < dtDetalleEntrada.Rows.Count; fila++)
                {
                    if (dtDetalleEntrada.Rows[fila]["ID"].ToString() == "")
                    {
                        ID = GenerarID(Numero, fila);
                        dtDetalleEntrada.Rows[fila]["ID"] = ID;
                    }
                    else
                    {
                        ID = dtDetalleEntrada.Rows[fila]["ID"].ToString();
                        IDTmp = dtDetalleEntrada.Rows[fila]["ID"].ToString();
                    }

                    // A leading underscore marks an ID that is replaced. Its old value goes to
                    // IDTmp before the generated ID overwrites the cell.
                    if (dtDetalleEntrada.Rows[fila]["ID"].ToString().Substring(0, 1) == "_")
                    {
                        IDTmp = dtDetalleEntrada.Rows[fila]["ID"].ToString();
                        ID = GenerarID(Numero, fila);
                        dtDetalleEntrada.Rows[fila]["ID"] = ID;
                    }

                    sSQL = string.Format(@"insert into Entradas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, remision, idfuente, lote, idunidad, impoconsumo, ipc, imp_ibua, imp_icui)
                                                values(@ID,@numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @remision, @idfuente, @lote, @idunidad, @impoconsumo, @ipc, @imp_ibua, @imp_icui)");

                    // Parameters are added before CommandText is set. The order does not matter,
                    // because both belong to the same SqlCommand and take effect only at
                    // ExecuteNonQuery.
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("ID", ID);
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEntrada.Rows[fila]["IdReferencia"].ToString());
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleEntrada.Rows[fila]["Descripcion"].ToString());
                    // Cantidad, Valor, IVA and Descuento must be non-empty numeric text. An empty
                    // cell throws FormatException and rolls back the whole save, including the
                    // number allocation.
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("cantidad", Decimal.Parse(dtDetalleEntrada.Rows[fila]["Cantidad"].ToString()));
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("valor", Decimal.Parse(dtDetalleEntrada.Rows[fila]["Valor"].ToString()));
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("iva", Decimal.Parse(dtDetalleEntrada.Rows[fila]["IVA"].ToString()));
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("descuento", Decimal.Parse(dtDetalleEntrada.Rows[fila]["Descuento"].ToString()));

                    // remision and idfuente are optional. A table without remision stores empty
                    // strings for both, and a table that has remision must also have idfuente or
                    // the cell lookup throws.
                    if (dtDetalleEntrada.Columns.Contains("remision"))
                    {
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("remision", dtDetalleEntrada.Rows[fila]["remision"].ToString());
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleEntrada.Rows[fila]["idfuente"].ToString());
                    }
                    else {
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("remision", "");
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("idfuente", "");
                    }

                    AccesoDatos.SelectCommand.Parameters.AddWithValue("lote", dtDetalleEntrada.Rows[fila]["lote"].ToString());
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("idunidad", dtDetalleEntrada.Rows[fila]["idunidad"].ToString());
                    // Empty tax cells, including DBNull turned into an empty string, are saved as
                    // 0 instead of failing the parse.
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("impoconsumo", Decimal.Parse(dtDetalleEntrada.Rows[fila]["impoconsumo"].ToString() == "" ? "0":dtDetalleEntrada.Rows[fila]["impoconsumo"].ToString()));
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("ipc", Decimal.Parse(dtDetalleEntrada.Rows[fila]["ipc"].ToString() == "" ? "0":dtDetalleEntrada.Rows[fila]["ipc"].ToString()));
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("imp_ibua", Decimal.Parse(dtDetalleEntrada.Rows[fila]["imp_ibua"].ToString() == "" ? "0" : dtDetalleEntrada.Rows[fila]["imp_ibua"].ToString()));
                    AccesoDatos.SelectCommand.Parameters.AddWithValue("imp_icui", Decimal.Parse(dtDetalleEntrada.Rows[fila]["imp_icui"].ToString() == "" ? "0" : dtDetalleEntrada.Rows[fila]["imp_icui"].ToString()));
                    AccesoDatos.SelectCommand.CommandText = sSQL;
                    AccesoDatos.SelectCommand.ExecuteNonQuery();
                    AccesoDatos.SelectCommand.Parameters.Clear();

                    // Stock and costs change only for entries that are not voided, but a voided
                    // entry still has its header and lines saved. When an entry is edited into a
                    // voided one, its old quantities were subtracted above and nothing is added
                    // back, so it ends with no stock effect.
                    if (!Anulado)
                    {
                        // Adds the line quantity to the balance of the new warehouse for the
                        // session month, creating the row when it is missing. Example: editing a
                        // 10-unit line in A into a 12-unit line in B gives A entradas -10 and B
                        // +12 in one transaction. Two lines with the same reference and lot add up
                        // in one row.
                        sSQL = string.Format(@"update SaldosBodega
                                                        set entradas=entradas+@cantidad
                                                        where Mes=@mes
                                                        AND IdBodega=@idbodega
                                                        AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;
                                                                        
                                                        insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)
                                                       select @idbodega, @mes, @idreferencia, 0, 0, 0, @cantidad, 0, 0, @lote
                                                       where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );");

                        AccesoDatos.SelectCommand.CommandText = sSQL;
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEntrada.Rows[fila]["IdReferencia"].ToString());
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("cantidad", Decimal.Parse(dtDetalleEntrada.Rows[fila]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("lote", dtDetalleEntrada.Rows[fila]["lote"].ToString());
                        AccesoDatos.SelectCommand.ExecuteNonQuery();
                        AccesoDatos.SelectCommand.Parameters.Clear();

                        // Each line sets both costoreal and costo of its reference to the line's
                        // valor. When several lines share a reference, the last one processed
                        // wins. Example: lines valued 100 then 120 leave costo at 120.
                        sSQL = string.Format(@"update Referencias
                                                            set costoreal=@costo, costo=@costo
                                                            where IdReferencia=@idreferencia; ");
                        AccesoDatos.SelectCommand.CommandText = sSQL;
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEntrada.Rows[fila]["IdReferencia"].ToString());
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("costo", Decimal.Parse(dtDetalleEntrada.Rows[fila]["valor"].ToString()));
                        AccesoDatos.SelectCommand.ExecuteNonQuery();
                        AccesoDatos.SelectCommand.Parameters.Clear();

                        // Fill appends rows, so the table is emptied first. It is then refilled
                        // with every ReferenciasCompuestos row whose IdReferencia is the reference
                        // just costed. The IdCompuesto of each row names a composite to
                        // recalculate.
                        dtReferenciasCompuestos.Rows.Clear();
                        sSQL = string.Format(@"select * from ReferenciasCompuestos 
                                                            where IdReferencia=@idreferencia; ");
                        AccesoDatos.SelectCommand.CommandText = sSQL;
                        AccesoDatos.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEntrada.Rows[fila]["IdReferencia"].ToString());
                        AccesoDatos.Fill(dtReferenciasCompuestos);
                        AccesoDatos.SelectCommand.Parameters.Clear();

                        Decimal CostoComponente;       
                        CostoComponente = 0;
                        for (int fila2 = 0; fila2 < dtReferenciasCompuestos.Rows.Count; fila2++)
                        {
                            // Reset drops rows and columns, so each Fill rebuilds the schema from
                            // this query. The adapter overload uses Rows.Clear, which keeps the
                            // columns.
                            dtEntradaTemporal.Reset();
                            // Recomputes a composite as the sum of costoreal times quantity over
                            // all of its components. It uses costs already updated earlier in this
                            // transaction, and a null costoreal counts as 0. Example: components
                            // costing 5 at quantity 2 and 3 at quantity 4 give 22.
                            sSQL = string.Format(@"select ISNULL(r.costoreal,0) as costoreal, rc.cantidad from ReferenciasCompuestos rc 
                                                                        inner join Referencias r on rc.IdReferencia=r.IdReferencia
                                                                         where rc.idcompuesto=@idreferencia");
                            AccesoDatos.SelectCommand.CommandText = sSQL;     
                            AccesoDatos.SelectCommand.Parameters.AddWithValue("idreferencia", dtReferenciasCompuestos.Rows[fila2]["IdCompuesto"].ToString());
                            AccesoDatos.Fill(dtEntradaTemporal);
                            AccesoDatos.SelectCommand.Parameters.Clear();

                            CostoComponente = 0;
                            for (int fila3 = 0; fila3 < dtEntradaTemporal.Rows.Count; fila3++)
                            {
                                CostoComponente += Decimal.Parse(dtEntradaTemporal.Rows[fila3]["costoreal"].ToString()) * Decimal.Parse(dtEntradaTemporal.Rows[fila3]["cantidad"].ToString());
                            }

                            // This overload writes only the composite's costoreal and leaves its
                            // costo as is, while the adapter overload sets both. Only composites
                            // that use the received reference directly are recalculated, one level
                            // up.
                            sSQL = string.Format(@"update Referencias
                                                            set costoreal=@costo 
                                                            where IdReferencia=@idreferencia; ");
                            AccesoDatos.SelectCommand.CommandText = sSQL;
                            AccesoDatos.SelectCommand.Parameters.AddWithValue("idreferencia", dtReferenciasCompuestos.Rows[fila2]["IdCompuesto"].ToString());
                            AccesoDatos.SelectCommand.Parameters.AddWithValue("costo", CostoComponente);
                            AccesoDatos.SelectCommand.ExecuteNonQuery();
                            AccesoDatos.SelectCommand.Parameters.Clear();
                        }
                    }
                }

                // Commit happens only after every line is processed. Any exception before it
                // reaches the catch, which rolls back numbering, header, lines, balances and costs
                // together.
                transaccion.Commit();
                return Numero;
            }
            catch (Exception ex) { if (transaccion != null) transaccion.Rollback(); throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                // Cleanup runs on every exit. The connection is closed only if it is open, so a
                // failure while reading the configuration still reaches Dispose without a second
                // error.
                if (Conexion.State == ConnectionState.Open) Conexion.Close();
                Conexion.Dispose();
                AccesoDatos.Dispose();
                if (transaccion != null) transaccion.Dispose();
                dtReglasNegocio.Dispose();
                dtDetalleReferenciasCompuestos.Dispose();
                dtEntradaTemporal.Dispose();
            }
        }

        public static string Guardar(string IdConsecutivoEntrada, string Numero, bool Anulado, string IdBodega,DateTime paraFecha,
            string CuentaDebito, string CuentaCredito, string Observaciones, DataTable dtDetalleEntrada, SqlDataAdapter sqlAdapt)
        {
            // Same save flow as the overload above, but on the caller's adapter. No transaction is
            // started, committed or rolled back here, so the caller owns the connection and the
            // outcome. This overload stores no client or totals and always an empty IdProyecto.
            int Operacion = 0;
            DataTable dtReglasNegocio = new DataTable();
            DataTable dtDetalleReferenciasCompuestos = new DataTable();
            DataTable dtEntradaTemporal = new DataTable();
            DataTable dtReferenciasCompuestos = new DataTable();

            try
            {
                
                string sSQL; string Prefijo; string ID; 
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                // An entry with no lines returns an empty string before any number is allocated or
                // anything is written.
                if (dtDetalleEntrada.Rows.Count == 0) return "";

                Prefijo = "";
                if (Numero.Trim() == "")
                {
                    // Numbering runs on sqlAdapt, so it shares whatever transaction the caller
                    // attached to that command. The prefix is prepended exactly as in the other
                    // overload.
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivoEntrada, sqlAdapt);
                    Prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivoEntrada, sqlAdapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivoEntrada, Numero, Prefijo, sqlAdapt);
                    Numero = Prefijo + Numero;
                }
                else Operacion = OperacionEditar;

                sSQL = "";
                // Verificar si existe el numero
                if (Operacion != OperacionEditar)
                {
                    // The existence check goes through Seleccionar(Numero), which uses a new
                    // clsAccesoDatos rather than sqlAdapt.
                    dtReglasNegocio = Seleccionar(Numero);
                    if (dtReglasNegocio.Rows.Count > 0)
                    {
                        throw new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    } 
                }

                if (Operacion == OperacionEditar)
                {
                    dtReglasNegocio = Seleccionar(Numero);
                    // The old warehouse is read before the header update. An unknown Numero throws
                    // at Rows[0].
                    string IdBodegaAnterior = dtReglasNegocio.Rows[0]["IdBodega"].ToString();

                    dtDetalleReferenciasCompuestos = SeleccionarDetalle(Numero, sqlAdapt);
                    for (int fila = 0; fila < dtDetalleReferenciasCompuestos.Rows.Count; fila++)
                    {
                        sSQL = string.Format(@"update SaldosBodega
	                                                set Entradas=Entradas-@cantidad
	                                                where Mes=@mes AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia 
                                                        AND ISNULL(lote,'')=@lote ;
                                                
	                                                insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) 
                                                    select @idbodega, @mes, @idreferencia, 0, 0, 0, -@cantidad, 0, 0, @lote
                                                    where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );");
                        // Same reversal as in the other overload: the stored quantities are
                        // subtracted for the old warehouse, month and lot, and a negative row is
                        // created when none exists.
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodegaAnterior);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0,6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleReferenciasCompuestos.Rows[fila]["IdReferencia"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Decimal.Parse(dtDetalleReferenciasCompuestos.Rows[fila]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtDetalleReferenciasCompuestos.Rows[fila]["lote"].ToString());
                        sqlAdapt.SelectCommand.CommandText = sSQL;
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }

                // On insert, paraFecha fills FechaCreacion, fechamodificacion and fecha. An edit
                // writes fechamodificacion as the current time and never changes fecha or the
                // creation time.
                sSQL = string.Format(@"update Entradas1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    CuentaDebito=@cuentadebito,
                                                    CuentaCredito=@cuentacredito,
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,
                                                    IdProyecto=@idproyecto,
                                                    fechamodificacion=@fechamodificacion,
                                                    IdConsecutivo=@idconsecutivo
	                                        where numero=@numero;
                                            
	                                        insert into Entradas1(Numero, Mes, Anulado, IdBodega, CuentaDebito, CuentaCredito, Observaciones, FechaCreacion, IdUsuario, IdProyecto, fechamodificacion, IdConsecutivo, fecha)
	                                        select @numero, @mes, @anulado, @idbodega, @cuentadebito, @cuentacredito, @observaciones, @fecha, @idusuario, @idproyecto, @fecha, @idconsecutivo, @fecha
                                            where NOT EXISTS(select Numero from Entradas1 where numero=@numero);",bdAdmitivo);
                sqlAdapt.SelectCommand.CommandText = sSQL;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0,6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Convert.ToInt16(Anulado));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuentadebito", CuentaDebito);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", paraFecha);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuentacredito", CuentaCredito);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                // IdProyecto is always stored as an empty string by this overload.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idproyecto", "");
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivoEntrada);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                sSQL = string.Format("delete from Entradas2 where numero=@numero");
                sqlAdapt.SelectCommand.CommandText = sSQL;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                
                ID = "";
                for (int fila = 0; fila < dtDetalleEntrada.Rows.Count; fila++)
                {
                    // Unlike the other overload, every line gets a fresh ID from GenerarID,
                    // whatever its ID column holds. The ID is not written back to
                    // dtDetalleEntrada.
                    ID = GenerarID(Numero, fila);
                    sSQL = string.Format(@"insert into Entradas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, lote, idunidad)
                                                values(@ID,@numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @lote, @idunidad)", bdAdmitivo);
                    
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ID", ID);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEntrada.Rows[fila]["IdReferencia"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleEntrada.Rows[fila]["Descripcion"].ToString());
                    // All numeric line fields here use NumberStyles.Float, so exponent notation is
                    // accepted and thousands separators are not.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Decimal.Parse(dtDetalleEntrada.Rows[fila]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", Decimal.Parse(dtDetalleEntrada.Rows[fila]["Valor"].ToString(), System.Globalization.NumberStyles.Float));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", Decimal.Parse(dtDetalleEntrada.Rows[fila]["IVA"].ToString(), System.Globalization.NumberStyles.Float));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", Decimal.Parse(dtDetalleEntrada.Rows[fila]["Descuento"].ToString(), System.Globalization.NumberStyles.Float));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtDetalleEntrada.Rows[fila]["lote"].ToString());

                    // idunidad is optional. The raw cell object is passed, so DBNull reaches SQL
                    // as NULL, while a table without the column stores an empty string.
                    if (dtDetalleEntrada.Columns.Contains("idunidad"))
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idunidad", dtDetalleEntrada.Rows[fila]["idunidad"]);
                    else sqlAdapt.SelectCommand.Parameters.AddWithValue("idunidad", "");

                    sqlAdapt.SelectCommand.CommandText = sSQL;
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    // Stock and cost updates follow the same rules as in the other overload and
                    // are skipped for a voided entry.
                    if (!Anulado)
                    {
                        sSQL = string.Format(@"update SaldosBodega
	                                                set Entradas=Entradas+@cantidad
	                                                where  Mes=@mes AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia 
                                                        AND ISNULL(lote,'')=@lote ;
                                                
	                                                insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) 
                                                    select @idbodega, @mes, @idreferencia, 0, 0, 0, @cantidad, 0, 0, @lote
                                                    where NOT EXISTS(select IdBodega from SaldosBodega where  Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );", bdAdmitivo);
                        
                        sqlAdapt.SelectCommand.CommandText = sSQL;
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEntrada.Rows[fila]["IdReferencia"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Decimal.Parse(dtDetalleEntrada.Rows[fila]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtDetalleEntrada.Rows[fila]["lote"].ToString());
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();

                        sSQL = string.Format(@"update Referencias
                                                            set costoreal=@costo, costo=@costo
                                                            where IdReferencia=@idreferencia; ");
                        sqlAdapt.SelectCommand.CommandText = sSQL;
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEntrada.Rows[fila]["IdReferencia"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("costo", Decimal.Parse(dtDetalleEntrada.Rows[fila]["valor"].ToString(), System.Globalization.NumberStyles.Float));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();

                        dtReferenciasCompuestos.Rows.Clear();
                        sSQL = string.Format(@"select * from ReferenciasCompuestos 
                                                            where IdReferencia=@idreferencia; ");
                        sqlAdapt.SelectCommand.CommandText = sSQL;
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEntrada.Rows[fila]["IdReferencia"].ToString());
                        sqlAdapt.Fill(dtReferenciasCompuestos);
                        sqlAdapt.SelectCommand.Parameters.Clear();

                        Decimal CostoComponente;
                        CostoComponente = 0;
                        for (int fila2 = 0; fila2 < dtReferenciasCompuestos.Rows.Count; fila2++)
                        {
                            // Rows.Clear keeps the columns created by the first Fill, and later
                            // fills of the same query reuse them.
                            dtEntradaTemporal.Rows.Clear();
                            sSQL = string.Format(@"select ISNULL(r.costoreal,0) as costoreal, rc.cantidad from ReferenciasCompuestos rc 
                                                                        inner join Referencias r on rc.IdReferencia=r.IdReferencia
                                                                         where rc.idcompuesto=@idreferencia");
                            sqlAdapt.SelectCommand.CommandText = sSQL;
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtReferenciasCompuestos.Rows[fila2]["IdCompuesto"].ToString());
                            sqlAdapt.Fill(dtEntradaTemporal);
                            sqlAdapt.SelectCommand.Parameters.Clear();

                            CostoComponente = 0;
                            for (int fila3 = 0; fila3 < dtEntradaTemporal.Rows.Count; fila3++)
                            {
                                CostoComponente += Decimal.Parse(dtEntradaTemporal.Rows[fila3]["costoreal"].ToString()) * Decimal.Parse(dtEntradaTemporal.Rows[fila3]["cantidad"].ToString());
                            }

                            // Here both costoreal and costo of each affected composite are set to
                            // the summed component cost.
                            sSQL = string.Format(@"update Referencias
                                                            set costoreal=@costo, costo=@costo
                                                            where IdReferencia=@idreferencia; ");
                            sqlAdapt.SelectCommand.CommandText = sSQL;
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtReferenciasCompuestos.Rows[fila2]["IdCompuesto"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("costo", CostoComponente);
                            sqlAdapt.SelectCommand.ExecuteNonQuery();
                            sqlAdapt.SelectCommand.Parameters.Clear();
                        }
                    } 
                }
                // Returns the full number. Nothing here commits, so whether the writes last
                // depends on what the caller does with sqlAdapt's connection.
                return Numero;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                dtDetalleReferenciasCompuestos.Dispose();
                dtDetalleEntrada.Dispose();
                dtReglasNegocio.Dispose();
                dtEntradaTemporal.Dispose();
                dtReferenciasCompuestos.Dispose();
            }
        }

        /// <summary>
        /// Actualiza el campo anulado de la entrada
        /// </summary>
        /// <param name="Numero">Numero de la entrada que se anula</param>
        /// <param name="IdConsecutivo"></param>
        /// <param name="Anulado"></param>
        /// <param name="sqlAdapt"></param>
        public static string Anular(string Numero, string IdConsecutivo, bool Anulado, SqlDataAdapter sqlAdapt)
        {
            // Voids or unvoids an entry on the caller's adapter. It subtracts every stored line
            // from the warehouse recorded on the entry, for the session month, whatever value
            // Anulado has. It then writes the flag and an audit record, and nothing here adds
            // stock back.
            DataTable dtReglasNegocio = new DataTable();
            DataTable dtDetalleReferenciasCompuestos = new DataTable();
            string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

            try
            {
                string sSQL = "";

                dtReglasNegocio = Seleccionar(Numero,sqlAdapt);
                // An unknown Numero throws here, since Rows[0] is read without checking the row
                // count.
                string IdBodegaAnterior = dtReglasNegocio.Rows[0]["IdBodega"].ToString();

                dtDetalleReferenciasCompuestos = SeleccionarDetalle(Numero, sqlAdapt);
                for (int fila = 0; fila < dtDetalleReferenciasCompuestos.Rows.Count; fila++)
                {
                    // The same subtract-or-insert-negative pattern as in Guardar. The conditions
                    // are listed in a different order but match on the same four keys.
                    sSQL = string.Format(@"update SaldosBodega
	                                                set Entradas=Entradas-@cantidad
	                                               where IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia
                                                        AND ISNULL(lote,'')=@lote AND Mes=@mes;

	                                                insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) 
                                                    select @idbodega, @mes, @idreferencia, 0, 0, 0, -@cantidad, 0, 0, @lote
                                                    where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );",bdAdmitivo);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodegaAnterior);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleReferenciasCompuestos.Rows[fila]["IdReferencia"].ToString());
                    // Cantidad is parsed with the default number style, so thousands separators
                    // are accepted and exponent notation is not.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Decimal.Parse(dtDetalleReferenciasCompuestos.Rows[fila]["Cantidad"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtDetalleReferenciasCompuestos.Rows[fila]["lote"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    sqlAdapt.SelectCommand.CommandText = sSQL;
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                sSQL = string.Format(@"update Entradas1
	                                            set Anulado=@anulado
                                                where numero=@numero",bdAdmitivo);
                sqlAdapt.SelectCommand.CommandText = sSQL;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Anulado is passed as a bool, which SqlClient sends as a bit, while Guardar sends
                // it as an Int16 0 or 1.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                string Operacion;
                Operacion = "ANULAR";
                // The audit record is written through the same adapter, with the module name
                // ENTRADAS ESPECIALES, operation ANULAR, the current time and the session user. It
                // therefore runs on the same command and whatever transaction the caller attached.
                clsAuditoria.GuardarAuditoria("ENTRADAS ESPECIALES", IdConsecutivo, Numero, DateTime.Now, Operacion, drarolorLogin.IdUsuario,sqlAdapt);
                return Numero;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                dtDetalleReferenciasCompuestos.Dispose();
                dtReglasNegocio.Dispose();
            }
        }

        #region FUNCIONES Y PROCEDIMIENTOS
        /// <summary>
        /// Both Guardar overloads build line IDs through this wrapper. It passes the entry number,
        /// a fixed 6 and the zero-based row index to General.GenerarID.
        /// </summary>
        private static string GenerarID(string Numero, int fila)
        {
            string ID;
            ID = General.GenerarID(Numero, 6, fila);
            return ID;
        }
        #endregion
    }
}
