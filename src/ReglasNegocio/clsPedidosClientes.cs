/*
 * Reads and saves customer orders: the header is in Pedidos1 and its lines are in Pedidos2. Each
 * line of a non-annulled order also has a row in saldosPedidos. Most readers run one parameterized
 * query on a fresh connection through EjecutarConsulta, while the filtered and first/last readers
 * build SQL text and hand it to clsAccesoDatos.EjecutarQry. Guardar does the whole save inside one
 * transaction on one connection: it obtains a number when none is given, upserts the header, then
 * deletes and rewrites every line and balance row for that number. The navigation readers page
 * through the orders of one consecutive series, ordered by numero.
 */
using System;
using SELRAZO.AccesoDatos;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Windows.Forms;
using SELRAZO.Formularios;



namespace SELRAZO.ReglasNegocio
{
    class clsPedidosClientes
    {
        /// <summary>
        /// Opens a new connection from the globalConexion connection string on every call. Fill
        /// opens and closes that connection itself, and the using blocks dispose the connection,
        /// command and adapter, so the returned table is detached from the database. A missing
        /// globalConexion entry makes the indexer return null, and the call then fails with
        /// NullReferenceException.
        /// </summary>
        private static DataTable EjecutarConsulta(string sql, params SqlParameter[] parametros)
        {
            using (SqlConnection conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
            using (SqlCommand comando = new SqlCommand(sql, conexion))
            using (SqlDataAdapter adaptador = new SqlDataAdapter(comando))
            {
                // A SqlParameter can belong to only one collection at a time, so each call must
                // pass newly created parameter objects, as every caller here does.
                comando.Parameters.AddRange(parametros);
                DataTable dtResultado = new DataTable();
                adaptador.Fill(dtResultado);
                return dtResultado;
            }
        }

        /// <summary>
        /// Returns the Pedidos1 rows whose numero equals Numero. An empty table means the number is
        /// unused, and Guardar relies on this to detect a clash with a newly generated number.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                dtTemporal = EjecutarConsulta(@"select * 
                                                             from Pedidos1 
                                                             where numero=@numero", new SqlParameter("@numero", Numero));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception that carries the original message and the
                // original's inner exception, so callers get the text but not the original
                // exception type. Every method in this class does the same.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Returns every line of order Numero from Pedidos2. Guardar reads these before an edit to
        /// reverse the old quantities in saldosPedidos.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                dtTemporal = EjecutarConsulta("select * from Pedidos2 where numero=@numero", new SqlParameter("@numero", Numero));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Narrows the detail lookup to one line, matched on both the order number and the line ID.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero, string ID)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                dtTemporal = EjecutarConsulta("select * from Pedidos2 where numero=@numero and ID=@id", new SqlParameter("@numero", Numero), new SqlParameter("@id", ID));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// filtro is inserted verbatim as the WHERE predicate, so callers must pass a complete SQL
        /// condition such as numero like 'PC%'. A null filtro throws before any query runs. Results
        /// are capped at 500 rows with no ORDER BY, so when more rows match, the server decides
        /// which 500 come back.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string filtro)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                // An empty or blank filter would leave a bare WHERE and cause a syntax error, so
                // it is replaced by an equality test on a literal number.
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";
                dtTemporal = datos.EjecutarQry(string.Format(@"SELECT TOP 500  Numero, IdBodega, Nit, FechaCreacion, Observaciones,  Anulado, IdCentroCosto
                                                             from Pedidos1 
                                                             where {0}", filtro));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Works like SeleccionarFiltrado but is restricted to one consecutive series. The filter
        /// is pasted before "and IdConsecutivo=n", so a filter containing OR must be parenthesized:
        /// under SQL precedence, a=1 or b=2 would act as a=1 or (b=2 and IdConsecutivo=n).
        /// </summary>
        public static DataTable SeleccionarFiltradoConsecutivo(string filtro, int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";
                dtTemporal = datos.EjecutarQry(string.Format(@"SELECT TOP 500  Numero, IdBodega, Nit, FechaCreacion, Observaciones,  Anulado, IdCentroCosto
                                                             from Pedidos1 
                                                             where {0} and IdConsecutivo={1}", filtro, IdConsecutivo));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Returns the order with the lowest numero in the series. An empty table means the series
        /// has no orders yet.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                dtTemporal = datos.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                             from Pedidos1 
                                                             where IdConsecutivo={0}
                                                             order by numero", IdConsecutivo));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Mirror of the first-record query: descending order, so this returns the highest numero
        /// in the series.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                dtTemporal = datos.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Pedidos1 
                                                             where IdConsecutivo={0}
                                                             order by numero desc", IdConsecutivo));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Returns the next order in the same series, which is the smallest numero strictly greater
        /// than Numero. At the end of the series the table is empty, and callers can use that to
        /// stop paging.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                dtTemporal = EjecutarConsulta(@"SELECT TOP 1 * 
                                                             from Pedidos1 
                                                             where numero>@numero and IdConsecutivo=@idconsecutivo
                                                             order by numero", new SqlParameter("@numero", Numero), new SqlParameter("@idconsecutivo", IdConsecutivo));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Returns the previous order, which is the largest numero strictly less than Numero in the
        /// same series. The table is empty at the start of the series.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                dtTemporal = EjecutarConsulta(@"SELECT TOP 1  * 
                                                             from Pedidos1 
                                                             where numero<@numero and IdConsecutivo=@idconsecutivo
                                                             order by numero desc", new SqlParameter("@numero", Numero), new SqlParameter("@idconsecutivo", IdConsecutivo));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Returns the Remisiones2 lines whose pedido column holds this order number. Any row means
        /// a remission refers to the order.
        /// </summary>
        public static DataTable PedidoEnRemision(string Numero)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                dtTemporal = EjecutarConsulta(@"select * 
                                                             from Remisiones2 
                                                             where pedido=@numero", new SqlParameter("@numero", Numero));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// The same check against facturas2: a non-empty result means at least one invoice line
        /// points at this order.
        /// </summary>
        public static DataTable PedidoEnFactura(string Numero)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();

            try
            {
                dtTemporal = EjecutarConsulta(@"select * 
                                                             from facturas2 
                                                             where pedido=@numero", new SqlParameter("@numero", Numero));
                return dtTemporal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                dtTemporal.Dispose();
            }
        }





        /// <summary>
        /// Returns the saved order number, which is generated when Numero is blank. It returns an
        /// empty string when the generated number already exists, and any failure rolls everything
        /// back and rethrows. Ownership of dtDetallePedido passes to this method, which disposes it
        /// on every path. Each row must carry IdReferencia, Descripcion, Cantidad, Valor, Descuento
        /// and IVA, and the numeric ones must parse as decimal in the current culture.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string Cliente, string Descuento, string Observaciones, string FechaCreacion, DataTable dtDetallePedido, string IdBodega, string CentroCosto, string Vendedor, bool ptransmitido)
        {
            // Only 0 and 2 are assigned below, and a non-blank Numero always selects 2.
            int tipoGuardar=0;//0:crear nuevo, 1:eliminar y crear uno igual, 2: Editar
            SqlConnection conexion = new SqlConnection();
            SqlTransaction transaccionSQL = null;
            conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            DataTable dtRegistroExiste = new DataTable();
            DataTable dtRegistroDetalleExiste = new DataTable();
            try
            {
                conexion.Open();
                // Every statement this method runs goes through this transaction, so a failure on
                // any line also undoes the header and the lines written before it.
                transaccionSQL = conexion.BeginTransaction();
                // One adapter's SelectCommand is reused as the command for every statement of the
                // save, bound to this connection and transaction.
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = conexion;
                sqlAdapt.SelectCommand.Transaction = transaccionSQL;

                //SI NO HAY NUMERO SE ACTUALIZA CONSECUTIVO
                if (Numero.Trim() == "")
                {
                    // The consecutive helpers receive the adapter whose command is bound to this
                    // transaction. The counter is advanced with the bare number and the prefix is
                    // added afterwards: prefix PC and number 105 give the stored number PC105.
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    string prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, prefijo, sqlAdapt);
                    Numero = prefijo + Numero;
                }
                else tipoGuardar = 2;

                //SI YA EXISTE ESE CONSECUTIVO REGRESA MENSAJE PARA QUE ACTUALIZE
                if (tipoGuardar != 2)
                {
                    // Seleccionar runs on its own connection, outside this transaction. If a row
                    // already has the generated number, the user is warned, everything is rolled
                    // back, and an empty string tells the caller that nothing was saved.
                    dtRegistroExiste = Seleccionar(Numero);
                    if (dtRegistroExiste.Rows.Count > 0)
                    {
                        MessageBox.Show(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero), "Validación de consecutivo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        transaccionSQL.Rollback();
                        return "";
                    }
                }

                

                string sql = "";
                //SI SE ESTA ACTUALIZANDO SE DESCUENTAN PRIMERO LOS SALDOS DEL DETALLE
                if (tipoGuardar == 2)
                {
                    // Before the lines are replaced, each existing line's quantity is subtracted
                    // from its saldosPedidos row for the current month, matched on month, order
                    // number, line ID and reference. For example, an old line of 10 units takes a
                    // balance row from 10 down to 0.
                    dtRegistroDetalleExiste = SeleccionarDetalle(Numero);
                    for (int ij = 0; ij < dtRegistroDetalleExiste.Rows.Count; ij++)
                    {

                        sql = string.Format(@" update saldosPedidos
	                                                    set cantidad=cantidad-@cantidad
	                                                    where Mes=@mes
		                                                AND numero= @numero
                                                        AND ID=@id
		                                                AND referencia=@referencia");
                        sqlAdapt.SelectCommand.CommandText = sql;
                        // The month key is the first six characters of drarolorLogin.Mes. A
                        // shorter value throws ArgumentOutOfRangeException and aborts the save.
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("id", dtRegistroDetalleExiste.Rows[ij]["ID"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", dtRegistroDetalleExiste.Rows[ij]["Numero"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("referencia", dtRegistroDetalleExiste.Rows[ij]["Idreferencia"].ToString());
                        // NumberStyles.Float accepts a sign, a decimal point and an exponent
                        // (1.5E2 gives 150) but rejects thousands separators. The decimal
                        // separator follows the current culture.
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtRegistroDetalleExiste.Rows[ij]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        // The command is reused for the next statement, so its parameters are
                        // cleared after every execution. Otherwise the next statement would also
                        // be sent with the previous statement's parameters.
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }

                }

                //SE GUARDA EL MAESTRO
                sql = string.Format(@"update Pedidos1
	                                            set Anulado=@anulado,
                                                    Nit=@nit,
                                                    Descuento=@descuento,
                                                    Observaciones=@observaciones,                                                    
                                                    IdBodega=@idbodega,
                                                    IdCentroCosto=@idcentrocosto,
                                                    vendedor=@vendedor, 
                                                    transmitido=@transmitido

	                                        where  numero=@numero;                                            
	                                        insert into Pedidos1(Numero, Mes, Anulado, Nit, Descuento, Observaciones, FechaCreacion, IdUsuario, IdConsecutivo, IdBodega, IdCentroCosto, vendedor, transmitido)
	                                        select @numero, @mes, @anulado, @nit, @descuento, @observaciones, @fecha, @idusuario, @idconsecutivo, @idbodega, @idcentrocosto, @vendedor, @transmitido
                                            where NOT EXISTS(select Numero from Pedidos1 where numero=@numero);");
                // The batch updates the header if it exists, then inserts it only when no row has
                // that number, so one statement serves both new and edited orders. Mes,
                // FechaCreacion, IdUsuario and IdConsecutivo are written only on insert, so an
                // edit keeps their original values.
                sqlAdapt.SelectCommand.CommandText = sql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", Cliente);
                // The creation date is the moment of saving, taken from DateTime.Now.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcentrocosto", CentroCosto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("transmitido", ptransmitido);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                //BORRA TODOS LOS REGISTROS DE DETALLE
                sql = string.Format("delete from Pedidos2 where numero=@numero");
                // All lines and balance rows of the order are deleted and then rewritten from
                // dtDetallePedido. The table passed in must therefore hold the complete set of
                // lines, not just the changed ones.
                sqlAdapt.SelectCommand.CommandText = sql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                //BORRA TODOS LOS REGISTROS DE saldosPedidos
                sql = string.Format("delete from saldosPedidos where numero=@numero ");
                // Balance rows are removed even for an order now marked Anulado, and below they
                // are rewritten only when the order is not annulled.
                sqlAdapt.SelectCommand.CommandText = sql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                //SE AGREGAN LAS LINEAS
                string ID="";
                for (int ik = 0; ik < dtDetallePedido.Rows.Count; ik++)
                {
                    // Line IDs come from the order number and the row's position ik, not from any
                    // ID the row already carried.
                    ID = GenerarID(Numero, ik);
                    sql = string.Format(@"insert into Pedidos2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @descuento, @iva)");
                    sqlAdapt.SelectCommand.CommandText = sql;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetallePedido.Rows[ik]["IdReferencia"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", dtDetallePedido.Rows[ik]["Descripcion"].ToString());
                    // Here decimal.Parse uses the default Number style of the current culture. An
                    // empty or DBNull cell, which ToString turns into an empty string, throws
                    // FormatException and rolls back the whole save.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetallePedido.Rows[ik]["Cantidad"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetallePedido.Rows[ik]["Valor"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(dtDetallePedido.Rows[ik]["Descuento"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(dtDetallePedido.Rows[ik]["IVA"].ToString()));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();


                    //GUARDA EL REGISTRO EN saldosPedidos
                    if (!Anulado)
                    {
                        // Annulled orders get no saldosPedidos rows. Each active line starts with
                        // its ordered quantity and zero entries, exits and opening balance.
                        sql = string.Format(@" insert into saldosPedidos(id, numero, mes, referencia, cantidad, entradas, salidas, saldoinicial)
                                                     VALUES(@id, @numero, @mes, @referencia, @cantidad, @entradas, @salidas, @saldoinicial)");
                        sqlAdapt.SelectCommand.CommandText = sql;
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("referencia", dtDetallePedido.Rows[ik]["IdReferencia"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetallePedido.Rows[ik]["Cantidad"].ToString()));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("entradas", float.Parse("0"));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("salidas", float.Parse("0"));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("saldoinicial", float.Parse("0"));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }


                // The commit comes only after every line is written, and the returned value is the
                // final number including any prefix.
                transaccionSQL.Commit();
                return Numero;
            }
            catch (Exception ex)
            {
                // transaccionSQL is null only when the failure happened while opening the
                // connection or starting the transaction, so rollback is attempted only once a
                // transaction exists.
                if (transaccionSQL != null) transaccionSQL.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Cleanup also runs after the early return on a duplicate number. The connection
                // is closed before it is disposed, and the caller's dtDetallePedido is disposed
                // along with the local tables.
                if (conexion.State == ConnectionState.Open) conexion.Close();
                conexion.Dispose();
                sqlAdapt.Dispose();
                if (transaccionSQL != null) transaccionSQL.Dispose();
                dtRegistroDetalleExiste.Dispose();
                dtRegistroExiste.Dispose();
                dtDetallePedido.Dispose();
            }
        }

        /// <summary>
        /// Delegates to General.GenerarID with the order number, the constant 6 and the zero-based
        /// line index.
        /// </summary>
        private static string GenerarID(string Numero, int id)
        {
            
            string ID = General.GenerarID(Numero, 6, id);

            return ID;
        }

        /// <summary>
        /// Runs on the caller's adapter, so it uses whatever connection and transaction that
        /// adapter's SelectCommand is bound to, and it replaces that command's text. SelectCommand
        /// must already be set. Returns true when any Pedidos2 line has the given ID.
        /// </summary>
        private static Boolean ValidaExisteID(string ID, SqlDataAdapter sqlAdapt)
        {
            DataTable dtExiste=new DataTable();

            try
            {
                string sql = string.Format(@"select ID from Pedidos2 where ID=@id ");
                sqlAdapt.SelectCommand.CommandText = sql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);
                sqlAdapt.Fill(dtExiste);
                // The parameters are cleared so the caller can reuse the command for its next
                // statement.
                sqlAdapt.SelectCommand.Parameters.Clear();
                if (dtExiste.Rows.Count == 0) return false;
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtExiste.Dispose();

            }
        }
    }
}
