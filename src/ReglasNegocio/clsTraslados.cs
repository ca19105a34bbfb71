/*
 * Reads and saves warehouse transfer documents. Traslados1 holds one header per Numero, Traslados2
 * holds its detail lines, and SaldosBodega holds stock counters per warehouse, reference and lot.
 * The Seleccionar methods each run a single query through clsAccesoDatos, for lookup, filtering
 * and first, last, next or previous navigation within one consecutive series. Guardar does all
 * writing on its own connection inside one SqlTransaction: it numbers new documents, undoes an
 * edited document's old stock movement, upserts the header, rewrites the detail lines, applies the
 * new movement and records an audit entry. It commits only at the end, so any exception rolls the
 * whole save back.
 */
using System;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// The class has only static methods; each one creates its own data access objects and keeps no
    /// state between calls.
    /// </summary>
    class clsTraslados
    {

        /// <summary>
        /// Returns every header row of Traslados1 with all its columns and no filter.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable rDatos = new DataTable();

            try
            {
                rDatos = acceso.EjecutarQry(string.Format(@"select * 
                                                             from Traslados1", ""));
                return rDatos;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                acceso = null;
                rDatos.Dispose();
            }
        }

        /// <summary>
        /// Looks up one header by Numero, passed as a SQL parameter. An unknown number gives a
        /// table with no rows, and Guardar uses that to detect a clash with a newly generated
        /// number.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable rDatos = new DataTable();

            try
            {
                rDatos = acceso.EjecutarQry(@"select * 
                                                             from Traslados1 
                                                             where  numero=@numero", new SqlParameter[] { new SqlParameter("@numero", Numero) });
                return rDatos;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                acceso = null;
                rDatos.Dispose();
            }
        }

        /// <summary>
        /// Runs a WHERE clause built by the caller against Traslados1 and returns at most one row
        /// with five header columns. A blank or whitespace-only filter returns null instead of a
        /// table, so callers must check for null.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable rDatos = new DataTable();

            try
            {
                if (Filtro.Trim() == "") return null;
                // The rename happens only when "Proyecto" is found after the first character. For
                // example, "[Proyecto] = 7" has it at index 1 and becomes "IdProyecto = 7". All
                // brackets anywhere in the filter are removed as well. A filter that starts with
                // "Proyecto" is left unchanged.
                if (Filtro.IndexOf("Proyecto") > 0)
                    Filtro = Filtro.Replace("Proyecto", "IdProyecto").Replace("[", "").Replace("]", "");

                rDatos = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  Numero, IdBodegaOrigen, IdBodegaDestino, Observaciones, FechaCreacion
                                                             from Traslados1 
                                                             where {0}", Filtro));
                return rDatos;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                acceso = null;
                rDatos.Dispose();
            }
        }

        /// <summary>
        /// Uses the same filter handling as SeleccionarFiltrado, but returns every match in one
        /// consecutive series and includes Anulado. The filter is joined with AND, so a filter
        /// containing OR needs its own parentheses. Otherwise the IdConsecutivo condition binds
        /// only to its last term.
        /// </summary>
        public static DataTable SeleccionarFiltradoConsecutivo(string Filtro, int IdConsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable rDatos = new DataTable();

            try
            {
                if (Filtro.Trim() == "") return null;
                if (Filtro.IndexOf("Proyecto") > 0)
                    Filtro = Filtro.Replace("Proyecto", "IdProyecto").Replace("[", "").Replace("]", "");

                rDatos = acceso.EjecutarQry(string.Format(@"select   Numero, Anulado, IdBodegaOrigen, IdBodegaDestino, Observaciones, FechaCreacion
                                                             from Traslados1
                                                             where {0} and IdConsecutivo={1}", Filtro, IdConsecutivo));
                return rDatos;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                acceso = null;
                rDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns the detail lines of one document. The four extra tax columns are read through
        /// ISNULL, so lines stored without them come back as 0 rather than DBNull.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable rDatos = new DataTable();

            try
            {
                rDatos = acceso.EjecutarQry(@"select  ID, Numero, IdReferencia, Descripcion, idunidad, loteorigen, lotedestino,  Cantidad, Valor, IVA, Descuento, ISNULL(impoconsumo,0) as impoconsumo, ISNULL(ipc,0) as ipc, ISNULL(imp_ibua,0) as imp_ibua, ISNULL(imp_icui,0) as imp_icui, idfuente, numerofuente
                                                                     from Traslados2 where numero=@numero", new SqlParameter[] { new SqlParameter("@numero", Numero) });
                return rDatos;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                acceso = null;
                rDatos.Dispose();
            }
        }

        /// <summary>
        /// The first record of a series is the lowest numero for that IdConsecutivo, in the
        /// database's ordering of the column. An empty series gives a table with no rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable rDatos = new DataTable();

            try
            {
                rDatos = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Traslados1 
                                                             where  IdConsecutivo={0}
                                                             order by numero", IdConsecutivo));
                return rDatos;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                acceso = null;
                rDatos.Dispose();
            }
        }

        /// <summary>
        /// This mirrors the first-record query with descending order, so TOP 1 picks the highest
        /// numero in the series.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable rDatos = new DataTable();

            try
            {
                rDatos = acceso.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Traslados1 
                                                             where   IdConsecutivo={0}
                                                             order by numero desc", IdConsecutivo));
                return rDatos;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                acceso = null;
                rDatos.Dispose();
            }
        }

        /// <summary>
        /// The next record is the smallest numero strictly greater than the given one in the same
        /// series, and the table is empty at the end of the series. Numero is sent as a parameter,
        /// while the int IdConsecutivo is formatted into the SQL text.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable rDatos = new DataTable();

            try
            {
                rDatos = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Traslados1 
                                                             where   numero > @numero and IdConsecutivo={0}
                                                             order by numero", IdConsecutivo),
                                            new SqlParameter[] { new SqlParameter("@numero", Numero) });
                return rDatos;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                acceso = null;
                rDatos.Dispose();
            }
        }

        /// <summary>
        /// The previous record is the largest numero strictly below the given one: rows are sorted
        /// descending and the first is taken. The table is empty at the start of the series.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable rDatos = new DataTable();

            try
            {
                rDatos = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Traslados1 
                                                             where  numero <@numero and IdConsecutivo={0} 
                                                             order by numero desc", IdConsecutivo),
                                            new SqlParameter[] { new SqlParameter("@numero", Numero) });
                return rDatos;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                acceso = null;
                rDatos.Dispose();
            }
        }

        /// <summary>
        /// Saves a transfer and returns its final Numero. A blank Numero means a new document
        /// (rOpcion 0) and gets a generated number. Any other value means an existing document
        /// (rOpcion 2); its header is read with Rows[0] and no count check, so an unknown number
        /// throws and the save rolls back. dtDetalleTraslado is changed in place: blank Valor and
        /// Cantidad become 0, lotedestino is overwritten and new IDs are written back.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string IdBodegaOrigen, string IdBodegaDestino,
                                    string CentroCosto, string CuentaDebito, string CuentaCredito, string Observaciones, DateTime FechaCreacion,
                                    DataTable dtDetalleTraslado, DateTime parafecha, DataTable paradtSerialest, decimal parasubtotal, decimal paratotal_iva,
                                    decimal paratotal_impoconsumo, decimal paratotal_ipc, decimal paratotal_ibua, decimal paratotal_icui, decimal paratotal)
        {

            int rOpcion = 0;
            SqlConnection cnnLocal = new SqlConnection();
            SqlTransaction tran = null;
            // Every statement runs through this adapter's SelectCommand, which is bound below to
            // the connection and the transaction, so all writes commit or roll back together. Each
            // use sets CommandText and then clears Parameters, so values added for one statement
            // do not carry into the next.
            SqlDataAdapter adpLocal = new SqlDataAdapter();
            DataTable dtFactura = new DataTable();
            DataTable dtDetalleTrasladoTemp = new DataTable();

            try
            {
                // The connection is opened here rather than through clsAccesoDatos, so that one
                // transaction covers every statement issued on adpLocal.
                cnnLocal.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnnLocal.Open();
                tran = cnnLocal.BeginTransaction();

                adpLocal.SelectCommand = new SqlCommand();
                adpLocal.SelectCommand.Connection = cnnLocal;
                adpLocal.SelectCommand.Transaction = tran;

                string rsql = "";
                // For a new document, the number and prefix are read and the counter is advanced,
                // and each call is passed adpLocal, whose command carries the transaction. The
                // prefix and number are then joined; for example, prefix "TR" and number "15" give
                // Numero "TR15".
                if (Numero.Trim() == "")
                {
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, adpLocal);
                    rsql = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, adpLocal);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, rsql, adpLocal);
                    Numero = rsql + Numero;
                }
                else
                    rOpcion = 2;


                // A generated number that already has a header aborts the save. The exception
                // leads to the rollback in the catch block.
                if (rOpcion != 2)
                {
                    dtFactura = clsTraslados.Seleccionar(Numero);
                    if (dtFactura.Rows.Count > 0)
                    {
                        throw new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }


                decimal rSaldoBodega = 0;
                string rIdBodegaDestino;
                string rIdBodegaOrigen;
                int i;

                // When editing, the stored document's old movement is undone line by line before
                // anything is rewritten. It uses the warehouses and lots saved with the document,
                // not the ones passed in. For example, a saved line moving 10 units from B1 to B2
                // first lowers B2's Entradas and B1's Salidas by 10. If the line is saved again
                // with 12, both later rise by 12, a net change of 2.
                if (rOpcion == 2)
                {
                    dtFactura = clsTraslados.Seleccionar(Numero);
                    rIdBodegaDestino = dtFactura.Rows[0]["IdBodegaDestino"].ToString();
                    rIdBodegaOrigen = dtFactura.Rows[0]["IdBodegaOrigen"].ToString();
                    dtDetalleTrasladoTemp = clsTraslados.SeleccionarDetalle(Numero);
                    for (i = 0; i < dtDetalleTrasladoTemp.Rows.Count; i++)
                    {
                        // Each batch is an UPDATE followed by an INSERT guarded by NOT EXISTS, so
                        // when no SaldosBodega row exists for that warehouse, reference and lot, a
                        // new row is created. ISNULL(lote,'') lets a NULL lot in the table match
                        // an empty lot value. A DBNull lot in the DataTable becomes "" through
                        // ToString().
                        rsql = string.Format(@"update SaldosBodega
		                                                    set Entradas=Entradas-@cantidad
		                                                    where  IdBodega=@idbodega AND IdReferencia=@idreferencia  and ISNULL(lote,'')=@lote ;
                                                   
		                                                    insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) 
                                                            select @idbodega, @mes, @idreferencia, 0, 0, 0, @cantidad, 0, 0, @lote
                                                        where NOT EXISTS(select IdBodega from SaldosBodega where IdBodega=@idbodega AND IdReferencia=@idreferencia   and ISNULL(lote,'')=@lote );");
                        // mes is the first six characters of drarolorLogin.Mes and is used only
                        // when a new SaldosBodega row is inserted. Mes must hold at least six
                        // characters, or Substring throws.
                        adpLocal.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        adpLocal.SelectCommand.Parameters.AddWithValue("idbodega", rIdBodegaDestino);
                        adpLocal.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleTrasladoTemp.Rows[i]["IdReferencia"].ToString());
                        adpLocal.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleTrasladoTemp.Rows[i]["Cantidad"].ToString()));
                        adpLocal.SelectCommand.Parameters.AddWithValue("lote", dtDetalleTrasladoTemp.Rows[i]["lotedestino"].ToString());

                        adpLocal.SelectCommand.CommandText = rsql;
                        adpLocal.SelectCommand.ExecuteNonQuery();
                        adpLocal.SelectCommand.Parameters.Clear();

                        // The origin side is undone on Salidas, using the origin warehouse and
                        // loteorigen. This matches how the movement is applied near the end of
                        // this method.
                        rsql = string.Format(@"update SaldosBodega
		                                                    set Salidas=Salidas-@cantidad
		                                                    where  IdBodega=@idbodega AND IdReferencia=@idreferencia  and ISNULL(lote,'')=@lote ;
                                                   
		                                                    insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) 
                                                            select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, @cantidad, 0, @lote
                                                        where NOT EXISTS(select IdBodega from SaldosBodega where IdBodega=@idbodega AND IdReferencia=@idreferencia  and ISNULL(lote,'')=@lote );");
                        adpLocal.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        adpLocal.SelectCommand.Parameters.AddWithValue("idbodega", rIdBodegaOrigen);
                        adpLocal.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleTrasladoTemp.Rows[i]["IdReferencia"].ToString());
                        adpLocal.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleTrasladoTemp.Rows[i]["Cantidad"].ToString()));
                        adpLocal.SelectCommand.Parameters.AddWithValue("lote", dtDetalleTrasladoTemp.Rows[i]["loteorigen"].ToString());

                        adpLocal.SelectCommand.CommandText = rsql;
                        adpLocal.SelectCommand.ExecuteNonQuery();
                        adpLocal.SelectCommand.Parameters.Clear();
                    }
                }


                // The header is upserted in one batch. The UPDATE changes the row of an existing
                // Numero, and the INSERT runs only when no such row exists, which is the
                // new-document case. On insert, both FechaCreacion and fechamodificacion get the
                // current time. On update, FechaCreacion and Mes keep their stored values.
                rsql = string.Format(@" update Traslados1
	                                            set Anulado=@anulado,
                                                    IdBodegaOrigen=@idbodegaorigen,
                                                    IdBodegaDestino=@idbodegadestino,
                                                    CuentaDebito=@cuentadebito,
                                                    CuentaCredito=@cuentacredito,
                                                    Observaciones=@observaciones,
                                                    fechamodificacion=@fechamodificacion,
                                                    IdUsuario=@idusuario,
                                                    IdCentroCosto=@idCentroCosto,
                                                    IdConsecutivo=@idconsecutivo,
                                                    fecha=@fecha,
                                                    subtotal=@subtotal,
                                                    total_iva=@total_iva,
                                                    total_impoconsumo=@total_impoconsumo,
                                                    total_ipc=@total_ipc,
                                                    total_ibua=@total_ibua,
                                                    total_icui=@total_icui,   
                                                    total=@total

	                                            where  numero=@numero;
                                            
	                                            insert into Traslados1(Numero, Mes, Anulado, IdBodegaOrigen,IdBodegaDestino, CuentaDebito, CuentaCredito, Observaciones, FechaCreacion, IdUsuario, fechamodificacion, IdCentroCosto, IdConsecutivo, fecha,
                                                                     subtotal, total_iva, total_impoconsumo, total_ipc, total_ibua, total_icui, total)
	                                            select @numero, @mes, @anulado, @idbodegaorigen, @idbodegadestino, @cuentadebito, @cuentacredito, @observaciones, @fechacreacion, @idusuario, @fechacreacion, @idCentroCosto, @idconsecutivo, @fecha,
                                                                    @subtotal, @total_iva, @total_impoconsumo, @total_ipc, @total_ibua, @total_icui, @total
                                                  where NOT EXISTS(select Numero from Traslados1 where numero=@numero); ");
                adpLocal.SelectCommand.CommandText = rsql;
                adpLocal.SelectCommand.Parameters.AddWithValue("numero", Numero);
                adpLocal.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                adpLocal.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                adpLocal.SelectCommand.Parameters.AddWithValue("idbodegaorigen", IdBodegaOrigen);
                adpLocal.SelectCommand.Parameters.AddWithValue("idbodegadestino", IdBodegaDestino);
                adpLocal.SelectCommand.Parameters.AddWithValue("cuentadebito", CuentaDebito);
                adpLocal.SelectCommand.Parameters.AddWithValue("cuentacredito", CuentaCredito);
                adpLocal.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                adpLocal.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                adpLocal.SelectCommand.Parameters.AddWithValue("idCentroCosto", CentroCosto);
                adpLocal.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                adpLocal.SelectCommand.Parameters.AddWithValue("fecha", parafecha);
                adpLocal.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                adpLocal.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                adpLocal.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                adpLocal.SelectCommand.Parameters.AddWithValue("total_iva", paratotal_iva);
                adpLocal.SelectCommand.Parameters.AddWithValue("total_impoconsumo", paratotal_impoconsumo);
                adpLocal.SelectCommand.Parameters.AddWithValue("total_ipc", paratotal_ipc);
                adpLocal.SelectCommand.Parameters.AddWithValue("total_ibua", paratotal_ibua);
                adpLocal.SelectCommand.Parameters.AddWithValue("total_icui", paratotal_icui);
                adpLocal.SelectCommand.Parameters.AddWithValue("total", paratotal);
                adpLocal.SelectCommand.ExecuteNonQuery();
                adpLocal.SelectCommand.Parameters.Clear();


                // Annulled documents stop here. The header is saved with Anulado set, no detail
                // lines are deleted or written, and no new movement is applied. For an existing
                // document, the reversal above stays in effect while its Traslados2 lines remain.
                // The audit type is NUEVO for a new number and ANULAR otherwise.
                if (Anulado == true)
                {
                    clsAuditoria.GuardarAuditoria("TRASLADOS DE BODEGA", IdConsecutivo, Numero, DateTime.Now, rOpcion == 0 ? "NUEVO" : "ANULAR", drarolorLogin.IdUsuario, adpLocal);
                    tran.Commit();
                    return Numero;
                }

                // Detail lines are replaced as a whole: every stored line of the document is
                // deleted and the incoming table is inserted again. Lines no longer present in
                // dtDetalleTraslado therefore disappear.
                rsql = "delete from Traslados2 where numero=@numero";
                adpLocal.SelectCommand.CommandText = rsql;
                adpLocal.SelectCommand.Parameters.AddWithValue("numero", Numero);
                adpLocal.SelectCommand.ExecuteNonQuery();
                adpLocal.SelectCommand.Parameters.Clear();


                string rID = "";
                string rIDanterior = "";

                for (int j = 0; j < dtDetalleTraslado.Rows.Count; j++)
                {
                    // Rows without a reference are skipped; they are neither stored nor moved.
                    if (string.IsNullOrEmpty(dtDetalleTraslado.Rows[j]["IdReferencia"].ToString())) continue;

                    // Available stock is read for the origin warehouse and origin lot through
                    // adpLocal, the command that already ran this transaction's reversal of the
                    // old movement. A quantity above that balance aborts the whole save.
                    rSaldoBodega = clsSaldosBodega.ConsultarSaldosBodega(dtDetalleTraslado.Rows[j]["IdReferencia"].ToString(), IdBodegaOrigen,
                                                                            dtDetalleTraslado.Rows[j]["loteorigen"].ToString(), adpLocal);

                    if (decimal.Parse(dtDetalleTraslado.Rows[j]["Cantidad"].ToString()) > rSaldoBodega)
                        throw new Exception(string.Format("La referencia '{0}' '{1}' no tiene inventario disponible, corrija la cantidad de la referencia para almacenar el documento!", dtDetalleTraslado.Rows[j]["IdReferencia"].ToString(), dtDetalleTraslado.Rows[j]["Descripcion"].ToString()));
                    if (dtDetalleTraslado.Rows[j]["Valor"].ToString().Trim() == "") dtDetalleTraslado.Rows[j]["Valor"] = 0;
                    if (dtDetalleTraslado.Rows[j]["Cantidad"].ToString().Trim() == "") dtDetalleTraslado.Rows[j]["Cantidad"] = 0;
                    // The destination lot is always set equal to the origin lot, so a transfer
                    // moves stock between warehouses without changing its lot.
                    dtDetalleTraslado.Rows[j]["lotedestino"] = dtDetalleTraslado.Rows[j]["loteorigen"];

                    // Zero or negative quantities are rejected. Together with the balance check
                    // above, a stored line always satisfies 0 < Cantidad <= the origin balance.
                    if (decimal.Parse(dtDetalleTraslado.Rows[j]["Cantidad"].ToString()) <= 0)
                        throw new Exception(string.Format("No se puede guardar el documento porque la referencia '{0}' '{1}' tiene cantidad menor o igual a cero, por favor verifique!", dtDetalleTraslado.Rows[j]["IdReferencia"].ToString(), dtDetalleTraslado.Rows[j]["Descripcion"].ToString()));


                    // A blank ID gets a new one from GenerarID, built from the row index and
                    // Numero. An existing ID is kept unless it starts with "_", in which case a
                    // generated ID replaces it. Generated IDs are written back into the caller's
                    // table.
                    if (dtDetalleTraslado.Rows[j]["ID"].ToString() == "")
                    {
                        rID = GenerarID(j, Numero);
                        dtDetalleTraslado.Rows[j]["ID"] = rID;
                    }
                    else
                    {
                        rID = dtDetalleTraslado.Rows[j]["ID"].ToString();
                        rIDanterior = dtDetalleTraslado.Rows[j]["ID"].ToString();
                    }

                    if (dtDetalleTraslado.Rows[j]["ID"].ToString().Substring(0, 1) == "_")
                    {
                        rIDanterior = dtDetalleTraslado.Rows[j]["ID"].ToString();
                        rID = GenerarID(j, Numero);
                        dtDetalleTraslado.Rows[j]["ID"] = rID;
                    }

                    // Quantities and amounts are parsed with NumberStyles.Float under the current
                    // culture, which allows a decimal separator, a sign and an exponent but no
                    // thousands separator. Where "." is the decimal separator, "1.5E2" parses to
                    // 150, while "1,500.00" throws. IVA and Descuento have no blank default, so
                    // they must hold numbers.
                    rsql = string.Format(@"insert into Traslados2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, idfuente, numerofuente, loteorigen, lotedestino, idunidad, impoconsumo, ipc, imp_ibua, imp_icui)
                                                values(@ID, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @idfuente, @numerofuente, @loteorigen, @lotedestino, @idunidad, @impoconsumo, @ipc, @imp_ibua, @imp_icui)");
                    adpLocal.SelectCommand.CommandText = rsql;
                    adpLocal.SelectCommand.Parameters.AddWithValue("ID", rID);
                    adpLocal.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    adpLocal.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleTraslado.Rows[j]["IdReferencia"].ToString());
                    adpLocal.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleTraslado.Rows[j]["Descripcion"].ToString());
                    adpLocal.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleTraslado.Rows[j]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                    adpLocal.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetalleTraslado.Rows[j]["Valor"].ToString(), System.Globalization.NumberStyles.Float));
                    adpLocal.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(dtDetalleTraslado.Rows[j]["IVA"].ToString(), System.Globalization.NumberStyles.Float));
                    adpLocal.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(dtDetalleTraslado.Rows[j]["Descuento"].ToString(), System.Globalization.NumberStyles.Float));
                    // idfuente and numerofuente are passed as raw cell objects rather than
                    // strings, so a DBNull cell is stored as a database NULL.
                    adpLocal.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleTraslado.Rows[j]["idfuente"]);
                    adpLocal.SelectCommand.Parameters.AddWithValue("numerofuente", dtDetalleTraslado.Rows[j]["numerofuente"]);
                    adpLocal.SelectCommand.Parameters.AddWithValue("loteorigen", dtDetalleTraslado.Rows[j]["loteorigen"].ToString());
                    adpLocal.SelectCommand.Parameters.AddWithValue("lotedestino", dtDetalleTraslado.Rows[j]["lotedestino"].ToString());
                    adpLocal.SelectCommand.Parameters.AddWithValue("idunidad", dtDetalleTraslado.Rows[j]["idunidad"].ToString());
                    // The four extra tax columns default to 0 when blank. A DBNull cell also
                    // becomes "" through ToString() and is stored as 0.
                    adpLocal.SelectCommand.Parameters.AddWithValue("impoconsumo", decimal.Parse(dtDetalleTraslado.Rows[j]["impoconsumo"].ToString() == "" ? "0" : dtDetalleTraslado.Rows[j]["impoconsumo"].ToString()));
                    adpLocal.SelectCommand.Parameters.AddWithValue("ipc", decimal.Parse(dtDetalleTraslado.Rows[j]["ipc"].ToString() == "" ? "0" : dtDetalleTraslado.Rows[j]["ipc"].ToString()));
                    adpLocal.SelectCommand.Parameters.AddWithValue("imp_ibua", decimal.Parse(dtDetalleTraslado.Rows[j]["imp_ibua"].ToString() == "" ? "0" : dtDetalleTraslado.Rows[j]["imp_ibua"].ToString()));
                    adpLocal.SelectCommand.Parameters.AddWithValue("imp_icui", decimal.Parse(dtDetalleTraslado.Rows[j]["imp_icui"].ToString() == "" ? "0" : dtDetalleTraslado.Rows[j]["imp_icui"].ToString()));
                    adpLocal.SelectCommand.ExecuteNonQuery();
                    adpLocal.SelectCommand.Parameters.Clear();

                    // This applies the new movement: the destination's Entradas and the origin's
                    // Salidas each grow by the line quantity, using the same update-or-insert
                    // pattern as the reversal. Anulado is false on every path that reaches this
                    // point.
                    if (Anulado == false)
                    {
                        rsql = string.Format(@"update SaldosBodega
		                                                    set Entradas=Entradas+@cantidad
		                                                    where  IdBodega=@idbodega
		                                                    AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote  ;
                                                   
		                                                    insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)
                                                          select @idbodega, @mes, @idreferencia, 0, 0, 0, @cantidad, 0, 0, @lote
                                                        where NOT EXISTS(select IdBodega from SaldosBodega where  IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );");
                        adpLocal.SelectCommand.CommandText = rsql;
                        adpLocal.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        adpLocal.SelectCommand.Parameters.AddWithValue("idbodega", IdBodegaDestino);
                        adpLocal.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleTraslado.Rows[j]["IdReferencia"].ToString());
                        adpLocal.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleTraslado.Rows[j]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                        adpLocal.SelectCommand.Parameters.AddWithValue("lote", dtDetalleTraslado.Rows[j]["lotedestino"].ToString());
                        adpLocal.SelectCommand.ExecuteNonQuery();
                        adpLocal.SelectCommand.Parameters.Clear();

                        rsql = string.Format(@"update SaldosBodega
		                                                    set Salidas=Salidas+@cantidad
		                                                    where  IdBodega=@idbodega
		                                                    AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;
                                                  
		                                                    insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)
                                                        select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, @cantidad, 0, @lote
                                                        where NOT EXISTS(select IdBodega from SaldosBodega where  IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );");
                        adpLocal.SelectCommand.CommandText = rsql;
                        adpLocal.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        adpLocal.SelectCommand.Parameters.AddWithValue("idbodega", IdBodegaOrigen);
                        adpLocal.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleTraslado.Rows[j]["IdReferencia"].ToString());
                        adpLocal.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleTraslado.Rows[j]["Cantidad"].ToString()));
                        adpLocal.SelectCommand.Parameters.AddWithValue("lote", dtDetalleTraslado.Rows[j]["loteorigen"].ToString());
                        adpLocal.SelectCommand.ExecuteNonQuery();
                        adpLocal.SelectCommand.Parameters.Clear();
                    }
                }


                // The audit type is NUEVO when the number was generated in this call; otherwise
                // Anulado chooses between ANULAR and EDITAR.
                string rTipoMovimiento = "";
                if (rOpcion == 0) rTipoMovimiento = "NUEVO";
                else
                {
                    if (Anulado == true) rTipoMovimiento = "ANULAR";
                    else rTipoMovimiento = "EDITAR";
                }
                // The audit call is passed adpLocal and happens before the commit, alongside the
                // document's own writes.
                clsAuditoria.GuardarAuditoria("TRASLADOS DE BODEGA", IdConsecutivo, Numero, DateTime.Now, rTipoMovimiento, drarolorLogin.IdUsuario, adpLocal);


                tran.Commit();
                return Numero;
            }
            catch (Exception ex)
            {
                // tran is null only if the failure came before BeginTransaction; otherwise every
                // statement run on adpLocal is rolled back. The rethrown exception keeps the
                // message and the original's InnerException, not the original exception itself.
                if (tran != null) tran.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }

            finally
            {
                // Cleanup runs after both the commit and the rollback paths, and the connection is
                // closed only if it is still open.
                if (cnnLocal.State == ConnectionState.Open) cnnLocal.Close();
                cnnLocal.Dispose();
                adpLocal.Dispose();
                if (tran != null) tran.Dispose();
                dtFactura.Dispose();
                dtDetalleTrasladoTemp.Dispose();
            }
        }

        /// <summary>
        /// Builds a detail line ID from the document number, the fixed 5 and the row index, so
        /// generated IDs depend on the row's position in the incoming table.
        /// </summary>
        private static string GenerarID(int id, string Numero)
        {
            return General.GenerarID(Numero, 5, id);
        }

    }
}
