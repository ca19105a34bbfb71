/*
 * Reads and saves goods-receipt entries, kept as a header in EntradasMercancia1 and lines in
 * EntradasMercancia2, together with their balances, serials, import documents and attachments.
 * Each read method creates its own clsAccesoDatos, runs one parameterized query and returns a
 * DataTable. The header lookups and the navigation methods are limited to the current month, taken
 * from the first six characters of drarolorLogin.Mes. Guardar does all writing inside one
 * SqlTransaction. For an edit it first takes back the old lines' effects on warehouse stock,
 * saldoscompras and saldosentradas. It then rewrites the header, lines, balances and side tables,
 * logs an audit row and commits, rolling everything back on any error. GenerarID and
 * ValidaExisteID build line IDs inside that same transaction, and SaldosEntradasMercancia reads
 * back the balances Guardar writes.
 */
using System;
using System.Linq;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Data;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Every member is static and the class holds no fields, so each call builds its own
    /// clsAccesoDatos or SqlConnection, and nothing carries over between calls except what the
    /// database and drarolorLogin hold.
    /// </summary>
    class clsEntradasMercancia
    {
        /// <summary>
        /// Returns every header of the current month. The month is the first six characters of
        /// drarolorLogin.Mes, so Mes must have at least six characters or Substring throws, and
        /// that error comes back wrapped by the catch below.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select * 
                                                             from EntradasMercancia1
                                                             where mes=@mes", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)));

                return dt;
            }
            catch (Exception ex)
            {
                // The rethrow keeps the caught message but gives the new Exception the caught
                // exception's own InnerException, not the caught exception itself. Most methods
                // below repeat this pattern.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // finally runs after the return value has been taken, so the caller receives the
                // same DataTable instance that is passed to Dispose here. Acceso, created for this
                // call alone, is disposed with it.
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Looks up one header by number, but only within the current month, so a number saved
        /// under another month returns an empty table. Guardar uses this to detect a clashing new
        /// number and to load the stored header before an edit.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select * 
                                                             from EntradasMercancia1 
                                                             where mes=@mes AND numero=@numero", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Finds the entry made from a purchase order. It returns the Numero of the first matching
        /// header in any month, or an empty string when no header carries that order. The query has
        /// no ORDER BY, so when several entries share the order, the row picked is whichever SQL
        /// Server returns first.
        /// </summary>
        public static string SeleccionarOrdenCompra(string NumOrdenCompra)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select Numero
                                                             from EntradasMercancia1 
                                                             where NumOrdenCompra=@numordencompra", strBD),
                    new SqlParameter("numordencompra", NumOrdenCompra));

                string numero = "";
                if (dt.Rows.Count > 0)
                {
                    numero = dt.Rows[0]["Numero"].ToString();
                }

                return numero;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Returns the Compras2 rows whose NumEntradaCia equals this entry number, that is,
        /// purchase records pointing back at the entry. An empty table means none do.
        /// </summary>
        public static DataTable EntradasEnCompras(string Numero)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select * 
                                                             from Compras2 
                                                             where NumEntradaCia=@numero", strBD),
                    new SqlParameter("numero", Numero));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Loads all stored lines of one entry, in any month. Guardar's edit path reads ID,
        /// IdReferencia, lote, CantidadEntregada, NumOrdenCompra and idfuente from each row to undo
        /// what the previous save applied.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // EntradasMercancia2 keeps no lot, so the lines come back with an empty one: the
                // lot-less balance an edit takes their quantity back from.
                dt = Acceso.EjecutarQry(string.Format(@"select ID, Numero, IdReferencia, Descripcion, CantidadEntregada, Valor, Descuento, Iva, NumOrdenCompra, idfuente, IdCentroCosto, '' AS lote
                                                             from EntradasMercancia2 
                                                             where numero=@numero", strBD),
                    new SqlParameter("numero", Numero));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Returns the import-document rows of one entry, keeping only rows tagged formulario 'EM',
        /// the same tag Guardar writes when it stores them.
        /// </summary>
        public static DataTable seleccionardocumentosimportacion(string Numero)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select *
                                                             from documentosimportacion 
                                                             where numero=@numero
                                                                AND formulario='EM'", strBD),
                    new SqlParameter("numero", Numero));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }
                

        /// <summary>
        /// Fetches one line by entry number and line ID, where the ID is the value GenerarID
        /// produced on save. Unlike the one-argument overload, it returns no NumOrdenCompra,
        /// idfuente or lote column and has no month filter.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero, string ID)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select ID, Numero, IdReferencia, Descripcion, CantidadEntregada, Valor, Descuento, Iva, IdCentroCosto
                                                             from EntradasMercancia2 
                                                             where numero=@numero AND ID=@id", strBD),
                        new SqlParameter("numero", Numero),
                        new SqlParameter("id", ID));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Returns at most one row: the header with the lowest numero in the current month, or an
        /// empty table if the month has none. Ordering follows the numero column's type in the
        /// database.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select top 1 * 
                                                             from EntradasMercancia1 
                                                             where mes=@mes
                                                             order by numero asc", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Same as SeleccionarPrimerRegistro but limited to headers saved under one IdConsecutivo.
        /// Browsing therefore stays inside the series Guardar drew the number from.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(string idconsecutivo)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select top 1 * 
                                                             from EntradasMercancia1 
                                                             where mes=@mes and IdConsecutivo=@idconsecutivo
                                                             order by numero asc", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("idconsecutivo", idconsecutivo));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Mirror of SeleccionarPrimerRegistro with descending order: the header with the highest
        /// numero in the current month, or an empty table.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select top 1 * 
                                                             from EntradasMercancia1 
                                                             where mes=@mes
                                                             order by numero desc", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Last header of the current month within one IdConsecutivo; headers of other series are
        /// ignored even if their numbers are higher.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(string idconsecutivo)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select top 1 * 
                                                             from EntradasMercancia1 
                                                             where mes=@mes and IdConsecutivo=@idconsecutivo
                                                             order by numero desc", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("idconsecutivo", idconsecutivo));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Steps forward to the smallest numero strictly greater than the one passed, within the
        /// current month. The passed number need not exist itself, and on the month's last entry
        /// the result is an empty table.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select top 1 * 
                                                             from EntradasMercancia1 
                                                             where mes=@mes AND numero>@numero 
                                                             order by numero asc", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Forward step restricted to one IdConsecutivo, so entries of other series that fall
        /// between the two numbers are skipped.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, string idconsecutivo)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select top 1 * 
                                                             from EntradasMercancia1 
                                                             where mes=@mes AND numero >@numero and IdConsecutivo=@idconsecutivo 
                                                             order by numero asc", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero),
                    new SqlParameter("idconsecutivo", idconsecutivo));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Steps backward to the largest numero strictly below the one passed, within the current
        /// month. On the month's first entry the result is an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Numero)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select top 1 * 
                                                             from EntradasMercancia1 
                                                             where mes=@mes AND numero<@numero 
                                                             order by numero desc", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Backward step within one IdConsecutivo, the counterpart of
        /// SeleccionarSiguienteRegistroConsecutivo.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, string idconsecutivo)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select top 1 * 
                                                             from EntradasMercancia1 
                                                             where mes=@mes AND numero<@numero and IdConsecutivo=@idconsecutivo
                                                             order by numero desc", strBD),
                    new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                    new SqlParameter("numero", Numero),
                    new SqlParameter("idconsecutivo", idconsecutivo));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Returns the attachment rows of one entry, limited to formulario 'EM'. Each row's ruta is
        /// the path Guardar stored.
        /// </summary>
        public static DataTable seleccionardocumentosadjuntos(string paranumero)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select *
                                                             from documentosadjuntos 
                                                             where numero=@numero
                                                                AND formulario='EM'", strBD),
                    new SqlParameter("numero", paranumero));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Turns a filter written with bracketed column names, #-delimited dates and true/false
        /// booleans into a WHERE clause over the header joined to Proveedores. The inner join drops
        /// headers whose Nit has no supplier row. TOP 100 with no ORDER BY caps the result at some
        /// 100 matches, taken across all months.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // An empty filter returns null rather than an empty table, so callers must test
                // for both. A null filter passes this test, fails on the first Replace, and comes
                // back wrapped as an Exception.
                if (Filtro == "") return null;

                // Each of these lines prefixes one column with its table alias and strips brackets
                // and parentheses. The alias matters because Nit exists on both sides of the join.
                // Example: [Numero] = '7' AND [Anulado] = false becomes em1.Numero = '7' AND
                // em1.Anulado = 0 after this line and the Anulado line below.
                Filtro = Filtro.Replace("Numero", @"em1.Numero").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("Nit", @"em1.Nit").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("RazonSocial", @"p.RazonSocial").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("IdBodega", @"em1.IdBodega").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("NumOrdenCompra", @"em1.NumOrdenCompra").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("NumFactura", @"em1.NumFactura").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                // true and false become 1 and 0 so that boolean terms compare against the bit
                // column.
                Filtro = Filtro.Replace("Anulado", @"em1.Anulado").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "").Replace("true", "1").Replace("false", "0");
                // Dates written as #...# lose the # marks and reach SQL Server as the bare text
                // that was between them.
                Filtro = Filtro.Replace("Fecha", @"em1.Fecha").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "").Replace("#", "");
              
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // The rewritten filter fills the {1} slot and becomes the whole WHERE clause.
                dt = Acceso.EjecutarQry(string.Format(@"select TOP 100 em1.Numero, em1.Nit, p.RazonSocial,  em1.Anulado, em1.IdBodega, em1.NumOrdenCompra, em1.NumFactura, 
	                                                                em1.Fecha 
                                                             from EntradasMercancia1 em1
	                                                              inner join Proveedores p ON em1.Nit=p.Nit
                                                             where {1}", strBD, Filtro));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Leaner version of SeleccionarFiltrado. It aliases only Numero, Nit, RazonSocial,
        /// IdBodega, NumOrdenCompra and NumFactura and returns neither Anulado nor Fecha. A filter
        /// naming those two, or using true/false or #dates#, is therefore passed through without
        /// the rewriting the other method does.
        /// </summary>
        public static DataTable SeleccionarFiltro(string Filtro)
        {
            clsAccesoDatos Acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                if (Filtro == "") return null;

                Filtro = Filtro.Replace("Numero", @"em1.Numero").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("Nit", @"em1.Nit").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("RazonSocial", @"p.RazonSocial").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("IdBodega", @"em1.IdBodega").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("NumOrdenCompra", @"em1.NumOrdenCompra").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
                Filtro = Filtro.Replace("NumFactura", @"em1.NumFactura").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");

                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = Acceso.EjecutarQry(string.Format(@"select TOP 100 em1.Numero, em1.Nit, p.RazonSocial, em1.IdBodega, em1.NumOrdenCompra, em1.NumFactura	                                                                
                                                             from EntradasMercancia1 em1
	                                                              inner join Proveedores p ON em1.Nit=p.Nit
                                                             where {1}", strBD, Filtro));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                Acceso.Dispose();
            }
        }

        /// <summary>
        /// Builds a line ID from the given prefix, an underscore and the first longitud hex digits
        /// of a new GUID. The N format yields 32 digits, so a longitud above 32 makes Substring
        /// throw. Guardar passes the entry number plus the row index, so entry EM15, row 0 and
        /// length 8 give EM150_ followed by eight hex digits.
        /// </summary>
        private static string GenerarID(int longitud, string Numero, SqlConnection sqlConexion, SqlTransaction sqlTransaccion)
        {
            string ID = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, longitud);

            if (ValidaExisteID(ID, sqlConexion, sqlTransaccion))
                GenerarID(longitud, Numero, sqlConexion, sqlTransaccion);

            return ID;
        }


        /// <summary>
        /// Reports whether a line ID already exists in EntradasMercancia2. It runs on the caller's
        /// connection and transaction, so rows inserted earlier in the same Guardar call are
        /// visible. The connection stays owned and open by the caller; only the adapter and table
        /// are disposed here.
        /// </summary>
        private static bool ValidaExisteID(string ID, SqlConnection sqlConexion, SqlTransaction sqlTransaccion)
        {
            SqlDataAdapter comandoSQL = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                string strSQL = string.Format(@"select ID from EntradasMercancia2 where ID=@id ", strBD);

                comandoSQL.SelectCommand = new SqlCommand(strSQL, sqlConexion, sqlTransaccion);
                comandoSQL.SelectCommand.Parameters.AddWithValue("id", ID);
                comandoSQL.Fill(dt);

                if (dt.Rows.Count == 0) return false;

                return true;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                comandoSQL.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the open balance of one entry line for a supplier. Saldo is cantidad + salidas -
        /// entradas from saldosentradas, so cantidad 10, salidas 2 and entradas 5 give a Saldo of
        /// 7. Voided headers and lines whose balance is exactly zero are left out, and there is no
        /// month filter. Each row comes with Activo false and Cantidad 0 next to the line's Valor,
        /// Descuento and IVA.
        /// </summary>
        public static DataTable SaldosEntradasMercancia(string paraNit, string paraID)
        {
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            DataTable dtTemporal = new DataTable();
            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtTemporal = objAcceso.EjecutarQry(string.Format(@"select CONVERT(bit, 0) AS 'Activo', scomp.ID, scomp.numero, scomp.mes, scomp.referencia AS IdReferencia, em2.Descripcion as Referencia, scomp.cantidad+scomp.salidas-scomp.entradas AS Saldo, 0 AS Cantidad, em2.Valor, em2.Descuento, em2.IVA
                                                               from EntradasMercancia1 em1
	                                                              inner join EntradasMercancia2 em2 ON em1.Numero=em2.Numero
	                                                              inner join saldosentradas scomp ON em2.ID=scomp.ID                                                 
                                                               where em1.Nit=@nit                                                              
                                                                  AND scomp.ID =@id
	                                                              AND em1.Anulado=0
	                                                              AND scomp.cantidad+scomp.salidas-scomp.entradas<>0", strBD),
     new SqlParameter("nit", paraNit),
     new SqlParameter("id", paraID));

                return dtTemporal;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this catch raises an Exception whose message is the
                // stack trace text of the caught error, not its message.
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                objAcceso = null;
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Saves one entry in a single transaction and returns its number. A blank Numero means a
        /// new entry; any other value means an edit of an entry in the current month.
        /// dtDetalleEntrada must carry ID, IdReferencia, Descripcion, CantidadEntregada, Valor,
        /// Descuento, IVA, NumOrdenCompra, idfuente, IdCentroCosto and lote columns. paradtSeriales
        /// rows need ID, idreferencia and serial. With Anulado true, the header and lines are still
        /// stored, but no stock, serial or balance effects are applied.
        /// </summary>
        public static string Guardar(string Numero, Boolean Anulado, string Proveedor, string OrdenCompra, string Factura, float Descuento, string Observaciones, string FechaCreacion, string FechaVencimiento, DataTable dtDetalleEntrada, string IdBodega, string Recibe, string NumRemision,  DateTime fecha, string centrocostos, string idconsecutivo, DataTable paradtSeriales, string paradocumento1, DataTable paradtimportacion, DataTable paradtdocumentosadjuntos)
        {
            // paraOpcion is 0 for a new entry and 2 for an edit. It decides whether the number is
            // checked for clashes, whether old lines are reversed, and which audit action is
            // logged.
            int paraOpcion = 0;

            SqlConnection sqlConexion = new SqlConnection();
            SqlTransaction sqlTransaccion = null;
            DataTable dt = new DataTable();
            SqlDataAdapter comandoSQL = new SqlDataAdapter();
            DataTable dtConsulta = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtSeriales = new DataTable();
            DataTable dtexiste = new DataTable();

            try
            {
                // All writes share this one connection and the transaction begun on it. Nothing
                // becomes permanent unless the Commit at the end runs.
                sqlConexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                sqlTransaccion = sqlConexion.BeginTransaction();

                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                // One SqlCommand carries every statement below. Each step sets CommandText, adds
                // its parameters and clears them after executing. Without the clearing,
                // AddWithValue would leave stale or duplicate names on the next statement.
                comandoSQL.SelectCommand = new SqlCommand();
                comandoSQL.SelectCommand.Connection = sqlConexion;
                comandoSQL.SelectCommand.Transaction = sqlTransaccion;

                //si el numero está vacío significa que es una entrada nueva, se requiere el consecutivo
                if (Numero.Trim() == "")
                {
                    // The sequence value, its prefix and the counter step all go through
                    // comandoSQL, whose SelectCommand is bound to this transaction. With prefix EM
                    // and value 15 the entry is saved as EM15, while AumentarConsecutivo receives
                    // the unprefixed 15.
                    Numero = clsConsecutivos.SeleccionarConsecutivo(idconsecutivo, comandoSQL);

                    string prefijo = clsConsecutivos.SeleccionarPrefijo(idconsecutivo, comandoSQL);

                    clsConsecutivos.AumentarConsecutivo(idconsecutivo, Numero, prefijo, comandoSQL);

                    Numero = prefijo + Numero;
                }
                else
                    paraOpcion = 2;

                //valida que la nueva generación del consecutivo no exista.
                if (paraOpcion != 2)
                {
                    // The clash check goes through Seleccionar, which opens its own connection
                    // outside this transaction and only looks at the current month. A match aborts
                    // the save, and the rollback undoes whatever the transaction holds so far.
                    dtexiste = Seleccionar(Numero);
                    if (dtexiste.Rows.Count > 0)
                    {
                        throw new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }



                string strSQL;
                //si es edición de la entrada, primero le devuelvo el inventario a las bodegas y el saldo en entradas al saldoscompra
                strSQL = "";
                if (paraOpcion == 2)
                {
                    // An edit needs the stored header in the current month; without it Rows[0]
                    // throws and the whole save rolls back. The warehouse comes from the stored
                    // header, not from IdBodega, so stock is taken back from where the previous
                    // save put it even when the edit moves the entry to another warehouse.
                    dtConsulta = Seleccionar(Numero);
                    dtDetalle = SeleccionarDetalle(Numero);

                    string idbodega = "";
                    idbodega = dtConsulta.Rows[0]["IdBodega"].ToString();

                    //proceso que devuelva las cantidades a los saldos de la bodega (inventario)            
                    for (int i = 0; i < dtDetalle.Rows.Count; i++)
                    {
                        // Each old line's quantity is handed back with the Entradas type and the
                        // empty lote from SeleccionarDetalle. The matching move with the line's
                        // own lote happens in the detail loop further down.
                        clsSaldosBodega.devuelvesaldosinventario(idbodega, dtDetalle.Rows[i]["IdReferencia"].ToString(), dtDetalle.Rows[i]["lote"].ToString(), decimal.Parse(dtDetalle.Rows[i]["CantidadEntregada"].ToString()), clsSaldosBodega.enmtipoSaldo.Entradas, comandoSQL, fecha);


                        // Order-linked lines give back their received quantity in saldoscompras,
                        // keyed by month, idfuente, order number and reference. The forward update
                        // in the detail loop uses the same keys, so both must see the same values.
                        // Example: entradas 8 with a stored line of 3 drops to 5, and re-saving
                        // the line as 4 brings it to 9.
                        if (!string.IsNullOrEmpty(dtDetalle.Rows[i]["NumOrdenCompra"].ToString()))
                        {
                            strSQL = string.Format(@"update saldoscompras
	                                                   set entradas=entradas - @cantidad
	                                                   where Mes=@mes
                                                        AND ID=@id
		                                                AND Numero=@numero
		                                                AND referencia=@referencia", strBD);

                            comandoSQL.SelectCommand.CommandText = strSQL;
                            comandoSQL.SelectCommand.Parameters.AddWithValue("id", dtDetalle.Rows[i]["idfuente"].ToString());
                            comandoSQL.SelectCommand.Parameters.AddWithValue("numero", dtDetalle.Rows[i]["NumOrdenCompra"].ToString());
                            comandoSQL.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            comandoSQL.SelectCommand.Parameters.AddWithValue("referencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                            // NumberStyles.Float with the current culture accepts a decimal
                            // separator and an exponent but no group separators, so quantity text
                            // with thousands grouping fails to parse and rolls the save back.
                            comandoSQL.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalle.Rows[i]["CantidadEntregada"].ToString(), System.Globalization.NumberStyles.Float));
                            comandoSQL.SelectCommand.ExecuteNonQuery();
                            comandoSQL.SelectCommand.Parameters.Clear();
                        }




                        // The entry's own balance row drops by the same quantity. It is matched by
                        // the stored line ID (not idfuente), this number, the current month and
                        // the reference.
                        strSQL = string.Format(@"update saldosentradas
	                                               set Cantidad=Cantidad - @cantidad
	                                               where Mes=@mes
                                                        AND ID=@id
		                                                AND numero=@numero
		                                                AND referencia=@referencia", strBD);

                        comandoSQL.SelectCommand.CommandText = strSQL;
                        comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        comandoSQL.SelectCommand.Parameters.AddWithValue("id", dtDetalle.Rows[i]["ID"].ToString());
                        comandoSQL.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        comandoSQL.SelectCommand.Parameters.AddWithValue("referencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                        comandoSQL.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalle.Rows[i]["CantidadEntregada"].ToString(), System.Globalization.NumberStyles.Float));
                        comandoSQL.SelectCommand.ExecuteNonQuery();
                        comandoSQL.SelectCommand.Parameters.Clear();

                        // Serial rows of this entry are deleted so the detail loop can write them
                        // again. The statement sits inside the loop, so the first old line removes
                        // them all and later passes delete nothing.
                        comandoSQL.SelectCommand.CommandText = string.Format(@"delete seriales where numero=@numero AND tipo='EM'", strBD);

                        comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        comandoSQL.SelectCommand.ExecuteNonQuery();
                        comandoSQL.SelectCommand.Parameters.Clear();


                    }

                }

                // One statement either updates or inserts the header. set dateformat ymd makes SQL
                // Server read date strings such as the yyyy-MM-dd FechaVencimiento as
                // year-month-day, whatever the server default is. IdConsecutivo and the creation
                // time are written only on insert, so an edit keeps the series and creation time
                // it had, while fechamodificacion is refreshed on both paths.
                strSQL = string.Format(@"set dateformat ymd;
                                            if exists(select numero from EntradasMercancia1 where numero=@numero) 
                                                update EntradasMercancia1
	                                            set Anulado=@anulado,
                                                    NumOrdenCompra=@ordencompra,
                                                    NumFactura=@factura,
                                                    Nit=@proveedor,
                                                    Descuento=@descuento,
                                                    fechamodificacion=GETDATE(),
                                                    FechaVencimiento=@fechavencimiento,
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,
                                                    IdBodega=@idbodega,
                                                    Recibe=@recibe,
                                                    NumRemision=@numremision,
                                                    fecha=@fecha,
                                                    idcentrocosto=@idcentrocosto,
                                                    documento1=@documento1
	                                            where mes=@mes AND numero=@numero
                                            else
	                                            insert into EntradasMercancia1(Numero, Mes, Anulado, NumOrdenCompra, NumFactura, Nit, Descuento, FechaCreacion, FechaVencimiento, Observaciones, IdUsuario, IdBodega, Recibe, NumRemision, fechamodificacion, fecha, idcentrocosto, IdConsecutivo, documento1)
	                                            values (@numero, @mes, @anulado, @ordencompra, @factura, @proveedor, @descuento, GETDATE(), @fechavencimiento, @observaciones, @idusuario, @idbodega, @recibe, @numremision, GETDATE(), @fecha, @idcentrocosto, @idconsecutivo, @documento1)", strBD);


                comandoSQL.SelectCommand.CommandText = strSQL;
                comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Mes is taken from drarolorLogin. The insert stores it, while the update uses it
                // only to find the row and never changes it.
                comandoSQL.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                comandoSQL.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                comandoSQL.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                comandoSQL.SelectCommand.Parameters.AddWithValue("ordencompra", OrdenCompra);
                comandoSQL.SelectCommand.Parameters.AddWithValue("factura", Factura);
                comandoSQL.SelectCommand.Parameters.AddWithValue("proveedor", Proveedor);
                comandoSQL.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                // FechaVencimiento must parse under the current culture, or Convert.ToDateTime
                // throws and the save rolls back. It is then sent as yyyy-MM-dd text.
                comandoSQL.SelectCommand.Parameters.AddWithValue("fechavencimiento", Convert.ToDateTime(FechaVencimiento).ToString("yyyy-MM-dd"));
                comandoSQL.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                comandoSQL.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                comandoSQL.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                comandoSQL.SelectCommand.Parameters.AddWithValue("recibe", Recibe);
                comandoSQL.SelectCommand.Parameters.AddWithValue("numremision", NumRemision);

                // fecha is the document date. It goes to the header, to every stock move and
                // reversal, and to each serial row's fechadocumento.
                comandoSQL.SelectCommand.Parameters.AddWithValue("fecha", fecha);

                comandoSQL.SelectCommand.Parameters.AddWithValue("idcentrocosto", centrocostos);
                comandoSQL.SelectCommand.Parameters.AddWithValue("idconsecutivo", idconsecutivo);
                comandoSQL.SelectCommand.Parameters.AddWithValue("documento1", paradocumento1);


                comandoSQL.SelectCommand.ExecuteNonQuery();
                comandoSQL.SelectCommand.Parameters.Clear();


                //borra el detalle de la entrada y tambien el detalle de saldosentradas para luego volverlo a insertar
                strSQL = string.Format(@"delete EntradasMercancia2 where numero=@numero", strBD);
                comandoSQL.SelectCommand.CommandText = strSQL;
                comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                comandoSQL.SelectCommand.ExecuteNonQuery();
                comandoSQL.SelectCommand.Parameters.Clear();

                // Only this month's balance rows for the entry are cleared. Together with the line
                // delete above, every line below is inserted fresh, and the balance upsert starts
                // with no rows for this entry and month.
                strSQL = string.Format(@"delete saldosentradas where numero=@numero and mes=@mes", strBD);
                comandoSQL.SelectCommand.CommandText = strSQL;
                comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                comandoSQL.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                comandoSQL.SelectCommand.ExecuteNonQuery();
                comandoSQL.SelectCommand.Parameters.Clear();


                // paraID is the ID written for the current line. paraID2 is the key used to find
                // that line's serials in paradtSeriales; for a row that arrives with a kept ID it
                // is that same ID.
                string paraID;
                string paraID2;
                paraID2 = "";
                //guarda detalle
                for (int i = 0; i < dtDetalleEntrada.Rows.Count; i++)
                {
                    // A row without an ID gets one built from the entry number and its row index.
                    // The ID is written back into the caller's table, so after a successful save
                    // the caller's rows hold the stored IDs.
                    if (dtDetalleEntrada.Rows[i]["ID"].ToString() == "")
                    {
                        paraID = GenerarID(8, Numero + i.ToString(), sqlConexion, sqlTransaccion);
                        dtDetalleEntrada.Rows[i]["ID"] = paraID;
                    }
                    else
                    {
                        paraID = dtDetalleEntrada.Rows[i]["ID"].ToString();
                        paraID2 = dtDetalleEntrada.Rows[i]["ID"].ToString();
                    }


                    // An ID starting with an underscore is not kept. It stays in paraID2 so its
                    // serials can still be found, and the line gets a generated ID. Example: row 2
                    // of EM15 with ID _4 keeps _4 for the serial lookup and is saved as EM152_
                    // followed by eight hex digits.
                    if (dtDetalleEntrada.Rows[i]["ID"].ToString().Substring(0, 1) == "_")
                    {
                        paraID2 = dtDetalleEntrada.Rows[i]["ID"].ToString();
                        paraID = GenerarID(8, Numero + i.ToString(), sqlConexion, sqlTransaccion);
                        dtDetalleEntrada.Rows[i]["ID"] = paraID;
                    }






                    // The line is inserted whether or not the entry is voided, so a voided entry
                    // keeps its detail. Valor, Descuento and IVA go in as whatever objects the row
                    // holds.
                    strSQL = string.Format(@"insert into EntradasMercancia2(ID, Numero, IdReferencia, Descripcion,CantidadEntregada, Valor, Descuento, IVA, NumOrdenCompra, idfuente, IdCentroCosto)
                                                    values(@id, @numero, @idreferencia, @descripcion, @cantidadentregada, @valor, @descuento, @iva, @numordencompra, @idfuente, @idcentrocosto)", strBD);
                    comandoSQL.SelectCommand.CommandText = strSQL;
                    comandoSQL.SelectCommand.Parameters.AddWithValue("id", paraID);
                    comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    comandoSQL.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleEntrada.Rows[i]["IdReferencia"].ToString());
                    comandoSQL.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleEntrada.Rows[i]["Descripcion"].ToString());
                    comandoSQL.SelectCommand.Parameters.AddWithValue("cantidadentregada", decimal.Parse(dtDetalleEntrada.Rows[i]["CantidadEntregada"].ToString(), System.Globalization.NumberStyles.Float));
                    comandoSQL.SelectCommand.Parameters.AddWithValue("valor", dtDetalleEntrada.Rows[i]["Valor"]);
                    comandoSQL.SelectCommand.Parameters.AddWithValue("descuento", dtDetalleEntrada.Rows[i]["Descuento"]);
                    comandoSQL.SelectCommand.Parameters.AddWithValue("iva", dtDetalleEntrada.Rows[i]["IVA"]);
                    comandoSQL.SelectCommand.Parameters.AddWithValue("numordencompra", dtDetalleEntrada.Rows[i]["NumOrdenCompra"].ToString());
                    comandoSQL.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleEntrada.Rows[i]["idfuente"].ToString());
                    comandoSQL.SelectCommand.Parameters.AddWithValue("idcentrocosto", dtDetalleEntrada.Rows[i]["IdCentroCosto"].ToString());
                    comandoSQL.SelectCommand.ExecuteNonQuery();
                    comandoSQL.SelectCommand.Parameters.Clear();

                    // This block applies the line's effects, and a voided save skips it. Because
                    // an edit first took back the previous effects, re-saving an entry with
                    // Anulado true leaves its stock, serials, balances and order receipts
                    // reversed.
                    if (!Anulado)
                    {
                        //mueve los saldos de inventario (cantidades) en las bodegas 
                        clsSaldosBodega.moversaldosinventario(IdBodega, dtDetalleEntrada.Rows[i]["IdReferencia"].ToString(), dtDetalleEntrada.Rows[i]["lote"].ToString(), decimal.Parse(dtDetalleEntrada.Rows[i]["CantidadEntregada"].ToString()), clsSaldosBodega.enmtipoSaldo.Entradas, comandoSQL, fecha);

                        //guarda los seriales
                        if (paradtSeriales != null)
                        {
                            // The row filter compares the ID column as text. Serial rows must
                            // therefore carry the same ID the line had before this save, which is
                            // the underscore ID for new lines.
                            if (paradtSeriales.Select(string.Format("ID='{0}'", paraID2)).Length > 0)
                            {
                                dtSeriales = paradtSeriales.Select(string.Format("ID='{0}'", paraID2)).CopyToDataTable();

                                foreach (DataRow dr in dtSeriales.Rows)
                                {
                                    // If saldoserial returns a warehouse name, the whole save
                                    // aborts and rolls back, and that warehouse is named in the
                                    // message.
                                    string bodegaencontrada = clsSeriales.saldoserial(dr["idreferencia"].ToString(), dr["serial"].ToString(), comandoSQL);
                                    if (bodegaencontrada != "")
                                    {
                                        throw new Exception(string.Format("El serial ingresado ya tiene existencia en la bodega '{0}', por favor verifique!", bodegaencontrada));
                                    }



                                    dr["ID"] = paraID;


                                    // Each serial becomes its own row with cantidad 1 and the
                                    // line's Valor. It is tied to this entry, the new line ID and
                                    // tipo EM, the same tag the edit path deletes by.
                                    comandoSQL.SelectCommand.CommandText = string.Format(@"insert into seriales(numero, ID, idreferencia, serial, tipo, fechadocumento, fechacreacion, valor, idbodega, cantidad)
                                                                                            values(@numero, @ID, @idreferencia, @serial, @tipo, @fechadocumento, GETDATE(), @valor, @idbodega, @cantidad)", strBD);

                                    comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                                    comandoSQL.SelectCommand.Parameters.AddWithValue("ID", paraID);
                                    comandoSQL.SelectCommand.Parameters.AddWithValue("idreferencia", dr["idreferencia"].ToString());
                                    comandoSQL.SelectCommand.Parameters.AddWithValue("serial", dr["serial"].ToString());
                                    comandoSQL.SelectCommand.Parameters.AddWithValue("tipo", "EM");
                                    comandoSQL.SelectCommand.Parameters.AddWithValue("fechadocumento", fecha);
                                    // Valor is parsed with default styles of the current culture,
                                    // so it must be plain numeric text.
                                    comandoSQL.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetalleEntrada.Rows[i]["Valor"].ToString()));
                                    comandoSQL.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                    comandoSQL.SelectCommand.Parameters.AddWithValue("cantidad", 1);
                                    comandoSQL.SelectCommand.ExecuteNonQuery();

                                    comandoSQL.SelectCommand.Parameters.Clear();
                                }
                            }
                        }

                        // After the delete above, the update branch only matches a row written
                        // earlier in this loop for the same month, number, reference and ID.
                        // Otherwise a new balance row starts with the line quantity, entradas and
                        // salidas at 0, and saldoinicial false. SaldosEntradasMercancia reads
                        // cantidad + salidas - entradas, so a fresh row of 6 shows a balance of 6.
                        strSQL = string.Format(@"if exists(select Numero from saldosentradas where Mes=@mes AND numero=@numero AND referencia=@referencia and ID=@id)
	                                                    update saldosentradas
	                                                    set Cantidad=Cantidad+@cantidad,
                                                            ID=@id
	                                                    where Mes=@mes
		                                                    AND numero=@numero
		                                                    AND referencia=@referencia
                                                    else
                                                           insert into saldosentradas(ID, numero, mes, referencia, cantidad, entradas, salidas, saldoinicial)
                                                                values(@ID, @numero, @mes, @referencia, @cantidad, @entradas, @salidas, @saldoinicial)", strBD);

                        comandoSQL.SelectCommand.CommandText = strSQL;
                        comandoSQL.SelectCommand.Parameters.AddWithValue("ID", paraID);
                        comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        comandoSQL.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        comandoSQL.SelectCommand.Parameters.AddWithValue("referencia", dtDetalleEntrada.Rows[i]["IdReferencia"].ToString());
                        comandoSQL.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleEntrada.Rows[i]["CantidadEntregada"].ToString(), System.Globalization.NumberStyles.Float));
                        comandoSQL.SelectCommand.Parameters.AddWithValue("entradas", 0);
                        comandoSQL.SelectCommand.Parameters.AddWithValue("salidas", 0);
                        comandoSQL.SelectCommand.Parameters.AddWithValue("saldoinicial", false);
                        comandoSQL.SelectCommand.ExecuteNonQuery();
                        comandoSQL.SelectCommand.Parameters.Clear();


                        // Order-linked lines add their quantity to the order's received total,
                        // keyed as in the edit reversal by month, idfuente, order number and
                        // reference. Here the quantity is parsed as float under the current
                        // culture.
                        if (!string.IsNullOrEmpty(dtDetalleEntrada.Rows[i]["NumOrdenCompra"].ToString()))
                        {
                            strSQL = string.Format(@"update saldoscompras
	                                                   set entradas=entradas+@cantidad
	                                                   where mes=@mes
                                                        AND ID=@id
		                                                AND numero=@numenordencompra                                                        
		                                                AND referencia=@referencia", strBD);

                            comandoSQL.SelectCommand.CommandText = strSQL;
                            comandoSQL.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            comandoSQL.SelectCommand.Parameters.AddWithValue("id", dtDetalleEntrada.Rows[i]["idfuente"].ToString());
                            comandoSQL.SelectCommand.Parameters.AddWithValue("numenordencompra", dtDetalleEntrada.Rows[i]["NumOrdenCompra"].ToString());
                            comandoSQL.SelectCommand.Parameters.AddWithValue("referencia", dtDetalleEntrada.Rows[i]["IdReferencia"].ToString());
                            comandoSQL.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleEntrada.Rows[i]["CantidadEntregada"].ToString()));
                            comandoSQL.SelectCommand.ExecuteNonQuery();
                            comandoSQL.SelectCommand.Parameters.Clear();
                        }
                    }



                }

                //ACTUALIZA EL DOCUMENTO DESPACHO IMPORTACION
                comandoSQL.SelectCommand.CommandText = string.Format(@"delete documentosimportacion where numero=@numero AND formulario='EM'", strBD);

                // Import documents are replaced as a set: every EM row for this number is removed
                // first, and the loop below inserts the new ones.
                comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                comandoSQL.SelectCommand.ExecuteNonQuery();
                comandoSQL.SelectCommand.Parameters.Clear();



                // Rows whose documento is blank after trimming are skipped. A null
                // paradtimportacion leaves the entry with no import documents after the delete
                // above.
                if (paradtimportacion != null)
                {
                    for (int i = 0; i < paradtimportacion.Rows.Count; i++)
                    {
                        if (paradtimportacion.Rows[i]["documento"].ToString().Trim() == "")
                        {

                        }
                        else
                        {
                                comandoSQL.SelectCommand.CommandText = string.Format(@"insert into documentosimportacion(numero, formulario, documento)
                                                                               values(@numero, @formulario, @documento)", strBD);

                                comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                                comandoSQL.SelectCommand.Parameters.AddWithValue("formulario", "EM");
                                comandoSQL.SelectCommand.Parameters.AddWithValue("documento", paradtimportacion.Rows[i]["documento"].ToString());


                                comandoSQL.SelectCommand.ExecuteNonQuery();
                                comandoSQL.SelectCommand.Parameters.Clear();
                        }
                    }
                }




                //ACTUALIZA LOS DOCUMENTOS ADJUNTOS
                comandoSQL.SelectCommand.CommandText = string.Format(@"delete documentosadjuntos where numero=@numero AND formulario='EM'", strBD);

                // Attachments follow the same replace pattern as import documents, keyed by ruta.
                comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                comandoSQL.SelectCommand.ExecuteNonQuery();
                comandoSQL.SelectCommand.Parameters.Clear();



                // Blank paths are skipped, and a null paradtdocumentosadjuntos leaves the entry
                // with no attachments.
                if (paradtdocumentosadjuntos != null)
                {
                    for (int i = 0; i < paradtdocumentosadjuntos.Rows.Count; i++)
                    {
                        if (paradtdocumentosadjuntos.Rows[i]["ruta"].ToString().Trim() == "")
                        {

                        }
                        else
                        {
                            comandoSQL.SelectCommand.CommandText = string.Format(@"insert into documentosadjuntos(numero, formulario, ruta)
                                                                               values(@numero, @formulario, @ruta)", strBD);

                            comandoSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                            comandoSQL.SelectCommand.Parameters.AddWithValue("formulario", "EM");
                            comandoSQL.SelectCommand.Parameters.AddWithValue("ruta", paradtdocumentosadjuntos.Rows[i]["ruta"].ToString());


                            comandoSQL.SelectCommand.ExecuteNonQuery();
                            comandoSQL.SelectCommand.Parameters.Clear();
                        }
                    }
                }

                


                //auditoria
                string acciontmp = "";
                // paraOpcion 0 logs NUEVO even when a new entry is saved already voided. ANULAR
                // and EDITAR apply to edits only, chosen by Anulado.
                if (paraOpcion == 0)
                    acciontmp = "NUEVO";
                else
                {
                    if (Anulado)
                        acciontmp = "ANULAR";
                    else
                        acciontmp = "EDITAR";
                }

                // GuardarAuditoria receives comandoSQL, bound to this transaction, and is called
                // before the Commit.
                clsAuditoria.GuardarAuditoria("ENTRDAS MERCANCIAS", idconsecutivo, Numero, DateTime.Now, acciontmp, drarolorLogin.IdUsuario, comandoSQL);



                //si llegó hasta acá es porque todo estaba ok y aplica los datos en la BD
                sqlTransaccion.Commit();
                // For a new entry this is the prefixed number, for example EM15, which the caller
                // only learns from this return value.
                return Numero;
            }
            catch (Exception ex)
            {
                // Any failure undoes every statement run on this transaction before the error is
                // passed on. That includes the deliberate throws for a clashing number or a serial
                // already in stock.
                if (sqlTransaccion != null) sqlTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Closing and disposing happen whether the save committed or not.
                if (sqlConexion.State == System.Data.ConnectionState.Open)
                    sqlConexion.Close();

                sqlConexion.Dispose();
                dt.Dispose();
                dtConsulta.Dispose();
                dtDetalle.Dispose();
                dt.Dispose();
                dtSeriales.Dispose();
                dtexiste.Dispose();
            }
        }

        /// <summary>
        /// Reads all lines of an entry on the caller's connection and transaction, so lines written
        /// but not yet committed in that transaction are included. The caller owns the connection
        /// and must keep it open. There is no catch here, so errors reach the caller unchanged.
        /// </summary>
        public static DataTable ConsultarEntradadMercancia(string Numero, SqlConnection sqlCon, SqlTransaction sqlTran)
        {
            string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
            DataTable dt = new DataTable();
            SqlDataAdapter adaComando = new SqlDataAdapter();
            string strSQL = string.Format(@"select * from EntradasMercancia2
                                                                where Numero=@numero", strBD);
            adaComando.SelectCommand = new SqlCommand(strSQL, sqlCon, sqlTran);
            adaComando.SelectCommand.Parameters.AddWithValue("numero", Numero);
            adaComando.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Sets NumFactura on every header that carries the given purchase order, in all months.
        /// The method returns true whenever the update runs; any failure surfaces as an exception,
        /// never as false.
        /// </summary>
        public static Boolean ActualizarNumeroFactura(string NumOrdenCompra, string NumFactura)
        {
            clsAccesoDatos Conexion = new clsAccesoDatos();

            try
            {
                string strBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtConsulta = new DataTable();
                dtConsulta = Conexion.EjecutarQry(string.Format(@"update EntradasMercancia1
                                                             set numfactura=@numfactura
                                                             where NumOrdenCompra=@numordencompra", strBD),
                    new SqlParameter("numfactura", NumFactura),
                    new SqlParameter("numordencompra", NumOrdenCompra));
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Conexion = null;
            }
        }
    }
}
