/*
 * Reads and writes payment vouchers: a header row in Egresos1 and detail lines in Egresos2, along
 * with their effects on the cxp document ledger and the saldosbancos bank totals. Each read method
 * comes in up to two forms. One opens its own clsAccesoDatos. The other reuses a caller's
 * SqlDataAdapter whose SelectCommand is already bound to an open connection and transaction, so
 * reads see uncommitted writes. Guardar drives every write inside one transaction, in this order:
 * assign a number, reverse the old voucher's effects, upsert the header, post the bank total,
 * rebuild detail lines while posting each to cxp, write an audit row, then commit. Navigation
 * methods order vouchers within one IdConsecutivo by fechacreacion, falling back to fecha when it
 * is null.
 */
using System;
using System.Linq;
using SELRAZO.AccesoDatos;
using System.Data;
using System.Configuration;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraBars;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// All members are static and the class keeps no fields, so instances carry no state between
    /// calls.
    /// </summary>
    public class clsEgresos
    {
        public clsEgresos()
        {

        }

        /// <summary>
        /// Runs on its own clsAccesoDatos, so it only sees committed rows and never joins a
        /// caller's transaction. Numero is sent as a SQL parameter. A number with no header comes
        /// back as a table with zero rows, not null.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {
                oDt = oAcceso.EjecutarQry(string.Format(@"select * 
                                                             from Egresos1 
                                                             where numero=@numero"), new SqlParameter("numero", Numero));
                return oDt;
            }
            catch (Exception ex)
            {
                // Only the message and the inner exception are carried into the new exception. The
                // original exception's type and stack trace are not preserved. The same pattern
                // repeats in every method below.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                oAcceso.Dispose();
            }
        }


        /// <summary>
        /// Overwrites the caller's SelectCommand text, so any command the caller had prepared is
        /// lost. The caller's connection and transaction are reused, so rows written earlier in the
        /// same transaction are visible here.
        /// </summary>
        public static DataTable Seleccionar(string Numero, SqlDataAdapter sqlAdapt)
        {
            DataTable oDt = new DataTable();
            try
            {
                string strSQL = string.Format(@"select * from Egresos1 
                                                             where numero=@numero ");

                sqlAdapt.SelectCommand.CommandText = strSQL;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.Fill(oDt);
                sqlAdapt.SelectCommand.Parameters.Clear();
                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
            }
        }


        /// <summary>
        /// Returns IdConsecutivo as text from the first row returned, or an empty string when no
        /// header has that number. With no ORDER BY, which row counts as first among duplicates is
        /// up to the server.
        /// </summary>
        public static string SeleccionarIdConsecutivo(string Numero)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {
                oDt = oAcceso.EjecutarQry(string.Format(@"select IdConsecutivo 
                                                             from Egresos1 
                                                             where numero=@numero"), new SqlParameter("numero", Numero));
                if (oDt.Rows.Count > 0)
                    return oDt.Rows[0]["IdConsecutivo"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                oAcceso.Dispose();
            }
        }



        /// <summary>
        /// The two concept codes are trimmed, and null porcentaje and base are turned into 0. This
        /// lets callers parse those columns as numbers without a null check.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                oDt = oAcceso.EjecutarQry(string.Format(@"select  ID, Numero, Descripcion, Nit, Factura,  ltrim(rtrim(IdConceptoEgreso)) as IdConceptoEgreso, IdCentroCosto, ltrim(rtrim(IdConceptoContable)) as IdConceptoContable, Naturaleza, Valor, Anulado, ISNULL(porcentaje,0) AS porcentaje, ISNULL(base, 0) AS base, documento, idreferencia 
                                                                     from Egresos2 where numero=@numero"), new SqlParameter("numero", Numero));

                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                oAcceso.Dispose();
            }
        }


        /// <summary>
        /// Same column list as the other overload, minus idreferencia. Guardar uses this form to
        /// read a voucher's previous lines inside its transaction before they are deleted. It
        /// relies on the Factura, Nit, Valor, Naturaleza and Anulado columns.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero, SqlDataAdapter sqlAdapt)
        {
            DataTable oDt = new DataTable();
            try
            {
                string strSQL = string.Format(@"select  ID, Numero, Descripcion, Nit, Factura,  ltrim(rtrim(IdConceptoEgreso)) as IdConceptoEgreso, IdCentroCosto, ltrim(rtrim(IdConceptoContable)) as IdConceptoContable, Naturaleza, Valor, Anulado, ISNULL(porcentaje,0) AS porcentaje, ISNULL(base, 0) AS base, documento
                                                                     from Egresos2 where numero=@numero");

                sqlAdapt.SelectCommand.CommandText = strSQL;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.Fill(oDt);

                sqlAdapt.SelectCommand.Parameters.Clear();

                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
            }
        }


        /// <summary>
        /// Orders by fechacreacion alone, with no fallback to fecha. In SQL Server's ascending
        /// order, NULLs sort first, so a row without fechacreacion would be returned as the first
        /// record.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {                
                oDt = oAcceso.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Egresos1 
                                                             where IdConsecutivo=@idconsecutivo
                                                             order by fechacreacion"), new SqlParameter("idconsecutivo", IdConsecutivo));

                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                oAcceso.Dispose();
            }
        }


        /// <summary>
        /// Sorts by fechacreacion, or fecha when it is null, descending. Example: rows A
        /// (fechacreacion 10:00), B (fechacreacion null, fecha 11:00) and C (fechacreacion 09:00)
        /// give B.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {
                
                oDt = oAcceso.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Egresos1 
                                                             where  IdConsecutivo=@idconsecutivo
                                                             order by  ISNULL(fechacreacion,fecha) desc"), new SqlParameter("idconsecutivo", IdConsecutivo));

                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                oAcceso.Dispose();
            }
        }


        /// <summary>
        /// Returns the earliest voucher in the same series whose effective date (fechacreacion,
        /// else fecha) is strictly later than the current voucher's. An unknown Numero makes the
        /// subquery NULL, so the result is empty. The subquery has no TOP, so a number matching
        /// more than one row makes the server raise an error. Example: current at 10:00 and others
        /// at 10:00 and 10:05 returns the 10:05 one. A voucher sharing the exact timestamp is never
        /// reached this way.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {      

                oDt = oAcceso.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Egresos1 
                                                             where  ISNULL(fechacreacion,fecha) >  (select ISNULL(fechacreacion,fecha) from Egresos1 where numero=@numero)
                                                                and IdConsecutivo=@idconsecutivo
                                                              order by ISNULL(fechacreacion,fecha)"), new SqlParameter("numero", Numero),
                                                                                                        new SqlParameter("idconsecutivo", IdConsecutivo));

                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                oAcceso.Dispose();
            }
        }


        /// <summary>
        /// Mirror of the next-record query: latest voucher strictly earlier than the current one.
        /// Here the subquery takes TOP 1, so duplicate numbers do not raise an error. An unknown
        /// Numero still gives an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {

                oDt = oAcceso.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Egresos1 
                                                             where  IdConsecutivo=@idconsecutivo
                                                                AND ISNULL(fechacreacion,fecha) < (SELECT TOP 1   ISNULL(fechacreacion,fecha) from Egresos1 where numero=@numero)
                                                              order by ISNULL(fechacreacion,fecha) desc"), new SqlParameter("numero", Numero),
                                                                                                        new SqlParameter("idconsecutivo", IdConsecutivo));

                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                oAcceso.Dispose();
            }
        }





        /// <summary>
        /// Turns free filter text into a WHERE clause. The text is lowercased, then display column
        /// names are rewritten to the qualified columns of the joined query. The result is placed
        /// as text into the SQL together with IdConsecutivo, rather than sent as parameters.
        /// </summary>
        public static DataTable SeleccionarFiltradoConsecutivo(string filtro, int IdConsecutivo)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {
                //Reemplazar la palabra Numero por e1.Numero, para evitar ambiguedad
                //con la consulta a la tabla del detalle  Egresos2

                filtro = filtro.ToLower();
                if (filtro.Trim() == "")
                    filtro = "e1.Numero='*NINGUNO*'";
                // Because the text is already lowercased, only the lowercase variants below can
                // match, and literal values in the filter are lowercased too. Example: "Numero =
                // 'CE100'" becomes "numero = 'ce100'" and then "e1.Numero = 'ce100'".
                filtro = filtro.Replace("numero", "e1.Numero");
                filtro = filtro.Replace("Nit Encabezado", "e1.Nit");
                filtro = filtro.Replace("nit encabezado", "e1.Nit");
                filtro = filtro.Replace("Nit Detalle", "e2.Nit");
                filtro = filtro.Replace("nit detalle", "e2.Nit");
                filtro = filtro.Replace("Fecha", "CAST(e1.Fecha AS DATE)");
                // Wraps the column in CAST(... AS DATE), so date filters compare whole days and
                // ignore the time of day stored in Fecha.
                filtro = filtro.Replace("fecha", "CAST(e1.Fecha AS DATE)");
                filtro = filtro.Replace("Razon Social", "p.RazonSocial");
                filtro = filtro.Replace("razon social", "p.RazonSocial");

                // Both joins are inner. A voucher only appears if it has at least one detail line
                // and its header Nit exists in Proveedores. It appears once per detail line, which
                // is why NitDetalle and Factura can differ between rows with the same Numero.
                oDt = oAcceso.EjecutarQry(string.Format(@"SELECT  e1.Numero, CAST(e1.Fecha AS DATE) AS Fecha, e1.Nit as NitEncabezado, p.RazonSocial,  e2.Nit as NitDetalle, e2.Factura, e1.Anulado, e1.Cuenta
                                                                FROM Egresos1 e1
                                                                    INNER JOIN Egresos2 e2 ON e1.Numero = e2.Numero
                                                                    INNER JOIN Proveedores p ON e1.Nit = p.Nit 
                                                                WHERE {0} AND e1.IdConsecutivo = {1}",
                    filtro, IdConsecutivo));

                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAcceso.Dispose();
                oDt.Dispose();
            }
        }


        /// <summary>
        /// Balance of one supplier document: SaldoInicial - Debitos + Creditos. Example: 0 - 300 +
        /// 1000 gives 700. Returns 0 when there is no row or the document is annulled. The value is
        /// parsed as a double with the current culture.
        /// </summary>
        public static double SeleccionarSaldoFactura(string Nit, string Numero)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {
                oDt = oAcceso.EjecutarQry(string.Format(@"select SaldoInicial - Debitos + Creditos AS Saldo
                                                             from cxp  
                                                             where Nit=@nit 
                                                               AND Numero=@numero 
	                                                           AND Anulado=0"), new SqlParameter("nit", Nit),
                                                                                   new SqlParameter("numero", Numero));
                if (oDt.Rows.Count > 0)
                    return double.Parse(oDt.Rows[0]["Saldo"].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                oAcceso.Dispose();
            }
        }




        /// <summary>
        /// Decimal version run inside the caller's transaction. Parameters are cleared before use
        /// and again in finally, so the shared command is left clean whether the read succeeds or
        /// fails.
        /// </summary>
        public static decimal SeleccionarSaldoFactura(string Nit, string Numero, SqlDataAdapter parasqladapt)
        {
            DataTable oDt = new DataTable();
            try
            {
                parasqladapt.SelectCommand.Parameters.Clear();
                parasqladapt.SelectCommand.CommandText = string.Format(@"select SaldoInicial - Debitos + Creditos AS Saldo
                                                                        from cxp
                                                                        where   Nit=@nit 
                                                                            AND Numero=@numero 
	                                                                        AND Anulado=0");

                parasqladapt.SelectCommand.Parameters.AddWithValue("nit", Nit);
                parasqladapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                parasqladapt.Fill(oDt);

                if (oDt.Rows.Count > 0)
                
                    return decimal.Parse(oDt.Rows[0]["Saldo"].ToString());
                
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                parasqladapt.SelectCommand.Parameters.Clear();
            }
        }


        /// <summary>
        /// Saves a voucher and returns its final number. An empty Numero means a new voucher
        /// numbered from series IdConsecutivo; otherwise the existing voucher with that number is
        /// rewritten. All database work shares one connection and transaction through
        /// sqladapt.SelectCommand, and every helper receiving sqladapt joins it. Any exception
        /// rolls everything back, including the series number assignment. bbprogreso is moved
        /// through 10 to 100 as steps finish and is hidden again in finally.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string Nit, DateTime Fecha, double Valor,
            int FormaPago, int Sello, string Banco, DataTable dtDetalleEgresos, DataTable dtFormaPago, string Cuenta, string Caja,
            string paranumerocheque, string paraobservaciones, string paracuentadestino, DevExpress.XtraBars.BarEditItem bbprogreso)
        {
            // Crear is 1 when a number was generated here and 2 when the caller supplied one. It
            // decides whether the old effects are reversed and which audit action is written.
            int Crear = 0;
            SqlConnection oconexion = new SqlConnection();
            SqlTransaction otransaccion = null;
            SqlDataAdapter sqladapt = new SqlDataAdapter();
            DataTable dtExistegreso = new DataTable();
            DataTable dtDetalleEgresosviejo = new DataTable();

            try
            {
                bbprogreso.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                bbprogreso.EditValue = 10;
                // DoEvents lets the form repaint the progress bar, and process other pending
                // input, while this method blocks the UI thread.
                Application.DoEvents();

                // The connection string is read by the name globalConexion. The adapter's
                // SelectCommand is then reused for every statement below, with parameters cleared
                // after each one.
                oconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                oconexion.Open();
                otransaccion = oconexion.BeginTransaction();
                sqladapt.SelectCommand = new SqlCommand();
                sqladapt.SelectCommand.Connection = oconexion;
                sqladapt.SelectCommand.Transaction = otransaccion;



                //SACAR EL CONSECUTIVO AUTOMATICO Y GUARDAR 
                if (Numero.Trim() == "")
                {
                    Crear = 1;
                    // Number, prefix and counter update all go through the same adapter. A
                    // rollback later in the save therefore undoes whatever AumentarConsecutivo
                    // wrote. Example: prefix "CE" and number "150" give Numero "CE150".
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqladapt);
                    string parasPrefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqladapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, parasPrefijo, sqladapt);
                    Numero = parasPrefijo + Numero;
                }
                else
                {
                    Crear = 2;
                }

                if (Crear != 2)
                {
                    //VERIFICAR QUE NO EXISTA UN REGISTRO CON ESE CONSECUTIVO
                    dtExistegreso = clsEgresos.Seleccionar(Numero);
                    if (dtExistegreso.Rows.Count > 0)
                    {
                        throw new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }


                //CONSULTA
                string queryString = "";

                bbprogreso.EditValue = 20;
                Application.DoEvents();

                if (Crear == 2)
                {
                    //VERIFICAR SI YA ESXISTE GUARDAR PARA DESHACER CAMBIOS QUE SE HABIAN GUARDADO EN ANTERIOR GUARDO
                    dtExistegreso = clsEgresos.Seleccionar(Numero, sqladapt);
                    // A header already stored as annulled had its bank and cxp effects removed
                    // when it was annulled, or never had them. Reversing it again would subtract
                    // the amounts twice, so both reversals are skipped for it.
                    bool anuladoPrevio = dtExistegreso.Rows.Count > 0 && dtExistegreso.Rows[0]["Anulado"].Equals(true);
                    if (dtExistegreso.Rows.Count > 0 && !anuladoPrevio)
                    {
                        //ACTUALIZAR VALOR DEL BANCO
                        sqladapt.SelectCommand.CommandText = string.Format(@" update saldosbancos
                                                                                set egresos=ISNULL(egresos,0)-@valor
                                                                                where idbanco=@idbanco ;
  
                                                                                insert into saldosbancos(idbanco, saldoinicial, recibos, egresos, ventas) 
                                                                                 select @idbanco, 0, 0, 0, 0
                                                                                  where NOT EXISTS(select idbanco from saldosbancos where idbanco=@idbanco);");

                        sqladapt.SelectCommand.Parameters.AddWithValue("idbanco", dtExistegreso.Rows[0]["idBanco"].ToString());
                        sqladapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtExistegreso.Rows[0]["Valor"].ToString()));
                        sqladapt.SelectCommand.ExecuteNonQuery();
                        sqladapt.SelectCommand.Parameters.Clear();
                    }

                    dtDetalleEgresosviejo = clsEgresos.SeleccionarDetalle(Numero, sqladapt);
                    for (int y = 0; y < dtDetalleEgresosviejo.Rows.Count; y++)
                    {
                        if (anuladoPrevio || System.Convert.ToBoolean(dtDetalleEgresosviejo.Rows[y]["Anulado"]))
                            continue;
                        switch (dtDetalleEgresosviejo.Rows[y]["Naturaleza"].ToString().ToUpper())
                        {
                            case "C":
                                queryString = string.Format(@" update cxp
	                                                        set Creditos=Creditos - @valor
	                                                        where  Numero=@numero 
                                                                AND Nit=@nit  ");
                                break;
                            case "D":
                                queryString = string.Format(@" update cxp
	                                                        set Debitos=Debitos - @valor
	                                                        where  Numero=@numero 
                                                                AND Nit=@nit ");
                                break;
                        }
                        sqladapt.SelectCommand.Parameters.AddWithValue("numero", dtDetalleEgresosviejo.Rows[y]["Factura"]);
                        sqladapt.SelectCommand.Parameters.AddWithValue("nit", dtDetalleEgresosviejo.Rows[y]["Nit"]);
                        // Rounded with Math.Round, which rounds halves to even, the same way the
                        // amount was rounded when posted, so the reversal cancels it exactly.
                        // Example: 1250.5 becomes 1250 both times, and 1251.5 becomes 1252.
                        sqladapt.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(dtDetalleEgresosviejo.Rows[y]["Valor"].ToString())));
                        sqladapt.SelectCommand.CommandText = queryString;
                        sqladapt.SelectCommand.ExecuteNonQuery();
                        sqladapt.SelectCommand.Parameters.Clear();
                    }
                }

                bbprogreso.EditValue = 30;
                Application.DoEvents();


                bbprogreso.EditValue = 40;
                Application.DoEvents();


                //Guardar o actualizar el ENCABEZADO
                queryString = string.Format(@" update Egresos1
	                                            set Anulado=@anulado,
                                                    Nit=@nit,
                                                    idBanco=@idbanco,
                                                    Valor=@valor,
                                                    FormaPago=@formapago,                                                  
                                                    Fecha=@fecha,
                                                    Sello=@sello,                                                    
                                                    FechaModificacion=@fechamodificacion,
                                                    IdConsecutivo=@idconsecutivo,
                                                    Cuenta=@cuenta,
                                                    IdUsuario=@idusuario,
                                                    idcaja=@idcaja,
                                                    nrocheque=@nrocheque,
                                                    observaciones=@observaciones,
                                                   cuentadestino=@cuentadestino


	                                        where Numero=@numero;
 
	                                        insert into Egresos1(Numero, Mes, Anulado, Nit, Fecha, Valor, FormaPago, Sello, cheque, idBanco, FechaModificacion, IdConsecutivo, Cuenta, IdUsuario, idcaja,  nrocheque, fechacreacion, observaciones, cuentadestino)
	                                        select @numero, @mes, @anulado,  @nit, @fecha, @valor, @formapago, @sello, @cheque, @idbanco, @fechamodificacion, @idconsecutivo, @cuenta, @idusuario, @idcaja, @nrocheque, @fechamodificacion, @observaciones, @cuentadestino
                                            where NOT EXISTS(select Numero from Egresos1 where numero=@numero);");

                sqladapt.SelectCommand.CommandText = queryString;
                // Parameter names are matched case-insensitively by SQL Server, so "Numero" here
                // binds to @numero in the text.
                sqladapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                // Only the first six characters of drarolorLogin.Mes are stored. A value shorter
                // than six characters makes Substring throw and the save rolls back.
                sqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqladapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqladapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                sqladapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                sqladapt.SelectCommand.Parameters.AddWithValue("Valor", Valor);
                sqladapt.SelectCommand.Parameters.AddWithValue("FormaPago", FormaPago);
                sqladapt.SelectCommand.Parameters.AddWithValue("Sello", Sello);
                sqladapt.SelectCommand.Parameters.AddWithValue("cheque", "");
                sqladapt.SelectCommand.Parameters.AddWithValue("idBanco", Banco);
                sqladapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                // One DateTime.Now value feeds both fechamodificacion and, on insert,
                // fechacreacion.
                sqladapt.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                sqladapt.SelectCommand.Parameters.AddWithValue("cuenta", Cuenta);
                sqladapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario.ToString());
                sqladapt.SelectCommand.Parameters.AddWithValue("idcaja", Caja);
                sqladapt.SelectCommand.Parameters.AddWithValue("nrocheque", paranumerocheque);
                sqladapt.SelectCommand.Parameters.AddWithValue("observaciones", paraobservaciones);
                sqladapt.SelectCommand.Parameters.AddWithValue("cuentadestino", paracuentadestino);
                sqladapt.SelectCommand.ExecuteNonQuery();
                sqladapt.SelectCommand.Parameters.Clear();

                bbprogreso.EditValue = 50;
                Application.DoEvents();


                // Annulling writes the audit row with action ANULAR and commits right away. The
                // bank total is not re-added, and the detail lines are neither deleted nor
                // reposted. Any cxp and bank amounts reversed above therefore stay reversed. This
                // early return skips the 80 and 100 progress steps; finally still hides the bar.
                if (Anulado)
                {
                    //Guardar Auditoria e Historico
                    clsAuditoria.GuardarAuditoria("EGRESOS", IdConsecutivo, Numero, DateTime.Now, "ANULAR", drarolorLogin.IdUsuario, sqladapt);
                    bbprogreso.EditValue = 90;
                    Application.DoEvents();

                    otransaccion.Commit();
                    return Numero;
                }
                else
                {
                    //ACTUALIZAR VALOR DEL BANCO
                    sqladapt.SelectCommand.CommandText = string.Format(@" update saldosbancos
                                                                        set egresos=ISNULL(egresos,0)+@valor
                                                                        where idbanco=@idbanco ;
                                                                    
                                                                        insert into saldosbancos(idbanco, saldoinicial, recibos, egresos, ventas) 
                                                                        select @idbanco, 0, 0, @valor, 0 
                                                                        where NOT EXISTS(select idbanco from saldosbancos where idbanco=@idbanco );");

                    sqladapt.SelectCommand.Parameters.AddWithValue("idbanco", Banco);
                    sqladapt.SelectCommand.Parameters.AddWithValue("valor", Valor);
                    sqladapt.SelectCommand.ExecuteNonQuery();
                    sqladapt.SelectCommand.Parameters.Clear();




                    bbprogreso.EditValue = 60;
                    Application.DoEvents();


                    //Eliminar el detalle del egreso
                    queryString = string.Format(@"delete from Egresos2 where numero=@numero");
                    sqladapt.SelectCommand.CommandText = queryString;
                    sqladapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqladapt.SelectCommand.ExecuteNonQuery();
                    sqladapt.SelectCommand.Parameters.Clear();


                    bbprogreso.EditValue = 70;
                    Application.DoEvents();


                    //GUARDAR DETALLE DEL EGRESO
                    string xID = "";
                    for (int dr = 0; dr < dtDetalleEgresos.Rows.Count; dr++)
                    {
                        if (dtDetalleEgresos.Rows[dr]["Valor"].ToString() == "")
                            dtDetalleEgresos.Rows[dr]["Valor"] = 0;

                        //VERIFICAR QUE EL NIT EXISTA EN LA TABLA DE PROVEEDORES
                        if (dtDetalleEgresos.Rows[dr]["Nit"].ToString().Trim() == "")
                            throw new Exception("No se puede guardar el documento porque tiene registros sin asociar un NIT, por favor verifique!");
                        if (!clsProveedores.ExisteProveedor(dtDetalleEgresos.Rows[dr]["Nit"].ToString(), sqladapt))
                            throw new Exception(string.Format("No se puede guardar el documento porque el nit '{0}' no existe, por favor verifique!", dtDetalleEgresos.Rows[dr]["Nit"].ToString()));
                        if (decimal.Parse(dtDetalleEgresos.Rows[dr]["Valor"].ToString()) <= 0)
                            throw new Exception("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!");
                        if (dtDetalleEgresos.Rows[dr]["Naturaleza"].ToString().Trim() == "")
                            throw new Exception("No se puede guardar el documento porque tiene registros sin asociar una naturaleza, por favor verifique!");

                        //DEPENDIENDO DE LA NATURALEZA AFECTAR EL LIBRO AUXILIAR
                        if (!Anulado)
                        {
                            switch (dtDetalleEgresos.Rows[dr]["Naturaleza"].ToString().ToUpper())
                            {
                                case "C":


                                    // "NUEVO ANTICIPO" is the placeholder row offered by the
                                    // invoice lookups below. It is replaced by a generated ANT
                                    // number and written back into the caller's row, so the cxp
                                    // posting and the Egresos2 insert store the same number.
                                    if (dtDetalleEgresos.Rows[dr]["Factura"].ToString() == "NUEVO ANTICIPO")
                                        dtDetalleEgresos.Rows[dr]["Factura"] = GenerarNumoroAnticipo(sqladapt);

                                    // A line with a blank Factura is still saved to Egresos2 but
                                    // posts nothing to cxp.
                                    if (dtDetalleEgresos.Rows[dr]["Factura"].ToString().Trim() != "")
                                    {
                                        // Adds the rounded value to Creditos of the existing
                                        // (Numero, Nit) document and clears its anulado flag. If
                                        // no document exists, a new one is created with Debitos 0
                                        // and Creditos equal to the value. Example: a new anticipo
                                        // of 500 gives a balance of 0 - 0 + 500 = 500.
                                        sqladapt.SelectCommand.CommandText = string.Format(@" update CxP
                                                                                    set Creditos=Creditos + @valor, anulado=@anulado
                                                                                    where  Numero=@numero  
                                                                                    and Nit=@nit ;
                                                                                 
                                                                                    insert into CxP(Numero, Documento, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                                    select @numero, @documento, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @debitos, @valor
                                                                                    where NOT EXISTS(select Numero from CxP where Numero=@numero   and Nit=@nit );");
                                        sqladapt.SelectCommand.Parameters.AddWithValue("numero", dtDetalleEgresos.Rows[dr]["Factura"].ToString()); //USADO EN AMBOS UPDATES
                                        sqladapt.SelectCommand.Parameters.AddWithValue("documento", Numero);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                        sqladapt.SelectCommand.Parameters.AddWithValue("nit", dtDetalleEgresos.Rows[dr]["Nit"].ToString());

                                        sqladapt.SelectCommand.Parameters.AddWithValue("anulado", false);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("vencimiento", Fecha);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("saldoinicial", 0);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("debitos", 0);

                                        sqladapt.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(dtDetalleEgresos.Rows[dr]["Valor"].ToString(), System.Globalization.NumberStyles.Float)));
                                        sqladapt.SelectCommand.ExecuteNonQuery();
                                        sqladapt.SelectCommand.Parameters.Clear();

                                    }
                                    break;
                                case "D":
                                    if (dtDetalleEgresos.Rows[dr]["Factura"].ToString() == "NUEVO ANTICIPO")
                                        dtDetalleEgresos.Rows[dr]["Factura"] = GenerarNumoroAnticipo(sqladapt);

                                    if (dtDetalleEgresos.Rows[dr]["Factura"].ToString().Trim() != "")
                                    {
                                        // Debit counterpart of the credit posting. Example: a
                                        // document with Creditos 1000 and a D line of 400 ends
                                        // with a balance of 0 - 400 + 1000 = 600.
                                        sqladapt.SelectCommand.CommandText = string.Format(@"  update CxP
                                                                                    set Debitos=Debitos + @valor, anulado=@anulado
                                                                                    where Numero=@numero  and Nit=@nit ;
                                                                                
                                                                                    insert into CxP(Numero, Documento, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                                    select @numero, @documento, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @valor, @creditos
                                                                                    where NOT EXISTS(select Numero from CxP where Numero=@numero   and Nit=@nit );");

                                        sqladapt.SelectCommand.Parameters.AddWithValue("Numero", dtDetalleEgresos.Rows[dr]["Factura"].ToString()); //USADO EN AMBOS UPDATES
                                        sqladapt.SelectCommand.Parameters.AddWithValue("Documento", Numero);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("Mes", drarolorLogin.Mes.Substring(0, 6));
                                        sqladapt.SelectCommand.Parameters.AddWithValue("Nit", dtDetalleEgresos.Rows[dr]["Nit"].ToString());
                                        sqladapt.SelectCommand.Parameters.AddWithValue("Anulado", false);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("Vencimiento", Fecha);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("SaldoInicial", 0);
                                        sqladapt.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(dtDetalleEgresos.Rows[dr]["Valor"].ToString(), System.Globalization.NumberStyles.Float)));
                                        sqladapt.SelectCommand.Parameters.AddWithValue("Creditos", 0);
                                        sqladapt.SelectCommand.ExecuteNonQuery();
                                        sqladapt.SelectCommand.Parameters.Clear();

                                    }
                                    break;
                            }
                        }

                        // The ID depends only on the voucher number and the row index, which works
                        // because all old lines were deleted before reinserting.
                        xID = GenerarID(Numero, dr);

                        //ACTUALIZAR EL EGRESO
                        queryString = string.Format(@"insert into Egresos2(ID, Numero, Nit, Factura, Descripcion, IdConceptoEgreso ,IdCentroCosto, Naturaleza, Valor, Anulado, IdConceptoContable, documento, base, porcentaje, idreferencia)
                                                values(@ID, @numero, @nit, @factura, @descripcion, @idconceptoegreso, @IdCentroCosto, @naturaleza, @valor, @anulado, @idconceptocontable, @documento, @base,  @porcentaje, @idreferencia)");

                        sqladapt.SelectCommand.CommandText = queryString;
                        sqladapt.SelectCommand.Parameters.AddWithValue("ID", xID);
                        sqladapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        sqladapt.SelectCommand.Parameters.AddWithValue("Nit", dtDetalleEgresos.Rows[dr]["Nit"].ToString());
                        sqladapt.SelectCommand.Parameters.AddWithValue("Factura", dtDetalleEgresos.Rows[dr]["Factura"].ToString());
                        sqladapt.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleEgresos.Rows[dr]["Descripcion"].ToString());
                        sqladapt.SelectCommand.Parameters.AddWithValue("idconceptoegreso", dtDetalleEgresos.Rows[dr]["IdConceptoEgreso"].ToString());
                        sqladapt.SelectCommand.Parameters.AddWithValue("IdCentroCosto", dtDetalleEgresos.Rows[dr]["IdCentroCosto"].ToString());
                        sqladapt.SelectCommand.Parameters.AddWithValue("Naturaleza", dtDetalleEgresos.Rows[dr]["Naturaleza"].ToString());
                        sqladapt.SelectCommand.Parameters.AddWithValue("Valor", decimal.Parse(dtDetalleEgresos.Rows[dr]["Valor"].ToString(), System.Globalization.NumberStyles.Float));
                        sqladapt.SelectCommand.Parameters.AddWithValue("Anulado", false);
                        sqladapt.SelectCommand.Parameters.AddWithValue("idconceptocontable", dtDetalleEgresos.Rows[dr]["IdConceptoContable"].ToString());
                        sqladapt.SelectCommand.Parameters.AddWithValue("documento", dtDetalleEgresos.Rows[dr]["documento"].ToString());
                        // base and porcentaje must hold numeric text. An empty cell makes
                        // decimal.Parse throw and the whole save is rolled back.
                        sqladapt.SelectCommand.Parameters.AddWithValue("base", decimal.Parse(dtDetalleEgresos.Rows[dr]["base"].ToString(), System.Globalization.NumberStyles.Float));
                        sqladapt.SelectCommand.Parameters.AddWithValue("porcentaje", decimal.Parse(dtDetalleEgresos.Rows[dr]["porcentaje"].ToString(), System.Globalization.NumberStyles.Float));
                        sqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEgresos.Rows[dr]["idreferencia"].ToString());

                        sqladapt.SelectCommand.ExecuteNonQuery();
                        sqladapt.SelectCommand.Parameters.Clear();
                    }



                }

                bbprogreso.EditValue = 80;
                Application.DoEvents();

                //Guardar Auditoria e Historico
                string parasTipoTransaccion = "";
                // The action is NUEVO when the number was generated in this call. Otherwise it is
                // EDITAR, or ANULAR if the voucher is annulled.
                if (Crear == 1)
                    parasTipoTransaccion = "NUEVO";
                else
                {
                    if (Anulado)
                        parasTipoTransaccion = "ANULAR";
                    else
                        parasTipoTransaccion = "EDITAR";
                }

                // The audit row is written on the same adapter before Commit, so it is saved or
                // rolled back together with the voucher.
                clsAuditoria.GuardarAuditoria("EGRESOS", IdConsecutivo, Numero, DateTime.Now, parasTipoTransaccion, drarolorLogin.IdUsuario, sqladapt);

                bbprogreso.EditValue = 90;
                Application.DoEvents();


                otransaccion.Commit();

                bbprogreso.EditValue = 100;
                Application.DoEvents();

                return Numero;
            }
            catch (Exception ex)
            {
                // The failing command is captured through General.GetQuery before rollback.
                // Parameters are cleared after every successful statement, so what remains on the
                // command belongs to the statement that failed.
                string cmd = sqladapt.SelectCommand != null ? General.GetQuery(sqladapt.SelectCommand) : "";
                // otransaccion is still null when opening the connection or starting the
                // transaction failed, in which case there is nothing to roll back.
                if (otransaccion != null)
                    otransaccion.Rollback();
                throw new Exception(ex.Message + ". QUERY ERROR: " + cmd, ex.InnerException);
            }
            finally
            {
                // Runs on success, failure and the early annul return. It closes the connection
                // and hides the progress bar. It also disposes the caller's dtDetalleEgresos.
                if (oconexion.State == ConnectionState.Open)
                    oconexion.Close();
                oconexion.Dispose();
                sqladapt.Dispose();
                if (otransaccion != null)
                    otransaccion.Dispose();


                bbprogreso.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                bbprogreso.EditValue = 0;


                dtDetalleEgresosviejo.Dispose();
                dtExistegreso.Dispose();
                dtDetalleEgresos.Dispose();
            }
        }


        /// <summary>
        /// Reads the current cheque number of a bank, only when that bank has escheque=1. Returns
        /// an empty string otherwise. This public form does not advance the number.
        /// </summary>
        public static string generarcheque(string paraidbanco)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {

                oDt = oAcceso.EjecutarQry(string.Format(@"select chequeactual 
                                                             from bancos
                                                             where idbanco=@idbanco 
                                                                AND escheque=1"), new SqlParameter("idbanco", paraidbanco));
                if (oDt.Rows.Count > 0)
                {
                    
                    return oDt.Rows[0]["chequeactual"].ToString();
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
            }
        }


        /// <summary>
        /// Reads the current cheque number and stores the next one, padded with zeros to the
        /// current width. It returns the value read, not the new one. Example: "000123" is parsed
        /// as 123, incremented to 124 and saved as "000124", while "000123" is returned. Widths do
        /// not shrink: "999" becomes "1000".
        /// </summary>
        private static string generarcheque(string paraidbanco, SqlDataAdapter parasqladapt)
        {
            DataTable oDt = new DataTable();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                parasqladapt.SelectCommand.Parameters.Clear();
                parasqladapt.SelectCommand.CommandText = string.Format(@"select chequeactual 
                                                                        from bancos
                                                                        where idbanco=@idbanco 
                                                                            AND escheque=1", bdAdmitivo);

                parasqladapt.SelectCommand.Parameters.AddWithValue("idbanco", paraidbanco);
                parasqladapt.Fill(oDt);

                if (oDt.Rows.Count > 0)
                {
                    double x = double.Parse(oDt.Rows[0]["chequeactual"].ToString().Trim()); 
                    x++;
                    string _completo = x.ToString().PadLeft(oDt.Rows[0]["chequeactual"].ToString().Trim().Length, '0');

                    parasqladapt.SelectCommand.CommandText = string.Format(@"update bancos
                                                                           set chequeactual=@chequeactual
                                                                           where idbanco=@idbanco", bdAdmitivo);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("chequeactual", _completo);
                    parasqladapt.SelectCommand.ExecuteNonQuery();

                    return oDt.Rows[0]["chequeactual"].ToString();
                }
                else
                    return "";


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                parasqladapt.SelectCommand.Parameters.Clear();
                oDt.Dispose();
            }
        }


        /// <summary>
        /// Lists the supplier's non-annulled documents whose balance, rounded to units, is not
        /// zero. A fixed "NUEVO ANTICIPO" row is always appended. Example: a balance of 0.4 rounds
        /// to 0 and is left out. A supplier with no open documents still gets the placeholder row,
        /// which Guardar turns into a new ANT number.
        /// </summary>
        public static DataTable SeleccionarFacturasPendientesClientes(string Nit)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {
                oDt = oAcceso.EjecutarQry(string.Format(@"select distinct Numero AS Factura 
                                                             from  cxp  
                                                             where  Nit=@nit 
	                                                        AND Anulado=0
	                                                        AND ROUND((SaldoInicial - Debitos + Creditos),0) <> 0
                                                            UNION ALL 
                                                            select distinct 'NUEVO ANTICIPO' AS Factura "), new SqlParameter("nit", Nit));
                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAcceso.Dispose();
                oDt.Dispose();
            }
        }

        /// <summary>
        /// Lists all of the supplier's documents regardless of balance. ISNULL counts a null
        /// Anulado as not annulled; in the pending query above, a null Anulado fails Anulado=0 and
        /// the row is excluded.
        /// </summary>
        public static DataTable SeleccionarFacturasCliente(string Nit)
        {
            clsAccesoDatos oAcceso = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                oDt = oAcceso.EjecutarQry(string.Format(@"select distinct Numero AS Factura 
                                                                from cxp 
                                                                where  Nit=@nit 
	                                                                AND ISNULL(Anulado,0)=0
                                                                UNION ALL 
                                                                select distinct 'NUEVO ANTICIPO' AS Factura", bdAdmitivo),
                                                                new SqlParameter("nit", Nit));
                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAcceso.Dispose();
                oDt.Dispose();
            }
        }


        /// <summary>
        /// Delegates to General.GenerarID with the voucher number, the fixed argument 6 and the row
        /// index. Guardar passes the detail row's position in the grid.
        /// </summary>
        public static string GenerarID(string Numero, int fila)
        {
            return General.GenerarID(Numero, 6, fila);
        }

        /// <summary>
        /// Builds the next anticipo number from the highest numeric part after "ANT" in cxp, plus
        /// one, padded to seven digits. Example: a highest value of ANT0000041 gives ANT0000042,
        /// and no ANT rows gives ANT0000001. It runs inside the caller's transaction. When two
        /// anticipos are created in one save, the first one's cxp insert is visible to the second
        /// call, which then gets the following number.
        /// </summary>
        public static string GenerarNumoroAnticipo(SqlDataAdapter sqlAdapt)
        {
            DataTable oDt = new DataTable();
            try
            {
                string Numero = "ANT";
                string strSQLProx = "SELECT ISNULL(MAX(CAST(SUBSTRING(Numero, 4, 15) AS INT)), 0) + 1 AS Numero FROM cxp WHERE Numero LIKE 'ANT%'";

                sqlAdapt.SelectCommand.CommandText = strSQLProx;
                sqlAdapt.SelectCommand.ExecuteNonQuery();

                // Parameters left by the caller are cleared before Fill, so the query runs with no
                // parameters.
                sqlAdapt.SelectCommand.Parameters.Clear();
                sqlAdapt.Fill(oDt);

                if (oDt.Rows.Count > 0)
                    Numero = Numero + oDt.Rows[0]["Numero"].ToString().PadLeft(7, '0');
                else
                    Numero = Numero + "1".PadLeft(7, '0');

                return Numero;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
            }
        }
    }
}
