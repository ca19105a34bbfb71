/*
 * Reads and writes payables notes across three tables: the CxP ledger, the note header table
 * Notas_CxP1 and the note line table Notas_CxP2. Some lookup methods build their own
 * clsAccesoDatos and run one query. Others take a caller's SqlDataAdapter and reuse its
 * SelectCommand, so the query runs on the caller's connection and transaction. Guardar is the
 * single write path: in one transaction it numbers new notes, undoes the debits an earlier save
 * posted to CxP, rewrites the header and lines, then posts new debits and records how they were
 * split. The current month is the first six characters of drarolorLogin.Mes, which several queries
 * filter or stamp with.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Has no fields and only static members, so the only state shared between calls is the
    /// database and drarolorLogin. The adapter-based overloads leave the adapter's parameter list
    /// empty on exit, which lets Guardar chain them on one command between its own statements.
    /// </summary>
    class clsNotas_CxP
    {
        /// <summary>
        /// FUNCIÓN EXISTE NOTA
        /// </summary>
        /// <param name="Documento">Numero o Documento del Egreso</param>
        /// <returns>True or False</returns>
        public static bool ExisteNota(string Documento)
        {
            // A fresh data-access object per call, disposed in finally on the true, false and
            // exception paths alike.
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DTBuscarRegistro = new DataTable();
            try
            {
                // Matches on Documento alone, with no month or Nit filter, so a row from any month
                // or supplier counts. TOP 1 limits the read to one row because only presence
                // matters.
                DTBuscarRegistro = DB.EjecutarQry(@"SELECT TOP 1   * 
                                                            from CxP 
                                                            where Documento=@documento",
                                                            new SqlParameter("documento", Documento));
                // Any returned row gives true; an empty table gives false.
                if (DTBuscarRegistro.Rows.Count > 0) return true;
                return false;
            }
            catch (Exception ex)
            {
                // Every failure, database errors included, is rethrown as a plain Exception with
                // the caught message and the caught exception's own inner exception, so callers
                // cannot catch by the specific exception type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DTBuscarRegistro.Dispose();
            }
        }

        /// <summary>
        /// FUNCIÓN EXISTE FACTURA CUASADA
        /// </summary>
        /// <param name="Factura">Numero de Factura</param>
        /// <param name="Nit">Numero de Nit</param>
        /// <returns>True or False</returns>
        public static bool ExisteFacturaCuasada(string Factura, string Nit)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DTBuscarRegistro = new DataTable();
            try
            {
                // Scoped to the current month: mes is compared with the first six characters of
                // drarolorLogin.Mes, and a shorter Mes makes Substring throw
                // ArgumentOutOfRangeException before the query runs. The same numero and Nit in
                // another month gives false.
                DTBuscarRegistro = DB.EjecutarQry(@"SELECT TOP 1   * 
                                                            from CxP 
                                                            where mes=@mes 
                                                               AND numero=@numero  
                                                               AND Nit=@nit",
                                                            new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                                                            new SqlParameter("numero", Factura),
                                                            new SqlParameter("nit", Nit));

                // True when this invoice number is already on file for this Nit in the current
                // month.
                if (DTBuscarRegistro.Rows.Count > 0) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DTBuscarRegistro.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con todos los registros de Facturas del proveedor que no esten canceladas en su totalidad
        /// </summary>
        /// <param name="paranit">Parametro nit del proveedor</param>
        /// <returns>DataTable</returns>
        public static DataTable SeleccionarFacturasPendientesProveedor(string paranit)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // DISTINCT collapses the several CxP rows that may share a Numero into one Factura
                // entry, but the balance is tested row by row. It is rounded to whole units and
                // either sign passes. With SaldoInicial 1000, Debitos 999.6 and Creditos 0 the
                // balance 0.4 rounds to 0 and the row is left out, while a balance of -5 is kept.
                DT = DB.EjecutarQry(@"select distinct Numero AS Factura 
                                                            from cxp
                                                            where  Nit=@nit 
	                                                            AND Anulado=0
	                                                            AND ROUND((SaldoInicial - Debitos + Creditos),0) <> 0",
                                                            new SqlParameter("nit", paranit));
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DT.Dispose();
                DB.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con todos los registros de la cabecera de una Nota
        /// </summary>
        /// <param name="Numero">Parametro numero</param>
        /// <returns>DataTable</returns>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // Header lookup keyed by both the current month and the note number, so the same
                // number saved in another month is not found here.
                DT = DB.EjecutarQry(@"select * 
                                                            from Notas_CxP1  
                                                            where mes=@mes AND numero=@numero",
                                                            new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                                                            new SqlParameter("numero", Numero));
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Same header query as Seleccionar(string), but run through the caller's adapter, so it
        /// sees changes made earlier in the caller's open transaction. Guardar uses it to test
        /// whether a freshly generated number is already taken and to load the header it is
        /// editing.
        /// </summary>
        public static DataTable Seleccionar(string paranumero, SqlDataAdapter parasqladapt)
        {
            DataTable DT = new DataTable();
            try
            {
                // Clearing first drops whatever parameters the caller's previous statement left on
                // the shared command, so leftover names cannot collide with @mes and @numero.
                parasqladapt.SelectCommand.Parameters.Clear();
                // string.Format receives no arguments, so the text passes through unchanged as
                // long as it contains no braces.
                parasqladapt.SelectCommand.CommandText = string.Format(@"select * 
                                                                        from Notas_CxP1 
                                                                        where mes=@mes AND numero=@numero"
                                            );
                parasqladapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                parasqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                // Fill runs the query on the command's existing connection and under Guardar's
                // transaction when called from there.
                parasqladapt.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Clears again on every exit path, so the next statement on the shared command
                // starts with an empty parameter list.
                parasqladapt.SelectCommand.Parameters.Clear();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con todos los registros de las lineas de una Nota
        /// </summary>
        /// <param name="Numero">Parametro numero</param>
        /// <returns>DataTable</returns>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // Lines are fetched by note number alone, with no month filter, unlike the header
                // query. The explicit column list fixes the shape callers bind to.
                DT = DB.EjecutarQry(@"select ID, Numero, Nit, Descripcion, Documento, IdCentroCosto, IdConceptoContable, Naturaleza, Valor, porcentaje, base, IVA, descuento, ivaporcompra 
                                                            from Notas_CxP2 
                                                            where numero=@numero",
                                                            new SqlParameter("numero", Numero));
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Transaction-bound twin of SeleccionarDetalle(string), using the caller's adapter with
        /// the same clearing of parameters before and after.
        /// </summary>
        public static DataTable SeleccionarDetalle(string paranumero, SqlDataAdapter parasqlAdapt)
        {
            DataTable DT = new DataTable();
            try
            {
                parasqlAdapt.SelectCommand.Parameters.Clear();
                parasqlAdapt.SelectCommand.CommandText = string.Format(@"select ID, Numero, Nit, Descripcion, Documento, IdCentroCosto, IdConceptoContable, Naturaleza, Valor, porcentaje, base, IVA, descuento, ivaporcompra 
                                                                        from Notas_CxP2 
                                                                        where numero=@numero");
                // Only @numero is bound. Because the command carries the caller's transaction,
                // lines deleted or inserted earlier in that transaction are reflected in the
                // result.
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                parasqlAdapt.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                parasqlAdapt.SelectCommand.Parameters.Clear();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con todos los resultados del filtro que se creo
        /// </summary>
        /// <param name="filtro">Parametro filtro</param>
        /// <returns>DataTable</returns>
        public static DataTable SeleccionarFiltrado(string filtro)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // filtro is SQL text placed directly after WHERE. A blank or whitespace-only
                // filter becomes a condition on a literal numero, because "where " with nothing
                // after it would not parse. A null filter throws NullReferenceException at Trim,
                // which the catch rewraps.
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";
                // Returns only the listing columns, not the full header row.
                DT = DB.EjecutarQry(@"select Numero, Fecha, Factura, Nit, Anulado, Observaciones, Cuenta
                                                            from Notas_CxP1 
                                                            where " + filtro + ""
                                );
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con el primer registro
        /// </summary>
        /// <param name="IdConsecutivo">Parametro Id consecutivo</param>
        /// <returns>DataTable</returns>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // IdConsecutivo is an int, so concatenating it can only add an optional minus sign
                // and digits to the text. Returns the note with the lowest numero in that
                // numbering series across all months; an empty table means the series has no
                // notes.
                DT = DB.EjecutarQry(@"SELECT TOP 1 * 
                                                            from Notas_CxP1 
                                                            where  IdConsecutivo=" + IdConsecutivo + @"
                                                            order by numero
                                ");
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con el ultimo registro
        /// </summary>
        /// <param name="IdConsecutivo">Parametro Id consecutivo</param>
        /// <returns>DataTable</returns>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // Mirror of the first-record query: descending order makes TOP 1 the highest
                // numero in the series.
                DT = DB.EjecutarQry(@"SELECT TOP 1 * 
                                                            from Notas_CxP1 
                                                            where  IdConsecutivo=" + IdConsecutivo + @"
                                                            order by numero desc
                                ");
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con el siguiente registro
        /// </summary>
        /// <param name="Numero">Parametro numero</param>
        /// <param name="IdConsecutivo">Parametro Id consecutivo</param>
        /// <returns>DataTable</returns>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // One step forward: the smallest numero strictly greater than the current one in
                // the same series. If numero is stored as text, the comparison follows the column
                // collation, so '10' sorts before '9' and steps follow that order. An empty result
                // means Numero is already the last.
                DT = DB.EjecutarQry(@"SELECT TOP 1  * 
                                                            from Notas_CxP1 
                                                            where numero>@numero and IdConsecutivo=" + IdConsecutivo + @"
                                                            order by numero
                                ",
                                                            new SqlParameter("numero", Numero));
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con el registro anterior
        /// </summary>
        /// <param name="Numero">Parametro numero</param>
        /// <param name="IdConsecutivo">Parametro Id consecutivo</param>
        /// <returns>DataTable</returns>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // One step back: the largest numero strictly below the current one. An empty table
                // means Numero is the first in its series.
                DT = DB.EjecutarQry(@"SELECT TOP 1  * 
                                                            from Notas_CxP1 
                                                            where   numero < @numero and IdConsecutivo=" + IdConsecutivo + @" 
                                                            order by numero desc
                                ",
                                                            new SqlParameter("numero", Numero));
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con todos los registros de Facturas del cliente que no esten canceladas en su totalidad
        /// </summary>
        /// <param name="Nit">Parametro nit del cliente</param>
        /// <returns>DataTable</returns>
        public static DataTable SeleccionarFacturasPendientesClientes(string Nit)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // Reads the same CxP rows as SeleccionarFacturasPendientesProveedor but applies a
                // different test. The balance is written SaldoInicial + Creditos - Debitos, is not
                // rounded and must be strictly positive. With SaldoInicial 1000, Debitos 999.6 and
                // Creditos 0 this query keeps the row (0.4 > 0) while the supplier query drops it.
                // Negative balances are excluded here.
                DT = DB.EjecutarQry(@"select distinct Numero AS Factura 
                                                            from cxp
                                                            where  Nit=@nit 
	                                                        AND Anulado=0
	                                                        AND SaldoInicial + Creditos - Debitos > 0 ",
                                                            new SqlParameter("nit", Nit));
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza un Select a un Query el cual retorna el saldo de la Factura del cliente
        /// </summary>
        /// <param name="Nit">Numero de Nit</param>
        /// <param name="Numero">Numero de Factura</param>
        /// <returns>Saldo de la Factura del cliente</returns>
        public static Decimal SeleccionarSaldoFactura(string Nit, string Numero)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // Computes the balance per CxP row for the Nit and invoice number, skipping
                // annulled rows. If any of the three columns is NULL, the whole expression is
                // NULL.
                DT = DB.EjecutarQry(@"select SaldoInicial + Creditos - Debitos AS Saldo
                                                            from cxp
                                                            where  Nit=@nit 
                                                               AND Numero=@numero 
	                                                           AND Anulado=0",
                                                            new SqlParameter("nit", Nit),
                                                            new SqlParameter("numero", Numero));

                // Only the first row is read, so when several rows share the Numero and Nit the
                // rest are ignored. No rows returns 0. A NULL Saldo becomes an empty string, and
                // Decimal.Parse then throws FormatException, which is rewrapped below.
                if (DT.Rows.Count > 0)
                    return Decimal.Parse(DT.Rows[0]["Saldo"].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza un select a un query el cual retorna un datatable con todos los resultados del filtro que se creo
        /// </summary>
        /// <param name="filtro">Parametro filtro</param>
        /// <param name="IdConsecutivo">Parametro Id consecutivo</param>
        /// <returns>DataTable</returns>
        public static DataTable SeleccionarFiltradoConsecutivo(string filtro, int IdConsecutivo)
        {
            clsAccesoDatos DB = new clsAccesoDatos();
            DataTable DT = new DataTable();
            try
            {
                // Applies the same blank-filter substitution as SeleccionarFiltrado, then appends
                // the series condition with AND. AND binds tighter than OR, so a filter such as
                // "Nit='1' or Anulado=1" runs as "Nit='1' or (Anulado=1 and IdConsecutivo=N)". The
                // series limit then applies only to the last OR branch.
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";
                DT = DB.EjecutarQry(@"select Numero, Fecha, Factura, Nit, Anulado, Observaciones, Cuenta
                                                            from Notas_CxP1  
                                                            where " + filtro + " and IdConsecutivo=" + IdConsecutivo + @"
                                ");
                return DT;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DB.Dispose();
                DT.Dispose();
            }
        }

        /// <summary>
        /// CUANDO SE EDITA TENGO ACOMODAR EN EL MOVIMIENTO SI HUBO AJUSTE AL PESO
        /// </summary>
        /// <param name="Numero"></param>
        /// <param name="Factura"></param>
        /// <param name="Nit"></param>
        /// <param name="parasqlAdapt"></param>
        /// <returns></returns>
        public static bool NotaConMovimientos(string Numero, string Factura, string Nit, SqlDataAdapter parasqlAdapt)
        {
            DataTable DT = new DataTable();
            try
            {
                // Reuses the caller's command, clearing first so parameters from its previous
                // statement do not linger.
                parasqlAdapt.SelectCommand.Parameters.Clear();
                // Looks for a CxP row whose numero is the invoice, whose Nit matches and whose
                // Documento is the note number, with at least one whole unit of movement.
                // ROUND(Creditos + Debitos, 0) > 0 means 0.4 does not count, while 0.5 rounds up
                // to 1 and does.
                parasqlAdapt.SelectCommand.CommandText = string.Format(@"SELECT TOP 1   * 
                                                                        from CxP 
                                                                        where  numero=@numero   and Nit=@nit   and Documento=@documento   
                                                                            and ROUND((Creditos + Debitos),0) > 0"
                                            );
                // The arguments cross over here: the Factura argument fills @numero and the Numero
                // argument, the note, fills @documento.
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Factura);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("nit", Nit);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("documento", Numero);
                parasqlAdapt.Fill(DT);

                // True when that posting exists with movement, false otherwise.
                if (DT.Rows.Count > 0) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                parasqlAdapt.SelectCommand.Parameters.Clear();
                DT.Dispose();
            }
        }

        /// <summary>
        /// Realiza todo el proceso para guardar una Nota
        /// </summary>
        /// <param name="IdConsecutivo">Id del consecutivo</param>
        /// <param name="Numero">Numero de la Nota</param>
        /// <param name="Anulado">Si esta anulado la Nota</param>
        /// <param name="Factura">Numero de la Factura</param>
        /// <param name="Nit">Nit del proveedor</param>
        /// <param name="Fecha">Fecha de la Nota</param>
        /// <param name="FechaVencimiento">Value del campo Fecha de vencimiento</param>
        /// <param name="Idcaja">Id de la Caja que realiza el registro</param>
        /// <param name="Observaciones">Cualquier tipo de observacion</param>
        /// <param name="paradtDetalleNota">Detalle de la Nota</param>
        /// <param name="Cuenta">Cuenta a la que se le esta generando la Nota</param>
        /// <param name="paraValorcxp">Valor de la factura</param>
        /// <param name="paraidimpuesto">Id del impuesto</param>
        /// <param name="parareteiva">Valor de la retencion del iva</param>
        /// <param name="parareteica">Valor de la retencion de la ica</param>
        /// <param name="paraporcretefuente">Porcentaje retefuente</param>
        /// <param name="pararetefuente">Valor de la rentefuente</param>
        /// <param name="paratotaliva">Valor del total iva</param>
        /// <param name="paratotal">Total a pagar</param>
        /// <param name="paratipoempresa">Tipo de empresa cliente</param>
        /// <param name="paratipoempresaproveedor">Tipo de empresa proveedor</param>
        /// <param name="paracalculareteiva">Valor booleano false or true</param>
        /// <param name="paraotrasretenciones">otras retenciones se utiliza para la autorretencion</param>
        /// <param name="paraidbodega">Id de la bodega</param>
        /// <param name="parasubtotal">Parametro Subtotal</param>
        /// <param name="paraaplicafactura">Si aplica Factura</param>
        /// <param name="bbprogreso">Options ProgressBar de la ventana ppal</param>
        /// <returns>Numero de la Nota</returns>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string Factura, string Nit, DateTime Fecha, DateTime FechaVencimiento,
                            string Idcaja, string Observaciones, DataTable paradtDetalleNota, string Cuenta, double paraValorcxp, string paraidimpuesto,
                            decimal parareteiva, decimal parareteica, decimal paraporcretefuente, decimal pararetefuente, decimal paratotaliva, decimal paratotal,
                            string paratipoempresa, string paratipoempresaproveedor, bool paracalculareteiva, decimal paraotrasretenciones, string paraidbodega,
                            decimal parasubtotal, bool paraaplicafactura, DevExpress.XtraBars.BarEditItem bbprogreso)
        {
            // 1 marks a new note and 2 an edit. Later branches test this value rather than Numero,
            // because Numero is overwritten with the generated number for new notes.
            int IdOperacion = 0;
            // One connection and one transaction carry every statement in the method, including
            // helper calls that take sqlAdapt. Number assignment, reversal, header and line
            // rewrite, and new postings therefore commit or roll back together.
            SqlConnection sqlConn = new SqlConnection();
            SqlTransaction sqlTran = null;
            // SelectCommand serves as a general-purpose command: its text and parameters are
            // replaced for each statement, and ExecuteNonQuery is called on it directly, followed
            // by Parameters.Clear so the next statement starts empty.
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            DataTable DTGuardar = new DataTable();
            DataTable DTDetalleNota = new DataTable();
            try
            {
                // Reads the "globalConexion" connection string from the application configuration.
                // A missing entry throws before any transaction exists, which is why the catch
                // checks sqlTran for null.
                sqlConn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConn.Open();
                // Everything after this runs inside sqlTran. SqlClient rejects a command on this
                // connection that has no transaction assigned, so SelectCommand.Transaction is set
                // immediately.
                sqlTran = sqlConn.BeginTransaction();
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlConn;
                sqlAdapt.SelectCommand.Transaction = sqlTran;

                // The progress bar moves through 10, 20, 40, 60, 80 and 100. Application.DoEvents
                // processes pending window messages so the bar repaints while this call runs on
                // the calling thread.
                bbprogreso.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                bbprogreso.EditValue = 10;
                Application.DoEvents();

                /*GENERAR NUMERO NUEVO*/
                if (Numero.Trim() == "")
                {
                    // For a new note the number comes from the numbering series: read the current
                    // consecutive, read the series prefix, advance the series, then prepend the
                    // prefix. These helpers use sqlAdapt, so the advance is part of the
                    // transaction and a later failure rolls it back.
                    IdOperacion = 1;
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    String prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, prefijo, sqlAdapt);
                    // For example, a prefix "NC" and consecutive "105" give Numero "NC105".
                    Numero = prefijo + Numero;
                }
                else
                {
                    IdOperacion = 2;
                }

                // Stops the save when the series hands out a number that already has a header in
                // the current month. The exception rolls back the series advance along with
                // everything else.
                if (IdOperacion != 2)
                {
                    DTDetalleNota = Seleccionar(Numero, sqlAdapt);
                    if (DTDetalleNota.Rows.Count > 0)
                    {
                        throw new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }
                bbprogreso.EditValue = 20;
                Application.DoEvents();
                /*------------------------------------------------------------------*/


                //-----------------ELIMINAR AFECTACION-----------------------------
                string qrygenerico = "";
                // Holds the previously saved note total during the reversal, and later the sum of
                // the new line values.
                decimal ventatotal;//TOTAL DE LA NOTA

                /*Variables que me sirven para el caso que el valor de la factura sea mayor al total de la Nota, la diferencia(DiferenciaNota) me ayudara a generar un nuevo registro 
                 * en la tabla cxp*/
                decimal parasaldofactura;
                decimal parasaldonota;
                // Stays 0 for new notes and for edits whose stored valornota is 0 or NULL. In
                // those cases the second reversal statement is skipped.
                decimal DiferenciaNota = 0;

                qrygenerico = "";
                ventatotal = 0; parasaldofactura = 0; parasaldonota = 0;
                if (IdOperacion == 2)
                {
                    // Editing requires the header to exist in the current month. Rows[0] is read
                    // before any row-count check, so a missing header throws
                    // IndexOutOfRangeException and everything rolls back.
                    DTDetalleNota = Seleccionar(Numero, sqlAdapt);
                    parasaldofactura = clsEgresos.SeleccionarSaldoFactura(DTDetalleNota.Rows[0]["Nit"].ToString(), DTDetalleNota.Rows[0]["Factura"].ToString(), sqlAdapt);
                    DTGuardar = SeleccionarDetalle(Numero, sqlAdapt);

                    bool Editar = false;
                    if (DTDetalleNota.Rows.Count > 0)
                        ventatotal = decimal.Parse(DTDetalleNota.Rows[0]["total"].ToString());

                    // valornota is the part of the previous total that was posted to the note's
                    // own CxP row rather than to the invoice. For example, a saved total of 1000
                    // with valornota 300 gives DiferenciaNota 300, so 700 had been posted to the
                    // invoice.
                    if (DTDetalleNota.Rows[0]["valornota"] != DBNull.Value && decimal.Parse(DTDetalleNota.Rows[0]["valornota"].ToString()) > 0)
                    {
                        DiferenciaNota = decimal.Parse(DTDetalleNota.Rows[0]["valornota"].ToString());
                        parasaldonota = ventatotal - DiferenciaNota;
                    }

                    Editar = NotaConMovimientos(Numero, DTDetalleNota.Rows[0]["Factura"].ToString(), DTDetalleNota.Rows[0]["Nit"].ToString(), sqlAdapt);

                    // A note saved without an invoice posted its debits to a CxP row numbered by
                    // the note itself, so the reversal targets that row. This changes only the
                    // in-memory copy of the header.
                    if (DTDetalleNota.Rows[0]["Factura"].ToString().Trim() == "")
                        DTDetalleNota.Rows[0]["Factura"] = Numero;

                    // First reversal: subtracts total minus valornota from every CxP row with this
                    // invoice number and Nit, which is 1000 - 300 = 700 in the example. Running it
                    // before the new posting means the balance read later no longer includes this
                    // note's earlier effect.
                    qrygenerico = string.Format(@" update cxp
                                                set debitos=debitos-@valor  
                                                where  Numero=@numero  
                                                        AND Nit=@nit  ");
                    sqlAdapt.SelectCommand.CommandText = qrygenerico;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", DTDetalleNota.Rows[0]["Factura"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", DTDetalleNota.Rows[0]["Nit"].ToString());
                    // Math.Round on decimal rounds midpoints to the even neighbour, so 700.5
                    // becomes 700 and 701.5 becomes 702.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", Math.Round(ventatotal - DiferenciaNota, 0));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    // Second reversal, only when part of the total went to the note's own row. It
                    // subtracts valornota (300 in the example) from the row whose Numero and
                    // Documento are both the note number.
                    if (DiferenciaNota > 0)
                    {
                        sqlAdapt.SelectCommand.CommandText = string.Format(@" update cxp
                                                set debitos=debitos-@valor  
                                                where  Numero=@numero  
                                                        AND Documento=@documento  
                                                        AND Nit=@nit  ");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("documento", Numero);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", DTDetalleNota.Rows[0]["Nit"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", Math.Round(DiferenciaNota, 0));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }
                bbprogreso.EditValue = 40;
                Application.DoEvents();
                //---------ENCABEZADO-----------------
                qrygenerico = string.Format(@"  update Notas_CxP1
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
                                                    subtotal=@subtotal,
                                                    aplicafactura=@aplicafactura,
                                                    valorfactura=0,
                                                    valornota=0
	                                            where Numero=@numero;
                                            
	                                            insert into Notas_CxP1(Numero, Mes, Factura, Fecha, Anulado, Nit, FechaCreacion, Vencimiento, Observaciones, IdCaja, IdUsuario, IdConsecutivo, Cuenta, idimpuesto, reteiva, reteica, porcretefuente, retefuente, totaliva, total, tipoempresa, tipoproveedor, calculareteiva, otrasretenciones, idbodega, valorindustriacomercio, subtotal, aplicafactura, valorfactura, valornota)
	                                            select @numero, @mes,  @factura, @fecha,  @anulado, @nit, @fechacreacion, @vencimiento,  @observaciones, @idcaja, @idusuario, @idconsecutivo, @cuenta, @idimpuesto, @reteiva, @reteica, @porcretefuente, @retefuente, @totaliva, @total, @tipoempresa, @tipoproveedor, @calculareteiva, @otrasretenciones, @idbodega, @valorindustriacomercio, @subtotal, @aplicafactura, 0, 0
                                                 where NOT EXISTS(select Numero from Notas_CxP1 where  Numero=@numero);");

                // Both statements in the batch share this one parameter list, so each value is
                // bound once and used by the UPDATE and the INSERT.
                sqlAdapt.SelectCommand.CommandText = qrygenerico;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Factura", Factura);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                // Creation time comes from this machine's local clock, not the server's.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", FechaVencimiento);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("IdCaja", Idcaja);
                // The user id is taken from drarolorLogin, not from a method argument.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("IdUsuario", drarolorLogin.IdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuenta", Cuenta);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idimpuesto", paraidimpuesto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
                // The reteica column is always written as 0. The parareteica amount is stored
                // under valorindustriacomercio a few lines below instead.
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
                sqlAdapt.SelectCommand.Parameters.AddWithValue("aplicafactura", paraaplicafactura);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                //---------DETALLE-----------------
                qrygenerico = string.Format(@"delete from Notas_CxP2 where numero=@numero");
                // Deletes every existing line of the note before the caller's rows are inserted,
                // so an edit fully replaces the line set. With an empty paradtDetalleNota the note
                // ends up with no lines and the save still goes ahead.
                sqlAdapt.SelectCommand.CommandText = qrygenerico;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                bbprogreso.EditValue = 60;
                Application.DoEvents();
                // Reset so it accumulates the new line values instead of carrying the old total.
                ventatotal = 0;
                string id = "";
                // Rows are normalised, validated and inserted in order. The first failing row
                // throws, and the rollback undoes both the lines already inserted and the delete
                // above.
                for (int dr = 0; dr < paradtDetalleNota.Rows.Count; dr++)
                {
                    // Blank Valor and ivaporcompra are written back into the caller's table as 0
                    // and false, so the caller sees these changes. A Valor defaulted to 0 then
                    // fails the positive-value check below.
                    if (paradtDetalleNota.Rows[dr]["Valor"].ToString() == "") paradtDetalleNota.Rows[dr]["Valor"] = 0;
                    if (paradtDetalleNota.Rows[dr]["ivaporcompra"].ToString() == "") paradtDetalleNota.Rows[dr]["ivaporcompra"] = false;

                    // Every line must carry a non-blank Nit of its own.
                    if (paradtDetalleNota.Rows[dr]["Nit"].ToString().Trim() == "") throw new Exception("No se puede guardar el documento porque tiene registros sin asociar un NIT, por favor verifique!");
                    // The supplier check runs through sqlAdapt inside the same transaction. A Nit
                    // that is not a known supplier stops the save, and the message names the Nit.
                    if (!clsProveedores.ExisteProveedor(paradtDetalleNota.Rows[dr]["Nit"].ToString(), sqlAdapt)) throw new Exception(string.Format("No se puede guardar el documento porque el nit '{0}' no existe, por favor verifique!", paradtDetalleNota.Rows[dr]["Nit"].ToString()));
                    // Valor must be strictly positive. Text that does not parse as a decimal makes
                    // Decimal.Parse throw FormatException, which also aborts the save.
                    if (Decimal.Parse(paradtDetalleNota.Rows[dr]["Valor"].ToString()) <= 0) throw new Exception("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!");
                    // Naturaleza only has to be non-blank; its content is not checked here.
                    if (paradtDetalleNota.Rows[dr]["Naturaleza"].ToString().Trim() == "") throw new Exception("No se puede guardar el documento porque tiene registros sin asociar una naturaleza, por favor verifique!");
                    // A line with IVA of zero or less is never saved with ivaporcompra set. The
                    // IVA, descuento, base and porcentaje columns must parse as decimals; a blank
                    // or DBNull value throws FormatException.
                    if (decimal.Parse(paradtDetalleNota.Rows[dr]["IVA"].ToString()) <= 0) paradtDetalleNota.Rows[dr]["ivaporcompra"] = false;

                    // The ID is built from the note number and the row index, so it depends on row
                    // order and is regenerated on every save.
                    id = GenerarID(Numero, dr);
                    qrygenerico = string.Format(@"insert into Notas_CxP2(ID, Numero, Nit, Descripcion, Valor, IdCentroCosto, Naturaleza, IdConceptoContable, Documento, iva, descuento, base, porcentaje, ivaporcompra, factura)
                                                values(@id, @numero, @nit, @descripcion, @valor, @idCentroCosto, @naturaleza, @idconceptocontable, @documento, @iva, @descuento, @base, @porcentaje, @ivaporcompra, '')");

                    // Each line reuses the same command. The Clear after ExecuteNonQuery keeps
                    // names such as @id from being sent twice on the next row.
                    sqlAdapt.SelectCommand.CommandText = qrygenerico;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ID", id);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", paradtDetalleNota.Rows[dr]["Nit"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Descripcion", paradtDetalleNota.Rows[dr]["Descripcion"].ToString());
                    // Valor is rounded to whole units with midpoints going to the even neighbour,
                    // so 1250.5 is stored as 1250 and 1251.5 as 1252.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Valor", Math.Round(decimal.Parse(paradtDetalleNota.Rows[dr]["Valor"].ToString()), 0));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("IdCentroCosto", paradtDetalleNota.Rows[dr]["IdCentroCosto"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Naturaleza", paradtDetalleNota.Rows[dr]["Naturaleza"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idconceptocontable", paradtDetalleNota.Rows[dr]["IdConceptoContable"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("documento", paradtDetalleNota.Rows[dr]["Documento"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(paradtDetalleNota.Rows[dr]["IVA"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(paradtDetalleNota.Rows[dr]["descuento"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("base", decimal.Parse(paradtDetalleNota.Rows[dr]["base"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("porcentaje", decimal.Parse(paradtDetalleNota.Rows[dr]["porcentaje"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ivaporcompra", bool.Parse(paradtDetalleNota.Rows[dr]["ivaporcompra"].ToString()));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    ventatotal = ventatotal + decimal.Parse(paradtDetalleNota.Rows[dr]["Valor"].ToString());
                }

                bbprogreso.EditValue = 80;
                Application.DoEvents();
                //------MOVIMIENTO DE CUENTAS POR PAGAR-----------
                if (!Anulado)
                {
                    //OBTENER EL SALDO DE LA FACTURA
                    parasaldofactura = clsEgresos.SeleccionarSaldoFactura(Nit, Factura, sqlAdapt);

                    //SINO ENVIO LA FACTURA
                    if (Factura.Trim() == "")
                        Factura = Numero;

                    // The invoice balance is read inside the transaction after the reversal, so an
                    // edited note is compared against the balance without its own earlier debits.
                    // It is read with the Factura argument before a blank Factura is replaced by
                    // the note number. An annulled note skips all posting, leaving valorfactura
                    // and valornota at 0.
                    decimal parasaldo = parasaldofactura;
                    // When the note total exceeds the invoice balance, the debit is split: the
                    // balance goes to the invoice rows and the excess to a CxP row owned by the
                    // note. For example, a total of 1000 against a balance of 700 posts 300 to the
                    // note's row and 700 to the invoice, and stores valornota 300 and valorfactura
                    // 700 for the next edit's reversal. A total equal to or below the balance
                    // takes the else branch.
                    if (paratotal > parasaldo)
                    {
                        // Upsert on the note's own row, keyed by Numero, Documento and Nit, with
                        // both Numero and Documento set to the note number. An existing row gets
                        // its debitos increased; otherwise a row is created with SaldoInicial 0,
                        // Creditos 0 and type 'SF'.
                        sqlAdapt.SelectCommand.CommandText = string.Format(@" update CxP
                                                                                set debitos=debitos+@debitos
                                                                                where Numero=@numero   and documento=@documento  and Nit=@nit  ;
                                                                           
                                                                                insert into CxP(Numero, Documento, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos, tipodocumento)
                                                                                select @numero, @documento, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @debitos, @creditos, 'SF'
                                                                                 where NOT EXISTS(select Numero from CxP where  Numero=@numero   and documento=@documento  and Nit=@nit  );");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Documento", Numero);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Mes", drarolorLogin.Mes.Substring(0, 6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Anulado", Anulado);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", FechaVencimiento);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("SaldoInicial", 0);
                        // The excess over the balance, rounded to whole units: 1000 - 700 gives
                        // 300.
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("debitos", Math.Round(paratotal - parasaldo, 0));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("creditos", 0);
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();



                        // Upsert on the invoice. The UPDATE adds to every CxP row with that Numero
                        // and Nit, whatever its Documento. The INSERT creates a row only when none
                        // exists, and that row carries the note number as its Documento.
                        sqlAdapt.SelectCommand.CommandText = string.Format(@" update CxP
                                                                            set debitos=debitos+@debitos
                                                                            where  Numero=@numero  and Nit=@nit  ;
                                                                          
                                                                            insert into CxP(Numero, Documento, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos, tipodocumento)
                                                                            select @numero, @documento, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @debitos, @creditos, 'SF'
                                                                            where NOT EXISTS(select Numero from CxP where  Numero=@numero    and Nit=@nit  );");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Factura);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Documento", Numero);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Mes", drarolorLogin.Mes.Substring(0, 6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Anulado", Anulado);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", FechaVencimiento);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("SaldoInicial", 0);
                        // The invoice receives exactly its balance, rounded to whole units: 700 in
                        // the example.
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("debitos", Math.Round(parasaldo, 0));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("creditos", 0);
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();



                        // Stores the split on the header so the next edit can reverse each part
                        // separately.
                        sqlAdapt.SelectCommand.CommandText = string.Format(@"update Notas_CxP1 
                                                                             set valorfactura=@valorfactura,
                                                                                 valornota=@valornota
                                                                             where numero=@numero");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valornota", Math.Round(paratotal - parasaldo, 0));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valorfactura", Math.Round(parasaldo, 0));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Whole-amount case: the same invoice upsert as above, but the debit is
                        // paraValorcxp rather than paratotal, and nothing is posted to a
                        // note-owned row.
                        sqlAdapt.SelectCommand.CommandText = string.Format(@"  update CxP
                                                                            set debitos=debitos+@debitos
                                                                            where Numero=@numero and Nit=@nit ;
                                                                         
                                                                            insert into CxP(Numero, Documento, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos, tipodocumento)
                                                                            select @numero, @documento, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @debitos, @creditos, 'SF'
                                                                            where NOT EXISTS(select Numero from CxP where  Numero=@numero and Nit=@nit );");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Factura);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Documento", Numero);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Mes", drarolorLogin.Mes.Substring(0, 6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Anulado", Anulado);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", FechaVencimiento);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("SaldoInicial", 0);
                        // paraValorcxp is a double. Math.Round on a double also rounds midpoints
                        // to the even neighbour, so 2.5 becomes 2.
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("debitos", Math.Round(paraValorcxp, 0));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("creditos", 0);
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();



                        sqlAdapt.SelectCommand.CommandText = string.Format(@"update Notas_CxP1 
                                                                             set valorfactura=@valorfactura,
                                                                                 valornota=@valornota
                                                                             where numero=@numero");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valornota", 0);
                        // With valornota 0, a later edit leaves DiferenciaNota at 0, skips the
                        // second reversal and subtracts the full stored total from the invoice
                        // rows.
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valorfactura", Math.Round(paraValorcxp, 0));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }
                // Commit is the last database step. The progress update and the return happen only
                // after every statement above has succeeded.
                sqlTran.Commit();
                bbprogreso.EditValue = 100;
                Application.DoEvents();
                // For a new note this is the generated number, prefix included.
                return Numero;
            }
            catch (Exception ex)
            {
                // Rollback undoes the consecutive advance, the reversals, the header and line
                // changes and the CxP postings. sqlTran is null only when the failure happened
                // before BeginTransaction.
                if (sqlTran != null) sqlTran.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on both success and failure. It closes and disposes the connection, hides
                // and resets the progress bar, and disposes the adapter, the transaction, the
                // caller's detail table and the loaded header table.
                if (sqlConn.State == ConnectionState.Open) sqlConn.Close();
                bbprogreso.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                bbprogreso.EditValue = 0;
                sqlConn.Dispose();
                sqlAdapt.Dispose();
                if (sqlTran != null) sqlTran.Dispose();
                paradtDetalleNota.Dispose();
                DTDetalleNota.Dispose();
            }
        }

        /// <summary>
        /// Generador del id nuevo que utilizare en el documento
        /// </summary>
        /// <param name="Numero">Parametro numero</param>
        /// <param name="fila">Parametro fila</param>
        /// <returns>Id</returns>
        private static string GenerarID(string Numero, int fila)
        {
            // Delegates to General.GenerarID with the note number, the fixed value 6 and the row
            // index.
            return General.GenerarID(Numero, 6, fila);
        }
    }
}
