/*
 * Reads and saves balance adjustments: a header row in AjustesSaldos1 and its lines in
 * AjustesSaldos2. Each read method builds one SQL string, runs it through clsAccesoDatos and
 * returns the resulting DataTable. The two Consultar methods return open balances already shaped
 * as the detail table that Guardar consumes. Guardar numbers the header, writes it, rewrites its
 * lines and pushes each positive Ajuste into saldosPedidos or saldoscompras, all on one connection
 * and transaction, ending with an audit record. Several queries, and every saved line, are scoped
 * to the first six characters of drarolorLogin.Mes.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SELRAZO.AccesoDatos;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    class clsAjustesSaldos
    {
        /// <summary>
        /// Returns every header whose mes equals the first six characters of drarolorLogin.Mes. Mes
        /// must have at least six characters, or Substring throws and the error comes back through
        /// the catch below.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtDatos = datos.EjecutarQry(String.Format(@"select * 
                                                             from AjustesSaldos1
                                                             where mes='{1}'", bdAdmi, drarolorLogin.Mes.Substring(0,6)));
                return dtDatos;
            }
            catch (Exception ex)
            {
                // Rewrapping gives callers a plain Exception with the original message and inner
                // exception; the original exception type and stack trace are not kept.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Looks up one header by its full number. Escapar doubles single quotes so the value stays
        /// inside the quoted literal: A'B becomes A''B.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtDatos = datos.EjecutarQry(String.Format(@"select * 
                                                             from AjustesSaldos1 
                                                             where numero='{1}'", bdAdmi, Escapar(Numero)));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Lists purchase-order lines of one Nit in the current month whose balance is not zero,
        /// with Saldo = Cantidad + salidas - entradas: Cantidad 10, salidas 0 and entradas 3 give
        /// Saldo 7. Annulled orders are excluded.
        /// </summary>
        public static DataTable ConsultarSaldosOrdenesCompras(string Nit)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // Activo starts false, Numero empty and Ajuste 0, so each row already has the
                // columns Guardar reads from dtDetalle (ID, Documento, IdReferencia, Referencia,
                // CantidadPedida, Saldo, Ajuste) and only Ajuste needs filling in.
                dtDatos = datos.EjecutarQry(String.Format(@"select CONVERT(bit, 0) AS 'Activo', scomp.ID, '' as Numero, scomp.Numero as Documento, scomp.referencia as IdReferencia, oc2.Descripcion as Referencia, scomp.cantidad as CantidadPedida,  scomp.Cantidad +scomp.salidas-scomp.entradas as Saldo, 0 Ajuste 
                                                                from OrdenesCompra1 oc1
	                                                            inner join OrdenesCompra2 oc2 ON oc1.Numero=oc2.Numero
                                                                inner join saldoscompras scomp on oc2.ID=scomp.ID
                                                                where oc1.Nit='{1}'
	                                                            AND oc1.mes='{2}'
	                                                            AND oc1.Anulado=0
	                                                            AND scomp.Cantidad +scomp.salidas-scomp.entradas<>0", bdAdmi, Escapar(Nit), drarolorLogin.Mes.Substring(0,6)));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Lists customer order lines of one Nit in the current month that still have units
        /// pending, with Saldo = cantidad - salidas: cantidad 10 and salidas 4 give 6. Lines with
        /// nothing pending, and annulled orders, are left out.
        /// </summary>
        public static DataTable ConsultarSaldosPedidosClientes(string Nit)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // The GROUP BY lists every non-aggregated column, so SUM only merges rows sharing
                // ID, number, reference and quantity. The column shape matches the purchase-order
                // query, so Guardar handles both alike.
                dtDatos = datos.EjecutarQry(String.Format(@"select CONVERT(bit, 0) AS 'Activo', saldp1.ID, ''as Numero, saldp1.Numero as Documento, saldp1.referencia as IdReferencia, r.Referencia as Referencia, saldp1.cantidad as CantidadPedida,  SUM(saldp1.cantidad - saldp1.salidas) as Saldo, 0 Ajuste from saldosPedidos saldp1
                                                                inner join Pedidos1 p1 on p1.Numero=saldp1.numero
                                                                inner join Referencias r on saldp1.referencia=r.IdReferencia
                                                                where p1.Anulado=0 and p1.Nit='{1}' and p1.Mes='{2}' and saldp1.cantidad - saldp1.salidas > 0
                                                                group by saldp1.ID, saldp1.Numero, saldp1.referencia, r.Referencia, saldp1.cantidad", bdAdmi, Escapar(Nit), drarolorLogin.Mes.Substring(0,6)));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns the stored lines of one adjustment, as Guardar wrote them.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtDatos = datos.EjecutarQry(String.Format(@"select * from AjustesSaldos2 where numero='{1}'", bdAdmi, Escapar(Numero)));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns the first header by numero across all months and document types; unlike
        /// Seleccionar() there is no mes filter. An empty table means there are no headers.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtDatos = datos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from AjustesSaldos1
                                                                order by numero asc", bdAdmi));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns the last header by numero with no mes filter; this mirrors
        /// SeleccionarPrimerRegistro.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtDatos = datos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from AjustesSaldos1                                                            
                                                             order by numero desc", bdAdmi));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns the nearest header strictly after Numero, or an empty table when Numero is
        /// already the last. Guardar builds numbers as TipoDocumento plus a ten-digit zero-padded
        /// counter, so within one prefix, text order matches counter order.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtDatos = datos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from AjustesSaldos1 
                                                             where numero > '{1}' 
                                                             order by numero asc", bdAdmi, Escapar(Numero)));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns the nearest header strictly before Numero, or an empty table at the first.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Numero)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtDatos = datos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from AjustesSaldos1 
                                                             where numero < '{1}' 
                                                             order by numero desc", bdAdmi, Escapar(Numero)));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Runs a WHERE clause built by the caller and returns at most 100 headers. A blank filter
        /// returns null rather than an empty table, so callers must check for null. A null filter
        /// makes Trim throw, and the error comes back wrapped.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                if (Filtro.Trim() == "")
                    return null;
                // The select exposes IdProyecto under the alias Proyecto, but WHERE cannot see
                // select aliases. The filter is therefore rewritten to use the real column, and
                // all square brackets are removed: in [Proyecto]='P1', Proyecto is found at index
                // 1, and the filter becomes IdProyecto='P1'.
                if (Filtro.IndexOf("Proyecto") > 0)               
                    Filtro = Filtro.Replace("Proyecto", "IdProyecto").Replace("[","").Replace("]","");                
                
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtDatos = datos.EjecutarQry(String.Format(@"select TOP 100 Numero, Anulado, IdBodega, Observaciones, FechaCreacion, Recibe, IdProyecto AS Proyecto
                                                             from AjustesSaldos1
                                                             where {1}", bdAdmi, Filtro));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Saves one adjustment in a single transaction: it picks the number, inserts the header,
        /// replaces the lines, updates the source balances and writes the audit entry. Any failure
        /// rolls back everything and rethrows. Returns the full number, prefix included.
        /// </summary>
        public static string Guardar(string Numero, string Nit, string TipoDocumento, string TipoSaldo, string Observaciones, string Responsable, DataTable dtDetalle)
        {
            int consecutivo = 0;
            SqlConnection conexion = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dtConsecutivo = new System.Data.DataTable();


            try
            {
                conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();
                transaccion = conexion.BeginTransaction();
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;
                adapter.SelectCommand.Transaction = transaccion;

                // Computes the next counter for this document type. The prefix is stripped from
                // each number, MAX picks the highest (text order equals numeric order because
                // counters are padded to ten digits), and +1 converts the result to int. If
                // AJ0000000007 is the highest, this yields 8; with no rows, ISNULL gives 0 + 1 =
                // 1.
                adapter.SelectCommand = new SqlCommand(String.Format(@"select ISNULL(MAX(REPLACE(Numero,@tipodocumento,'')),0)+1 AS Numero from AjustesSaldos1 where TipoDocumento=@tipodocumento",
                                                                    bdAdmi), conexion, transaccion);
                adapter.SelectCommand.Parameters.AddWithValue("tipodocumento", TipoDocumento);
                adapter.Fill(dtConsecutivo);
                // The same command runs every statement below, so its parameters are cleared after
                // each run. Otherwise a name such as @tipodocumento would be declared twice on the
                // next statement, and that statement would fail.
                adapter.SelectCommand.Parameters.Clear();

                if (dtConsecutivo.Rows.Count > 0)
                {
                    // A blank Numero means a new adjustment and takes the computed counter, padded
                    // to ten digits, so 8 becomes 0000000008. A supplied Numero sets consecutivo
                    // to 2, which later selects the EDITAR audit action.
                    if (Numero.Trim() == "")
                    {
                        Numero = dtConsecutivo.Rows[0]["Numero"].ToString().PadLeft(10, '0');
                    }
                    else                                           
                        consecutivo = 2;                    
                }
                else
                {
                    Numero = "1";
                    Numero = Numero.PadLeft(10, '0');
                }
                // For a new adjustment, TipoDocumento AJ and counter 0000000008 give AJ0000000008,
                // the value that is stored and returned.
                Numero = TipoDocumento + Numero;

                string sqlQry = "";
                // Fecha comes from the server clock through GETDATE(), and IdUsuario from
                // drarolorLogin, not from this method's arguments.
                sqlQry = String.Format(@" insert into AjustesSaldos1(Numero, Nit, Fecha, TipoDocumento, TipoSaldo, Observaciones, Responsable, IdUsuario)
	                                        values (@numero, @nit, GETDATE(), @tipodocumento, @tiposaldo,  @observaciones, @responsable, @idusuario)", bdAdmi);
                adapter.SelectCommand.CommandText = sqlQry;
                adapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                adapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                adapter.SelectCommand.Parameters.AddWithValue("tipodocumento", TipoDocumento);
                adapter.SelectCommand.Parameters.AddWithValue("tiposaldo", TipoSaldo);
                adapter.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                adapter.SelectCommand.Parameters.AddWithValue("responsable", Responsable);
                adapter.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                adapter.SelectCommand.ExecuteNonQuery();
                adapter.SelectCommand.Parameters.Clear();
                
                // Existing lines for this number are deleted first, so the loop below writes a
                // complete new set instead of adding to the old lines.
                sqlQry = String.Format("delete AjustesSaldos2 where numero=@numero", bdAdmi);
                adapter.SelectCommand.CommandText = sqlQry;
                adapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                adapter.SelectCommand.ExecuteNonQuery();
                adapter.SelectCommand.Parameters.Clear();

                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {                    
                    // Only lines with a positive Ajuste are stored and applied; zero or negative
                    // values are skipped. float.Parse follows the current culture, and an empty or
                    // non-numeric Ajuste throws and rolls back the whole save.
                    if (float.Parse(dtDetalle.Rows[i]["Ajuste"].ToString()) > 0)
                    {                        
                        // The ID is the adjustment number, then the row index, then an underscore
                        // and ten hex characters of a new GUID. For example, AJ0000000008 at row 3
                        // gives AJ00000000083_ followed by ten characters.
                        string ID = GenerarID(Numero + i, 10);
                        sqlQry = String.Format(@"insert into AjustesSaldos2(ID, Numero, Documento, Mes, IdReferencia, Referencia, CantidadPedida, Saldo, Ajuste)
                                            values(@ID, @numero, @documento, @mes,  @idreferencia, @referencia, @cantidadpedida, @saldo, @ajuste)", bdAdmi);

                        adapter.SelectCommand.Parameters.AddWithValue("ID", ID);
                        adapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        adapter.SelectCommand.Parameters.AddWithValue("Documento", dtDetalle.Rows[i]["Documento"].ToString());
                        // Each line records the first six characters of drarolorLogin.Mes, the
                        // same value the Consultar queries filter on.
                        adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0,6));
                        adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                        adapter.SelectCommand.Parameters.AddWithValue("referencia", dtDetalle.Rows[i]["Referencia"].ToString());
                        adapter.SelectCommand.Parameters.AddWithValue("cantidadpedida", dtDetalle.Rows[i]["CantidadPedida"]);
                        adapter.SelectCommand.Parameters.AddWithValue("saldo", dtDetalle.Rows[i]["Saldo"].ToString());
                        adapter.SelectCommand.Parameters.AddWithValue("ajuste", dtDetalle.Rows[i]["Ajuste"].ToString());                        

                        adapter.SelectCommand.CommandText = sqlQry;
                        adapter.SelectCommand.ExecuteNonQuery();
                        adapter.SelectCommand.Parameters.Clear();

                        // Applies the adjustment to the source balance, matching numero to the
                        // line's Documento. For type 1, Ajuste is added to salidas, which lowers
                        // cantidad - salidas: Saldo 6 with Ajuste 2 becomes 4. For type 3, it is
                        // added to entradas, which lowers Cantidad + salidas - entradas: Saldo 7
                        // with Ajuste 2 becomes 5.
                        switch (TipoSaldo)
                        {
                            case "1":   //Saldos de pedidos                                                        
                                sqlQry = String.Format(@"update saldp1
                                                            set saldp1.salidas +=@ajuste
                                                            from saldosPedidos saldp1
                                                                inner join Pedidos1 p1 on p1.Numero=saldp1.numero 
                                                            where p1.Nit=@nit 
                                                                and p1.Mes=@mes 
                                                                and saldp1.numero=@numero 
                                                                and saldp1.referencia=@idreferencia 
                                                                AND saldp1.id=@id", bdAdmi);
                                adapter.SelectCommand.Parameters.AddWithValue("numero", dtDetalle.Rows[i]["Documento"].ToString());
                                adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                adapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                                adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                                adapter.SelectCommand.Parameters.AddWithValue("ajuste", dtDetalle.Rows[i]["Ajuste"].ToString()); 
                                adapter.SelectCommand.Parameters.AddWithValue("id", dtDetalle.Rows[i]["ID"].ToString());
                                break;
                            case "2":   //Saldos de empleados
                                break;
                            case "3":   //Saldos de ordenes de compras
                                sqlQry = String.Format(@"update sald
                                                            set sald.entradas +=@ajuste
                                                            from saldoscompras sald  
                                                                inner join OrdenesCompra2 o2 on o2.ID=sald.ID 
                                                                inner join OrdenesCompra1 o1 on o2.Numero=o1.Numero
                                                            where o1.Nit=@nit 
                                                                and o1.Mes=@mes 
                                                                and sald.numero=@numero 
                                                                and sald.referencia=@idreferencia 
                                                                AND sald.id=@id", bdAdmi);
                                adapter.SelectCommand.Parameters.AddWithValue("id", dtDetalle.Rows[i]["ID"].ToString());
                                adapter.SelectCommand.Parameters.AddWithValue("numero", dtDetalle.Rows[i]["Documento"].ToString());
                                adapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                adapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                                adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                                adapter.SelectCommand.Parameters.AddWithValue("ajuste", dtDetalle.Rows[i]["Ajuste"].ToString());
                                break;
                            case "4":   //Saldos de facturas de proveedor
                                break;
                        }

                        // Types 2 and 4, and any other TipoSaldo, add no parameters, while sqlQry
                        // still holds the line insert. This check keeps that insert from running a
                        // second time.
                        if (adapter.SelectCommand.Parameters.Count > 0)
                        {
                            adapter.SelectCommand.CommandText = sqlQry;
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();
                        }
                    }
                }
                
                string accion = "";
                // consecutivo is still 0 only when a new number was generated, which gives the
                // NUEVO action; a supplied Numero gives EDITAR.
                if (consecutivo == 0)
                    accion = "NUEVO";
                else
                    accion = "EDITAR";

                // The audit call receives the adapter whose command is bound to this connection
                // and transaction, and the commit comes only after it.
                clsAuditoria.GuardarAuditoria("AJUSTES DE SALDO", "0", Numero, DateTime.Now, accion, drarolorLogin.IdUsuario, adapter);

                transaccion.Commit();

                return Numero;
            }
            catch (Exception ex)
            {
                // transaccion is still null when the failure happened before BeginTransaction, for
                // example in Open.
                if (transaccion != null)
                    transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();
                conexion.Dispose();
                adapter.Dispose();
                if (transaccion != null)
                    transaccion.Dispose();
                // dtDetalle belongs to the caller but is disposed here, so callers should treat it
                // as used up once Guardar returns or throws.
                dtDetalle.Dispose();
                dtConsecutivo.Dispose();
            }
        }

        /// <summary>
        /// Builds Numero + '_' + the first longitud hex characters of a new GUID, so longitud can
        /// be at most 32. It calls itself again until ValidaExisteID finds no row with that ID.
        /// </summary>
        private static string GenerarID(string Numero, int longitud)
        {
            string ID = Numero + "_" + System.Guid.NewGuid().ToString("N").Substring(0, longitud);
            if (ValidaExisteID(ID))
                ID = GenerarID(Numero, longitud);
            return ID;
        }

        /// <summary>
        /// Returns true when AjustesSaldos2 already holds this ID. The query runs through
        /// clsAccesoDatos, not the Guardar transaction.
        /// </summary>
        private static Boolean ValidaExisteID(string ID)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtDatos = datos.EjecutarQry(String.Format(@"select ID from AjustesSaldos2 where ID='{1}' ", bdAdmi, ID));
                if (dtDatos.Rows.Count == 0)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal: A'B becomes
        /// A''B. Null stays null, and String.Format then renders it as an empty string.
        /// </summary>
        private static string Escapar(string valor)
        {
            if (valor == null)
                return null;
            return valor.Replace("'", "''");
        }
    }
}
