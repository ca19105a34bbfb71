/*
 * Reads and saves currencies in the Monedas table, keyed by codigo. Each read method creates a
 * clsAccesoDatos, runs one parameterized query through EjecutarQry with a null code mapped to an
 * empty string, and returns the resulting DataTable. The first, last, next and previous reads
 * order by codigo, so a form can step through currencies by passing back the code it shows.
 * Guardar works differently: it opens its own SqlConnection from the globalConexion connection
 * string and chooses between insert and update from whether a code was given. Errors are rethrown
 * as a new Exception that keeps the message and inner exception.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsMonedas
    {
        /// <summary>
        /// Returns true when a Monedas row has this codigo; a null code is looked up as an empty
        /// string.
        /// </summary>
        public static bool ExisteMoneda(string Codigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dttMoneda = new DataTable();
                dttMoneda = ObjetoAD.EjecutarQry(string.Format(@"select codigo 
                                                            from Monedas
                                                            where codigo=@codigo ", bdAdmitivo), new SqlParameter("codigo", Codigo ?? ""));
                if (dttMoneda.Rows.Count > 0) return true; else return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
            }
        }
        /// <summary>
        /// Returns every currency with all columns. Unlike the other reads here, it disposes the
        /// data-access object in finally rather than only setting it to null.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttMonedasALL = new DataTable();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                dttMonedasALL = ObjetoAD.EjecutarQry(string.Format(@"select *
                                                             from Monedas", bdAdmitivo));
                return dttMonedasALL;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD.Dispose();
                dttMonedasALL.Dispose();
            }
        }

        /// <summary>
        /// Returns all columns for one codigo; an unknown or null code yields an empty table.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dttUnMoneda = new DataTable();
                dttUnMoneda = ObjetoAD.EjecutarQry(string.Format(@"select *
                                                            from Monedas
                                                            where codigo=@codigo", bdAdmitivo), new SqlParameter("codigo", Codigo ?? ""));
                return dttUnMoneda;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
            }
        }

        /// <summary>
        /// The currency with the lowest code is taken as the first.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dttSeleccionarPrimerRegistro = new DataTable();
                dttSeleccionarPrimerRegistro = ObjetoAD.EjecutarQry(string.Format(@"select top 1 * from Monedas order by codigo", bdAdmitivo));
                return dttSeleccionarPrimerRegistro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
            }
        }

        /// <summary>
        /// Finds the highest codigo with a descending sort limited to one row.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dttSeleccionarUltimoRegistro = new DataTable();
                dttSeleccionarUltimoRegistro = ObjetoAD.EjecutarQry(string.Format(@"select top 1 * from Monedas order by codigo desc", bdAdmitivo));
                return dttSeleccionarUltimoRegistro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
            }
        }

        /// <summary>
        /// The ascending order picks the nearest higher code, which is the next currency.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dttSeleccionarSiguienteRegistro = new DataTable();
                dttSeleccionarSiguienteRegistro = ObjetoAD.EjecutarQry(string.Format(@"select top 1 * from Monedas where codigo>@codigo order by codigo", bdAdmitivo), new SqlParameter("codigo", Codigo ?? ""));
                return dttSeleccionarSiguienteRegistro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
            }
        }

        /// <summary>
        /// Finds the nearest lower codigo: rows below the given code are sorted descending and the
        /// top one is taken. An empty table means there is no earlier currency.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dttSeleccionarAnteriorRegistro = new DataTable();
                dttSeleccionarAnteriorRegistro = ObjetoAD.EjecutarQry(string.Format(@"select top 1 * from Monedas where codigo<@codigo order by codigo desc", bdAdmitivo), new SqlParameter("codigo", Codigo ?? ""));
                return dttSeleccionarAnteriorRegistro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
            }
        }

        /// <summary>
        /// Saves a currency on a connection it opens and closes itself. A blank or whitespace-only
        /// code means a new currency, and since the insert lists no codigo, the key comes from the
        /// table definition. Any other code updates that row. It returns true whenever the
        /// statement runs without throwing, including an update whose code matches no row. A null
        /// code makes Trim throw, and the catch rewraps that error.
        /// </summary>
        public static Boolean Guardar(string pcodigo, string pdescripcion,float ptasacambio, Boolean pestado)
        {
            SqlConnection sConexion = new SqlConnection();
            SqlDataAdapter sAdt = new SqlDataAdapter();
            try
            {
                sConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sConexion.Open();
                // The command lives on the adapter's SelectCommand but is run directly with
                // ExecuteNonQuery; the adapter itself never fills a table.
                sAdt.SelectCommand = new SqlCommand();
                sAdt.SelectCommand.Connection = sConexion;

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                string qry = "";
                if (pcodigo.Trim().Length == 0)
                {
                    //insertar un registro-------------------
                    qry = string.Format(@"insert into Monedas(descripcion, tasacambio, Estado)
	                                                values(@descripcion, @tasacambio, @estado)", bdAdmitivo);
                }
                else
                {
                    //actualizar el registro-----------
                    qry = string.Format(@"update Monedas
	                                                    set descripcion=@descripcion,
                                                            tasacambio=@tasacambio,
                                                            estado=@estado
	                                                where codigo=@codigo", bdAdmitivo);
                    // The codigo parameter is added only for the update, since the insert text has
                    // no @codigo.
                    sAdt.SelectCommand.Parameters.AddWithValue("codigo", pcodigo);
                }
                sAdt.SelectCommand.CommandText = qry;
                sAdt.SelectCommand.Parameters.AddWithValue("descripcion", pdescripcion);
                sAdt.SelectCommand.Parameters.AddWithValue("tasacambio", ptasacambio);
                sAdt.SelectCommand.Parameters.AddWithValue("estado", pestado);
                sAdt.SelectCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The connection is closed only if Open succeeded; then the connection and the
                // adapter are both disposed, whether the save succeeded or not.
                if (sConexion.State == ConnectionState.Open)
                    sConexion.Close();
                sConexion.Dispose();
                sAdt.Dispose();
            }
        }
    }
}
