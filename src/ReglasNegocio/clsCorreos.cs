/*
 * Keeps the correos table of mail settings: destinatario, cc, inventario and the enviacierrecaja
 * flag. Seleccionar and EnviarCierreCaja read it through clsAccesoDatos. Guardar replaces its
 * contents with one row inside a transaction, so readers see the last saved settings.
 */
using System;
using System.Linq;
using SELRAZO.AccesoDatos;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    class clsCorreos
    {
        public static DataTable Seleccionar()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"select *
                                                             from correos "));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the enviacierrecaja flag of the first row, or false when no settings have been
        /// saved.
        /// </summary>
        public static bool EnviarCierreCaja()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"select *
                                                             from correos "));
                if (dt.Rows.Count == 0) return false;
                // bool.Parse accepts the True or False text a bit column gives through ToString; a
                // NULL cell gives an empty string, so bool.Parse throws FormatException, which the
                // catch rethrows as Exception.
                return bool.Parse(dt.Rows[0]["enviacierrecaja"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Overwrites all mail settings with one row; the delete and the insert run in one
        /// transaction, and the bool flag goes in as a bit through AddWithValue type inference.
        /// </summary>
        public static void Guardar(string correodestinatario, string cc, bool enviacorreoalgenerarcierredecaja, string correoinventario)
        {
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            SqlTransaction transaccion = null;

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                transaccion = conn.BeginTransaction();

                sqlAdapt.SelectCommand = new SqlCommand("", conn, transaccion);
                string StrSqlCommand = "";


                // Emptying the table first keeps it at one row, which is the row EnviarCierreCaja
                // reads.
                StrSqlCommand = String.Format(@"delete from correos");

                sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                StrSqlCommand = String.Format(@" insert into correos(destinatario, cc, enviacierrecaja, inventario)
	                                                   select @destinatario, @cc, @enviacierrecaja, @inventario");
                sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("destinatario", correodestinatario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cc", cc);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("enviacierrecaja", enviacorreoalgenerarcierredecaja);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("inventario", correoinventario);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                transaccion.Commit();
            }
            catch (Exception ex)
            {
                // Rollback restores the deleted row if the insert fails; before BeginTransaction
                // transaccion is null and there is nothing to undo.
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                conn.Dispose();
                sqlAdapt.Dispose();
            }

        }
    }
}
