/*
 * Reads and saves expense entries ("causación de gastos") that are stored as a header row in
 * Gastos1, detail rows in Gastos2 and a payable row in CxP. The read methods come in two forms.
 * One form opens its own clsAccesoDatos for each call. The other form takes a SqlDataAdapter from
 * the caller, so its query runs on that adapter's connection and transaction. Guardar opens one
 * connection and one transaction and routes every statement through the same SelectCommand,
 * including the adapter overloads here and the calls into clsConsecutivos, clsProveedores and
 * clsAuditoria. Either the whole save commits, or it rolls back and rethrows.
 */
using System;
using System.Data;
using System.Configuration;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Static-only helper; all state lives in the database, and the only state shared between calls
    /// is the SqlDataAdapter that Guardar passes to the overloads that accept one.
    /// </summary>
    class clsGastos
    {
        #region Métodos públicos

        /// <summary>
        /// Returns every header row of Gastos1, with no filter or ordering.
        /// </summary>
        public static DataTable Seleccionar()
        {

            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                // The format string has no placeholders, so String.Format returns the SQL text
                // unchanged; the same pattern repeats throughout the class.
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"select * 
                                                             from Gastos1", ""));
                return resultado;
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception with the original message and the original's
                // InnerException; the caught exception object itself is not attached.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Returns the Gastos1 header whose numero equals Numero, or an empty table when there is
        /// none.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {

            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"select * 
                                                             from Gastos1 
                                                             where  numero=@numero",
                                                             ""),
                                                            new SqlParameter("numero", Numero));
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Same query as the one-argument overload, but it runs on the caller's command so that it
        /// sees uncommitted changes inside Guardar's transaction.
        /// </summary>
        public static DataTable Seleccionar(string paranumero, SqlDataAdapter parasqladapt)
        {
            DataTable resultado = new DataTable();

            try
            {
                // Clears parameters before adding its own, because the shared command may still
                // hold parameters from an earlier statement in the same transaction.
                parasqladapt.SelectCommand.Parameters.Clear();
                parasqladapt.SelectCommand.CommandText = String.Format(@"select * 
                                                                         from Gastos1 
                                                                         where  numero=@numero",
                                                            "");
                parasqladapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                parasqladapt.Fill(resultado);
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Clearing again in finally leaves the shared command without parameters even when
                // Fill throws, so the next statement the caller builds starts clean.
                parasqladapt.SelectCommand.Parameters.Clear();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Returns the Gastos2 detail lines of one expense through a separate clsAccesoDatos
        /// connection, so it does not see uncommitted work from Guardar.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                resultado = objAcceso.EjecutarQry(
                                                        String.Format(@"select ID, Numero, Nit, Descripcion,  IdCentroCosto, IdConceptoContable, Naturaleza, Valor, porcentaje, base, IVA, descuento, ivaporcompra , Documento
                                                             from Gastos2 where numero=@numero",
                                                        ""),
                                                        new SqlParameter("numero", Numero));

                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Transaction-bound form of SeleccionarDetalle. Here Documento comes right after
        /// Descripcion instead of last, which only matters to code that reads the columns by
        /// position.
        /// </summary>
        public static DataTable SeleccionarDetalle(string paranumero, SqlDataAdapter parasqlAdapt)
        {
            DataTable resultado = new DataTable();

            try
            {
                parasqlAdapt.SelectCommand.Parameters.Clear();

                parasqlAdapt.SelectCommand.CommandText = String.Format(@"select ID, Numero, Nit, Descripcion, Documento, IdCentroCosto, IdConceptoContable, Naturaleza, Valor, porcentaje, base, IVA, descuento, ivaporcompra 
                                                                         from Gastos2 
                                                                         where numero=@numero",
                                                        "");

                parasqlAdapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                parasqlAdapt.Fill(resultado);
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                parasqlAdapt.SelectCommand.Parameters.Clear();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Returns the row with the lowest numero for the consecutive series IdConsecutivo, used as
        /// the first stop when paging through records.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                // drarolorLogin.Mes.Substring(0, 6) is evaluated while the parameters are built,
                // so a Mes shorter than six characters throws ArgumentOutOfRangeException before
                // any query runs.
                String bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"SELECT TOP 1  * 
                                                             from Gastos1 
                                                             where   IdConsecutivo=@idconsecutivo
                                                             order by numero", bdAdmitivo),
                                                          new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                                                          new SqlParameter("idconsecutivo", IdConsecutivo));
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Mirror of the "first" query with descending order: the row with the highest numero in
        /// the series.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"SELECT TOP 1  * 
                                                             from Gastos1 
                                                             where  IdConsecutivo=@idconsecutivo
                                                             order by numero desc",
                                                             ""),
                                                          new SqlParameter("idconsecutivo", IdConsecutivo));
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Next record: the smallest numero strictly greater than Numero within the same series. An
        /// empty table means Numero is already the last one.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"SELECT TOP 1   * 
                                                             from Gastos1 
                                                             where  numero > @numero and IdConsecutivo=@idconsecutivo
                                                             order by numero",
                                                             ""),
                                                          new SqlParameter("numero", Numero),
                                                          new SqlParameter("idconsecutivo", IdConsecutivo));
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Previous record: every row with numero below Numero in the series, highest first. There
        /// is no TOP 1, so the caller takes row 0 as the immediate predecessor; an empty table
        /// means Numero is the first.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"select  * 
                                                             from Gastos1 
                                                             where  numero < @numero   and IdConsecutivo=@idconsecutivo
                                                             order by numero desc",
                                                             ""),
                                                          new SqlParameter("numero", Numero), new SqlParameter("idconsecutivo", IdConsecutivo));
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Returns summary columns of Gastos1 for a caller-built WHERE condition. The filtro text
        /// is spliced in as-is through {0}, so it must be a complete, valid SQL boolean expression,
        /// and a null filtro throws on Trim.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string filtro)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                // A blank filter becomes a condition that matches only a row numbered '*NINGUNO*'.
                // This keeps the WHERE clause valid and avoids returning the whole table.
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"select  Numero, Fecha, Factura, Nit, Anulado, Observaciones, Cuenta
                                                             from Gastos1 
                                                             where {0}",
                                                            filtro));
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Same as SeleccionarFiltrado but also limited to one consecutive series. IdConsecutivo is
        /// an int, so formatting it into the text yields only digits, for example "where Anulado=0
        /// and IdConsecutivo=3".
        /// </summary>
        public static DataTable SeleccionarFiltradoConsecutivo(string filtro, int IdConsecutivo)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"select Numero, Fecha, Factura, Nit, Anulado, Observaciones, Cuenta
                                                             from Gastos1 
                                                             where {0} and IdConsecutivo={1}",
                                                            filtro, IdConsecutivo));
                return resultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// True when CxP already has a payable for this supplier invoice, matched on CxP.numero =
        /// Factura and Nit, whatever expense document created it.
        /// </summary>
        public static bool ExisteFacturaCuasada(string Factura, string Nit)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"SELECT TOP 1   * 
                                                             from CxP 
                                                             where  numero=@numero   
                                                                AND Nit=@nit",
                                                             ""),
                                                          new SqlParameter("numero", Factura), new SqlParameter("nit", Nit));
                if (resultado.Rows.Count > 0) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// True when any CxP row has Documento equal to the given expense number, that is, when the
        /// expense already produced a payable.
        /// </summary>
        public static bool ExisteGasto(string Documento)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"SELECT TOP 1   * 
                                                             from CxP 
                                                             where Documento=@documento",
                                                             ""),
                                                          new SqlParameter("documento", Documento));
                if (resultado.Rows.Count > 0) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// True when the payable created by this expense (invoice Factura, supplier Nit, Documento
        /// = Numero) has had payments or adjustments. SQL ROUND to 0 decimals means
        /// Creditos+Debitos of 0.4 counts as no movement, while 0.5 rounds to 1 and counts.
        /// </summary>
        public static bool GastosConMovimientos(string Numero, string Factura, string Nit)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable resultado = new DataTable();

            try
            {
                resultado = objAcceso.EjecutarQry(
                                                         String.Format(@"SELECT TOP 1   * 
                                                             from CxP 
                                                             where  numero=@numero 
                                                                and Nit=@nit 
                                                                and Documento=@documento 
                                                             and ROUND((Creditos + Debitos),0) > 0",
                                                             ""),
                                                          new SqlParameter("numero", Factura),
                                                          new SqlParameter("nit", Nit),
                                                          new SqlParameter("documento", Numero));
                if (resultado.Rows.Count > 0) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAcceso.Dispose();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Transaction-bound form of GastosConMovimientos. Guardar uses it so that the check and
        /// the later delete of the CxP row see the same transactional state.
        /// </summary>
        public static bool GastosConMovimientos(string Numero, string Factura, string Nit, SqlDataAdapter parasqlAdapt)
        {
            DataTable resultado = new DataTable();

            try
            {
                parasqlAdapt.SelectCommand.Parameters.Clear();
                parasqlAdapt.SelectCommand.CommandText = String.Format(@"SELECT TOP 1   * 
                                                                         from CxP 
                                                                         where  numero=@numero and Nit=@nit  
                                                                                    and Documento=@documento    
                                                                             and ROUND((Creditos + Debitos),0) > 0",
                                                            "");

                // Mapping to watch: numero receives Factura and documento receives Numero, because
                // CxP keys payables by invoice number and stores the expense number as Documento.
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Factura);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("nit", Nit);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("documento", Numero);
                parasqlAdapt.Fill(resultado);
                if (resultado.Rows.Count > 0) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                parasqlAdapt.SelectCommand.Parameters.Clear();
                resultado.Dispose();
            }
        }

        /// <summary>
        /// Creates (blank Numero) or replaces (existing Numero) one expense and returns its number.
        /// In order, it assigns a number if needed, refuses edits to expenses whose payable has
        /// movements, removes the old CxP row, upserts the Gastos1 header, rewrites every Gastos2
        /// line after validating it, re-posts the CxP payable unless Anulado, writes an audit entry
        /// and commits. Any failure rolls back everything done on the connection.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string Factura,
                                    string Nit, DateTime Fecha, DateTime FechaVencimiento,
                                    string Idcaja, string Observaciones,
                                    DataTable dtDetalleGastos, string Cuenta, double paraValorcxp, string paraidimpuesto,
                                    decimal parareteiva, decimal parareteica, decimal paraporcretefuente, decimal pararetefuente,
                                    decimal paratotaliva, decimal paratotal, string paratipoempresa, string paratipoempresaproveedor,
                                    bool paracalculareteiva, decimal paraotrasretenciones, string paraidbodega, decimal parasubtotal)
        {
            // 1 means a new record (number generated here) and 2 means an edit or void of an
            // existing one. Later steps branch on this value instead of on Numero, because Numero
            // gets overwritten for new records.
            int IndicadorNuevoEditar = 0;
            SqlConnection conn = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            DataTable dtGastos = new DataTable();
            DataTable dtTemp = new DataTable();

            try
            {
                // The connection comes from the "globalConexion" setting. If Open or
                // BeginTransaction throws, transaccion is still null and the catch skips the
                // rollback.
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                transaccion = conn.BeginTransaction();
                // Every statement in this method, and in each helper that gets sqlAdapt, runs
                // through this single SelectCommand. For that reason, each step must clear
                // Parameters before the next step reuses it.
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = conn;
                sqlAdapt.SelectCommand.Transaction = transaccion;

                // A blank Numero means a new document. Its number is the prefix plus the value
                // returned for the series. For example, prefix "CG" and value "000125" give
                // "CG000125".
                if (Numero.Trim() == "")
                {
                    IndicadorNuevoEditar = 1;
                    string longitudConsecutivo = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    string prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);
                    // The series is advanced before the new number is used, with the same adapter
                    // and therefore inside this transaction's connection.
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, longitudConsecutivo, prefijo, sqlAdapt);
                    Numero = prefijo + longitudConsecutivo;
                }
                else
                    IndicadorNuevoEditar = 2;

                if (IndicadorNuevoEditar == 1)
                {
                    // Guards against a generated number that already exists in Gastos1, which
                    // would otherwise turn the header upsert below into an overwrite of another
                    // document.
                    dtGastos = Seleccionar(Numero, sqlAdapt);
                    if (dtGastos.Rows.Count > 0)
                    {
                        throw new Exception(String.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }

                string paraBorrar = "";

                if (IndicadorNuevoEditar == 2)
                {
                    // For an edit, the existing header must exist. An unknown Numero leaves
                    // dtGastos empty, Rows[0] then throws IndexOutOfRangeException, and the
                    // transaction rolls back.
                    dtGastos = Seleccionar(Numero, sqlAdapt);
                    dtTemp = SeleccionarDetalle(Numero, sqlAdapt);
                    bool existenmovimientos = false;
                    // The stored Factura and Nit are used, not the new arguments, because they
                    // identify the payable that was posted when the expense was last saved.
                    existenmovimientos = GastosConMovimientos(Numero, dtGastos.Rows[0]["Factura"].ToString(), dtGastos.Rows[0]["Nit"].ToString(),sqlAdapt);
                    if (existenmovimientos)
                    {
                        // Once payments or adjustments touch the payable, both editing and voiding
                        // are refused. The message differs only to say which action was blocked.
                        if (!Anulado) throw new Exception("La causación de gastos que desea editar ha tenido movimientos en otros documentos, por lo tanto no puede ser modificado!");
                        else throw new Exception("La causación de gastos que desea anular ya ha tenido movimientos en otros documentos, por lo tanto no puede ser anulado!");
                    }

                    // Removes the payable this expense created, so that it can be posted again
                    // with the new values below. When the expense is being voided, it is not
                    // posted again, so voiding leaves no CxP row for this document.
                    paraBorrar = String.Format(@"delete from cxp where numero=@numero
                                                            and nit=@nit  
                                                            and Documento=@documento",
                                                            "");

                    sqlAdapt.SelectCommand.CommandText = paraBorrar;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", dtGastos.Rows[0]["Factura"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", dtGastos.Rows[0]["Nit"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("documento", Numero);
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                // Upsert in one batch: the UPDATE changes an existing header, and the INSERT ...
                // WHERE NOT EXISTS adds it only when no row with this numero exists. Mes and
                // FechaCreacion appear only in the INSERT, so an edit keeps the month and creation
                // time of the first save.
                paraBorrar = string.Format(@"update Gastos1
	                                            set Anulado=@anulado,
                                                    Factura=@factura,
                                                    Nit=@nit,
                                                    Observaciones=@observaciones,
                                                    Fecha=@fecha,
                                                    Vencimiento=@vencimiento, 
                                                    IdCaja=@idcaja,
                                                    IdUsuario=@idusuario,
                                                    IdConsecutivo=@idconsecutivo,
                                                    Cuenta=@cuenta,
                                                    idimpuesto=@idimpuesto,
                                                    reteiva=@reteiva,
                                                    reteica=@reteica,
                                                    porcretefuente=@porcretefuente,
                                                    retefuente=@retefuente,
                                                    totaliva=@totaliva,
                                                    total=@total,
                                                    tipoempresa=@tipoempresa,
                                                    tipoproveedor=@tipoproveedor,
                                                    calculareteiva=@calculareteiva,
                                                    otrasretenciones=@otrasretenciones,
                                                    idbodega=@idbodega,
                                                    valorindustriacomercio=@valorindustriacomercio,
                                                    subtotal=@subtotal

	                                            where Numero=@numero;
                                             
	                                            insert into Gastos1(Numero, Mes, Factura, Fecha, Anulado, Nit, FechaCreacion, Vencimiento, Observaciones, IdCaja, IdUsuario, IdConsecutivo, Cuenta, idimpuesto, reteiva, reteica, porcretefuente, retefuente, totaliva, total, tipoempresa, tipoproveedor, calculareteiva, otrasretenciones, idbodega, valorindustriacomercio, subtotal)
	                                            select @numero, @mes,  @factura, @fecha,  @anulado, @nit, @fechacreacion, @vencimiento,  @observaciones, @idcaja, @idusuario, @idconsecutivo, @cuenta, @idimpuesto, @reteiva, @reteica, @porcretefuente, @retefuente, @totaliva, @total, @tipoempresa, @tipoproveedor, @calculareteiva, @otrasretenciones, @idbodega, @valorindustriacomercio, @subtotal
                                                where NOT EXISTS(select Numero from Gastos1 where numero=@numero);");

                sqlAdapt.SelectCommand.CommandText = paraBorrar;

                sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                // The month comes from the first six characters of drarolorLogin.Mes, and the user
                // from drarolorLogin.IdUsuario, not from any argument.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Factura", Factura);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", FechaVencimiento);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("IdCaja", Idcaja);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("IdUsuario", drarolorLogin.IdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuenta", Cuenta);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idimpuesto", paraidimpuesto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("reteica", 0);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("totaliva", paratotaliva);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total", paratotal);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("tipoempresa", paratipoempresa);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("tipoproveedor", paratipoempresaproveedor);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("calculareteiva", paracalculareteiva);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("otrasretenciones", paraotrasretenciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("valorindustriacomercio", parareteica);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                // A single ExecuteNonQuery runs both statements of the batch with the same
                // parameter set.
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                // Detail lines are not merged. All existing Gastos2 rows for the document are
                // deleted and the incoming table is inserted again, so lines missing from
                // dtDetalleGastos are dropped.
                paraBorrar = String.Format(@"delete from Gastos2 where numero=@numero", "");
                sqlAdapt.SelectCommand.CommandText = paraBorrar;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                decimal Total = 0;
                string IdGasto = "";
                for (int a = 0; a < dtDetalleGastos.Rows.Count; a++)
                {
                    // These defaults write back into the caller's DataTable, so after a call the
                    // caller sees 0 and false where the cells were blank.
                    if (dtDetalleGastos.Rows[a]["Valor"].ToString() == "") dtDetalleGastos.Rows[a]["Valor"] = 0;
                    if (dtDetalleGastos.Rows[a]["ivaporcompra"].ToString() == "") dtDetalleGastos.Rows[a]["ivaporcompra"] = false;

                    if (dtDetalleGastos.Rows[a]["Nit"].ToString().Trim() == "")
                        throw new Exception("No se puede guardar el documento porque tiene registros sin asociar un NIT, por favor verifique!");

                    // The supplier check runs on the shared adapter, so the lookup happens on the
                    // same connection and transaction.
                    if (!clsProveedores.ExisteProveedor(dtDetalleGastos.Rows[a]["Nit"].ToString(),sqlAdapt))
                        throw new Exception(String.Format("No se puede guardar el documento porque el nit '{0}' no existe, por favor verifique!", dtDetalleGastos.Rows[a]["Nit"].ToString()));

                    // Since a blank Valor was just set to 0, a blank amount also fails here with
                    // the "valor en cero" message. Negative amounts are rejected as well.
                    if (decimal.Parse(dtDetalleGastos.Rows[a]["Valor"].ToString()) <= 0)
                        throw new Exception("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!");

                    if (dtDetalleGastos.Rows[a]["Naturaleza"].ToString().Trim() == "")
                        throw new Exception("No se puede guardar el documento porque tiene registros sin asociar una naturaleza, por favor verifique!");

                    // A line with IVA of zero or less is forced to ivaporcompra = false, so the
                    // flag can be true only when the line actually carries IVA. A blank IVA cell
                    // makes decimal.Parse throw instead.
                    if (decimal.Parse(dtDetalleGastos.Rows[a]["IVA"].ToString()) <= 0)
                        dtDetalleGastos.Rows[a]["ivaporcompra"] = false;

                    IdGasto = GenerarID(Numero, a);

                    paraBorrar = String.Format(@"insert into Gastos2(ID, Numero, Nit, Descripcion, Valor, IdCentroCosto, Naturaleza, IdConceptoContable, Documento, iva, descuento, base, porcentaje, ivaporcompra)
                                                values(@id, @numero, @nit, @descripcion, @valor, @idCentroCosto, @naturaleza, @idconceptocontable, @documento, @iva, @descuento, @base, @porcentaje, @ivaporcompra)", "");

                    sqlAdapt.SelectCommand.CommandText = paraBorrar;

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ID", IdGasto);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", dtDetalleGastos.Rows[a]["Nit"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Descripcion", dtDetalleGastos.Rows[a]["Descripcion"].ToString());
                    // Valor is stored rounded to whole units using decimal's default banker's
                    // rounding: 1500.5 becomes 1500 and 1501.5 becomes 1502.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Valor", Math.Round(decimal.Parse(dtDetalleGastos.Rows[a]["Valor"].ToString()), 0));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("IdCentroCosto", dtDetalleGastos.Rows[a]["IdCentroCosto"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Naturaleza", dtDetalleGastos.Rows[a]["Naturaleza"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idconceptocontable", dtDetalleGastos.Rows[a]["IdConceptoContable"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("documento", dtDetalleGastos.Rows[a]["Documento"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(dtDetalleGastos.Rows[a]["IVA"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(dtDetalleGastos.Rows[a]["descuento"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("base", decimal.Parse(dtDetalleGastos.Rows[a]["base"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("porcentaje", decimal.Parse(dtDetalleGastos.Rows[a]["porcentaje"].ToString()));
                    // bool.Parse accepts only "True" or "False" (any case). Any other text in
                    // ivaporcompra throws and aborts the save.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ivaporcompra", bool.Parse(dtDetalleGastos.Rows[a]["ivaporcompra"].ToString()));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    Total += decimal.Parse(dtDetalleGastos.Rows[a]["Valor"].ToString());
                }

                // A voided expense keeps its header and lines but posts no payable, because the
                // earlier delete is not followed by a new insert.
                if (!Anulado)
                {
                    // Upsert keyed on invoice number and supplier. If another row for the same
                    // Factura and Nit still exists, the amount is added to its SaldoInicial. For
                    // example, 1000 plus 250 gives 1250. Otherwise a new payable is inserted with
                    // zero debits and credits.
                    sqlAdapt.SelectCommand.CommandText = String.Format(@"update CxP
                                                                            set SaldoInicial=SaldoInicial+ @saldoinicial,
                                                                                tipodocumento='G'
                                                                            where  Numero=@numero and Nit=@nit   ;
                                                                             
                                                                            insert into CxP(Numero, Documento, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos, tipodocumento)
                                                                            select @numero, @documento, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @debitos, @creditos, 'G'
                                                                            where NOT EXISTS(select Numero from CxP where Numero=@numero and Nit=@nit);");


                    // Numero receives Factura here and Documento receives the expense number,
                    // which matches how the movement and existence checks above look rows up.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Factura);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Documento", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Mes", drarolorLogin.Mes.Substring(0, 6));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Anulado", Anulado);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", FechaVencimiento);
                    // Math.Round on a double also uses banker's rounding, so a payable of 250.5 is
                    // posted as 250 and 251.5 as 252.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("saldoinicial", Math.Round(paraValorcxp));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Debitos", 0);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Creditos", 0);
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                // The audit action reflects the branch taken: new documents are "NUEVO", and an
                // existing document is "ANULAR" when Anulado is set, otherwise "EDITAR".
                string accion = "";
                if (IndicadorNuevoEditar == 1)
                    accion = "NUEVO";
                else
                {
                    if (Anulado) accion = "ANULAR";
                    else accion = "EDITAR";
                }

                // The audit entry is written through the same adapter before Commit, so it is kept
                // or rolled back together with the document.
                clsAuditoria.GuardarAuditoria("CAUSACION DE GASTOS", IdConsecutivo, Numero, DateTime.Now, accion, drarolorLogin.IdUsuario, sqlAdapt);

                transaccion.Commit();

                // For new documents this is the generated number, which the caller needs because
                // it passed a blank Numero.
                return Numero;
            }
            catch (Exception ex)
            {
                // Rolls back everything done on the connection, including the header, the lines,
                // the CxP changes and the audit entry, before rethrowing with the original
                // message.
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Closing happens here instead of in try, so the connection is released on both
                // the commit and the rollback paths.
                if (conn.State == ConnectionState.Open)
                    conn.Close();

                conn.Dispose();
                sqlAdapt.Dispose();
                if (transaccion != null) transaccion.Dispose();
                dtGastos.Dispose();
                dtTemp.Dispose();
            }
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Builds a Gastos2 line ID from the document number and the row index by delegating to
        /// General.GenerarID with the fixed argument 6.
        /// </summary>
        private static string GenerarID(string Numero, int Id)
        {
            return General.GenerarID(Numero, 6, Id);
        }
        #endregion
    }
}
