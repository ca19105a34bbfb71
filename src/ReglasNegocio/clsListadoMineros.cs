/*
 * Manages the ListadoMineros table of entries identified by id and codigo, each with nombres,
 * amounts of oro, plata and platino, a ceiling topemaximo, and total and compras figures. Read
 * methods compute the remaining balance as topemaximo minus total minus compras, treating NULL as
 * 0. Two of them find entries by a fragment of the code and the name. Guardar bulk-inserts a
 * DataTable, Eliminar empties the table and ActualizarMinero edits one row, each in its own
 * transaction on a connection opened from globalConexion.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SELRAZO.AccesoDatos;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    class clsListadoMineros
    {
        /// <summary>
        /// Every row plus a computed disponible column: topemaximo 1000, total 300 and compras NULL
        /// give 1000 - 300 - 0 = 700, and a row with all three NULL gives 0.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                string basededatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select id, fecha, nombres, codigo, oro, plata, platino, topemaximo, total, compras, idusuario,  (ISNULL(topemaximo, 0) - ISNULL(total, 0) - ISNULL(compras, 0)) AS disponible
                                                             from ListadoMineros"
                                                              , basededatosAdmitivo));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos.Dispose();
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Matches rows whose codigo contains the last four characters of pnit and whose nombres
        /// contain pnombres. More than one row can match, and all are returned with topemaximo,
        /// total, compras and saldo. For example, pnit "900123456" searches for "3456". A pnit
        /// shorter than four characters makes Substring throw, and the caller receives the
        /// rewrapped exception.
        /// </summary>
        public static DataTable cantidaddisponible(string pnit, string pnombres)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                string basededatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // The SQL replace and the C# Replace each turn a pair of spaces into one, so "ANA
                // MARIA" stored in the table still matches "ANA MARIA" passed in; the '%' on both
                // sides makes both tests partial matches.
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select ISNULL(topemaximo, 0) AS topemaximo, ISNULL(total, 0) AS total,  ISNULL(compras, 0) AS compras,  (ISNULL(topemaximo, 0) - ISNULL(total, 0) - ISNULL(compras, 0)) AS saldo
                                                             from ListadoMineros where codigo like '%' + @nit + '%' and replace(nombres, '  ', ' ') like '%' + @nombres + '%' "
                                                              , basededatosAdmitivo),
                                                new SqlParameter("nit", pnit.Substring(pnit.Length - 4, 4)),
                                                new SqlParameter("nombres", pnombres.Replace("  ", " ")));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos.Dispose();
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Same match as cantidaddisponible, but returns a single decimal: the saldo of the first
        /// row the server returns, or 0 when nothing matches. A caller therefore cannot tell "no
        /// match" from a real balance of 0. With several matches, no ORDER BY decides which row is
        /// used.
        /// </summary>
        public static decimal saldodisponible(string pnit, string pnombres)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                string basededatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select  (ISNULL(topemaximo, 0) - ISNULL(total, 0) - ISNULL(compras, 0)) AS saldo
                                                             from ListadoMineros where codigo like '%' + @nit + '%' and replace(nombres, '  ', ' ') like '%' + @nombres + '%' "
                                                              , basededatosAdmitivo),
                                                new SqlParameter("nit", pnit.Substring(pnit.Length - 4, 4)),
                                                new SqlParameter("nombres", pnombres.Replace("  ", " ")));
                // saldo cannot be NULL because of the ISNULL calls, so the parse only meets the
                // text of a number.
                if (dtbDatos.Rows.Count > 0)
                    return decimal.Parse(dtbDatos.Rows[0]["saldo"].ToString());
                else
                    return decimal.Zero;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos.Dispose();
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Inserts every row of paradtdetalle into ListadoMineros in one transaction. For every
        /// row, fecha comes from GETDATE() on the server, compras is 0 and idusuario is taken from
        /// drarolorLogin.IdUsuario. The input needs columns id, codigo, nombres, oro, plata,
        /// platino, total and topemaximo. It is modified in place, because blank amount cells are
        /// overwritten with 0. An amount whose text is not a number makes decimal.Parse throw and
        /// rolls back the whole batch.
        /// </summary>
        public static void Guardar(DataTable paradtdetalle)
        {
            SqlConnection objConn = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter objSQLData = new SqlDataAdapter();
            DataTable dtbDatMaster = new DataTable();
            DataTable dtbDatDetalle = new DataTable();
            DataTable dtbDat_K_Pro_Producto = new DataTable();

            try
            {
                objConn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                objConn.Open();
                transaccion = objConn.BeginTransaction();

                string basededatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                objSQLData.SelectCommand = new SqlCommand();
                objSQLData.SelectCommand.Connection = objConn;
                objSQLData.SelectCommand.Transaction = transaccion;


                for (int i = 0; i < paradtdetalle.Rows.Count; i++)
                {
                    // Blank amounts become 0 first so the decimal.Parse calls below accept them.
                    if (paradtdetalle.Rows[i]["oro"].ToString().Trim() == "")
                        paradtdetalle.Rows[i]["oro"] = decimal.Parse("0");
                    if (paradtdetalle.Rows[i]["plata"].ToString().Trim() == "")
                        paradtdetalle.Rows[i]["plata"] = decimal.Parse("0");
                    if (paradtdetalle.Rows[i]["platino"].ToString().Trim() == "")
                        paradtdetalle.Rows[i]["platino"] = decimal.Parse("0");
                    if (paradtdetalle.Rows[i]["total"].ToString().Trim() == "")
                        paradtdetalle.Rows[i]["total"] = decimal.Parse("0");
                    if (paradtdetalle.Rows[i]["topemaximo"].ToString().Trim() == "")
                        paradtdetalle.Rows[i]["topemaximo"] = decimal.Parse("0");

                    // A plain INSERT with no existence check, so saving an id that is already
                    // present adds another row unless a table constraint rejects it, in which case
                    // all rows roll back.
                    objSQLData.SelectCommand.CommandText = string.Format(@"insert into ListadoMineros(id, codigo, fecha, nombres, oro, plata, platino, topemaximo, total, compras, idusuario)
                                                                            values(@id, @codigo, GETDATE(), @nombres, @oro, @plata, @platino, @topemaximo, @total, @compras, @idusuario)", basededatosAdmitivo);
                    objSQLData.SelectCommand.Parameters.AddWithValue("id", paradtdetalle.Rows[i]["id"].ToString());
                    objSQLData.SelectCommand.Parameters.AddWithValue("codigo", paradtdetalle.Rows[i]["codigo"].ToString());
                    objSQLData.SelectCommand.Parameters.AddWithValue("nombres", paradtdetalle.Rows[i]["nombres"].ToString());
                    objSQLData.SelectCommand.Parameters.AddWithValue("oro", decimal.Parse(paradtdetalle.Rows[i]["oro"].ToString()));
                    objSQLData.SelectCommand.Parameters.AddWithValue("plata", decimal.Parse(paradtdetalle.Rows[i]["plata"].ToString()));
                    objSQLData.SelectCommand.Parameters.AddWithValue("platino", decimal.Parse(paradtdetalle.Rows[i]["platino"].ToString()));
                    objSQLData.SelectCommand.Parameters.AddWithValue("total", decimal.Parse(paradtdetalle.Rows[i]["total"].ToString()));
                    objSQLData.SelectCommand.Parameters.AddWithValue("topemaximo", decimal.Parse(paradtdetalle.Rows[i]["topemaximo"].ToString()));
                    objSQLData.SelectCommand.Parameters.AddWithValue("compras", decimal.Parse("0"));
                    objSQLData.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);

                    objSQLData.SelectCommand.ExecuteNonQuery();
                    // Clearing after each row keeps the shared command from carrying one row's
                    // parameters into the next insert.
                    objSQLData.SelectCommand.Parameters.Clear();
                }
                transaccion.Commit();
            }
            catch (Exception ex)
            {
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (objConn.State == ConnectionState.Open)
                    objConn.Close();

                objConn.Dispose();
                objSQLData.Dispose();
                // transaccion is still null here if opening the connection failed.
                if (transaccion != null) transaccion.Dispose();
                dtbDatMaster.Dispose();
                dtbDatDetalle.Dispose();
                dtbDat_K_Pro_Producto.Dispose();
            }
        }

        /// <summary>
        /// Deletes every row of ListadoMineros in its own transaction, which commits independently
        /// of Guardar; if Guardar fails after Eliminar has committed, the table stays empty.
        /// </summary>
        public static void Eliminar()
        {
            SqlConnection objConn = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter objSQLData = new SqlDataAdapter();
            try
            {
                objConn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                objConn.Open();
                transaccion = objConn.BeginTransaction();

                string basededatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                objSQLData.SelectCommand = new SqlCommand();
                objSQLData.SelectCommand.Connection = objConn;
                objSQLData.SelectCommand.Transaction = transaccion;
                objSQLData.SelectCommand.CommandText = string.Format(@"delete ListadoMineros", basededatosAdmitivo);

                objSQLData.SelectCommand.ExecuteNonQuery();
                objSQLData.SelectCommand.Parameters.Clear();
                transaccion.Commit();
            }
            catch (Exception ex)
            {
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (objConn.State == ConnectionState.Open)
                    objConn.Close();

                objConn.Dispose();
                objSQLData.Dispose();
                if (transaccion != null) transaccion.Dispose();
            }
        }

        /// <summary>
        /// Updates nombres, the three amounts and total of the row matching both id and codigo;
        /// topemaximo, compras, fecha and idusuario keep their values, and when no row matches both
        /// keys nothing changes and no error is raised.
        /// </summary>
        public static void ActualizarMinero(string pid, string pcodigo, string pnombres, decimal poro, decimal pplata, decimal pplatino, decimal ptotal)
        {
            SqlConnection objConn = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter objSQLData = new SqlDataAdapter();
            try
            {
                objConn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                objConn.Open();
                transaccion = objConn.BeginTransaction();
                
                string basededatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                
                objSQLData.SelectCommand = new SqlCommand();
                objSQLData.SelectCommand.Connection = objConn;
                objSQLData.SelectCommand.Transaction = transaccion;

                string qry = string.Format(@"update ListadoMineros
                                                    set nombres=@nombres, plata=@plata, oro=@oro, platino=@platino, total=@total
                                                    where id=@id AND codigo=@codigo", basededatosAdmitivo);
                objSQLData.SelectCommand.CommandText = qry;
                objSQLData.SelectCommand.Parameters.AddWithValue("id", pid);
                objSQLData.SelectCommand.Parameters.AddWithValue("codigo", pcodigo);
                objSQLData.SelectCommand.Parameters.AddWithValue("nombres", pnombres);
                objSQLData.SelectCommand.Parameters.AddWithValue("oro", poro);
                objSQLData.SelectCommand.Parameters.AddWithValue("plata", pplata);
                objSQLData.SelectCommand.Parameters.AddWithValue("platino", pplatino);
                objSQLData.SelectCommand.Parameters.AddWithValue("total", ptotal);
                objSQLData.SelectCommand.ExecuteNonQuery();
                objSQLData.SelectCommand.Parameters.Clear();
                
                transaccion.Commit();
            }
            catch (Exception ex)
            {
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (objConn.State == ConnectionState.Open)
                    objConn.Close();

                objConn.Dispose();
                objSQLData.Dispose();
                if (transaccion != null) transaccion.Dispose();
            }
        }
    }
}
