/*
 * Reads and saves records of the single table CuentaCobros. The navigation and filter reads are
 * each scoped to one IdConsecutivo and return the DataTable produced by clsAccesoDatos. Guardar
 * uses its own connection and transaction. For a blank Numero it takes the next number and prefix
 * from clsConsecutivos through the transaction's adapter, and it refuses the save if that number
 * already exists. It then inserts or updates the row in one batch.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    class clsCuentaCobros
    {
        /// <summary>
        /// Returns every row of CuentaCobros with no filter.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtDatos = new DataTable();
                dtDatos = datos.EjecutarQry(String.Format(@"select * 
                                                             from CuentaCobros", bdAdmi));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
            }
        }

        /// <summary>
        /// Exact lookup by number, with quotes doubled by Escapar. Guardar also calls it to detect
        /// a generated number that is already taken.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtDatos = new DataTable();
                dtDatos = datos.EjecutarQry(String.Format(@"select * 
                                                             from CuentaCobros 
                                                             where numero='{1}'", bdAdmi, Escapar(Numero)));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
            }
        }

        /// <summary>
        /// Returns the first row by numero for one IdConsecutivo. The int is written straight into
        /// the SQL text, so it needs no quotes or escaping. An empty table means the series has no
        /// rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtDatos = new DataTable();
                dtDatos = datos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CuentaCobros 
                                                             where IdConsecutivo={1}
                                                             order by numero asc", bdAdmi, IdConsecutivo));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
            }
        }

        /// <summary>
        /// Returns the last row by numero for the series; this mirrors the method above.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtDatos = new DataTable();
                dtDatos = datos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CuentaCobros 
                                                             where IdConsecutivo={1}
                                                             order by numero desc", bdAdmi, IdConsecutivo));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
            }
        }

        /// <summary>
        /// Returns the nearest row strictly after Numero in the same series, compared as text, or
        /// an empty table when Numero is the last.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtDatos = new DataTable();
                dtDatos = datos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CuentaCobros 
                                                             where numero>'{1}' and IdConsecutivo={2}
                                                             order by numero asc", bdAdmi, Escapar(Numero), IdConsecutivo));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
            }
        }

        /// <summary>
        /// Returns the nearest row strictly before Numero in the same series, or an empty table at
        /// the first.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtDatos = new DataTable();
                dtDatos = datos.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CuentaCobros 
                                                             where numero < '{1}' and IdConsecutivo={2}
                                                             order by numero desc", bdAdmi, Escapar(Numero), IdConsecutivo));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
            }
        }

        /// <summary>
        /// Runs a condition built by the caller, joined with AND to the series filter, and returns
        /// at most 100 rows. A null filtro makes Trim throw, and the error comes back wrapped.
        /// </summary>
        public static DataTable SeleccionarFiltradoConsecutivo(string filtro, int IdConsecutivo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtDatos = new DataTable();
                // A blank filter becomes numero='*NINGUNO*'. The query then returns nothing unless
                // some numero literally equals that text, instead of returning the whole series.
                if (filtro.Trim() == "")
                    filtro = "numero='*NINGUNO*'";
                dtDatos = datos.EjecutarQry(String.Format(@"select TOP 100 * 
                                                             from CuentaCobros 
                                                             where {1} and IdConsecutivo={2}", bdAdmi, filtro, IdConsecutivo));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
            }
        }

        /// <summary>
        /// Inserts or updates one record and returns its number with prefix, or an empty string
        /// when a generated number is already in use. Opening the connection and starting the
        /// transaction happen before the try, so errors there reach the caller without being
        /// wrapped.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string Nit, string CentroCosto, string Concepto, DateTime Fecha, double Valor)
        {
            int consecutivo = 0;
            SqlConnection conexion = new SqlConnection();
            conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
            conexion.Open();
            SqlTransaction transaccion = conexion.BeginTransaction();
            try
            {
                
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;
                adapter.SelectCommand.Transaction = transaccion;
                // A blank Numero means a new record. The next number and the prefix are read for
                // IdConsecutivo, the counter is advanced at once, and the stored number is prefix
                // + number. All three calls receive the adapter whose command carries this
                // transaction.
                if (Numero.Trim() == "")
                {
                    consecutivo = 1;
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, adapter);
                    string Prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, adapter);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, Prefijo, adapter);
                    Numero = Prefijo + Numero;
                }
                else
                    consecutivo = 2;

                if (consecutivo != 2)
                {
                    // This lookup goes through clsAccesoDatos, not through the transaction's
                    // adapter.
                    DataTable dtValidaConsecutivo = clsCuentaCobros.Seleccionar(Numero);
                    // A generated number that already exists stops the save: the user is warned,
                    // the transaction is rolled back and an empty string is returned. The finally
                    // block still closes the connection.
                    if (dtValidaConsecutivo.Rows.Count > 0)
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero, "Validación de consecutivo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning));
                        transaccion.Rollback();
                        return "";
                    }
                }

                string sqlQry = "";

                // A single batch chooses between update and insert by checking whether numero
                // exists, so one call serves both new and edited records. set dateformat ymd makes
                // the server read the yyyy-MM-dd string sent for FechaCreacion as year-month-day,
                // whatever the session language.
                sqlQry = String.Format(@"set dateformat ymd if exists(select numero from CuentaCobros where numero=@numero) 
                                            update CuentaCobros
	                                            set Anulado=@anulado,
                                                    Nit=@nit,
                                                    IdCentroCosto=@idcentrocosto,
                                                    Concepto=@concepto,
                                                    IdUsuario=@idusuario,
                                                    IdConsecutivo=@idconsecutivo,                                                    
                                                    FechaCreacion=@fechacreacion,
                                                    Valor=@valor
	                                        where numero=@numero
                                            else
	                                        insert into CuentaCobros(Numero, Anulado, Nit, IdCentroCosto, Concepto, IdUsuario, IdConsecutivo, FechaCreacion, Valor)
	                                        values (@numero, @anulado, @nit, @idcentrocosto, @concepto, @idusuario, @idconsecutivo, @fechacreacion, @valor )", bdAdmi);
                adapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                adapter.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                adapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                adapter.SelectCommand.Parameters.AddWithValue("idcentrocosto", CentroCosto);
                adapter.SelectCommand.Parameters.AddWithValue("concepto", Concepto);
                // IdUsuario comes from drarolorLogin, so an update also replaces the stored user
                // with whoever saved last.
                adapter.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                adapter.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                // Only the date part of Fecha is kept, because the yyyy-MM-dd format drops the
                // time of day.
                adapter.SelectCommand.Parameters.AddWithValue("fechacreacion", Fecha.ToString("yyyy-MM-dd"));
                adapter.SelectCommand.Parameters.AddWithValue("valor", Valor);
                adapter.SelectCommand.CommandText = sqlQry;
                adapter.SelectCommand.ExecuteNonQuery();
                adapter.SelectCommand.Parameters.Clear();

                transaccion.Commit();
                return Numero;
            }
            catch (Exception ex)
            {
                // Undoes every statement run on this transaction, then rethrows as a plain
                // Exception with the original message and inner exception.
                transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();
                conexion.Dispose();
            }
        }

      

        private static string GenerarID(int longitud)
        {
            string ID = System.Guid.NewGuid().ToString("N").Substring(0, 25);
            if (ValidaExisteID(ID))
                ID = GenerarID(25);
            return ID;
        }

        private static Boolean ValidaExisteID(string ID)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                string bdAdmi = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtDatos = new DataTable();
                dtDatos = datos.EjecutarQry(String.Format(@"select ID from Recibos2 where ID='{1}' ", bdAdmi, ID));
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
                datos = null;
            }
        }

        /// <summary>
        /// Doubles single quotes so Numero can sit inside the quoted literals of the lookup and
        /// navigation queries: A'B becomes A''B. Null stays null.
        /// </summary>
        private static string Escapar(string valor)
        {
            if (valor == null)
                return null;
            return valor.Replace("'", "''");
        }

    }
}
