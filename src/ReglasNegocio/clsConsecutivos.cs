/*
 * Reads and maintains rows of the Consecutivos table, where each row holds a numbering range for
 * one form code (Formulario) with its prefix, Desde/Hasta limits, current number (Actual),
 * resolution data and flags such as estado, contingencia and transmitefe. The methods fall into
 * two groups: ones that build a fresh clsAccesoDatos and call EjecutarQry on each call, and ones
 * that borrow a caller's SqlDataAdapter, overwrite its SelectCommand text and parameters, and so
 * run on whatever connection and transaction the caller attached to that command. In the
 * borrowed-adapter group, SeleccionarConsecutivo returns Actual as an integer string of the kind
 * AumentarConsecutivo parses, increments and writes back. No state is kept between calls. Every
 * method catches failures and throws a new plain Exception that carries the original's inner
 * exception, so callers cannot catch by the original exception type.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods and no fields; with no access modifier the class is internal to
    /// its assembly.
    /// </summary>
    class clsConsecutivos
    {
        #region "Metodos Publicos"

        /// <summary>
        /// Funcion para consultar si el consecutivo ya existe
        /// </summary>
        /// <returns></returns>
        public static bool ExisteConsecutivo(string IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // A null id is sent as an empty string, so the parameter always carries a value
                // and the lookup simply finds no row for a missing id.
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT IdConsecutivo 
                                                FROM Consecutivos WHERE IdConsecutivo=@idconsecutivo "),
                    new System.Data.SqlClient.SqlParameter[]{
                        new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo ?? "")
                    }
                    );
                // Any number of matching rows counts as existing, so duplicated ids still give
                // true; zero rows gives false.
                if (dts.Rows.Count > 0) return true; else return false;
            }
            catch (Exception ex)
            {
                // The new exception keeps the message and the inner exception of the failure but
                // not its type or stack trace.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Returns every row regardless of estado or Formulario, with a fixed column list; there is
        /// no ORDER BY, so row order is whatever the server returns.
        /// </summary>
        public static DataTable Seleccionar()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT IdConsecutivo, Consecutivo, Formulario, Prefijo, Desde, Hasta, Actual, Resolucion, FechaResolucion, ObservacionesResolucion, Estado
                                                             FROM Consecutivos")
                    );
                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Devuelve si el consecutivo es para enviar facturacion electronica
        /// </summary>
        /// <param name="paraidconsecutivo"></param>
        /// <returns></returns>
        public static bool transmitefe(string paraidconsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dtsaux = new System.Data.DataTable();

            try
            {
                // ISNULL turns a null flag into 0, and the COLLATE clause makes the id comparison
                // case-insensitive, so "fe01" and "FE01" match the same row here even where the
                // equality checks in other methods would follow the column's own collation.
                dtsaux = ado.EjecutarQry(
                    string.Format(
                    @"SELECT 
                                                                ISNULL(transmitefe, 0) AS transmitefe
                                                            FROM 
                                                                Consecutivos
                                                            WHERE 
                                                                IdConsecutivo = @idconsecutivo COLLATE SQL_Latin1_General_CP1_CI_AS"),
                    new System.Data.SqlClient.SqlParameter[]{
                        new System.Data.SqlClient.SqlParameter("idconsecutivo", paraidconsecutivo ?? "")
                    }
                );

                // Unlike DescuentoConsecutivo, an unknown id is an error here; the message embeds
                // the id as given, so a null id shows as an empty pair of quotes.
                if (dtsaux.Rows.Count == 0)
                    throw new Exception(string.Format("El consecutivo '{0}' no existe, por favor verifique!", paraidconsecutivo));

                // The flag can come back as text "1"/"0" or, for a bit column, as "True"/"False";
                // the first three checks catch the numeric and empty forms and bool.Parse handles
                // the rest. Example: a bit value of true prints as "True", skips all three checks
                // and parses to true; any other text, such as "2", makes bool.Parse throw a
                // FormatException that is rewrapped below.
                if (dtsaux.Rows[0]["transmitefe"].ToString() == "1")
                    return true;
                if (dtsaux.Rows[0]["transmitefe"].ToString() == "0")
                    return false;
                if (dtsaux.Rows[0]["transmitefe"].ToString() == "")
                    return false;

                return bool.Parse(dtsaux.Rows[0]["transmitefe"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado.Dispose();
                dtsaux.Dispose();
            }
        }

        /// <summary>
        /// Devuelve el descuento de venta del consecutivo
        /// </summary>
        /// <param name="paraidconsecutivo"></param>
        /// <returns></returns>
        public static decimal DescuentoConsecutivo(string paraidconsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dtsaux = new System.Data.DataTable();

            try
            {
                // The discount is read with ISNULL so a row whose descuentoventa is null yields 0,
                // and with the same case-insensitive COLLATE comparison as transmitefe.
                dtsaux = ado.EjecutarQry(
                    string.Format(
                        @"SELECT 
                                                            ISNULL(descuentoventa, 0) AS descuentoventa
                                                        FROM 
                                                            Consecutivos
                                                        WHERE 
                                                            IdConsecutivo = @idconsecutivo COLLATE SQL_Latin1_General_CP1_CI_AS"),
                    new System.Data.SqlClient.SqlParameter[]{
                        new System.Data.SqlClient.SqlParameter("idconsecutivo", paraidconsecutivo ?? "")
                    }
                );

                // The value is printed and parsed back with the current culture, so the decimal
                // separator round-trips on the same machine; a missing id is not an error and
                // falls through to 0.
                if (dtsaux.Rows.Count > 0)
                    return decimal.Parse(dtsaux.Rows[0]["descuentoventa"].ToString());

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                ado.Dispose();
                dtsaux.Dispose();
            }
        }

        /// <summary>
        /// Consulta los formularios que manejan consecutivos
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarFormularios()
        {
            // Builds the form catalogue in memory without touching the database; the codes in the
            // id column are the values other methods compare with Consecutivos.Formulario, such as
            // 'CI', 'F' and 'TIC'.
            System.Data.DataTable dtsaux = new System.Data.DataTable();
            try
            {
                // Both columns are strings; callers bind to them by the names "id" and "nombre",
                // so renaming either changes what consumers read.
                dtsaux.Columns.Add("id", typeof(string));
                dtsaux.Columns.Add("nombre", typeof(string));

                // Rows are added in a fixed order, which is the order callers receive them in;
                // codes are one to three letters and each code appears once.
                dtsaux.Rows.Add("CF", "Cambios de Factura");
                dtsaux.Rows.Add("CM", "Compras de Mercancía");
                dtsaux.Rows.Add("CO", "Cotizaciones");
                dtsaux.Rows.Add("CC", "Cuentas de Cobro");
                dtsaux.Rows.Add("DC", "Devolución de Compras");
                dtsaux.Rows.Add("DF", "Devolución de Factura");
                dtsaux.Rows.Add("E", "Egresos");
                dtsaux.Rows.Add("EN", "Entradas de Inventario");
                dtsaux.Rows.Add("EM", "Entradas de Mercancía");
                dtsaux.Rows.Add("F", "Facturación");
                dtsaux.Rows.Add("CI", "Consumo Interno");
                dtsaux.Rows.Add("G", "Gastos");
                dtsaux.Rows.Add("MT", "Montaje de Solicitudes");
                dtsaux.Rows.Add("NC", "Notas de CxC");
                dtsaux.Rows.Add("NP", "Notas de CxP");
                dtsaux.Rows.Add("OC", "Ordenes de Compra");
                dtsaux.Rows.Add("P", "Pedidos");
                dtsaux.Rows.Add("R", "Recibos de Caja");
                dtsaux.Rows.Add("M", "Remisiones");
                dtsaux.Rows.Add("SA", "Salidas");
                dtsaux.Rows.Add("SM", "Solicitud de Materiales");
                dtsaux.Rows.Add("TB", "Tralsados de Bodega");
                dtsaux.Rows.Add("TIC", "Tikects");
                dtsaux.Rows.Add("IF", "Inventario fisico");
                dtsaux.Rows.Add("CCT", "Cruce de cuentas");
                dtsaux.Rows.Add("I", "Referencia generica");
                dtsaux.Rows.Add("DT", "Datafono");
                return dtsaux;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtsaux.Dispose();
            }
        }

        /// <summary>
        /// SELECT * returns every column of the table in its stored order; an unknown id yields an
        /// empty table rather than an exception.
        /// </summary>
        public static DataTable Seleccionar(string IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT *
                                                             FROM Consecutivos
                                                             WHERE IdConsecutivo=@idconsecutivo"),
                    new System.Data.SqlClient.SqlParameter[]{
                        new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo ?? "")
                    }
                    );
                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }


        /// <summary>
        /// Filters on the form code 'CI', the code listed for consumo interno in
        /// SeleccionarFormularios; inactive ranges are included because estado is not tested.
        /// </summary>
        public static DataTable SeleccionarConsecutivoConsumoInterno()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT *
                                                             FROM Consecutivos
                                                             WHERE Formulario='CI'")
                    );
                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Only rows whose transmitefe equals 1 come back; rows where the flag is null are left out
        /// because a comparison with null is never true.
        /// </summary>
        public static DataTable SeleccionarFE()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT IdConsecutivo, Consecutivo
                                                             FROM Consecutivos
                                                             WHERE transmitefe=1 ")
                    );
                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }


        /// <summary>
        /// Consulta los consecutivos de un formulario especifico
        /// </summary>
        /// <param name="pFormulario"></param>
        /// <returns></returns>
        public static DataTable SeleccionarConsecutivosFormulario(string pFormulario)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // An empty value here means no range is hidden from the result.
                string consecutivoNota45 = "";
                try
                {
                    // A null or all-blank configuration value trims to an empty string, and any
                    // exception while reading the configuration is swallowed and treated the same
                    // way, so a configuration failure only removes the extra filter instead of
                    // failing the query.
                    consecutivoNota45 = clsConfiguracion.SeleccionarValor("consecutivonota45")?.Trim() ?? "";
                }
                catch
                {
                    consecutivoNota45 = "";
                }

                // Only active ranges (estado = 1) of the requested form are listed.
                string query = @"SELECT *
                        FROM Consecutivos
                        WHERE formulario = @formulario
                            AND estado = 1";

                // The clause and its parameter below are added under the same test; they must stay
                // in step, since a @consecutivoOcultar placeholder without a matching parameter
                // would make the query fail.
                if (!string.IsNullOrEmpty(consecutivoNota45))
                {
                    query += " AND IdConsecutivo != @consecutivoOcultar";
                }

                // The form code is passed as given, so a null pFormulario is not replaced by an
                // empty string as the id lookups above do.
                List<System.Data.SqlClient.SqlParameter> parameters = new List<System.Data.SqlClient.SqlParameter>
                {
                    new System.Data.SqlClient.SqlParameter("formulario", pFormulario)
                };

                if (!string.IsNullOrEmpty(consecutivoNota45))
                {
                    parameters.Add(new System.Data.SqlClient.SqlParameter("consecutivoOcultar", consecutivoNota45));
                }

                dts = ado.EjecutarQry(query, parameters.ToArray());

                // An empty result is turned into an exception, so callers get either at least one
                // row or an error, never an empty table.
                if (dts.Rows.Count == 0)
                    throw new Exception("El consecutivo solicitado no se encuentra registrado!");

                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Same active-range lookup as the one-argument overload but without the hidden-range
        /// filter, and on its own SqlConnection instead of clsAccesoDatos, so the database can be
        /// chosen per call.
        /// </summary>
        public static DataTable SeleccionarConsecutivosFormulario(string pFormulario, string bd_Admin)
        {
            SqlConnection sqlCn = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                //Datos conexión *************
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // bd_Admin is treated as the path of an executable configuration file; its
                    // connection strings are read instead of the running application's.
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = bd_Admin;
                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                    // Both branches look up the entry named globalConexion; if the chosen file has
                    // no such entry, reading ConnectionString fails and surfaces as the wrapped
                    // exception.
                    string AppCnnString = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlCn.ConnectionString = AppCnnString;
                }
                else
                {
                    sqlCn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                // The connection is opened before Fill, so the adapter leaves it open and the
                // finally block is what closes and disposes it.
                sqlCn.Open();
                //Instanciar la propiedad selectcommand del adaptador a usar
                sqlAdapt.SelectCommand = new SqlCommand();
                //establecer el sqlconnection que usará el objeto sqlcommand de sqladapter
                sqlAdapt.SelectCommand.Connection = sqlCn;


                sqlAdapt.SelectCommand.CommandText =
                     string.Format(
                    @"SELECT *
                                                             FROM Consecutivos
                                                             WHERE formulario=@formulario
                                                                AND estado=1");
                sqlAdapt.SelectCommand.Parameters.AddWithValue("formulario", pFormulario);
                sqlAdapt.Fill(dts);
                // Parameters are cleared only after a successful fill; on failure the adapter is
                // disposed anyway in the finally block.
                sqlAdapt.SelectCommand.Parameters.Clear();
                // As in the other overload, no matching active range is an error rather than an
                // empty table.
                if (dts.Rows.Count == 0)
                    throw new Exception("El consecutivo solicitado no se encuentra registrado!");

                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                sqlAdapt.Dispose();
                sqlCn.Close();
                sqlCn.Dispose();
                dts.Dispose();
            }
        }

        /// <summary>
        /// Lists every range of the form, active or not, with no hidden-range filter, and still
        /// throws when the form has none.
        /// </summary>
        public static DataTable SeleccionarConsecutivosFormularioTodos(string pFormulario)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                dts = ado.EjecutarQry(
                     string.Format(
                    @"SELECT *
                                                             FROM Consecutivos
                                                             WHERE formulario=@formulario "),
                    new System.Data.SqlClient.SqlParameter[]{
                        new System.Data.SqlClient.SqlParameter("formulario", pFormulario)
                    }
                );
                if (dts.Rows.Count == 0)
                    throw new Exception("El consecutivo solicitado no se encuentra registrado!");

                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Consulta los registros de la tabla Consecutivos
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarPrimerRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // TOP 1 with ascending order gives the lowest id; if IdConsecutivo is a text
                // column the order is by characters, so "10" comes before "9". An empty table
                // means no ranges exist.
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT TOP 1 * FROM Consecutivos ORDER BY IdConsecutivo")
                    );
                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Consulta el consecutivo registrado como último en la tabla Consecutivos
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarUltimoRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // Same as SeleccionarPrimerRegistro with the order reversed, giving the highest id
                // under the column's ordering.
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT TOP 1 * FROM Consecutivos ORDER BY IdConsecutivo DESC")
                    );
                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Consulta consecutivo registrado como siguiente en la tabla Consecutivos
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarSiguienteRegistro(string IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // Returns the single row whose id is the smallest one greater than the given id,
                // which is the next record in the same ordering used by the first/last lookups;
                // past the last id the table is empty. A null id is sent as an empty string.
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT TOP 1 * FROM Consecutivos WHERE IdConsecutivo > @idconsecutivo ORDER BY IdConsecutivo"),
                    new System.Data.SqlClient.SqlParameter[]{
                        new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo ?? "")
                    }
                    );
                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Devuelve si el consecutivo es para enviar facturacion electronica
        /// </summary>
        /// <param name="paraidconsecutivo"></param>
        /// <returns></returns>
        public static bool transmitefe(string paraidconsecutivo, SqlDataAdapter parasqladapt)
        {
            System.Data.DataTable dtsaux = new System.Data.DataTable();

            try
            {
                // The adapter's command is shared with the caller, so leftover parameters from
                // earlier use are cleared before this query adds its own.
                parasqladapt.SelectCommand.Parameters.Clear();

                // Unlike the one-argument overload, there is no COLLATE clause, so the id
                // comparison follows the column's own collation, and a null id is passed through
                // rather than replaced by an empty string.
                parasqladapt.SelectCommand.CommandText = string.Format(
                    @"SELECT 
                                                                            ISNULL(transmitefe, 0) AS transmitefe
                                                                        FROM  
                                                                            Consecutivos
                                                                        WHERE 
                                                                            IdConsecutivo = @idconsecutivo");
                parasqladapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", paraidconsecutivo);
                parasqladapt.Fill(dtsaux);

                // The decoding below repeats the one-argument overload: "1" is true, "0" and ""
                // are false, and any other text goes to bool.Parse.
                if (dtsaux.Rows.Count == 0)
                    throw new Exception(string.Format("El consecutivo '{0}' no existe, por favor verifique!", paraidconsecutivo));

                if (dtsaux.Rows[0]["transmitefe"].ToString() == "1")
                    return true;
                if (dtsaux.Rows[0]["transmitefe"].ToString() == "0")
                    return false;
                if (dtsaux.Rows[0]["transmitefe"].ToString() == "")
                    return false;

                return bool.Parse(dtsaux.Rows[0]["transmitefe"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Clearing again in finally leaves the shared command without parameters for the
                // next caller, whether this query succeeded or failed.
                parasqladapt.SelectCommand.Parameters.Clear();
                dtsaux.Dispose();
            }
        }

        /// <summary>
        /// Consulta consecutivo registrado como anterior en la tabla Consecutivos
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarAnteriorRegistro(string IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // There is no TOP 1: every row with a smaller id is returned, nearest first, so
                // row 0 is the immediate predecessor and the rest follow in descending order. An
                // empty table means the id was already the first.
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT * FROM Consecutivos WHERE IdConsecutivo < @idconsecutivo ORDER BY IdConsecutivo DESC"),
                    new System.Data.SqlClient.SqlParameter[]{
                        new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo ?? "")
                    }
                    );
                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dts.Dispose();
            }
        }

        /// <summary>
        /// Funcion para crear o actualizar consecutivos
        /// </summary>
        /// <returns></returns>
        public static void Guardar(string IdConsecutivo, string Consecutivo, string Formulario, string Prefijo, string Desde, string Hasta, string Actual, string Resolucion,
            DateTime FechaResolucion, string Observaciones, bool Estado, string Comprobante, int pcantidadalerta, string paraquerycontabilidad,
            bool paratransmitefe, DateTime parafechafinresolucion, bool paracontingencia, bool paracajaunica, string paratiporesolucion, string paratipodocumentofact,
            decimal paradescuento, bool paraexcluyecomprobante, bool parafepos, string paracomprobantesiigo, string paraclavetecnica)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();

            try
            {
                // Both dates are sent as DateTime parameters, so the server's date order does not
                // affect the day and month stored.
                string query = "";
                // One batch performs an upsert: the UPDATE changes the row if the id exists, and
                // the INSERT then copies the same values only when no row with that id exists.
                // Example: for an existing id the UPDATE touches one row and NOT EXISTS is false,
                // so nothing is inserted; for a new id the UPDATE touches nothing and the INSERT
                // adds it.
                query =
                    string.Format(
                        @"UPDATE Consecutivos
                                    SET Consecutivo=@consecutivo,
                                        Formulario=@formulario,
                                        Prefijo=@prefijo,
                                        Desde=@desde,
                                        Hasta=@hasta,
                                        Actual=@actual,
                                        Resolucion=@resolucion,
                                        FechaResolucion=@fecharesolucion,
                                        ObservacionesResolucion=@observaciones,
                                        Estado=@estado,
                                        Comprobante= @comprobante,
                                        cantidadalerta=@cantidadalerta,
                                        querycontabilidad=@querycontabilidad,
                                        transmitefe=@transmitefe,
                                        FechaFinResolucion=@fechafinresolucion,
                                        contingencia=@contingencia, 
                                        cajaunica=@cajaunica, 
                                        tiporesolucion=@tiporesolucion, 
                                        tipodocumentofact=@tipodocumentofact,
                                        descuentoventa=@descuentoventa, 
                                        excluyecomprobante=@excluyecomprobante, 
                                        fepos=@fepos,
                                        comprobantesiigo=@comprobantesiigo,
                                        clavetecnica=@clavetecnica
                                    WHERE IdConsecutivo=@idconsecutivo;

                                    INSERT INTO Consecutivos(IdConsecutivo, Consecutivo, Formulario, Prefijo, Desde, Hasta, 
                                        Actual, Resolucion, FechaResolucion, ObservacionesResolucion, Estado, Comprobante, 
                                        cantidadalerta, querycontabilidad, transmitefe, FechaFinResolucion, contingencia, 
                                        cajaunica, tiporesolucion, tipodocumentofact, descuentoventa, excluyecomprobante, fepos,
                                        comprobantesiigo, clavetecnica)
                                        SELECT @idconsecutivo, @consecutivo, @formulario, @prefijo, @desde, @hasta, 
                                        @actual, @resolucion, @fecharesolucion, @observaciones, @estado, @comprobante, 
                                        @cantidadalerta, @querycontabilidad, @transmitefe, @fechafinresolucion, @contingencia, 
                                        @cajaunica, @tiporesolucion, @tipodocumentofact, @descuentoventa, @excluyecomprobante, @fepos,
                                        @comprobantesiigo, @clavetecnica
                                    WHERE NOT EXISTS(SELECT IdConsecutivo FROM Consecutivos WHERE IdConsecutivo=@idconsecutivo);");
                // Every placeholder in both statements is filled from this one array, so each new
                // column needs its parameter added here and its name added to the SET list, the
                // INSERT column list and the SELECT list. Desde, Hasta and Actual are passed as
                // strings; bool arguments are sent as bit values and the discount as a decimal.
                ado.EjecutarQry(query,
                    new SqlParameter[]{
                        new SqlParameter("idconsecutivo", IdConsecutivo),
                        new SqlParameter("consecutivo", Consecutivo),
                        new SqlParameter("formulario", Formulario),
                        new SqlParameter("prefijo", Prefijo),
                        new SqlParameter("desde", Desde),
                        new SqlParameter("hasta", Hasta),
                        new SqlParameter("actual", Actual),
                        new SqlParameter("resolucion", Resolucion),
                        new SqlParameter("fecharesolucion", FechaResolucion),
                        new SqlParameter("observaciones", Observaciones),
                        new SqlParameter("estado", Estado),
                        new SqlParameter("comprobante", Comprobante),
                        new SqlParameter("cantidadalerta", pcantidadalerta),
                        new SqlParameter("querycontabilidad", paraquerycontabilidad),
                        new SqlParameter("transmitefe", paratransmitefe),
                        new SqlParameter("fechafinresolucion", parafechafinresolucion),
                        new SqlParameter("contingencia", paracontingencia),
                        new SqlParameter("cajaunica", paracajaunica),
                        new SqlParameter("tiporesolucion", paratiporesolucion),
                        new SqlParameter("tipodocumentofact", paratipodocumentofact),
                        new SqlParameter("descuentoventa", paradescuento),
                        new SqlParameter("excluyecomprobante", paraexcluyecomprobante),
                        new SqlParameter("fepos", parafepos),
                        new SqlParameter("comprobantesiigo", paracomprobantesiigo),
                        new SqlParameter("clavetecnica", paraclavetecnica)
                    }
                );
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
            }
        }

        /// <summary>
        /// Devuelve el mensaje de alerta cuando el consecutivo de facturación está por agotarse.
        /// </summary>
        /// <param name="IdConsecutivo">Código del consecutivo</param>
        /// <returns></returns>
        public static string ValidarConsecutivoAlerta(string IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dtsConsecutivo = new System.Data.DataTable();

            try
            {
                // Only active ranges of the form code 'F' are checked; for any other id, or an
                // inactive range, no row comes back and the method returns an empty string.
                dtsConsecutivo = ado.EjecutarQry(
                    string.Format(
                    @"SELECT 
                                                                consecutivo, 
                                                                hasta, 
                                                                actual,  
                                                                ISNULL(cantidadalerta, 0) AS cantidadalerta
                                                            FROM 
                                                                Consecutivos
                                                            WHERE 
                                                                IdConsecutivo = @idconsecutivo
                                                                AND estado = 1 
                                                                AND formulario = 'F'"),
                    new System.Data.SqlClient.SqlParameter[]{
                       new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo)
                    }
                );

                if (dtsConsecutivo.Rows.Count > 0)
                {
                    // Actual, Hasta and cantidadalerta are trimmed and parsed as int, so a stored
                    // value with letters, such as a prefix, throws a FormatException that is
                    // rewrapped below.
                    int consecActual = int.Parse(dtsConsecutivo.Rows[0]["actual"].ToString().Trim());
                    int consecHasta = int.Parse(dtsConsecutivo.Rows[0]["hasta"].ToString().Trim());
                    int cantidadAlerta = int.Parse(dtsConsecutivo.Rows[0]["cantidadalerta"].ToString().Trim());

                    // Example: hasta 1000 and actual 990 give 10 remaining; with cantidadalerta 20
                    // the test 20 >= 10 holds and a message is built. With cantidadalerta 0 the
                    // alert fires only when nothing is left or actual has passed hasta, since the
                    // remainder is then zero or negative.
                    int cantidadRestante = consecHasta - consecActual;

                    if (cantidadAlerta >= cantidadRestante)
                    {
                        string strMensaje = "";
                        // The "{0,32}" format right-aligns each line in a field of 32 characters,
                        // padding on the left; longer text is not cut.
                        strMensaje += string.Format(string.Format("{0," + 32.ToString() + "}", "Consecutivo final: " + consecHasta.ToString()), new object[0]) + System.Environment.NewLine;
                        strMensaje += string.Format(string.Format("{0," + 32.ToString() + "}", " Consecutivo actual: " + consecActual.ToString()), new object[0]) + System.Environment.NewLine;
                        strMensaje += string.Format(string.Format("{0," + 32.ToString() + "}", "Cantidad restante: " + cantidadRestante.ToString()), new object[0]) + System.Environment.NewLine;

                        return strMensaje;
                    }
                }

                // An empty string is the "no alert" result callers get when the range is unknown,
                // inactive, not a billing form, or still above the alert threshold.
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ado = null;
                dtsConsecutivo.Dispose();
            }
        }

        public static bool ConsecutivoFacDisponible(string IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // Reads the limits of an active range only; an unknown or inactive id returns no
                // row and the method reports the range as available.
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT Actual, Hasta, Prefijo
                                                                     FROM Consecutivos
                                                                     WHERE IdConsecutivo=@idconsecutivo
                                                                        AND estado=1"),
                        new System.Data.SqlClient.SqlParameter[] {
                        new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo)
                    }
                 );

                if (dts.Rows.Count > 0)
                {
                    string prefijo = dts.Rows[0]["Prefijo"].ToString();
                    string consecHasta = "";
                    string consecActual = "";

                    if (prefijo != "")
                    {
                        consecHasta = dts.Rows[0]["Hasta"].ToString().Trim();
                        consecActual = dts.Rows[0]["Actual"].ToString().Trim();
                    }
                    else
                    {
                        consecHasta = dts.Rows[0]["Hasta"].ToString().Trim();
                        consecActual = dts.Rows[0]["Actual"].ToString().Trim();
                    }

                    // The range stays available while Actual is at most Hasta. Example: Hasta 500
                    // with Actual 500 gives true; Actual 501 gives false. Values that do not parse
                    // as int throw and are rewrapped.
                    if (int.Parse(consecActual) > int.Parse(consecHasta))
                        return false;
                }


                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
                ado.Dispose();
            }
        }

        /// <summary>
        /// Same availability check on the caller's adapter, so it runs inside the caller's
        /// connection and transaction; the command is expected to hold no parameter named
        /// idconsecutivo on entry, because one is added without clearing first.
        /// </summary>
        public static bool ConsecutivoFacDisponible(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                string strConsecHasta =
                   string.Format(
                    @"SELECT Actual, Hasta, Prefijo
                                                                     FROM Consecutivos
                                                                     WHERE IdConsecutivo=@idconsecutivo
                                                                        AND estado=1");

                sqlAdapt.SelectCommand.CommandText = strConsecHasta;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                // Parameters are cleared only after a successful fill; if Fill throws, the added
                // parameter stays on the shared command.
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dts.Rows.Count > 0)
                {
                    string prefijo = dts.Rows[0]["Prefijo"].ToString();
                    string consecHasta = "";
                    string consecActual = "";

                    if (prefijo != "")
                    {
                        // Every occurrence of the prefix text is removed before parsing, not only
                        // a leading one. Example: prefix "FE" with Actual "FE120" and Hasta
                        // "FE500" becomes 120 and 500, so the range is available.
                        consecHasta = dts.Rows[0]["Hasta"].ToString().Trim().Replace(prefijo, "");
                        consecActual = dts.Rows[0]["Actual"].ToString().Trim().Replace(prefijo, "");
                    }
                    else
                    {
                        consecHasta = dts.Rows[0]["Hasta"].ToString().Trim();
                        consecActual = dts.Rows[0]["Actual"].ToString().Trim();
                    }

                    if (int.Parse(consecActual) > int.Parse(consecHasta))
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }

        /// <summary>
        /// Consulta el consecutivo actual de un campo específico. 
        /// Este query se usa para insert en transacciones
        /// </summary>
        /// <param name="IdConsecutivo"></param>
        /// <param name="sqlAdapt"></param>
        /// <returns></returns>
        public static string SeleccionarConsecutivo(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                string strConsecutivo =
                   string.Format(
                    @"SELECT Prefijo, Actual, Predeterminado
                                                                     FROM Consecutivos
                                                                     WHERE IdConsecutivo=@idconsecutivo
                                                                        AND estado=1");

                // Runs on the caller's adapter, so the read happens in the same connection and
                // transaction that a following AumentarConsecutivo call would use.
                sqlAdapt.SelectCommand.CommandText = strConsecutivo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dts.Rows.Count > 0)
                {
                    string consecActual = "";

                    // Parsing to int and printing again normalises the stored text: "0042" becomes
                    // "42" and surrounding spaces are dropped; text that is not a whole number
                    // throws.
                    consecActual = int.Parse(dts.Rows[0]["Actual"].ToString()).ToString();

                    return consecActual;
                }

                // An empty string means no active range has that id.
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }

        public static bool AumentarConsecutivo(string IdConsecutivo, string Actual, string Prefijo, SqlDataAdapter sqlAdapt)
        {
            try
            {
                string stractualactual = Actual;

                // The given value, not the stored one, is the base: "41" becomes "42" and that is
                // what gets written, so callers pass the Actual they just read.
                Actual = (int.Parse(stractualactual) + 1).ToString();

                string strCmd = string.Format(
                    @"UPDATE Consecutivos
                                                           SET Actual=@actual
                                                           WHERE idconsecutivo=@idconsecutivo");

                // The UPDATE is run through the adapter's SelectCommand with ExecuteNonQuery, so
                // it uses the command's connection and transaction; that connection must already
                // be open, since ExecuteNonQuery does not open it.
                sqlAdapt.SelectCommand.CommandText = strCmd;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("actual", Actual);
                // The number of affected rows is not checked, so true is returned even when no row
                // has the given id.
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                // Parameters are cleared only after the update succeeds; there is no finally block
                // here.
                sqlAdapt.SelectCommand.Parameters.Clear();

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public static string SeleccionarPrefijo(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                string strPrefijo =
                   string.Format(
                    @"SELECT Prefijo, Actual
                                                             FROM Consecutivos
                                                             WHERE IdConsecutivo=@idconsecutivo
                                                                AND estado=1");

                sqlAdapt.SelectCommand.CommandText = strPrefijo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dts.Rows.Count > 0)
                {
                    // The prefix is trimmed, so padding stored in the column does not reach the
                    // caller.
                    string strPrefijoRetorno = dts.Rows[0]["Prefijo"].ToString().Trim();

                    return strPrefijoRetorno;
                }

                // An empty string is returned both for a missing or inactive range and for a range
                // whose prefix is empty, so callers cannot tell these apart from the result.
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }

        /// <summary>
        /// Same lookup through clsAccesoDatos instead of a caller's adapter; unlike the adapter
        /// overload, the prefix is returned without trimming.
        /// </summary>
        public static string SeleccionarPrefijo(string IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ado = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                dts = ado.EjecutarQry(
                    string.Format(
                    @"SELECT Prefijo
                                                                     FROM Consecutivos
                                                                     WHERE IdConsecutivo=@idconsecutivo
                                                                        AND estado=1"),
                        new System.Data.SqlClient.SqlParameter[] {
                        new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo)
                    }
                );

                if (dts.Rows.Count > 0)
                {
                    return dts.Rows[0]["Prefijo"].ToString();
                }

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
                ado.Dispose();
            }
        }

        public static string SeleccionarIdConsecutivoEspera(SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // Looks up the active range of the form code 'TIC', the code listed for tickets in
                // SeleccionarFormularios.
                string strPrefijo =
                   string.Format(
                    @"SELECT IdConsecutivo
                                                                     FROM Consecutivos
                                                                     WHERE formulario=@formulario
                                                                        AND estado=1");

                sqlAdapt.SelectCommand.CommandText = strPrefijo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("formulario", "TIC");
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();

                // With several active 'TIC' ranges only the first row is used, and there is no
                // ORDER BY, so which one comes first is left to the server.
                if (dts.Rows.Count > 0)
                    return dts.Rows[0]["IdConsecutivo"].ToString();

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }


        public static DataTable SeleccionarDatosResolucion(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // Reads the resolution data in one query without an estado filter, so inactive
                // ranges are included; null resolution dates are replaced with the server's
                // current date and time.
                string strPrefijo =
                   string.Format(
                    @"SELECT 
                                                    contingencia, 
                                                    Desde, 
                                                    Hasta, 
                                                    Resolucion, 
                                                    ISNULL(FechaResolucion, GETDATE()) AS FechaResolucion, 
                                                    ISNULL(FechaFinResolucion, GETDATE()) AS FechaFinResolucion,  
                                                    transmitefe,  
                                                    fepos
                                                FROM 
                                                    Consecutivos
                                                WHERE 
                                                    IdConsecutivo = @idconsecutivo");

                sqlAdapt.SelectCommand.CommandText = strPrefijo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();
                return dts;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }

        public static bool SeleccionarContingencia(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                string strPrefijo =
                   string.Format(
                    @"SELECT contingencia
                                                             FROM Consecutivos
                                                             WHERE IdConsecutivo=@idconsecutivo
                                                                AND estado=1");

                // Reads the contingency flag of an active range on the caller's adapter.
                sqlAdapt.SelectCommand.CommandText = strPrefijo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();

                // A null flag prints as "" and is mapped to "False"; a bit value prints as "True"
                // or "False" and parses directly. Example: null gives false, a set bit gives true;
                // a missing or inactive range also gives false.
                if (dts.Rows.Count > 0)
                    return bool.Parse(dts.Rows[0]["contingencia"].ToString() == "" ? "False" : dts.Rows[0]["contingencia"].ToString());

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }



        public static string SeleccionarDesde(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // Returns the trimmed Desde of an active range, or an empty string when there is
                // none; SeleccionarHasta and SeleccionarResolucion follow the same pattern for
                // their columns.
                string strPrefijo =
                   string.Format(
                    @"SELECT Desde
                                                             FROM Consecutivos
                                                             WHERE IdConsecutivo=@idconsecutivo
                                                                AND estado=1");

                sqlAdapt.SelectCommand.CommandText = strPrefijo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dts.Rows.Count > 0)
                {
                    return dts.Rows[0]["Desde"].ToString().Trim();
                }

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }

        public static string SeleccionarHasta(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // Hasta comes back as trimmed text with any prefix left in place; callers that
                // need a number parse it themselves.
                string strPrefijo =
                   string.Format(
                    @"SELECT Hasta
                                                             FROM Consecutivos
                                                             WHERE IdConsecutivo=@idconsecutivo
                                                                AND estado=1");

                sqlAdapt.SelectCommand.CommandText = strPrefijo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dts.Rows.Count > 0)
                {
                    return dts.Rows[0]["Hasta"].ToString().Trim();
                }

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }

        public static string SeleccionarResolucion(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // Resolucion is returned as trimmed text; an empty string can mean either no
                // active range or an empty resolution value.
                string strPrefijo =
                   string.Format(
                    @"SELECT Resolucion
                                                             FROM Consecutivos
                                                             WHERE IdConsecutivo=@idconsecutivo
                                                                AND estado=1");

                sqlAdapt.SelectCommand.CommandText = strPrefijo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dts.Rows.Count > 0)
                {
                    return dts.Rows[0]["Resolucion"].ToString().Trim();
                }

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }

        public static string SeleccionarFechaResolucion(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // A null FechaResolucion is replaced with the server's current date and time, so a
                // range without a stored date still yields a value.
                string strPrefijo =
                   string.Format(
                    @"SELECT 
                                                    ISNULL(FechaResolucion, GETDATE()) AS FechaResolucion
                                                FROM 
                                                    Consecutivos
                                                WHERE 
                                                    IdConsecutivo = @idconsecutivo
                                                    AND estado = 1");

                sqlAdapt.SelectCommand.CommandText = strPrefijo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dts.Rows.Count > 0)
                {
                    // The date is converted with DateTime's default text form, which follows the
                    // current culture of the machine running this code, so the day and month order
                    // of the result varies with that setting.
                    return dts.Rows[0]["FechaResolucion"].ToString().Trim();
                }

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }

        public static string SeleccionarFechaFinResolucion(string IdConsecutivo, SqlDataAdapter sqlAdapt)
        {
            System.Data.DataTable dts = new System.Data.DataTable();

            try
            {
                // Same as SeleccionarFechaResolucion for the end date: a null end date becomes the
                // server's current date and time, and only active ranges are read.
                string strPrefijo =
                   string.Format(
                    @"SELECT 
                                                    ISNULL(FechaFinResolucion, GETDATE()) AS FechaFinResolucion
                                                FROM 
                                                    Consecutivos
                                                WHERE 
                                                    IdConsecutivo = @idconsecutivo
                                                    AND estado = 1");

                sqlAdapt.SelectCommand.CommandText = strPrefijo;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.Fill(dts);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dts.Rows.Count > 0)
                    return dts.Rows[0]["FechaFinResolucion"].ToString().Trim();

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dts.Dispose();
            }
        }

        #endregion Metodos Publicos
    }
}
