/*
 * Reads and writes the company record kept in the InformacionEmpresa table, plus the TipoEmpresa
 * lookup and a per-city rate joined from Ciudades. Nearly every method follows one pattern: build
 * a SQL string, bind any values as SqlParameter objects, pass both to a new clsAccesoDatos through
 * EjecutarQry, then turn the returned DataTable into a table, string, bool or decimal. Two methods
 * work differently: one opens its own SqlConnection by server name or from configuration, and one
 * reuses a SqlDataAdapter supplied by the caller. Most readers expect a single company row and
 * take the first row they get. Guardar upserts by Nit, while GuardarLicencia empties the table
 * before inserting.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods and no fields, so each call builds its own data-access object and
    /// DataTable, and calls share nothing except the database.
    /// </summary>
    class clsEmpresas
    {
        /// <summary>
        /// Answers whether any InformacionEmpresa row has exactly the given Nit. The query fetches
        /// only that column, and one matching row is enough for true, so duplicate Nits also give
        /// true.
        /// </summary>
        public static bool ExisteEmpresas(string Codigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();
         

            SqlParameter[] param = new SqlParameter[1];
            string pConsulta;

            pConsulta = @"SELECT Nit 
                                               FROM InformacionEmpresa
                                               WHERE Nit = @Codigo";
            try
            {
                // The value is bound as a parameter rather than joined into the SQL text, so a
                // Codigo containing quotes is compared literally as data.
                param[0] = new SqlParameter("@Codigo", Codigo);
                pTabla = objDatos.EjecutarQry(pConsulta, param);

                // Zero rows means false. The returned table is only counted and never read.
                return pTabla.Rows.Count > 0;
            }
            catch (Exception error)
            {
                // Every catch block in this class rethrows this way: callers get a plain Exception
                // built from the original message and inner exception, not the original exception
                // object. A catch filtering on a specific type such as SqlException will not
                // match.
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                // Setting the variable to null only clears the local reference. Unlike
                // Autoretenedor and the methods after it, this block calls no Dispose on the
                // data-access object.
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns a table with at most one full InformacionEmpresa row. TOP 1 without ORDER BY
        /// lets SQL Server pick any row when several exist, so SeleccionarPrimerRegistro is the
        /// variant that chooses by Nit.
        /// </summary>
        public static DataTable Seleccionar()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT TOP 1 *
                                               FROM InformacionEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);
                return pTabla;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns every InformacionEmpresa row with an extra Ciudad column looked up per row from
        /// Ciudades by idciudad only. The subquery's TOP 1 keeps one value even if several cities
        /// share that id. A row whose idciudad matches nothing gets NULL in Ciudad and is still
        /// returned, where an inner join would drop it.
        /// </summary>
        public static DataTable SeleccionarLic()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT e.*, 
                                               (SELECT TOP 1 c.Ciudad FROM Ciudades c WHERE c.idciudad = e.idciudad) AS Ciudad
                                               FROM InformacionEmpresa e";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);
                return pTabla;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Overload of Seleccionar that filters by Nit instead of taking the top row. No match
        /// yields a table with zero rows rather than null, and every row sharing that Nit would
        /// come back.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();
            
            SqlParameter[] param = new SqlParameter[1];
            string pConsulta;

            pConsulta = @"SELECT *
                                               FROM InformacionEmpresa
                                               WHERE Nit = @nit";
            try
            {
                param[0] = new SqlParameter("@nit", Codigo);

                pTabla = objDatos.EjecutarQry(pConsulta, param);

                return pTabla;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Builds a four-line text block from the first returned row: razón social, "NIT: " plus
        /// the Nit, nombre comercial and dirección, each ending in Environment.NewLine. With
        /// RazonSocial R, Nit N, NombreComercial C and Direccion D the result is R, NIT: N, C and D
        /// on four lines with a trailing newline. An empty table gives an empty string. Telefono,
        /// Celular, Logo, email and TipoEmpresa are fetched but not used.
        /// </summary>
        public static string SeleccionarDatosEmpresas()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();
          
            string pConsulta;

            pConsulta = @"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa 
                                               FROM InformacionEmpresa";
            try
            {              
                pTabla = objDatos.EjecutarQry(pConsulta);

                string datos = "";

                if (pTabla.Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString is empty, so a missing value
                    // leaves a blank line instead of throwing.
                    datos = pTabla.Rows[0]["RazonSocial"].ToString() + Environment.NewLine;
                    datos = datos + "NIT: " + pTabla.Rows[0]["Nit"].ToString() + Environment.NewLine;
                    datos = datos + pTabla.Rows[0]["NombreComercial"].ToString() + Environment.NewLine;
                    datos = datos + pTabla.Rows[0]["Direccion"].ToString() + Environment.NewLine;
                }

                return datos;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Produces the same text block as the parameterless overload but reads through its own
        /// connection. A non-empty bd_Admin becomes the Data Source of a Windows-authenticated
        /// connection to the Restaurante catalog. Null or empty falls back to the globalConexion
        /// entry of the application configuration.
        /// </summary>
        public static string SeleccionarDatosEmpresas(string bd_Admin)
        {
            DataTable pTabla = new DataTable();
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    conn.ConnectionString = string.Format("Data Source={0};Initial Catalog=Restaurante;Integrated Security=True;", bd_Admin);
                }
                else
                {
                    // If the configuration has no globalConexion entry, the indexer yields null
                    // and reading ConnectionString throws. The catch below then rewraps that
                    // exception.
                    conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                // The connection is opened explicitly here. The finally block disposes the adapter
                // and closes and disposes the connection, whether the query succeeds or fails.
                conn.Open();

                // A new SqlDataAdapter has no select command, so one is created and tied to the
                // open connection before its text is set.
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conn;

                string datos = "";

                adapter.SelectCommand.CommandText = @"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa 
                                                       FROM InformacionEmpresa";
                // Fill runs the SELECT over the already open connection and leaves it open. Only
                // the finally block closes it.
                adapter.Fill(pTabla);

                if (pTabla.Rows.Count > 0)
                {
                    datos = pTabla.Rows[0]["RazonSocial"].ToString() + Environment.NewLine;
                    datos = datos + "NIT: " + pTabla.Rows[0]["Nit"].ToString() + Environment.NewLine;
                    datos = datos + pTabla.Rows[0]["NombreComercial"].ToString() + Environment.NewLine;
                    datos = datos + pTabla.Rows[0]["Direccion"].ToString() + Environment.NewLine;
                }

                return datos;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                adapter.Dispose();
                conn.Close();
                conn.Dispose();
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns the whole TipoEmpresa table, unfiltered and unordered.
        /// </summary>
        public static DataTable SeleccionarTipoEmpresa()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT * FROM TipoEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                return pTabla;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Reads tipoempresa from the first returned row. An empty table gives "RS", whereas
        /// tipoempresa() gives an empty string in the same case, so the two methods are not
        /// interchangeable.
        /// </summary>
        public static string SeleccionarTipoEmpresaLocal()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT tipoempresa FROM InformacionEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                if (pTabla.Rows.Count == 0) return "RS";
                // Only the first row is read. This query has no TOP or ORDER BY, so when several
                // company rows exist, SQL Server decides which one comes first.
                return pTabla.Rows[0]["tipoempresa"].ToString();
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Works the same way for tipotpv, returning "REST" when no company row exists. A row whose
        /// tipotpv is NULL yields an empty string, not the default.
        /// </summary>
        public static string SeleccionarTipoTPV()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT tipotpv FROM InformacionEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                if (pTabla.Rows.Count == 0) return "REST";
                return pTabla.Rows[0]["tipotpv"].ToString();
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Like SeleccionarTipoEmpresaLocal, but limited to TOP 1 and returning an empty string
        /// when the table is empty.
        /// </summary>
        public static string tipoempresa()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT TOP 1 tipoempresa FROM InformacionEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                if (pTabla.Rows.Count == 0) return "";
                return pTabla.Rows[0]["tipoempresa"].ToString();
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns nombrecomercial from one row. It gives an empty string when there is no row, and
        /// also when the value is NULL, since DBNull.ToString is empty.
        /// </summary>
        public static string nombrecomercial()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT TOP 1 nombrecomercial FROM InformacionEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                if (pTabla.Rows.Count == 0) return "";
                return pTabla.Rows[0]["nombrecomercial"].ToString();
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Overload that runs on a SqlDataAdapter owned by the caller instead of a new
        /// clsAccesoDatos. The adapter must already have a SelectCommand with a connection. Its
        /// CommandText is overwritten here and stays changed for the caller. Nothing is closed or
        /// disposed in this method, so releasing the adapter and connection is left to the caller.
        /// </summary>
        public static string nombrecomercial(SqlDataAdapter sqlAdapt)
        {
            DataTable pTable = new DataTable();
            try
            {
                string pConsulta = @"SELECT TOP 1 nombrecomercial FROM InformacionEmpresa";
                sqlAdapt.SelectCommand.CommandText = pConsulta;
                // ExecuteNonQuery requires the command's connection to be open, so this overload
                // works only if the caller has opened it. The SELECT runs here and then again in
                // Fill, which is the call that loads the rows.
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.Fill(pTable);

                if (pTable.Rows.Count == 0) return "";
                return pTable.Rows[0]["nombrecomercial"].ToString();
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
        }

        /// <summary>
        /// Returns the Nit of one row as text, or an empty string when the table is empty.
        /// </summary>
        public static string nit()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT TOP 1 Nit FROM InformacionEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                if (pTabla.Rows.Count == 0) return "";
                return pTabla.Rows[0]["Nit"].ToString();
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns RazonSocial of one row, or an empty string when the table is empty or the value
        /// is NULL.
        /// </summary>
        public static string razonsocial()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT TOP 1 RazonSocial FROM InformacionEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                if (pTabla.Rows.Count == 0) return "";
                return pTabla.Rows[0]["RazonSocial"].ToString();
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Same lookup as nombrecomercial(), but the query goes through EjecutarQryRutaBD together
        /// with rutabd. Which database is read therefore depends on that argument as clsAccesoDatos
        /// handles it.
        /// </summary>
        public static string nombrecomercialrutabd(string rutabd)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT TOP 1 nombrecomercial FROM InformacionEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQryRutaBD(pConsulta, rutabd);

                if (pTabla.Rows.Count == 0) return "";
                return pTabla.Rows[0]["nombrecomercial"].ToString();
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns false without running any query. The autoretenedor column written by Guardar and
        /// GuardarLicencia has no effect on the result. The data-access object is created here only
        /// to be disposed in finally.
        /// </summary>
        public static bool Autoretenedor()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            try
            {
                return false;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns true without reading the database, regardless of the aplicareteica value that
        /// Guardar and GuardarLicencia store.
        /// </summary>
        public static bool AplicaReteICA()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            try
            {
                return true;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns porcreteica from the Ciudades row that matches the company on both
        /// iddepartamento and idciudad. The result is 0 when no company row exists, when no city
        /// matches the pair (the inner join drops the row), or when the rate is NULL (ISNULL turns
        /// it into 0).
        /// </summary>
        public static decimal SeleccionarImpIndustriaComercioMunicipioEmpresa()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT ISNULL(c.porcreteica, 0) AS impindustriacomercio
                                               FROM InformacionEmpresa ip
                                               INNER JOIN Ciudades c ON ip.iddepartamento = c.iddepartamento AND ip.idciudad = c.idciudad";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                if (pTabla.Rows.Count == 0) return 0;
                // The value passes through ToString and decimal.Parse, which both use the current
                // culture, so the separator written is the one read back. For example, 0.966
                // becomes "0,966" under a comma-decimal culture and parses back to 0.966.
                return decimal.Parse(pTabla.Rows[0]["impindustriacomercio"].ToString());
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos.Dispose();
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns urlsitioweb from one row, or an empty string when the table is empty or the
        /// value is NULL.
        /// </summary>
        public static string Urlsitioweb()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT TOP 1 urlsitioweb FROM InformacionEmpresa";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                if (pTabla.Rows.Count == 0) return "";
                return pTabla.Rows[0]["urlsitioweb"].ToString();
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns the row with the lowest Nit. It is one of four navigation queries ordered by
        /// Nit, together with SeleccionarUltimoRegistro (highest Nit) and the Siguiente/Anterior
        /// pair (step from a given Nit). Ordering follows Nit's SQL type and collation, so if Nit
        /// is stored as text, "10" sorts before "9".
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT TOP 1 * FROM InformacionEmpresa ORDER BY Nit";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                return pTabla;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Mirror of SeleccionarPrimerRegistro using DESC, returning the row with the highest Nit.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            string pConsulta;

            pConsulta = @"SELECT TOP 1 * FROM InformacionEmpresa ORDER BY Nit DESC";
            try
            {
                pTabla = objDatos.EjecutarQry(pConsulta);

                return pTabla;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns the row with the smallest Nit strictly greater than Codigo, and an empty table
        /// past the last row, so callers detect the end by Rows.Count being 0. With Nits 100, 200
        /// and 300, Codigo 200 gives 300 and Codigo 300 gives nothing. Codigo need not exist in the
        /// table.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            SqlParameter[] param = new SqlParameter[1];
            string pConsulta;

            pConsulta = @"SELECT TOP 1 * FROM InformacionEmpresa WHERE Nit > @Codigo ORDER BY Nit";
            try
            {
                param[0] = new SqlParameter("@Codigo", Codigo);
                
                pTabla = objDatos.EjecutarQry(pConsulta, param);

                return pTabla;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Reverse step: returns the largest Nit strictly less than Codigo, and an empty table
        /// before the first row. With Nits 100, 200 and 300, Codigo 250 gives 200 and Codigo 100
        /// gives nothing.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable pTabla = new DataTable();

            SqlParameter[] param = new SqlParameter[1];
            string pConsulta;

            pConsulta = @"SELECT TOP 1 * FROM InformacionEmpresa WHERE Nit < @Codigo ORDER BY Nit DESC";
            try
            {
                param[0] = new SqlParameter("@Codigo", Codigo);
                
                pTabla = objDatos.EjecutarQry(pConsulta, param);

                return pTabla;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
                pTabla.Dispose();
            }
        }

        /// <summary>
        /// Upserts the company row keyed by Codigo (the Nit) in one batch: an UPDATE of that row,
        /// then an INSERT guarded by NOT EXISTS. If Nit 900 exists, the UPDATE changes it and the
        /// INSERT's condition is false, so nothing is added. If Nit 900 is absent, the UPDATE
        /// touches zero rows and the INSERT adds it. Returns true once EjecutarQry returns, and
        /// failures surface as exceptions, never as false.
        /// </summary>
        public static bool Guardar(string Codigo, string Descripcion, string Direccion, string Telefono,
            string Celular, string Logo, string email, string TipoEmpresa, float retecree, int impreso, string barra,
            DateTime fechaactualizacion, bool autoretenedor, string urlsitioweb, string paraidciudad, string paraiddepartamento,
            bool paraaplicareteica, string paranombrecomercial, string paratipotpv, string paranitfe, string paraTipoPersona,
            string paraTributoid, string paraIdTipoTercero)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            SqlParameter[] param = new SqlParameter[23];

            try
            {
                // The UPDATE does not set fechaactualizacion, impreso or barra. Those three
                // arguments therefore take effect only when a new row is inserted, and an existing
                // row keeps its stored values for them.
                string pQry = "update InformacionEmpresa" +
                            @"
                            set RazonSocial=@razonsocial,
                                Direccion=@direccion,
                                Telefono=@telefono,
                                Celular=@celular,
                                Logo=@logo,
                                email=@email,
                                TipoEmpresa=@tipoempresa,                                                                                                
                                retecree=@retecree,                                                  
                                autoretenedor=@autoretenedor,
                                urlsitioweb=@urlsitioweb,
                                idciudad=@idciudad,
                                iddepartamento=@iddepartamento,
                                aplicareteica=@aplicareteica,
                                nombrecomercial=@nombrecomercial, 
                                tipotpv=@tipotpv, 
                                nitfe=@nitfe,
                                TipoPersona=@tipoPersona,
                                TributoId=@tributoId,
                                IdTipoTercero=@idTipoTercero
                            where nit=@nit;
                           
                            insert into InformacionEmpresa(Nit, RazonSocial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa, fechaactualizacion, retecree, impreso, barra, autoretenedor, urlsitioweb, idciudad, iddepartamento, aplicareteica, nombrecomercial, tipotpv, nitfe, TipoPersona, TributoId, IdTipoTercero)
                            select  @nit, @razonsocial, @direccion, @telefono, @celular, @logo, @email, @tipoempresa, @fechaactualizacion, @retecree, @impreso, @barra, @autoretenedor, @urlsitioweb, @idciudad, @iddepartamento, @aplicareteica, @nombrecomercial, @tipotpv, @nitfe, @tipoPersona, @tributoId, @idTipoTercero
                            where NOT EXISTS(select nit from InformacionEmpresa where nit=@nit);";

                // SqlClient accepts parameter names without the @ prefix. The array was sized at
                // 23 to match these assignments, so adding a column to both statements also means
                // enlarging it and filling the new slot.
                param[0] = new SqlParameter("nit", Codigo);
                param[1] = new SqlParameter("razonsocial", Descripcion);
                param[2] = new SqlParameter("direccion", Direccion);
                param[3] = new SqlParameter("telefono", Telefono);
                param[4] = new SqlParameter("celular", Celular);
                param[5] = new SqlParameter("logo", Logo);
                param[6] = new SqlParameter("email", email);
                param[7] = new SqlParameter("tipoempresa", TipoEmpresa);
                param[8] = new SqlParameter("fechaactualizacion", fechaactualizacion);
                param[9] = new SqlParameter("retecree", retecree);
                param[10] = new SqlParameter("impreso", impreso);
                param[11] = new SqlParameter("barra", barra);
                param[12] = new SqlParameter("autoretenedor", autoretenedor);
                param[13] = new SqlParameter("urlsitioweb", urlsitioweb);
                param[14] = new SqlParameter("idciudad", paraidciudad);
                param[15] = new SqlParameter("iddepartamento", paraiddepartamento);
                param[16] = new SqlParameter("aplicareteica", paraaplicareteica);
                param[17] = new SqlParameter("nombrecomercial", paranombrecomercial);
                param[18] = new SqlParameter("tipotpv", paratipotpv);
                param[19] = new SqlParameter("nitfe", paranitfe);
                param[20] = new SqlParameter("tipoPersona", paraTipoPersona);
                param[21] = new SqlParameter("tributoid", paraTributoid);
                param[22] = new SqlParameter("IdTipoTercero", paraIdTipoTercero);
                // The table EjecutarQry returns is ignored here, because the batch is run only for
                // its effect.
                objDatos.EjecutarQry(pQry, param);

                return true;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos = null;
            }
        }

        /// <summary>
        /// Replaces the whole table with one row: it deletes every InformacionEmpresa row, whatever
        /// its Nit, then inserts the supplied values. Unlike Guardar, tipoPersona, tributoId and
        /// idTipoTercero are ints here. Also unlike Guardar, retecree, impreso, barra,
        /// autoretenedor, urlsitioweb and aplicareteica are optional, defaulting to 0, 0, empty,
        /// false, empty and false.
        /// </summary>
        public static bool GuardarLicencia(string Nit, string Descripcion, string Direccion, string Telefono,
            string Celular, string Logo, string email, string TipoEmpresa, DateTime fechaactualizacion, string paraidciudad,
            string paraiddepartamento, string paranombrecomercial, string paratipotpv, int tipoPersona, int tributoId,
            int idTipoTercero, string nitfe, float retecree = 0, int impreso = 0, string barra = "", bool autoretenedor = false,
            string urlsitioweb = "", bool aplicareteica = false)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            SqlParameter[] param = new SqlParameter[23];

            try
            {
                // The delete and the insert are two separate EjecutarQry calls. The delete runs
                // first so that the table ends up holding only the newly inserted row.
                string pQry = "DELETE FROM InformacionEmpresa";
                objDatos.EjecutarQry(pQry);

                pQry = @"
                    INSERT INTO InformacionEmpresa (
                        Nit, RazonSocial, Direccion, Telefono, Celular, Logo, email, 
                        TipoEmpresa, fechaactualizacion, retecree, impreso, barra, 
                        autoretenedor, urlsitioweb, idciudad, iddepartamento, 
                        aplicareteica, nombrecomercial, tipotpv, tipopersona, 
                        tributoid, IdTipoTercero, nitfe)
                    VALUES (
                        @nit, @razonsocial, @direccion, @telefono, @celular, @logo, 
                        @email, @tipoempresa, @fechaactualizacion, @retecree, @impreso, 
                        @barra, @autoretenedor, @urlsitioweb, @idciudad, @iddepartamento, 
                        @aplicareteica, @nombrecomercial, @tipotpv, @tipopersona, 
                        @tributoid, @idTipoTercero, @nitfe)";
                // These names carry the @ prefix, unlike those in Guardar. Either form binds to
                // the same SQL parameter.
                param[0] = new SqlParameter("@nit", Nit);
                param[1] = new SqlParameter("@razonsocial", Descripcion);
                param[2] = new SqlParameter("@direccion", Direccion);
                param[3] = new SqlParameter("@telefono", Telefono);
                param[4] = new SqlParameter("@celular", Celular);
                param[5] = new SqlParameter("@logo", Logo);
                param[6] = new SqlParameter("@email", email);
                param[7] = new SqlParameter("@tipoempresa", TipoEmpresa);
                param[8] = new SqlParameter("@fechaactualizacion", fechaactualizacion);
                param[9] = new SqlParameter("@retecree", retecree);
                param[10] = new SqlParameter("@impreso", impreso);
                param[11] = new SqlParameter("@barra", barra);
                param[12] = new SqlParameter("@autoretenedor", autoretenedor);
                param[13] = new SqlParameter("@urlsitioweb", urlsitioweb);
                param[14] = new SqlParameter("@idciudad", paraidciudad);
                param[15] = new SqlParameter("@iddepartamento", paraiddepartamento);
                param[16] = new SqlParameter("@aplicareteica", aplicareteica);
                param[17] = new SqlParameter("@nombrecomercial", paranombrecomercial);
                param[18] = new SqlParameter("@tipotpv", paratipotpv);
                param[19] = new SqlParameter("@tipopersona", tipoPersona);
                param[20] = new SqlParameter("@tributoid", tributoId);
                param[21] = new SqlParameter("@idTipoTercero", idTipoTercero);
                param[22] = new SqlParameter("@nitfe", nitfe);
                objDatos.EjecutarQry(pQry, param);

                return true;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos?.Dispose();
            }
        }

        /// <summary>
        /// Deletes every row with the given Nit and returns true even when nothing matched. True
        /// means the statement ran, not that a row was removed.
        /// </summary>
        public static bool Eliminar(string Codigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            SqlParameter[] param = new SqlParameter[1];

            try
            {
                string pQry;
                pQry = @"DELETE FROM InformacionEmpresa WHERE nit = @nit";

                param[0] = new SqlParameter("@nit", Codigo);
                objDatos.EjecutarQry(pQry, param);

                return true;
            }
            catch (Exception error)
            {
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                objDatos?.Dispose();
            }
        }

    }
}
