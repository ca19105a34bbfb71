/*
 * Reads and saves cash receipts: a header row in Recibos1, detail lines in Recibos2, payment forms
 * in FormasPago, and what they do to invoice balances in cxc and bank totals in saldosbancos. The
 * query methods build SQL text, run it through clsAccesoDatos.EjecutarQry and return the resulting
 * DataTable, passing quoted text values through EscaparTexto. Guardar does all its writes inside
 * one SqlTransaction whose command lives in a shared SqlDataAdapter. Each write step sets
 * CommandText, adds parameters, executes and clears them, and the helpers Guardar calls receive
 * that same adapter. When editing, Guardar first subtracts the stored receipt's amounts from cxc
 * and saldosbancos, then rewrites the receipt and adds the new amounts back.
 */
using System;
using System.Linq;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Static business-rule methods for receipts. Query methods open their own clsAccesoDatos,
    /// while Guardar and the methods that take a SqlDataAdapter run on the caller's connection and
    /// transaction.
    /// </summary>
    class clsRecibos
    {
        #region "METODOS"

        /// <summary>
        /// Returns the Recibos1 header row or rows whose numero equals the given text. Guardar
        /// calls it to detect an already used number and to read the stored Nit before reversing
        /// cxc amounts.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtRecibos1 = new DataTable();
            try
            {
                // The number is placed inside a quoted literal, so it goes through EscaparTexto to
                // double any single quote first.
                dtRecibos1 = objDatos.EjecutarQry(string.Format(@"select * 
                                                             from Recibos1 
                                                             where  numero='{0}'", EscaparTexto(Numero)));

                return dtRecibos1;
            }
            catch (Exception ex)
            {
                // The rethrown exception is a plain Exception that keeps the original message and
                // inner exception, but not the original exception type. Every method here follows
                // the same pattern.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtRecibos1.Dispose();
            }
        }

        /// <summary>
        /// Returns the stored Recibos2 lines of a receipt with the columns Guardar reads when
        /// reversing: Factura, Naturaleza, Valor and Anulado.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtRecibos2 = new DataTable();
            try
            {
                dtRecibos2 = objDatos.EjecutarQry(string.Format(@"select ID, Numero, Factura, Descripcion, IdConceptoContable, Naturaleza,  Valor, porcentaje, base,  Documento, Anulado 
                                                                from Recibos2 where numero='{0}'", EscaparTexto(Numero)));
                return dtRecibos2;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtRecibos2.Dispose();
            }
        }

        /// <summary>
        /// Returns the lowest-numbered receipt of a consecutive, taking the first row after sorting
        /// by numero ascending. The table is empty when the consecutive has no receipts.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtRecibos = new DataTable();
            try
            {
                dtRecibos = objDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                             from Recibos1 
                                                             where  IdConsecutivo={0}
                                                             order by numero", IdConsecutivo));

                return dtRecibos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtRecibos.Dispose();
            }
        }

        /// <summary>
        /// Mirror of SeleccionarPrimerRegistroConsecutivo: sorting by numero descending and keeping
        /// one row gives the highest-numbered receipt of the consecutive.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtRecibos = new DataTable();
            try
            {
                dtRecibos = objDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Recibos1 
                                                             where IdConsecutivo={0}
                                                             order by numero desc", IdConsecutivo));

                return dtRecibos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtRecibos.Dispose();
            }
        }

        /// <summary>
        /// Moves forward one receipt within a consecutive. It keeps numbers greater than the
        /// current one and takes the smallest of them. An empty table means the current receipt is
        /// already the last.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtRecibos = new DataTable();
            try
            {
                // numero is compared with a quoted literal, so "greater" follows the database's
                // ordering of that column, the same ordering used by the ORDER BY.
                dtRecibos = objDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Recibos1 
                                                             where  numero > '{0}' and IdConsecutivo={1}
                                                             order by numero", EscaparTexto(Numero), IdConsecutivo));

                return dtRecibos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtRecibos.Dispose();
            }
        }

        /// <summary>
        /// Moves back one receipt. It keeps numbers smaller than the current one and takes the
        /// largest of them, found by descending order with TOP 1. An empty table means there is no
        /// earlier receipt.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtRecibos = new DataTable();
            try
            {
                dtRecibos = objDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Recibos1 
                                                             where  numero < '{0}' and IdConsecutivo={1}
                                                             order by numero desc", EscaparTexto(Numero), IdConsecutivo));

                return dtRecibos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtRecibos.Dispose();
            }
        }

        /// <summary>
        /// Lists up to 100 receipts of one consecutive, newest FechaCreacion first, with the client
        /// name. The inner join on Clientes leaves out receipts whose Nit has no matching
        /// IdCliente.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string IdConsecutivo)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtRecibos1 = new DataTable();
            try
            {
                // Unlike the navigation queries, IdConsecutivo arrives here as a string and is
                // compared as a quoted literal.
                dtRecibos1 = objDatos.EjecutarQry(string.Format(@"SELECT TOP 100  r1.Numero, r1.Anulado, r1.Nit, c.Nombres, r1.FechaCreacion, r1.IdCentroCosto, r1.Observaciones
                                                             from Recibos1 r1
                                                             inner join Clientes c on r1.Nit=c.IdCliente 
                                                             where r1.IdConsecutivo='{0}' order by r1.FechaCreacion desc", EscaparTexto(IdConsecutivo)));

                return dtRecibos1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtRecibos1.Dispose();
            }
        }

        /// <summary>
        /// Lists receipts of a consecutive that satisfy a caller-built condition, newest first,
        /// without the 100-row limit. filtro is inserted as-is into the WHERE clause. It must be a
        /// complete SQL condition and may use the aliases r1 and c.
        /// </summary>
        public static DataTable SeleccionarFiltradoConsecutivo(string filtro, int IdConsecutivo)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtRecibos1 = new DataTable();
            try
            {
                // A blank filter becomes a condition on a number that normal receipts do not have.
                // That returns an empty list instead of every receipt in the consecutive.
                if (filtro.Trim() == "")
                    filtro = "r1.numero='*NINGUNO*'";

                dtRecibos1 = objDatos.EjecutarQry(string.Format(@"select  r1.Numero, r1.Anulado, r1.Nit, c.Nombres, r1.FechaCreacion, r1.IdCentroCosto, r1.Observaciones
                                                             from Recibos1 r1
                                                             inner join Clientes c on r1.Nit=c.IdCliente 
                                                             where {0} and r1.IdConsecutivo={1}   order by r1.FechaCreacion desc", filtro, IdConsecutivo));

                return dtRecibos1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtRecibos1.Dispose();
            }
        }

        /// <summary>
        /// Lists a client's invoices that still carry a balance, plus one extra row, "NUEVO
        /// ANTICIPO", that Guardar recognizes as a request to create a new advance.
        /// </summary>
        public static DataTable SeleccionarFacturasPendientesCliente(string Nit)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtFacturas = new DataTable();
            try
            {
                // A row counts as pending when SaldoInicial - Creditos + Debitos is not zero. For
                // example, 100000 - 60000 + 0 = 40000 is listed, while 100000 - 100000 + 0 = 0 is
                // not. UNION ALL appends the "NUEVO ANTICIPO" row even when the client has no
                // pending invoices.
                dtFacturas = objDatos.EjecutarQry(string.Format(@"select distinct Numero AS Factura 
                                                             from cxc
                                                             where Nit='{0}' 
	                                                           AND Anulado=0
	                                                           AND SaldoInicial - Creditos + Debitos <> 0
                                                            UNION ALL 
                                                            select distinct 'NUEVO ANTICIPO' AS Factura ", EscaparTexto(Nit)));

                return dtFacturas;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtFacturas.Dispose();
            }
        }

        /// <summary>
        /// Lists every non-annulled invoice number of a client in cxc, whatever its balance,
        /// without the "NUEVO ANTICIPO" row.
        /// </summary>
        public static DataTable SeleccionarFacturasCliente(string Nit)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtFacturas = new DataTable();
            try
            {
                dtFacturas = objDatos.EjecutarQry(string.Format(@"select distinct Numero AS Factura 
                                                             from cxc
                                                             where   Nit='{0}' 
	                                                           AND Anulado=0", EscaparTexto(Nit)));

                return dtFacturas;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtFacturas.Dispose();
            }
        }

        /// <summary>
        /// Returns the current balance of one invoice for one client, using the same formula as the
        /// pending list, as a double.
        /// </summary>
        public static double SeleccionarSaldoFactura(string Nit, string Numero)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtSaldoFactura = new DataTable();
            try
            {
                // Annulled cxc rows are excluded, so an annulled invoice yields no row here.
                dtSaldoFactura = objDatos.EjecutarQry(string.Format(@"select SaldoInicial - Creditos + Debitos AS Saldo
                                                             from cxc
                                                             where Nit='{0}' 
                                                               AND Numero='{1}' 
	                                                           AND Anulado=0", EscaparTexto(Nit), EscaparTexto(Numero)));
                if (dtSaldoFactura.Rows.Count > 0)
                    return Convert.ToDouble(dtSaldoFactura.Rows[0]["Saldo"].ToString());

                // No matching non-annulled invoice reads as a zero balance, so the caller cannot
                // tell a missing invoice from a fully paid one.
                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtSaldoFactura.Dispose();
            }
        }

        /// <summary>
        /// True when cxc has any row for this client and invoice number. Unlike
        /// SeleccionarSaldoFactura, this also counts annulled rows.
        /// </summary>
        public static bool ExisteFacturaEnCxC(string Nit, string Numero)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtFacturas = new DataTable();
            try
            {
                dtFacturas = objDatos.EjecutarQry(string.Format(@"select *
                                                             from cxc
                                                             where Nit='{0}' 
                                                               AND Numero='{1}' ", EscaparTexto(Nit), EscaparTexto(Numero)));
                if (dtFacturas.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtFacturas.Dispose();
            }
        }

        /// <summary>
        /// Runs the stored procedure paTirillaRecibo for one receipt and returns its rows. It
        /// returns null instead of an empty table, so callers must check for null.
        /// </summary>
        public static System.Data.DataTable Tirilla(string Numero)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtTirilla = new DataTable();
            try
            {
                dtTirilla = objDatos.EjecutarQry(string.Format("exec paTirillaRecibo '{0}'", EscaparTexto(Numero)));
                if (dtTirilla.Rows.Count == 0)
                    return null;

                return dtTirilla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                dtTirilla.Dispose();
            }
        }

        /// <summary>
        /// Prepares text for a single-quoted SQL literal by doubling each apostrophe. For example,
        /// O'Neil becomes O''Neil, which the server reads back as O'Neil.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            // Null is passed through. string.Format renders a null argument as empty text, so the
            // query then compares against ''.
            if (valor == null)
                return null;

            return valor.Replace("'", "''");
        }

        #endregion

        #region GUARDAR
        /// <summary>
        /// Saves a receipt in one transaction and returns its final number. A blank Numero creates
        /// a new receipt from the consecutive, while a given Numero edits that receipt. Steps:
        /// reverse the old cxc and bank effects on edit, upsert the header, replace the detail
        /// lines and apply them to cxc, then replace the payment forms and apply them to bank
        /// balances, and finally write an audit entry and commit. The caller's dtDetalleRecibo and
        /// dtFormaPago are disposed on the way out.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string Nit, string CentroCosto, string Observaciones, System.Data.DataTable dtDetalleRecibo, System.Data.DataTable dtFormaPago, string Caja, System.DateTime Fecha, string paraIdUsuario)
        {
            // 0 means a new receipt and 2 means an edit. The value decides whether the duplicate
            // check and the reversals run, and which audit action is written.
            int status = 0;
            SqlConnection objConexion = new SqlConnection();
            SqlTransaction miTransaction = null;
            // Only the adapter's SelectCommand is used. It serves as the one command object bound
            // to the connection and transaction for every statement and helper call below.
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            System.Data.DataTable dtRecibos2Aux = new System.Data.DataTable();
            System.Data.DataTable dtRecibos1 = new System.Data.DataTable();
            System.Data.DataTable dtFormasPagoAux = new System.Data.DataTable();

            try
            {
                ////CONECTANDOSE
                objConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // The connection string named globalConexion must exist in the application
                // configuration. Otherwise the lookup fails before the connection opens and no
                // transaction exists to roll back.
                objConexion.Open();
                miTransaction = objConexion.BeginTransaction();
                
                //ADAPTANDOSE
                sqlAdapt.SelectCommand = new SqlCommand();
                // Setting both Connection and Transaction here lets every later statement on this
                // command, including those run by helpers that receive sqlAdapt, join the same
                // transaction.
                sqlAdapt.SelectCommand.Connection = objConexion;
                sqlAdapt.SelectCommand.Transaction = miTransaction;
                
                ////CAPTURAR EL CONSECUTIVO Y ACTUALIZAR
                if (Numero.Trim()=="")
                {
                    // The next number, the prefix and the increment all go through the shared
                    // adapter, so the consecutive advance is rolled back together with the receipt
                    // if anything later fails.
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    string Prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, Prefijo,  sqlAdapt);
                    // The stored number is the prefix followed by the consecutive. For example,
                    // prefix "RC" and consecutive "152" give "RC152".
                    Numero = Prefijo + Numero;
                }
                else//////DETERMINA SI ES EDICION
                {
                    // A caller-supplied number is treated as an edit of an existing receipt. The
                    // duplicate-number check below is skipped for it.
                    status = 2;
                }

                // For new receipts only, stop if a header with the generated number already
                // exists, since the upsert below would otherwise update that other receipt.
                if (status != 2)//EL EDITAR NO SE VALIDA ESTO por el tema de los anticipos
                {
                    // Seleccionar runs through its own clsAccesoDatos and not through sqlAdapt.
                    dtRecibos1 = Seleccionar(Numero);

                    if (dtRecibos1.Rows.Count > 0)
                    {
                        throw new Exception(string.Format(@"Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    } 
                }

                string EntencenciaSql = "";


                // Before rewriting an edited receipt, undo what its stored version added to cxc
                // and saldosbancos, so the additions made later in this method are not counted
                // twice.
                if (status == 2)//////EDITAR
                {
                    // Reads the stored payment forms of type "R" through the shared adapter, then
                    // reads the stored header and lines.
                    dtFormasPagoAux = clsFormasPago.SeleccionarFormasPagoDocumento(Numero, "R", sqlAdapt);
                    dtRecibos1 = Seleccionar(Numero);
                    dtRecibos2Aux = SeleccionarDetalle(Numero);


                    ////RESTAR CXC
                    for (int i = 0; i < dtRecibos2Aux.Rows.Count; i++)
                    {
                        // Annulled lines were never applied to cxc when saved, so they are not
                        // subtracted either.
                        if (Convert.ToBoolean(dtRecibos2Aux.Rows[i]["Anulado"]))
                        {
                            continue;
                        }

                        // Naturaleza "C" lowers Creditos and "D" lowers Debitos by the stored line
                        // value, matching the invoice by number and by the Nit stored in the
                        // header.
                        switch (dtRecibos2Aux.Rows[i]["Naturaleza"].ToString().ToUpper())
                        {
                            case "C":
                                EntencenciaSql = string.Format(@" update cxc
	                                                        set Creditos=Creditos - @valor 
	                                                        where Numero=@numero 
                                                                and Nit=@nit  ");
                                break;
                            case "D":
                                EntencenciaSql = string.Format(@" update cxc
	                                                        set Debitos=Debitos - @valor 
	                                                        where  Numero=@numero  
                                                            and Nit=@nit  ");
                                break;
                        }


                        // The Nit comes from the stored header (dtRecibos1 row 0), not from the
                        // new Nit argument, so the reversal targets the rows the old version
                        // credited.
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", dtRecibos2Aux.Rows[i]["Factura"]);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", dtRecibos1.Rows[0]["Nit"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtRecibos2Aux.Rows[i]["Valor"].ToString()));

                        sqlAdapt.SelectCommand.CommandText = EntencenciaSql;
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        // Parameters are cleared after every statement because the same command is
                        // reused and the next statement declares its own set.
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }

                    ////RESTAR BANCOS
                    for (int i = 0; i < dtFormasPagoAux.Rows.Count; i++)
                    {
                        // Payment forms that are annulled or whose muevebancos flag is false are
                        // skipped, so only bank-moving forms have their Valor taken back out of
                        // saldosbancos.recibos.
                        if (dtFormasPagoAux.Rows[i]["Anulado"].Equals(true) || !Convert.ToBoolean(dtFormasPagoAux.Rows[i]["muevebancos"]))
                            continue;

                        sqlAdapt.SelectCommand.CommandText = string.Format(@"update saldosbancos
                                                                             set recibos=recibos-@valor
                                                                             where idbanco=@idbanco");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idbanco", dtFormasPagoAux.Rows[i]["Entidad"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtFormasPagoAux.Rows[i]["Valor"].ToString()));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }

                // The open cash-register session id is looked up by user and register. It is
                // stored on new headers and on payment forms.
                string numerocajaapertura = clsCajas.ConsultarIdCajaApertura(paraIdUsuario, Caja);


                ////RECIBOS 1 GUARDAR
                EntencenciaSql = string.Format(@"update Recibos1
	                                        set Anulado=@anulado,
                                                Nit=@nit,
                                                IdCentroCosto=@idcentrocosto,
                                                Observaciones=@observaciones,
                                                IdUsuario=@idusuario,
                                                IdConsecutivo=@idconsecutivo,
                                                IdCaja=@idcaja,
                                                fecha=@fecha
	                                       where numero=@numero;
                                           
	                                        insert into Recibos1(Numero, Mes, Anulado, Nit, IdCentroCosto, fecha, Observaciones, IdUsuario, IdConsecutivo, IdCaja, fechacreacion, numerocajaapertura)
	                                        select @numero, @mes, @anulado, @nit, @idcentrocosto, @fecha, @observaciones, @idusuario, @idconsecutivo, @idcaja, @fechacreacion, @numerocajaapertura
                                            where NOT EXISTS(select Numero from Recibos1 where numero=@numero);");
                // The header is written as an upsert: the UPDATE changes an existing row, and the
                // INSERT runs only when no row with this number exists. An edit therefore keeps
                // the original Mes, fechacreacion and numerocajaapertura, which only the INSERT
                // sets.
                sqlAdapt.SelectCommand.CommandText = EntencenciaSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Mes takes the first six characters of drarolorLogin.Mes. Substring throws if
                // that value is shorter, which rolls the whole save back.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", Nit);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcentrocosto", CentroCosto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", paraIdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", Caja);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numerocajaapertura", numerocajaapertura);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                // The old detail lines are deleted and all lines from dtDetalleRecibo are inserted
                // again, so Recibos2 always mirrors the table passed in.
                sqlAdapt.SelectCommand.Parameters.Clear();


                //RECIBOS 2 ELIMINAR 
                EntencenciaSql = string.Format(@"delete from Recibos2 where numero=@numero");
                sqlAdapt.SelectCommand.CommandText = EntencenciaSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                //RECIBOS 2 GUARDAR
                string ID = "";
                // Each detail row is inserted, including annulled ones. Only non-annulled rows
                // with an invoice affect cxc further down.
                for (int i = 0; i < dtDetalleRecibo.Rows.Count; i++)
                {
                    if (!bool.Parse(dtDetalleRecibo.Rows[i]["Anulado"].ToString()))
                    {
                        if (dtDetalleRecibo.Rows[i]["Factura"].ToString().Trim() != "")
                        {
                            // A non-annulled line pointing at "NUEVO ANTICIPO" gets a fresh
                            // advance number. The number is written back into the caller's row, so
                            // both the Recibos2 insert and the cxc step below use it.
                            if (dtDetalleRecibo.Rows[i]["Factura"].ToString() == "NUEVO ANTICIPO")
                                dtDetalleRecibo.Rows[i]["Factura"] = GenerarNumoroAnticipo(sqlAdapt);
                        }
                    }

                    // Line IDs come from the receipt number and the row index i, so they are
                    // regenerated in row order on every save.
                    ID = GenerarID(i, Numero);
                    EntencenciaSql = string.Format(@"insert into Recibos2(ID, Numero, Factura, Valor, Descripcion, Naturaleza, Anulado, IdConceptoContable, documento, porcentaje, base)
                                                values(@id, @numero, @factura, @valor, @descripcion, @naturaleza, @anulado, @idconceptocontable, @documento, @porcentaje, @base)");
                    sqlAdapt.SelectCommand.CommandText = EntencenciaSql;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("factura", dtDetalleRecibo.Rows[i]["Factura"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetalleRecibo.Rows[i]["Valor"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleRecibo.Rows[i]["Descripcion"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("naturaleza", dtDetalleRecibo.Rows[i]["Naturaleza"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", bool.Parse(dtDetalleRecibo.Rows[i]["Anulado"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idconceptocontable", dtDetalleRecibo.Rows[i]["IdConceptoContable"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("documento", dtDetalleRecibo.Rows[i]["Documento"]);
                    // A blank porcentaje or base is stored as 0 instead of failing decimal.Parse.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("porcentaje", decimal.Parse(dtDetalleRecibo.Rows[i]["porcentaje"].ToString()=="" ? "0" : dtDetalleRecibo.Rows[i]["porcentaje"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("base", decimal.Parse(dtDetalleRecibo.Rows[i]["base"].ToString() == "" ? "0" : dtDetalleRecibo.Rows[i]["base"].ToString()));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    /////SI SE DEVIA FACTURAS CXC
                     
                    if (Anulado == false)
                    {
                        // cxc is touched only when the whole receipt is not annulled, the line
                        // itself is not annulled, and the line names an invoice.
                        if (bool.Parse(dtDetalleRecibo.Rows[i]["Anulado"].ToString())) continue;
                        if (dtDetalleRecibo.Rows[i]["Factura"].ToString().Trim() == "") continue;

                        // "C" adds the value to Creditos and "D" adds it to Debitos. Any other
                        // Naturaleza leaves cxc unchanged. Each case is an upsert on the invoice
                        // number that also reassigns nit to this receipt's client.
                        switch (dtDetalleRecibo.Rows[i]["Naturaleza"].ToString().ToUpper())
                        {
                            case "C":
                                // When the invoice is not yet in cxc, as with a new advance, a row
                                // is inserted with SaldoInicial 0, Debitos 0 and Creditos equal to
                                // the line value. A 50000 advance therefore has a balance of 0 -
                                // 50000 + 0 = -50000.
                                sqlAdapt.SelectCommand.CommandText = string.Format(@"update CxC
                                                                                        set Creditos=Creditos+ @valor, nit=@nit
                                                                                        where numero=@numero ;
                                                                                   
                                                                                        insert into CxC(Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                                        select @numero, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @debitos, @valor
                                                                                        where NOT EXISTS(select Numero from CxC where numero=@numero);");

                                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", dtDetalleRecibo.Rows[i]["Factura"].ToString());
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Anulado", bool.Parse(dtDetalleRecibo.Rows[i]["Anulado"].ToString()));
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", Fecha);
                                // Fecha serves as both issue and due date for a cxc row created
                                // here.
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("SaldoInicial", 0);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Debitos", 0);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetalleRecibo.Rows[i]["Valor"].ToString()));
                                sqlAdapt.SelectCommand.ExecuteNonQuery();
                                sqlAdapt.SelectCommand.Parameters.Clear();
                                break;
                            case "D":
                                // For a debit line, the update adds the value to Debitos. A newly
                                // inserted row receives the value in Debitos and 0 in Creditos,
                                // because @creditos carries the line value and @debitos carries 0.
                                sqlAdapt.SelectCommand.CommandText = string.Format(@"update CxC
                                                                                            set Debitos=Debitos+@creditos, nit=@nit
                                                                                            where  numero=@numero ;
                                                                                        
                                                                                            insert into CxC(Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                                            select @numero, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @creditos, @debitos 
                                                                                            where NOT EXISTS(select Numero from CxC where numero=@numero);");

                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", dtDetalleRecibo.Rows[i]["Factura"].ToString());
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Mes", drarolorLogin.Mes.Substring(0, 6));
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Anulado", bool.Parse(dtDetalleRecibo.Rows[i]["Anulado"].ToString()));
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", Fecha);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("SaldoInicial", 0);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Debitos", 0);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("Creditos", dtDetalleRecibo.Rows[i]["Valor"]);
                                sqlAdapt.SelectCommand.ExecuteNonQuery();
                                sqlAdapt.SelectCommand.Parameters.Clear();
                                break;
                        }
                    }
                }


                //FORMAS PAGO ELIMINAR
                if (dtFormaPago != null || !Anulado)
                {
                // Payment forms are replaced unless the caller passed none and the receipt is
                // annulled. In that case they are kept and marked annulled below. With no table
                // and a non-annulled receipt, the rows are removed and none are written back.
                EntencenciaSql = string.Format(@"delete from FormasPago where numero=@numero AND Tipo='R'");
                sqlAdapt.SelectCommand.CommandText = EntencenciaSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                }


                //FORMAS PAGO GUARDAR
                string AuxID = "";
                // No payment table means the receipt is saved without payment rows or bank
                // movements. The audit entry is written and the transaction committed right here.
                if (dtFormaPago == null)
                {
                    if (Anulado)
                        AnularFormasPago(Numero, sqlAdapt);

                    // The audit action is NUEVO for a new receipt, and ANULAR or EDITAR for an
                    // edit depending on Anulado. A new receipt saved already annulled is still
                    // logged as NUEVO.
                    if (status == 0)
                        AuxID = "NUEVO";
                    else
                    {
                        if (Anulado)
                            AuxID = "ANULAR";
                        else
                            AuxID = "EDITAR";
                    }


                    // The audit entry goes through the shared adapter, so it commits or rolls back
                    // with the receipt.
                    clsAuditoria.GuardarAuditoria("RECIBOS DE CAJA", IdConsecutivo, Numero, DateTime.Now, AuxID, drarolorLogin.IdUsuario, sqlAdapt);

                    //COMMIT
                    miTransaction.Commit();

                    return Numero;
                }

                // Each payment row is written through the shared command, and its amount is then
                // added to the bank balance when its payment method moves banks.
                for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                {
                    // The collection date is overwritten with the receipt date on every row before
                    // it is parsed for the parameter below.
                    dtFormaPago.Rows[i]["FechaCobro"] = Fecha;

                    // Blank Anulado and Devuelta cells get defaults, so the bool.Parse and
                    // decimal.Parse calls below do not fail on empty values.
                    if (dtFormaPago.Rows[i]["Anulado"].ToString() == "")
                        dtFormaPago.Rows[i]["Anulado"] = false;

                    if (dtFormaPago.Rows[i]["Devuelta"].ToString() == "")
                        dtFormaPago.Rows[i]["Devuelta"] = 0;

                    // A row without an ID is new and is inserted with a generated ID. A row with
                    // an ID is upserted by Numero, Tipo 'R' and ID.
                    switch (dtFormaPago.Rows[i]["ID"].ToString())
                    {
                        case "":
                            ID = GenerarIDFormasPago(i, Numero);

                            EntencenciaSql = string.Format(@"insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura)
                                                        values(@ID, @numero, 'R', @mes, @fecha, @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura)");

                            sqlAdapt.SelectCommand.Parameters.AddWithValue("ID", ID);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[i]["Codigo"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[i]["Cheque"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[i]["Entidad"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacobro", Convert.ToDateTime(dtFormaPago.Rows[i]["FechaCobro"].ToString()));
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtFormaPago.Rows[i]["Valor"].ToString()));
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", bool.Parse(dtFormaPago.Rows[i]["Anulado"].ToString()));
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", "");
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", Caja);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", paraIdUsuario);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("numerocajaapertura", numerocajaapertura);

                            // Change (Devuelta) is kept for method code "10" or when there is a
                            // single payment row. Otherwise it is stored as 0. For example, two
                            // rows with codes "10" and "20" keep the change only on the "10" row.
                            if (dtFormaPago.Rows[i]["Codigo"].ToString() == "10")
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("devuelta", decimal.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString()));
                            else
                            {
                                if (dtFormaPago.Rows.Count == 1)
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("devuelta", decimal.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString()));
                                else
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("devuelta", 0);
                            }                            

                            break;
                        default:
                            // Update-then-insert keyed on Numero, Tipo and ID. Since the old rows
                            // were deleted above, the INSERT branch normally runs. This path
                            // stores an empty IdCaja, whereas the new-row path stores Caja.
                            EntencenciaSql = string.Format(@"update FormasPago
                                                       set MedioPago=@mediopago, 
                                                           Cheque=@cheque, 
                                                           Entidad=@entidad, 
                                                           FechaCobro=@fechacobro, 
                                                           Valor=@valor, 
                                                           Devuelta=@devuelta, 
                                                           Anulado=@anulado,
                                                           IdBodega=@idbodega,
                                                           IdCaja=@idcaja,
                                                           IdUsuario=@idusuario
                                                       where Numero=@numero
                                                         AND Tipo='R' 
                                                         AND ID=@ID;

                                                       insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura)
                                                       select @ID, @numero, 'R', @mes, @fecha, @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura
                                                       where NOT EXISTS(select ID from FormasPago where Numero=@numero AND Tipo='R' AND ID=@ID)");
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("ID", dtFormaPago.Rows[i]["ID"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("numerocajaapertura", numerocajaapertura);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[i]["Codigo"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[i]["Cheque"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[i]["Entidad"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacobro", Convert.ToDateTime(dtFormaPago.Rows[i]["FechaCobro"].ToString()));
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", dtFormaPago.Rows[i]["Anulado"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", "");
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", "");
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", paraIdUsuario);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtFormaPago.Rows[i]["Valor"].ToString()));

                            if (dtFormaPago.Rows[i]["Codigo"].ToString() == "10")
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("devuelta", decimal.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString()));
                            else
                            {
                                if (dtFormaPago.Rows.Count ==1)
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("devuelta", decimal.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString()));
                                else
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("devuelta", 0);
                            }

                            break;
                    }


                    // CommandText is assigned only after the switch because both branches prepare
                    // EntencenciaSql and their parameters first.
                    sqlAdapt.SelectCommand.CommandText = EntencenciaSql;
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    // clsMediosPago.muevebancos decides from the method code whether the amount is
                    // added to saldosbancos.recibos for the bank in Entidad. It is the counterpart
                    // of the subtraction done on edit.
                    if (clsMediosPago.muevebancos(dtFormaPago.Rows[i]["Codigo"].ToString(), sqlAdapt))
                    {
                        sqlAdapt.SelectCommand.CommandText = string.Format(@"update saldosbancos
                                                                             set recibos=recibos+@valor
                                                                             where idbanco=@idbanco");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idbanco", dtFormaPago.Rows[i]["Entidad"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtFormaPago.Rows[i]["Valor"].ToString()));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }
                
                // Same audit action rule as the no-payment path: NUEVO for new receipts, otherwise
                // ANULAR or EDITAR.
                if (status == 0)
                    AuxID = "NUEVO";
                else
                {
                    if (Anulado)
                        AuxID = "ANULAR";
                    else
                        AuxID = "EDITAR";
                }

                clsAuditoria.GuardarAuditoria("RECIBOS DE CAJA", IdConsecutivo, Numero, DateTime.Now, AuxID, drarolorLogin.IdUsuario, sqlAdapt);

                //COMMIT
                miTransaction.Commit();

                return Numero;
            }
            catch (Exception ex)
            {
                //ROLLBACK
                if (miTransaction != null) miTransaction.Rollback();

                // The transaction is rolled back first, so none of the consecutive, receipt, cxc,
                // bank or audit changes remain.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Cleanup closes the connection and disposes the adapter and transaction. It also
                // disposes the caller's dtDetalleRecibo and dtFormaPago, so callers must not use
                // those tables after calling Guardar.
                if (objConexion.State == ConnectionState.Open) objConexion.Close();
                objConexion.Dispose();
                sqlAdapt.Dispose();
                if (miTransaction != null) miTransaction.Dispose();
                dtRecibos2Aux.Dispose();
                dtRecibos1.Dispose();
                dtDetalleRecibo.Dispose();
                if (dtFormaPago != null) dtFormaPago.Dispose();
            }
        }

        /// <summary>
        /// Marks every type "R" payment form of a receipt as annulled without deleting it. It runs
        /// on the caller's adapter and therefore inside the caller's transaction, so SelectCommand
        /// must already have its connection set.
        /// </summary>
        public static void AnularFormasPago(string Numero, SqlDataAdapter sqlAdapt)
        {
            try
            {
                // The statement relies only on the @numero and @anulado parameters. The Numero
                // argument to string.Format has no placeholder and does not change the text.
                string EntencenciaSql = string.Format(@"update FormasPago
                                                    set Anulado=@anulado
                                                    where Tipo='R'
                                                        AND Numero=@numero", Numero);
                sqlAdapt.SelectCommand.CommandText = EntencenciaSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", true);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Builds a Recibos2 line ID from the receipt number and row index through
        /// General.GenerarID.
        /// </summary>
        private static string GenerarID(int fila, string Numero)
        {
            return General.GenerarID(Numero, 6, fila);
        }

        /// <summary>
        /// Builds a FormasPago ID with the same arguments as GenerarID. Row i of the detail table
        /// and row i of the payment table therefore get equal IDs, stored in different tables.
        /// </summary>
        private static string GenerarIDFormasPago(int fila, string Numero)
        {
            return General.GenerarID(Numero, 6, fila);
        }
        #endregion GUARDAR

        /// <summary>
        /// Produces the next advance number from existing cxc numbers starting with "ANT". It runs
        /// on the caller's adapter, so it sees rows already written in the open transaction.
        /// </summary>
        public static string GenerarNumoroAnticipo(SqlDataAdapter sqlAdapt)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable Consecutivos = new DataTable();
            try
            {
                string numero = "ANT";
                // Characters from position 4 on are read as an integer and the maximum is
                // incremented. ISNULL makes the first advance 1. For example, a highest number of
                // ANT0000041 gives 41 + 1 = 42.
                string cadenaSQL = string.Format(@"SELECT ISNULL(MAX(CAST(SUBSTRING(Numero, 4, 15) AS INT)), 0) + 1 AS Numero 
                                 FROM cxc 
                                 WHERE Numero LIKE 'ANT%'");

                sqlAdapt.SelectCommand.CommandText = cadenaSQL;
                // The query text is executed once here and again by Fill. Only the result read by
                // Fill is used.
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                sqlAdapt.Fill(Consecutivos);
                // The number is left-padded with zeros to seven digits after the prefix, so 42
                // becomes ANT0000042. The else branch yields ANT0000001 if no row comes back.
                if (Consecutivos.Rows.Count > 0)
                    numero = numero + Consecutivos.Rows[0]["Numero"].ToString().PadLeft(7, '0');
                else
                    numero = numero + "1".PadLeft(7, '0');

                return numero;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                Consecutivos.Dispose();
            }
        }


    }
}
