/*
 * Reads and writes CruceCuentas documents: a header row in CruceCuentas plus detail rows in
 * CruceCuentasCxC and CruceCuentasCxP, linked by numero. Each read method runs one query through a
 * fresh clsAccesoDatos, and the navigation methods walk the headers of one IdConsecutivo in numero
 * order, which is text order. Guardar does every write on one connection and SqlTransaction: it
 * allocates a number, reverses earlier abonos on edit, upserts the header, rebuilds the details,
 * posts positive abonas to CxC or CxP, audits and commits. The private ID helpers use Guardar's
 * adapter, so their lookups run inside that transaction.
 */
using System;
using System.Linq;
using SELRAZO.AccesoDatos;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    class clsCruceCuentas
    {
        /// <summary>
        /// Returns the header row or rows whose numero equals the argument. A null Numero is
        /// searched as an empty string, and single quotes are doubled so the value stays one SQL
        /// string literal. Guardar also calls this to detect a clash with a newly generated number.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                /////////***********DATOS DEL ENCABEZADO***********//////
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"select * 
                                                             from CruceCuentas 
                                                             where  numero='{0}'", (Numero ?? "").Replace("'", "''")));
             
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the CxC detail lines of one document, with columns aliased to the names Guardar
        /// reads from its DataTable arguments (Factura, Saldo, Abona, Dias_Vencida,
        /// CodigoRetencion, Porcentaje, Base, ValorRetencion, Valor), so a table loaded here has
        /// every column Guardar needs.
        /// </summary>
        public static DataTable SeleccionarDetalleCxC(string Numero)
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                /////////***********DATOS DEL DETALLE***********//////
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"select   ID as ID, Numero as Numero, Factura as Factura, Saldo as Saldo, Abona as Abona, Dias_Vencida as Dias_Vencida, CodigoRetencion as CodigoRetencion,  Porcentaje as Porcentaje, Base as Base, ValorRetencion as ValorRetencion, Valor as Valor
                                                             from CruceCuentasCxC where numero='{0}'", (Numero ?? "").Replace("'", "''")));
                
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// CxP counterpart of SeleccionarDetalleCxC, reading CruceCuentasCxP with the same column
        /// list and aliases.
        /// </summary>
        public static DataTable SeleccionarDetalleCxP(string Numero)
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                /////////***********DATOS DEL DETALLE***********//////
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"select   ID as ID, Numero as Numero, Factura as Factura, Saldo as Saldo, Abona as Abona,  Dias_Vencida as Dias_Vencida,  CodigoRetencion as CodigoRetencion,  Porcentaje as Porcentaje, Base as Base, ValorRetencion as ValorRetencion, Valor as Valor
                                                             from CruceCuentasCxP where numero='{0}'", (Numero ?? "").Replace("'", "''")));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos.Dispose();
                dt.Dispose();
            }
        }


        /// <summary>
        /// Returns the first header by numero across all series, since no IdConsecutivo filter is
        /// applied; an empty table means CruceCuentas has no rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                /////////***********DATOS DEL ENCABEZADO***********//////
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1  * 
                                                             from CruceCuentas
                                                             order by numero"));               
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        //////////******************** CONSECUTIVO ***********************
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            // Returns the lowest numero within the given IdConsecutivo; the integer goes straight
            // into the SQL text, and numero is ordered as text.
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                /////////***********DATOS DEL ENCABEZADO***********//////
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1  * 
                                                             from CruceCuentas 
                                                             where IdConsecutivo={0}
                                                             order by numero",IdConsecutivo));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the highest numero by text order within the series; an empty table means the
        /// series has no documents yet.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                /////////***********DATOS DEL ENCABEZADO***********//////
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1  * 
                                                             from CruceCuentas 
                                                             where IdConsecutivo={0}
                                                             order by numero desc", IdConsecutivo));                
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the next document after Numero in the same series. The comparison is on strings:
        /// with FC2, FC9 and FC10 the text order is FC10, FC2, FC9, so the next after FC2 is FC9
        /// and FC9 has no successor.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                /////////***********DATOS DEL ENCABEZADO***********//////
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 * 
                                                             from CruceCuentas 
                                                             where  numero > '{0}' and IdConsecutivo={1}
                                                             order by numero", (Numero ?? "").Replace("'", "''"), IdConsecutivo));              
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Mirror of the next-record lookup: the greatest numero below the given one in text order,
        /// so in the same example the record before FC2 is FC10; an empty result means Numero is
        /// first in its series.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                /////////***********DATOS DEL ENCABEZADO***********//////
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1   * 
                                                             from CruceCuentas 
                                                             where numero < '{0}' and IdConsecutivo={1}
                                                             order by numero desc", (Numero ?? "").Replace("'", "''"), IdConsecutivo));               
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// filtro must be a complete SQL condition, because it is placed at the start of the WHERE
        /// clause and joined with the series condition; only Numero, Fecha, Nit and Anulado are
        /// returned.
        /// </summary>
        public static DataTable SeleccionarFiltroConsecutivo(string filtro, int IdConsecutivo)
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // A null filtro throws here. A blank one is replaced by a condition on the literal
                // *NINGUNO*, so the clause never reads as a bare "where and IdConsecutivo=...".
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";

                 dt = MiAccesoDatos.EjecutarQry(String.Format(@"select  Numero, Fecha, Nit, Anulado
                                                             from CruceCuentas 
                                                             where {0}   and IdConsecutivo={1}",filtro,IdConsecutivo));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos.Dispose();
                dt.Dispose();
            }
        }
        //////////******************** CONSECUTIVO ***********************

        public static string Guardar( string IdConsecutivo,string Numero, bool pAnulado, string pNit,  decimal ptotalcxc, decimal ptotalcxp,  DataTable pdtDetalleCxC, DataTable pdtDetalleCxP, decimal ptotalvalor)
        {
            // estado separates a new document (0, blank Numero) from an edit or annulment of an
            // existing one (2). It decides whether a number is allocated, whether old abonos are
            // reversed, and which audit action is logged.
            int estado = 0;  //2-Editar/Anular, 0-Insertar
            SqlConnection conn = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            DataTable dt = new DataTable();


            DataTable dtConsecutivo = new DataTable();

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                // Every statement below, including the consecutive-number and audit helpers that
                // receive sqlAdapt, runs in this transaction. A failure anywhere therefore undoes
                // the number increment, balance changes and detail rows together.
                transaccion = conn.BeginTransaction();

                // One SqlCommand is reused for every statement; each step sets CommandText, adds
                // its parameters, executes and then clears them, so parameter names never carry
                // over to the next step.
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = conn;
                sqlAdapt.SelectCommand.Transaction = transaccion;

                // A blank Numero means a new document: the next value and the prefix are read for
                // IdConsecutivo, and the counter is advanced with the unprefixed value before the
                // prefix is prepended, e.g. prefix CC and value 15 give CC15. A null Numero throws
                // on Trim.
                if (Numero.Trim() == "")
                {
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    string prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);

                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, prefijo, sqlAdapt);

                    Numero = prefijo + Numero;
                }
                else estado = 2;

                if (estado != 2)
                {
                    dt = Seleccionar(Numero);
                    // If the generated number already exists in CruceCuentas the method throws,
                    // and the rollback undoes the counter increment made just above.
                    if (dt.Rows.Count > 0) throw new Exception(String.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));

                }

                string StrSqlCommand = "";

                if (estado == 2)
                {
                    // Editing first undoes the abonos of the saved document. Per factura, the
                    // summed positive abona of the stored CxC detail is subtracted from
                    // CxC.Creditos, and the CxP sum from CxP.Debitos, for the current mes and the
                    // Nit now on the header. This must run before the header update changes Nit
                    // and before the detail delete removes the summed rows. Example: saved lines
                    // of 100 and 50 on factura F1 lower Creditos by 150.
                    sqlAdapt.SelectCommand.CommandText = @"update CxC
                                                            set Creditos=CxC.Creditos - d.abona
                                                            from CxC inner join (select factura, sum(abona) as abona from CruceCuentasCxC where numero=@numero and abona > 0 group by factura) d on CxC.Numero=d.factura
                                                            where CxC.mes=@mes and CxC.Nit=(select Nit from CruceCuentas where numero=@numero);
                                                           update CxP
                                                            set Debitos=CxP.Debitos - d.abona
                                                            from CxP inner join (select factura, sum(abona) as abona from CruceCuentasCxP where numero=@numero and abona > 0 group by factura) d on CxP.Numero=d.factura
                                                            where CxP.mes=@mes and CxP.Nit=(select Nit from CruceCuentas where numero=@numero);";
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // mes is the first six characters of drarolorLogin.Mes, and a shorter value
                    // throws ArgumentOutOfRangeException. The same expression is used when abonos
                    // are posted, so reversal and posting touch the same rows only within one mes.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }


                // Upsert of the header: the UPDATE changes an existing row and the INSERT adds one
                // only when none exists, so one statement serves both cases. fecha, idconsecutivo
                // and idusuario are written only on insert, so an edit keeps the original date and
                // user.
                StrSqlCommand = String.Format(@" update CruceCuentas
	                                                set Anulado=@anulado,
                                                        Nit=@nit,
                                                        totalcxc=@totalcxc,
                                                        totalcxp=@totalcxp, 
                                                        totalvalor=@totalvalor
                                                        
	                                            where Numero=@numero;
                                            
	                                            insert into CruceCuentas(numero, anulado, nit, fecha, totalcxc, totalcxp, totalvalor, idconsecutivo, idusuario)
	                                                select @numero, @anulado, @nit, @fecha, @totalcxc, @totalcxp, @totalvalor, @idconsecutivo, @idusuario
                                                    where NOT EXISTS(select Numero from CruceCuentas where numero=@numero);  ");

                sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", pAnulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", pNit);
                // Fecha comes from the local machine clock through DateTime.Now.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("totalcxc", ptotalcxc);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("totalcxp", ptotalcxp);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("totalvalor", ptotalvalor);
               
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario.ToString());
               
                  
               
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

               // Detail rows are always deleted and rebuilt rather than matched line by line; the
               // CxC and CxP loops below recreate them from the DataTables passed in.
               StrSqlCommand = String.Format(@"delete from CruceCuentasCxC where numero=@numero; delete from CruceCuentasCxP where numero=@numero");

                sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                #region ***********DETALLE CxC***********
                string id = "";
                string id1 = "";
                // Each CxC line is inserted, and when its abona is positive it is posted to that
                // factura's CxC row for the current mes and pNit. The decimal columns are parsed
                // from their string form with the current culture, so an empty or DBNull cell
                // throws FormatException and aborts the whole save.
                for (int i = 0; i < pdtDetalleCxC.Rows.Count; i++)
                {
                    // The ID must be generated before this row's CommandText is set, because the
                    // existence check overwrites CommandText and clears the parameters of the
                    // shared command.
                    id = GenerarIDCxC(Numero, i, sqlAdapt);
               
                    StrSqlCommand = String.Format(@"insert into CruceCuentasCxC(id, numero, factura, saldo, abona, dias_vencida, codigoretencion, porcentaje, base, valorretencion, valor)
                                                values(@id, @numero, @factura, @saldo, @abona, @dias_vencida, @codigoretencion, @porcentaje, @base, @valorretencion, @valor)");

                    sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", id);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("factura", pdtDetalleCxC.Rows[i]["Factura"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("saldo", decimal.Parse(pdtDetalleCxC.Rows[i]["Saldo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("abona", decimal.Parse(pdtDetalleCxC.Rows[i]["Abona"].ToString()));
                    // Dias_Vencida and CodigoRetencion are passed as raw cell objects, so
                    // AddWithValue infers their SQL type from the cell's .NET type.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("dias_vencida", pdtDetalleCxC.Rows[i]["Dias_Vencida"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("codigoretencion", pdtDetalleCxC.Rows[i]["CodigoRetencion"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("porcentaje", decimal.Parse(pdtDetalleCxC.Rows[i]["Porcentaje"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("base", decimal.Parse(pdtDetalleCxC.Rows[i]["Base"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valorretencion", decimal.Parse(pdtDetalleCxC.Rows[i]["ValorRetencion"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(pdtDetalleCxC.Rows[i]["Valor"].ToString()));


                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    // Zero or negative abonas are stored as detail but not posted, matching the
                    // abona > 0 filter of the edit-time reversal. Example: abona 250 adds 250 to
                    // the factura's Creditos, and a later edit subtracts it before posting again.
                    if (decimal.Parse(pdtDetalleCxC.Rows[i]["Abona"].ToString()) > 0)
                    {
                        sqlAdapt.SelectCommand.CommandText = String.Format(@" update CxC
                                                                                set Creditos=Creditos + @valor
                                                                                where mes=@mes and Numero=@numero and Nit=@nit");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", pdtDetalleCxC.Rows[i]["Factura"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", pNit);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(pdtDetalleCxC.Rows[i]["Abona"].ToString()));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }
                #endregion

                #region ***********DETALLE CxP***********
                // CxP lines follow the same steps as CxC, except that positive abonas are added to
                // CxP.Debitos instead of Creditos.
                for (int i = 0; i < pdtDetalleCxP.Rows.Count; i++)
                {
                    // As on the CxC side, the lookup runs on the shared command and must finish
                    // before this row's insert text and parameters are set.
                    id1 = GenerarIDCxP(Numero, i, sqlAdapt);

                    StrSqlCommand = String.Format(@"insert into CruceCuentasCxP(id, numero, factura, saldo, abona,  dias_vencida, codigoretencion, porcentaje, base, valorretencion, valor)
                                                values(@id, @numero, @factura, @saldo, @abona,  @dias_vencida,  @codigoretencion, @porcentaje, @base, @valorretencion, @valor)");

                    sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", id1);                    
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("factura", pdtDetalleCxP.Rows[i]["Factura"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("saldo", decimal.Parse(pdtDetalleCxP.Rows[i]["Saldo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("abona", decimal.Parse(pdtDetalleCxP.Rows[i]["Abona"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("dias_vencida", pdtDetalleCxP.Rows[i]["Dias_Vencida"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("codigoretencion", pdtDetalleCxP.Rows[i]["CodigoRetencion"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("porcentaje", decimal.Parse(pdtDetalleCxP.Rows[i]["Porcentaje"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("base", decimal.Parse(pdtDetalleCxP.Rows[i]["Base"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valorretencion", decimal.Parse(pdtDetalleCxP.Rows[i]["ValorRetencion"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(pdtDetalleCxP.Rows[i]["Valor"].ToString()));

                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    if (decimal.Parse(pdtDetalleCxP.Rows[i]["Abona"].ToString()) > 0)
                    {
                        sqlAdapt.SelectCommand.CommandText = String.Format(@"update CxP
                                                                                set Debitos=Debitos + @valor
                                                                                where mes=@mes and Numero=@numero and Nit=@nit");
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", pdtDetalleCxP.Rows[i]["Factura"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                      sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", pNit);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(pdtDetalleCxP.Rows[i]["Abona"].ToString()));
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }
                #endregion

                // The audit action is NUEVO for a newly numbered document; otherwise it is ANULAR
                // when pAnulado is true and EDITAR when it is false.
                string Accion = "";
                if (estado == 0) Accion = "NUEVO";
                else
                {
                    if (pAnulado) Accion = "ANULAR";
                    else Accion = "EDITAR";
                }

                // The audit entry is logged under the literal EGRESOS with the current user and
                // time, through sqlAdapt, so it commits or rolls back with the document.
                clsAuditoria.GuardarAuditoria("EGRESOS", IdConsecutivo, Numero, DateTime.Now, Accion, drarolorLogin.IdUsuario, sqlAdapt);

                transaccion.Commit();
                // Returns the final number, which for a new document is the prefixed value
                // allocated above.
                return Numero;
            }
            catch (Exception ex)
            {
                // Rollback discards the number allocation, reversals and postings together; the
                // rethrown Exception keeps the original message and inner exception.
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Cleanup runs on success and failure alike; the transaction is disposed only if
                // it was begun.
                if (conn.State == ConnectionState.Open) conn.Close();
                conn.Dispose();
                sqlAdapt.Dispose();
                if (transaccion != null) transaccion.Dispose();
                dtConsecutivo.Dispose();
                dt.Dispose();
            }
        }

        private static string GenerarIDCxC(string Numero, int fila, SqlDataAdapter sqlAdapt)
        {
            // IDs are Numero, an underscore and the row index padded to at least four digits:
            // Numero CC15 and fila 12 give CC15_0012, and indexes above 9999 simply get more
            // digits.
            string id = Numero  + "_" + fila.ToString().PadLeft(4, '0');
            // If the ID is taken, the next index is tried recursively until a free one is found.
            // One collision can shift later rows too: if CC15_0000 exists, row 0 takes CC15_0001,
            // so row 1 moves on to CC15_0002.
            if (ValidaExisteIDCxC(id, sqlAdapt)) return GenerarIDCxC(Numero, fila + 1, sqlAdapt);

            return id;
        }

        /// <summary>
        /// Reports whether ID already exists in CruceCuentasCxC. Because it uses Guardar's adapter,
        /// it sees rows inserted earlier in the same transaction, and it leaves the shared command
        /// holding this SELECT with its parameters cleared.
        /// </summary>
        private static bool ValidaExisteIDCxC(string ID, SqlDataAdapter sqlAdapt)
        {
            DataTable dt = new DataTable();
            try
            {
                string StrSqlCommand = String.Format("select ID from CruceCuentasCxC where ID= @id");
                sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);

                // Fill runs the SelectCommand on the connection Guardar already opened and leaves
                // that connection open.
                sqlAdapt.Fill(dt);

                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dt.Rows.Count == 0) return false;
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
            }
        }

        private static string GenerarIDCxP(string Numero, int fila, SqlDataAdapter sqlAdapt)
        {
            // Same ID scheme as GenerarIDCxC, but checked against CruceCuentasCxP, so CxC and CxP
            // rows of one document can carry equal IDs.
            string id = Numero + "_" + fila.ToString().PadLeft(4, '0');
            if (ValidaExisteIDCxP(id, sqlAdapt)) return GenerarIDCxP(Numero, fila + 1, sqlAdapt);

            return id;
        }

        /// <summary>
        /// CxP twin of ValidaExisteIDCxC, with the same side effect on the shared command.
        /// </summary>
        private static bool ValidaExisteIDCxP(string ID, SqlDataAdapter sqlAdapt)
        {
            DataTable dt = new DataTable();
            try
            {
                string StrSqlCommand = String.Format("select ID from CruceCuentasCxP where ID= @id");
                sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);

                sqlAdapt.Fill(dt);

                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dt.Rows.Count == 0) return false;
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
            }
        }
    }
}
