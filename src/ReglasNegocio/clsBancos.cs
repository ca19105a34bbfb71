/*
 * Reads and writes bank records in the Bancos table and their balance rows in saldosbancos. Each
 * read method opens its own clsAccesoDatos, runs one parameterised SELECT through EjecutarQry and
 * returns the resulting DataTable, so no state is shared between calls. The first, last, next and
 * previous methods page through banks ordered by IdBanco, so a form can step record by record from
 * whatever code it is showing. Guardar instead opens its own SqlConnection and transaction, so the
 * bank row and its opening balance are written together or not at all.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.Utils;

using System.Windows.Forms;


using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods and no fields, so calls can come in any order and none depends on
    /// an earlier one.
    /// </summary>
    class clsBancos
    {

        /// <summary>
        /// Returns true when at least one Bancos row has exactly the given IdBanco and false when
        /// none does; a database failure is rethrown rather than reported as false.
        /// </summary>
        public static bool ExisteBanco(string paraidbanco)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtRegistros = new DataTable();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                // The code travels as a SqlParameter, so its text is never spliced into the SQL
                // statement.
                dtRegistros = oAccesoDatos.EjecutarQry(String.Format(@"select IdBanco 
                                                            from Bancos
                                                            where IdBanco=@idbanco ", bdAdmitivo),
                                                            new SqlParameter("idbanco", paraidbanco));
                if (dtRegistros.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception Ex)
            {
                // Every method wraps a failure in a new Exception carrying the original message
                // and the original's inner exception, so callers catch a plain Exception whatever
                // the underlying error type was.
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                // Runs on every path, including after the return value has been chosen, so each
                // call releases its own access object.
                oAccesoDatos.Dispose();
                dtRegistros.Dispose();
            }
        }


        /// <summary>
        /// Lists every bank, active or not, with its account and state; SeleccionarActivos filters
        /// on Estado=1 and leaves out cuenta.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select IdBanco, Banco, cuenta, Estado
                                                             from Bancos", bdAdmitivo));

                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }


        /// <summary>
        /// Only banks whose Estado is 1 are returned, with IdBanco, Banco and Estado but no cuenta
        /// column.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select IdBanco, Banco, Estado
                                                             from Bancos where Estado=1", bdAdmitivo));

                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns just the idbanco and banco columns for banks with Estado=1, a narrower shape
        /// than SeleccionarActivos.
        /// </summary>
        public static DataTable SeleccionarActivosCombo()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select idbanco, banco
                                                             from Bancos 
                                                             where Estado=1", bdAdmitivo));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                dtDatos.Dispose();
                oAccesoDatos.Dispose();
            }

        }
        /// <summary>
        /// Same two columns as SeleccionarActivosCombo but with no Estado filter, so inactive banks
        /// are included too.
        /// </summary>
        public static DataTable SeleccionarTodosCombo()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select idbanco, banco
                                                             from Bancos ", bdAdmitivo));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                dtDatos.Dispose();
                oAccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Loads one bank by code; the table is empty when the code does not exist, which callers
        /// can test with Rows.Count.
        /// </summary>
        public static DataTable Seleccionar(string paraidbanco)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select IdBanco, Banco, cuenta, Estado
                                                            from Bancos
                                                            where IdBanco=@idbanco", bdAdmitivo),
                                                            new SqlParameter("idbanco", paraidbanco));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns the bank with the lowest IdBanco as a one-row table, or an empty table when
        /// Bancos has no rows; SELECT * brings back every column, not only the four Seleccionar
        /// names.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1  * from Bancos order by IdBanco"
                                                        , bdAdmitivo));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Mirror of SeleccionarPrimerRegistro: descending order makes TOP 1 pick the highest
        /// IdBanco.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 * from Bancos order by IdBanco desc"
                                                        , bdAdmitivo));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Steps forward from the given code by taking the smallest IdBanco strictly greater than
        /// it. With codes 01, 02 and 05 and a current code of 02, the row for 05 comes back; from
        /// 05 the table is empty, which marks the end.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string paraidbanco)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 * from Bancos where IdBanco>@idbanco order by IdBanco", bdAdmitivo),
                                                            new SqlParameter("idbanco", paraidbanco));

                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Steps backward: among IdBanco values strictly less than the given code, descending order
        /// puts the nearest one first. With codes 01, 02 and 05, current 05 yields 02 and current
        /// 01 yields an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string paraidbanco)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1  * from Bancos where IdBanco<@idbanco order by IdBanco desc"
                                                        , bdAdmitivo),new SqlParameter("idbanco", paraidbanco));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos.Dispose();
                dtDatos.Dispose();
            }
        }
        
        /// <summary>
        /// Reads the balance row for one bank from saldosbancos; TOP 1 limits the result to a
        /// single row, and an empty table means no balance row exists for that bank.
        /// </summary>
        public static DataTable SeleccionarSaldos(string paracodigo)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 *
                                                            from saldosbancos
                                                            where idbanco=@idbanco", bdAdmitivo)
                                                            , new SqlParameter("idbanco", paracodigo));
                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                dtDatos.Dispose();
                oAccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Creates or updates a bank and its opening balance in one transaction and returns true on
        /// success; any failure rolls back both tables and throws, so false is never returned.
        /// </summary>
        public static bool Guardar(string paracodigo, string paradescripcion, bool paraestado, string paracuenta,decimal parasaldoinicial)
        {
            SqlConnection Conexion = new SqlConnection();
            SqlTransaction Transaccion = null;
            SqlDataAdapter ComandoBase = new SqlDataAdapter();

            try
            {
                // Connects with the globalConexion string directly rather than through
                // clsAccesoDatos, so that both statements share one connection and one
                // transaction.
                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();

                Transaccion = Conexion.BeginTransaction();

                // The adapter's SelectCommand serves only as a reusable SqlCommand bound to the
                // connection and transaction; this method never fills anything with the adapter.
                ComandoBase.SelectCommand = new SqlCommand();
                ComandoBase.SelectCommand.Connection = Conexion;
                ComandoBase.SelectCommand.Transaction = Transaccion;

                
                    // Update-then-insert: for an existing IdBanco the UPDATE changes the row and
                    // the NOT EXISTS guard stops the INSERT; for a new code the UPDATE touches
                    // nothing and the INSERT adds the row. Either way the bank ends up stored with
                    // the given name, state and account.
                    ComandoBase.SelectCommand.CommandText = String.Format(@" update Bancos
	                                                                            set Banco=@banco,
                                                                                    Estado=@estado,
                                                                                    cuenta=@cuenta
	                                                                        where IdBanco=@idbanco ;
                                                                         
	                                                                        insert into Bancos(IdBanco, Banco, Estado, cuenta)
	                                                                        select @idbanco, @banco, @estado, @cuenta 
                                                                            where NOT EXISTS(select IdBanco from Bancos where IdBanco=@idbanco );");

                    ComandoBase.SelectCommand.Parameters.AddWithValue("idbanco", paracodigo);
                    ComandoBase.SelectCommand.Parameters.AddWithValue("banco", paradescripcion);
                    ComandoBase.SelectCommand.Parameters.AddWithValue("estado", paraestado);
                    ComandoBase.SelectCommand.Parameters.AddWithValue("cuenta", paracuenta);
                    ComandoBase.SelectCommand.ExecuteNonQuery();
                    // The same command object runs the next statement with its own parameter list,
                    // so the bank parameters are cleared first to keep them from staying attached
                    // to it.
                    ComandoBase.SelectCommand.Parameters.Clear();



                    // Same pattern for the balance: an existing row has only saldoinicial replaced
                    // and keeps its recibos, egresos and ventas totals, while a new row starts
                    // with those three at 0.
                    ComandoBase.SelectCommand.CommandText = String.Format(@"  update saldosbancos
	                                                                    set saldoinicial=@saldoinicial
	                                                                    where idbanco=@idbanco ;
                                                                   
	                                                                    insert into saldosbancos(idbanco, saldoinicial, recibos, egresos, ventas)
	                                                                    select @idbanco, @saldoinicial, 0, 0, 0 
                                                                        where NOT EXISTS(select idbanco from saldosbancos where idbanco=@idbanco );");

                    ComandoBase.SelectCommand.Parameters.AddWithValue("idbanco", paracodigo);
                    ComandoBase.SelectCommand.Parameters.AddWithValue("saldoinicial", parasaldoinicial);
                    ComandoBase.SelectCommand.ExecuteNonQuery();
                
                // Committed only after both statements succeed, so the bank change and the balance
                // change are kept or discarded together.
                Transaccion.Commit();

               
                return true;
            }
            catch (Exception Ex)
            {
                // Transaccion is still null if the connection failed to open or the transaction
                // never started, and then there is nothing to roll back.
                if (Transaccion != null)
                    Transaccion.Rollback();
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                // Closes the connection only if it is open, since the open itself may have failed;
                // the connection, the adapter and any started transaction are then disposed
                // whether the save succeeded or not.
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();

                Conexion.Dispose();
                ComandoBase.Dispose();
                if (Transaccion != null)
                    Transaccion.Dispose();
            }
        }
    }
}
