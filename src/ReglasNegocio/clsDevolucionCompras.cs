/*
 * Reads and writes purchase returns: header rows in DevolucionCompras1, keyed by mes and numero,
 * and line items in DevolucionCompras2, keyed by numero. The read methods each create a
 * clsAccesoDatos, run one parameterized query through EjecutarQry and return the DataTable,
 * filtering headers by the first six characters of drarolorLogin.Mes so that first, last, next and
 * previous browsing stays inside the logged-in period. Guardar is the single write path: inside
 * one SqlTransaction it numbers new records, reverses the stock and payable effects of the saved
 * version when editing, upserts the header, replaces every detail line, applies the new effects
 * unless annulled, writes an audit entry and commits. GenerarID and ValidaExisteID build
 * detail-row IDs on that same connection and transaction, and every method rethrows failures as a
 * plain Exception carrying the original message and inner exception.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is shared between calls; each read gets
    /// its own clsAccesoDatos and Guardar builds its own connection and transaction.
    /// </summary>
    class clsDevolucionCompras
    {
        #region Seleccionar
        /// <summary>
        /// Returns every return header of the current period, matching mes against the first six
        /// characters of drarolorLogin.Mes; if Mes is shorter than six characters Substring throws
        /// ArgumentOutOfRangeException, which surfaces rewrapped as a plain Exception.
        /// </summary>
        public static DataTable Seleccionar()
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select * 
                                                             from DevolucionCompras1
                                                             where mes=@mes", bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                // The rethrow keeps the message and the original inner exception but not the
                // original exception itself, so callers see a plain Exception rather than a
                // SqlException and lose its type and stack trace.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }

        /// <summary>
        /// Returns the header with this number in the current period, or an empty table when none
        /// matches; Guardar relies on this both to detect a clash after numbering and to load the
        /// saved version before reversing it.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select * 
                                                             from DevolucionCompras1 
                                                             where mes=@mes AND numero=@numero", bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }

        /// <summary>
        /// Returns every detail line stored under this number; unlike the header reads it does not
        /// filter by period, because DevolucionCompras2 is keyed only by numero. Guardar uses it to
        /// learn which quantities to give back when editing.
        /// </summary>
        public static DataTable SeleccionarDetalleDevolucion(string Numero)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select * from DevolucionCompras2 where numero=@numero", bdAdmitivo),
                    new SqlParameter("numero", Numero ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }

        /// <summary>
        /// Reads the lines of a purchase from Compras2 with an explicit column list that carries
        /// the same column names Guardar reads from dtDetalleDevolucion (IdReferencia, Descripcion,
        /// Cantidad, Valor, Descuento, IVA, NumOrdenCompra, NumEntradaCia, idfuente), so its rows
        /// have the shape of return detail lines.
        /// </summary>
        public static DataTable SeleccionarDetalleCompra(string Numero)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, NumOrdenCompra, NumEntradaCia, idfuente
                                                                from Compras2 where numero=@numero", bdAdmitivo),
                    new SqlParameter("numero", Numero ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }

        /// <summary>
        /// Returns the quantity already recorded in a return for one line, identified by return
        /// number, reference and idfuente together; yields 0 when no such line exists.
        /// </summary>
        public static float SeleccionarDetalleRegistro(string pnumero, string pidreferencia, string pidfuente)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, NumOrdenCompra, NumEntradaCia, idfuente
                                                                from DevolucionCompras2 where numero=@numero and idreferencia=@idreferencia and idfuente=@idfuente", bdAdmitivo),
                    new SqlParameter("numero", pnumero),
                    new SqlParameter("idreferencia", pidreferencia),
                    new SqlParameter("idfuente", pidfuente)
                    );

                // Only the first returned row is read. float.Parse uses the current culture, and a
                // DBNull Cantidad turns into an empty string that makes Parse throw, which is then
                // rewrapped by the catch below.
                if (dtDevoluciones.Rows.Count > 0)
                    return float.Parse(dtDevoluciones.Rows[0]["Cantidad"].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }
        #endregion


        #region Seleccionar Primer Registro
        /// <summary>
        /// Returns the lowest-numbered header of the current period, ordered by numero ascending,
        /// as a one-row table, or an empty table when the period has no returns.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select top 1 * 
                                                             from DevolucionCompras1 
                                                             where mes=@mes
                                                             order by numero", bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }
        #endregion

        #region Seleccionar Primer Registro Consecutivo
        /// <summary>
        /// Same as the parameterless overload but restricted to one IdConsecutivo, so browsing
        /// stays within a single numbering series; a null IdConsecutivo is sent as an empty string.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro(string IdConsecutivo)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select top 1 * 
                                                             from DevolucionCompras1 
                                                             where mes=@mes and IdConsecutivo=@idconsecutivo
                                                             order by numero", bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("idconsecutivo", IdConsecutivo ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }

        #endregion

        #region Seleccionar Ultimo Registro
        /// <summary>
        /// Returns the highest-numbered header of the current period by sorting numero descending
        /// and taking the top row; empty when the period has no returns.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select top 1 * 
                                                             from DevolucionCompras1 
                                                             where mes=@mes
                                                             order by numero desc", bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }

        #endregion

        #region Seleccionar Ultimo Registro Consecutivo
        /// <summary>
        /// Highest-numbered header of the current period within one IdConsecutivo series; an empty
        /// table means the series has no returns in this period.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro(string IdConsecutivo)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select top 1 * 
                                                             from DevolucionCompras1 
                                                             where mes=@mes and IdConsecutivo=@idconsecutivo
                                                             order by numero desc", bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("idconsecutivo", IdConsecutivo ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }

        #endregion

        #region Seleccionar Siguiente Registro
        /// <summary>
        /// Returns the header whose numero is the smallest value strictly greater than Numero in
        /// the current period; when Numero is already the last one, the result is an empty table.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select top 1 * 
                                                             from DevolucionCompras1 
                                                             where mes=@mes AND numero>@numero
                                                             order by numero", bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }

        /// <summary>
        /// Next record restricted to one numbering series: both the greater-than comparison on
        /// numero and the IdConsecutivo match must hold, and ascending order with top 1 picks the
        /// nearest.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero, string IdConsecutivo)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select top 1 * 
                                                             from DevolucionCompras1 
                                                             where mes=@mes AND numero> @numero and IdConsecutivo=@idconsecutivo
                                                             order by numero",
                    bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero ?? ""),
                    new SqlParameter("idconsecutivo", IdConsecutivo ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }
        #endregion

        #region Seleccionar Anterior Registro
        public static DataTable SeleccionarAnteriorRegistro(string Numero)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select top 1 * 
                                                             from DevolucionCompras1 
                                                             where mes=@mes AND numero<@numero 
                                                             order by numero desc", bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }

        /// <summary>
        /// Previous record within one IdConsecutivo series; the descending order is what makes top
        /// 1 the closest lower number rather than the lowest overall.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Numero, string IdConsecutivo)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select top 1 * 
                                                             from DevolucionCompras1 
                                                             where mes=@mes AND numero < @numero and IdConsecutivo=@idconsecutivo
                                                             order by numero desc", bdAdmitivo),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero ?? ""),
                    new SqlParameter("idconsecutivo", IdConsecutivo ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }
        #endregion

        #region Seleccionar Filtrado
        /// <summary>
        /// Lists up to 500 headers of one numbering series for a search grid, returning only
        /// Numero, Anulado, Nit, Fecha, NumCompra and NumFactura. Filtro is placed verbatim as the
        /// first WHERE condition, so it must be a complete SQL predicate over DevolucionCompras1
        /// columns; this search is not limited to the current period.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro, string idconsecutivo)
        {

            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtDevoluciones = new DataTable();

            try
            {
                // A blank or all-space filter returns null rather than an empty table, so callers
                // must check for null; a null Filtro throws NullReferenceException on Trim, which
                // is rewrapped. The finally block still runs on this early return.
                if (Filtro.Trim() == "")
                    return null;

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDevoluciones = classAccesoDatos.EjecutarQry(string.Format(@"select TOP 500  Numero, Anulado, Nit, Fecha, NumCompra, NumFactura
                                                             from DevolucionCompras1
                                                             where {1} AND idconsecutivo=@idconsecutivo", bdAdmitivo, Filtro),
                    new SqlParameter("idconsecutivo", idconsecutivo ?? ""));

                return dtDevoluciones;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtDevoluciones.Dispose();
            }
        }
        #endregion

        #region Generar Consulta de compras
        /// <summary>
        /// Finds purchases from supplier Codigo (matched on Nit) that are not annulled and have no
        /// return yet, newest first, adding supplier name and warehouse description through left
        /// joins so a missing supplier or warehouse gives null names instead of dropping the
        /// purchase.
        /// </summary>
        public static DataTable ConsultarCompras(string Filtro, string Codigo)
        {
            clsAccesoDatos classAccesoDatos = new clsAccesoDatos();
            DataTable dtCompras = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // The text filter matches against Numero and NumFactura joined end to end: Numero
                // "C100" with NumFactura "F77" gives "C100F77", which the filter "0F7" matches; an
                // empty filter matches every purchase. Any return that names the purchase in
                // NumCompra excludes it, annulled returns included, since the subquery does not
                // look at Anulado.
                dtCompras = classAccesoDatos.EjecutarQry(string.Format(@" select c1.Numero, c1.NumFactura as Factura, c1.Mes, c1.Nit, P.RazonSocial as Proveedor, B.Descripcion AS Bodega, c1.Fecha, c1.Observaciones               
                                                            from Compras1 c1                                                                
                                                                left join Proveedores P on c1.Nit=P.Nit
                                                                left join  Bodegas B on  c1.IdBodega=B.IdBodega
                                                            where c1.Nit=@nit AND c1.Anulado=0 
                                                            and c1.Numero not in(select top 1 NumCompra from DevolucionCompras1  where NumCompra=c1.Numero)
                                                            and c1.Numero + c1.NumFactura  like '%' + @filtro + '%'
                                                            order by c1.Fecha desc", bdAdmitivo),
                    new SqlParameter("nit", Codigo ?? ""),
                    new SqlParameter("filtro", Filtro ?? ""));

                return dtCompras;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                classAccesoDatos = null;
                dtCompras.Dispose();
            }
        }
        #endregion

        #region Guardar




        /// <summary>
        /// Saves a return and returns its number. A blank Numero means a new record that gets a
        /// generated number; otherwise the existing record is edited or annulled. All statements
        /// share one transaction, so a failure at any step rolls back numbering, stock, payables,
        /// header, details and audit together. dblValorDevolucion is stored as the header total and
        /// is also the amount applied to CxP.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string IdBodega, string IdCaja, string Nit, string Observaciones, DataTable dtDetalleDevolucion, DateTime Fecha, DateTime FechaCreacion, string NumCompra, string NumFactura, double dblValorDevolucion, double parasubtotal, double paravalordescuento, double paratotaliva, double paraporcretefuente, double pararetefuente)
        {
            // Pos is 0 for a new record and 2 for an existing one; it selects whether old effects
            // are reversed and which operation name the audit entry gets.
            int Pos = 0;
            SqlConnection sqlConexion = new SqlConnection();
            SqlTransaction sqlTransaccion = null;
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
            DataTable dtConfigSistema = new DataTable();
            // These two tables hold the saved header and detail lines of the record being edited,
            // read before anything is overwritten so their quantities and total can be reversed.
            DataTable dtDevolucionesOriginal = new DataTable();
            DataTable dtDetalleOriginal = new DataTable();
            DataTable dtDevoluciones = new DataTable();

            try
            {
                // The transaction is begun before any write, and the shared adapter carries this
                // connection and transaction to clsConsecutivos and clsAuditoria, so their work
                // commits or rolls back with the rest.
                sqlConexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                sqlTransaccion = sqlConexion.BeginTransaction();
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];


                // A single SelectCommand is reused for every statement. Each step sets
                // CommandText, adds its parameters, executes and calls Parameters.Clear; without
                // the clear, the previous statement's parameters would be sent again alongside the
                // new ones with the same names.
                sqlDataAdapter.SelectCommand = new SqlCommand();
                sqlDataAdapter.SelectCommand.Connection = sqlConexion;
                sqlDataAdapter.SelectCommand.Transaction = sqlTransaccion;


                // A new record takes the next counter value and the series prefix, advances the
                // counter with the unprefixed value, then joins them; prefix "DC" with counter
                // "15" gives "DC15". A null Numero throws here on Trim, before any write.
                if (Numero.Trim() == "")
                {
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlDataAdapter);
                    string prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlDataAdapter);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, prefijo, sqlDataAdapter);
                    Numero = prefijo + Numero;
                }
                else
                {
                    // A number supplied by the caller marks an edit or annulment of a record that
                    // must already exist in the current period.
                    Pos = 2;
                }


                // For a freshly generated number, an existing header with that number in the
                // period stops the save; the throw lands in the catch, which rolls back the
                // counter increment along with everything else.
                if (Pos != 2)
                {
                    dtDevoluciones = Seleccionar(Numero);
                    if (dtDevoluciones.Rows.Count > 0)
                    {
                        throw new Exception(string.Format(@"Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }


                string qry = "";

                // Editing first undoes what the saved version did to stock, purchase balances and
                // payables, so the apply step below can write the new quantities without counting
                // the old ones twice.
                if (Pos == 2) //editar
                {

                    dtDevolucionesOriginal = Seleccionar(Numero);
                    dtDetalleOriginal = SeleccionarDetalleDevolucion(Numero);
                    // Rows[0] throws when the header is not found in the current period, aborting
                    // the save. The warehouse comes from the saved header, so the reversal returns
                    // stock to the warehouse originally charged even if IdBodega has since
                    // changed.
                    string idbodega = dtDevolucionesOriginal.Rows[0]["IdBodega"].ToString();

                    // Revertir los registros anteriores

                    for (int i = 0; i < dtDetalleOriginal.Rows.Count; i++)
                    {
                        // Only lines with an empty NumEntradaCia touch stock; the apply step below
                        // skips the same lines, so reversal and application stay symmetric.
                        if (string.IsNullOrEmpty(dtDetalleOriginal.Rows[i]["NumEntradaCia"].ToString()))
                        {
                            // Adds the returned quantity back to Compras in SaldosBodega for the
                            // period, warehouse and reference, creating the row with that quantity
                            // as Compras when it does not exist.
                            qry = string.Format(@"if exists(select idbodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosBodega
	                                                set Compras=Compras + @cantidad
	                                                where Mes=@mes
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia
                                                else
	                                                insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado) values(@idbodega, @mes, @idreferencia, 0, 0, @cantidad, 0, 0, 0)", bdAdmitivo);
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleOriginal.Rows[i]["IdReferencia"].ToString());
                            // NumberStyles.Float accepts a leading sign, a decimal point and an
                            // exponent, using the current culture, but not thousands separators;
                            // "1.5E2" parses as 150.
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleOriginal.Rows[i]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", idbodega);
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            sqlDataAdapter.SelectCommand.CommandText = qry;
                            sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                            sqlDataAdapter.SelectCommand.Parameters.Clear();

                            //Actualizar saldosmercancia

                            qry = string.Format(@"if exists(select idbodega from SaldosMercancia where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosMercancia
	                                                set Compras=Compras + @cantidad
	                                                where Mes=@mes
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia
                                                else
	                                                insert into SaldosMercancia values(@idbodega, @mes, @idreferencia, 0, 0, 0, @cantidad, 0)", bdAdmitivo);
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", idbodega);
                            // This key uses the saved header's fechamodificacion formatted
                            // yyyyMMdd, an eight-character value rather than the six-character
                            // period, mirroring the apply step below, which keys SaldosMercancia
                            // by the current date in the same format.
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", Convert.ToDateTime(dtDevolucionesOriginal.Rows[0]["fechamodificacion"]).ToString("yyyyMMdd"));
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleOriginal.Rows[i]["IdReferencia"].ToString());
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleOriginal.Rows[i]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                            sqlDataAdapter.SelectCommand.CommandText = qry;
                            sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                            sqlDataAdapter.SelectCommand.Parameters.Clear();

                            //si está asociado a la entrada de una importación sumar a los saldoscompras del numero de compra 

                            if (!string.IsNullOrEmpty(dtDetalleOriginal.Rows[i]["NumOrdenCompra"].ToString()))
                            {
                                // For lines tied to a purchase order, adds the quantity back to
                                // entradas in saldoscompras, matching NumOrdenCompra as numero and
                                // idfuente as ID; this is an update only, so when no row matches
                                // nothing changes.
                                qry = string.Format(@"update saldoscompras
	                                                set entradas=entradas + @cantidad
	                                                where mes=@mes
		                                            AND numero=@numentrada
                                                    AND ID=@idfuente
		                                            AND referencia=@idreferencia", bdAdmitivo);
                                sqlDataAdapter.SelectCommand.CommandText = qry;
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numentrada", dtDetalleOriginal.Rows[i]["NumOrdenCompra"].ToString());
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleOriginal.Rows[i]["idfuente"].ToString());
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleOriginal.Rows[i]["IdReferencia"].ToString());
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", double.Parse(dtDetalleOriginal.Rows[i]["Cantidad"].ToString()));

                                sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                                sqlDataAdapter.SelectCommand.Parameters.Clear();
                            }

                        }

                    }

                    // Eliminar a la CxP el valor del anterior registro
                    double valor = double.Parse(dtDevolucionesOriginal.Rows[0]["total"].ToString());


                    // Takes the saved header's total back off Debitos of the payable identified by
                    // period, invoice number (Numero), purchase number (Documento) and Nit, using
                    // the current arguments for these keys. double.Parse throws if total is null
                    // in the database, aborting the save.
                    qry = string.Format(@"if exists(select numero from cxp where Mes=@mes AND Numero=@numero  and Documento=@documento)
	                                                update cxp
	                                                set Debitos= Debitos - @valor
	                                                where Mes=@mes and
		                                            Documento=@documento and Numero=@numero and Nit=@nit", bdAdmitivo);
                    sqlDataAdapter.SelectCommand.CommandText = qry;

                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", NumFactura);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("documento", NumCompra);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("valor", valor);
                    sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    sqlDataAdapter.SelectCommand.Parameters.Clear();
                }


                // Upserts the header on period and number. An update keeps FechaCreacion and
                // refreshes fechamodificacion with the server clock, while an insert sets both;
                // IdUsuario always comes from drarolorLogin. Annulling is only Anulado saved as
                // true here, combined with the skipped apply step below.
                qry = string.Format(@"if exists(select numero from DevolucionCompras1 where mes=@mes AND numero=@numero) 
                                            update DevolucionCompras1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    Nit=@nit,                                                                                                       
                                                    Observaciones=@observaciones,
                                                    fechamodificacion=GETDATE(),
                                                    Fecha=@fecha,
                                                    NumCompra=@numcompra,
                                                    NumFactura=@numfactura,                                                    
                                                    IdUsuario=@idusuario,
                                                    IdConsecutivo=@idconsecutivo,
                                                    subtotal=@subtotal,
                                                    valordescuento=@valordescuento,
                                                    totaliva=@totaliva,
                                                    porcretefuente=@porcretefuente,
                                                    retefuente=@retefuente,
                                                    total=@total
	                                        where mes=@mes AND numero=@numero
                                            else
	                                        insert into DevolucionCompras1(Numero, Mes, Anulado, IdBodega, Nit, Observaciones, Fecha,  FechaCreacion, fechamodificacion, IdUsuario, NumCompra, NumFactura, IdConsecutivo, subtotal, valordescuento, totaliva, porcretefuente, retefuente, total)
	                                        values (@numero, @mes, @anulado, @idbodega, @nit, @observaciones, @fecha, @fechacreacion, GETDATE(), @idusuario, @numcompra, @numfactura, @idconsecutivo, @subtotal, @valordescuento, @totaliva, @porcretefuente, @retefuente, @total)", bdAdmitivo);
                sqlDataAdapter.SelectCommand.CommandText = qry;
                // Parameters are bound by name, so the order of these calls doesn't need to follow
                // their order in the SQL text.
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numcompra", NumCompra);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numfactura", NumFactura);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("totaliva", paratotaliva);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("total", dblValorDevolucion);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("valordescuento", paravalordescuento);
                sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                sqlDataAdapter.SelectCommand.Parameters.Clear();


                //Eliminar pantalla 2
                qry = string.Format(@"delete DevolucionCompras2 where numero=@numero", bdAdmitivo);
                // Every detail line of this number is deleted and then re-inserted from
                // dtDetalleDevolucion, so the saved detail always equals the passed table; a line
                // dropped by the caller disappears from the database.
                sqlDataAdapter.SelectCommand.CommandText = qry;
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                sqlDataAdapter.SelectCommand.Parameters.Clear();

                // Each row gets a fresh ID; the stored Cantidad here is the same value that a
                // later edit will read back and reverse.
                for (int i = 0; i < dtDetalleDevolucion.Rows.Count; i++)
                {
                    // The ID seed is the return number followed by the row index, so for "DC15"
                    // row 3 the ID starts "DC153_" and ends with eight hex characters from a new
                    // GUID.
                    string id = GenerarID(8, Numero + i.ToString(), sqlConexion, sqlTransaccion);
                    qry = string.Format(@"insert into DevolucionCompras2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, NumOrdenCompra, NumEntradaCia, idfuente)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @numordencompra, @numentradacia, @idfuente)", bdAdmitivo);
                    sqlDataAdapter.SelectCommand.CommandText = qry;
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("id", id);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[i]["IdReferencia"].ToString());
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleDevolucion.Rows[i]["Descripcion"].ToString());
                    // Numeric columns are parsed with NumberStyles.Float in the current culture; a
                    // null NumOrdenCompra, NumEntradaCia or idfuente arrives as DBNull, whose
                    // ToString is an empty string, so it is stored as empty text.
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", double.Parse(dtDetalleDevolucion.Rows[i]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("valor", double.Parse(dtDetalleDevolucion.Rows[i]["Valor"].ToString(), System.Globalization.NumberStyles.Float));
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("iva", double.Parse(dtDetalleDevolucion.Rows[i]["IVA"].ToString(), System.Globalization.NumberStyles.Float));
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("descuento", double.Parse(dtDetalleDevolucion.Rows[i]["Descuento"].ToString(), System.Globalization.NumberStyles.Float));
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numordencompra", dtDetalleDevolucion.Rows[i]["NumOrdenCompra"].ToString());
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numentradacia", dtDetalleDevolucion.Rows[i]["NumEntradaCia"].ToString());
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleDevolucion.Rows[i]["idfuente"].ToString());
                    sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    sqlDataAdapter.SelectCommand.Parameters.Clear();

                }

                // Effects are applied only for a non-annulled return. In an edit the old effects
                // were already reversed above: a line saved at 5 and edited to 3 first adds 5 back
                // to Compras and then subtracts 3. Annulling reverses without re-applying, leaving
                // balances as if the return never existed.
                if (Anulado == false)
                {
                    for (int a = 0; a < dtDetalleDevolucion.Rows.Count; a++)
                    {

                        // Lines carrying a NumEntradaCia are kept out of all stock balances,
                        // matching the reversal loop above.
                        if (string.IsNullOrEmpty(dtDetalleDevolucion.Rows[a]["NumEntradaCia"].ToString()))
                        {
                            // Subtracts the returned quantity from Compras; when the row is
                            // missing it is created with the negated quantity, so 4 units become
                            // Compras of -4.
                            qry = string.Format(@"if exists(select idbodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosBodega
	                                                set Compras=Compras - @cantidad
	                                                where Mes=@mes
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia
                                                else
	                                                insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado) values(@idbodega, @mes, @idreferencia, 0, 0, @cantidad*-1, 0, 0, 0)", bdAdmitivo);
                            sqlDataAdapter.SelectCommand.CommandText = qry;
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[a]["IdReferencia"].ToString());
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleDevolucion.Rows[a]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                            sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                            sqlDataAdapter.SelectCommand.Parameters.Clear();

                            //Actualizar saldosmercancia

                            qry = string.Format(@"if exists(select idbodega from SaldosMercancia where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosMercancia
	                                                set Compras=Compras - @cantidad
	                                                where Mes=@mes
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia
                                                else
	                                                insert into SaldosMercancia values(@idbodega, @mes, @idreferencia, 0, 0, 0, @cantidad*-1, 0)", bdAdmitivo, DateTime.Now.ToString("yyyyMMdd"), IdBodega, dtDetalleDevolucion.Rows[a]["IdReferencia"]);
                            sqlDataAdapter.SelectCommand.CommandText = qry;
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                            // The key is the client's current date as yyyyMMdd, eight characters,
                            // not the six-character period used for SaldosBodega.
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", DateTime.Now.ToString("yyyyMMdd"));
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[a]["IdReferencia"].ToString());
                            sqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleDevolucion.Rows[a]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                            sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                            sqlDataAdapter.SelectCommand.Parameters.Clear();

                            //si  está asociado a la entrada de una importación sumar a los saldoscompras del numero de compra 
                            if (!string.IsNullOrEmpty(dtDetalleDevolucion.Rows[a]["NumOrdenCompra"].ToString()))
                            {
                                // Lowers entradas in saldoscompras for lines tied to a purchase
                                // order, the opposite of the reversal step; this value is parsed
                                // with float.Parse under the current culture.
                                qry = string.Format(@"update saldoscompras
	                                                   set entradas=entradas - @cantidad
	                                                   where mes=@mes
		                                                AND numero=@numentrada
                                                        AND ID=@idfuente
		                                                AND referencia=@idreferencia", bdAdmitivo);
                                sqlDataAdapter.SelectCommand.CommandText = qry;
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numentrada", dtDetalleDevolucion.Rows[a]["NumOrdenCompra"].ToString());
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleDevolucion.Rows[a]["idfuente"].ToString());
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[a]["IdReferencia"].ToString());
                                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleDevolucion.Rows[a]["Cantidad"].ToString()));

                                sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                                sqlDataAdapter.SelectCommand.Parameters.Clear();
                            }
                        }
                    }


                    // Adds the return total to Debitos of the matching payable. The existence test
                    // checks only period and invoice number while the update also requires
                    // Documento and Nit, and no row is ever inserted, so a missing payable is left
                    // untouched.
                    sqlDataAdapter.SelectCommand.CommandText = string.Format(@"if exists(select numero from CxP where mes=@mes and numero=@numero)
                                                                        update CxP
                                                                        set Debitos = Debitos + @cantidad
                                                                        where mes=@mes and Numero=@numero and Documento=@documento and  Nit=@nit", bdAdmitivo);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", NumFactura);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("documento", NumCompra);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", dblValorDevolucion);
                    sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    sqlDataAdapter.SelectCommand.Parameters.Clear();
                }


                // A new record is logged as NUEVO even when saved already annulled; an existing
                // one is logged ANULAR or EDITAR according to Anulado.
                string operacion = "";
                if (Pos == 0)
                    operacion = "NUEVO";
                else
                {
                    if (Anulado)
                        operacion = "ANULAR";
                    else
                        operacion = "EDITAR";
                }
                // The audit entry is written before Commit, through the same adapter, so it is
                // kept only if the whole save succeeds.
                clsAuditoria.GuardarAuditoria("DEVOLUCION COMPRAS", IdConsecutivo, Numero, DateTime.Now, operacion, drarolorLogin.IdUsuario, sqlDataAdapter);
                sqlTransaccion.Commit();

                return Numero;
            }
            catch (Exception ex)
            {
                // Rollback undoes every statement run on this transaction, including the
                // consecutive increment and the audit entry, before the failure is rethrown with
                // its message and inner exception.
                if (sqlTransaccion != null)
                    sqlTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Cleanup runs on success and failure alike. Guardar also disposes the caller's
                // dtDetalleDevolucion, so it takes ownership of that table.
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                dtConfigSistema.Dispose();
                sqlDataAdapter.Dispose();
                if (sqlTransaccion != null)
                    sqlTransaccion.Dispose();
                dtDetalleDevolucion.Dispose();
                dtDetalleOriginal.Dispose();
                dtDevolucionesOriginal.Dispose();
                dtDevoluciones.Dispose();
            }
        }

        /// <summary>
        /// Sets Anulado on FormasPago rows of type 'F' for this number in the current period. It
        /// runs on the caller's connection and transaction, so it neither opens nor commits
        /// anything, and its change stands or falls with the caller's transaction.
        /// </summary>
        public static void AnularFormasPago(string Numero, SqlConnection sqlCon, SqlTransaction sqlTran)
        {
            DataTable dtFormasPago = new DataTable();
            SqlDataAdapter SqlDataAdapter = new SqlDataAdapter();
            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"update FormasPago
                                                    set Anulado=1
                                                    where Mes=@mes 
                                                        AND Tipo='F'
                                                        AND Numero=@numero", bdAdmitivo);
                SqlDataAdapter.SelectCommand = new SqlCommand(qry, sqlCon, sqlTran);
                SqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                SqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero ?? "");
                SqlDataAdapter.SelectCommand.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                SqlDataAdapter.Dispose();
            }
        }

        #endregion

        #region Funciones Privadas
        /// <summary>
        /// Builds a line ID as Numero, an underscore and the first longitud characters of a new
        /// GUID in "N" format, which has 32 hex digits and no hyphens, so longitud must be between
        /// 0 and 32 or Substring throws; the candidate is checked with ValidaExisteID.
        /// </summary>
        private static string GenerarID(int longitud, string Numero, SqlConnection sqlConexion, SqlTransaction sqlTransaccion)
        {

            string ID = "";
            ID = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, longitud);
            if (ValidaExisteID(ID, sqlConexion, sqlTransaccion))
                GenerarID(longitud, Numero, sqlConexion, sqlTransaccion);
            return ID;
        }

        /// <summary>
        /// Returns true when Devoluciones2 already has a row with this ID. The lookup runs on the
        /// caller's open connection inside its transaction, so it sees rows that transaction has
        /// written but not yet committed, and Fill leaves the already open connection open.
        /// </summary>
        private static bool ValidaExisteID(string ID, SqlConnection sqlConexion, SqlTransaction sqlTransaccion)
        {
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
            DataTable dtDevoluciones = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select ID from Devoluciones2 where ID=@id ", bdAdmitivo);
                sqlDataAdapter.SelectCommand = new SqlCommand(qry, sqlConexion, sqlTransaccion);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("id", ID ?? "");
                sqlDataAdapter.Fill(dtDevoluciones);

                if (dtDevoluciones.Rows.Count == 0)
                    return false;
                else
                    return true;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                sqlDataAdapter.Dispose();
            }
        }



        #endregion
    }
}
