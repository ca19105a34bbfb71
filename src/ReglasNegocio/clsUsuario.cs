/*
 * Handles business rules for users, mostly over the Usuarios table: login and password checks,
 * per-user permission flags and settings, paging through users, saving a user, and counting
 * concurrent licence use. Each method is static and works alone. It creates its own
 * clsAccesoDatos, passes SQL text plus named SqlParameter values to EjecutarQry, reads the
 * returned DataTable, and disposes both objects in finally. The class keeps no fields, so no state
 * carries from one call to the next. The licence methods share the LicenciasActivas column:
 * MarcarUsuarioActivo and MarcarUsuarioInactivo set it, while ContarUsuariosActivos and
 * UsuarioEstaActivo read it for PuedeIniciarSesion. Database failures come back to callers as a
 * plain Exception that keeps the original message.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Has no fields and only static methods, so a caller needs no setup and no instance. Every
    /// method opens and releases its own data-access object.
    /// </summary>
    class clsUsuario
    {
        /// <summary>
        /// Checks a login. It returns true only when some row matches both the id and the password
        /// and has Estado = 1, so inactive users fail even with the right password. Any row count
        /// above zero counts, so a duplicated id still validates.
        /// </summary>
        public static bool ValidarUsuario(string IdUsuario, string Contraseña)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // UPPER is applied to both sides of each comparison, so the check ignores case
                // whatever the column collation is. For example, "abc" with "Xy1" matches a stored
                // "ABC" with "XY1". String.Format with no arguments returns the text unchanged.
                // The values reach SQL only through the parameters. Their names lack the @ prefix,
                // which SqlClient accepts and matches to @idusuario and @contraseña.
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                            @"SELECT * 
                                                            FROM Usuarios 
                                                            WHERE UPPER(IdUsuario) = UPPER(@idusuario)
                                                              AND UPPER(Contraseña) = UPPER(@contraseña)
                                                              AND Estado = 1"),
                                                             new SqlParameter("idusuario", IdUsuario),new SqlParameter("contraseña",Contraseña));
                
                // An empty table means no active user has this id and password pair.
                if (tabla.Rows.Count == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Rethrows as a base Exception with the same message and the caught exception's
                // InnerException. Callers therefore see type Exception instead of SqlException,
                // and the exception caught here is not attached as the inner one. The same rethrow
                // appears in most methods below.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // This runs on both the return paths and the throw path. By now tabla refers to
                // the table EjecutarQry returned, or still to the empty one created above if the
                // query threw before assignment.
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Checks only that an active user (Estado = 1) exists with this id. No password is
        /// involved. Unlike the two-argument overload, the id is compared without UPPER, so case
        /// handling depends on the column collation.
        /// </summary>
        public static bool ValidarUsuario(string IdUsuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // The parameter name is given without @, and SqlClient matches it to @idusuario in
                // the text.
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                                @"SELECT * 
                                                                FROM Usuarios 
                                                                WHERE IdUsuario = @idusuario
                                                                  AND Estado = 1"),
                                                                 new SqlParameter("idusuario", IdUsuario));

                // With no matching row the answer is false. Any number of matching rows gives
                // true.
                if (tabla.Rows.Count == 0)
                {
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
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Confirms that the password belongs to the id. Unlike ValidarUsuario, it has no Estado
        /// filter, so an inactive user with the right password also returns true. Both comparisons
        /// are plain equality, so case handling follows the column collation.
        /// </summary>
        public static bool ValidarContraseña(string IdUsuario, string Clave)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();

            try
            {

                // Only IdUsuario is selected because the method needs just the row count, not the
                // row contents.
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                                @"SELECT IdUsuario 
                                                                FROM Usuarios
                                                                WHERE IdUsuario = @idusuario 
                                                                  AND Contraseña = @contraseña"),
                                                                    new SqlParameter("idusuario", IdUsuario),
                                                                    new SqlParameter("contraseña", Clave));

                // A match on both id and password yields at least one row, which means true.
                // Otherwise the result is false.
                if (tabla.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Returns the descripcion of the first matching user. It returns "" when the id is
        /// unknown, and also when the column is NULL, because DBNull.ToString() gives an empty
        /// string. A caller cannot tell those two cases apart.
        /// </summary>
        public static string descripcionusuario(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT descripcion
                                                             FROM Usuarios WHERE IdUsuario=@idusuario"),
                                                                    new SqlParameter("idusuario", pidusuario));

                if (tabla.Rows.Count > 0)
                    return tabla.Rows[0]["descripcion"].ToString();
                else
                    return "";
            }
            catch (SqlException Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads the stored password text for an id, taking the first row if several match. Both an
        /// unknown id and a NULL password come back as "".
        /// </summary>
        public static string ConsultarContraseña(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                                @"SELECT contraseña
                                                                FROM Usuarios 
                                                                WHERE IdUsuario = @idusuario"),
                                                                    new SqlParameter("idusuario", pidusuario));

                // The column is read as contraseña, the lowercase spelling used in this SELECT.
                if (tabla.Rows.Count > 0)
                    return tabla.Rows[0]["contraseña"].ToString();
                else
                    return "";
            }
            catch (SqlException Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Returns the printer name stored for the user. It returns "" when the user is missing or
        /// the column is NULL, so callers have to treat "" as "no printer configured".
        /// </summary>
        public static string nombreimpresora(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                                @"SELECT nombreimpresora
                                                                FROM Usuarios 
                                                                WHERE IdUsuario = @idusuario"),
                                                                    new SqlParameter("idusuario", pidusuario));

                if (tabla.Rows.Count > 0)
                    return tabla.Rows[0]["nombreimpresora"].ToString();
                else
                    return "";
            }
            catch (SqlException Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Builds the current working period as the year text followed by a two-digit month. It
        /// reads mes and ano from the first row of ControlFechaTrabajo. No WHERE or ORDER BY is
        /// used, so the table is expected to hold the single current period.
        /// </summary>
        public static string FechaTrabajo()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                            @"SELECT mes, ano
                                                            FROM ControlFechaTrabajo"));
                // This Exception is thrown inside the try block. The catch only handles
                // SqlException, so this message reaches the caller unchanged.
                if (tabla.Rows.Count == 0)
                {
                    throw new Exception("ControlFechaTrabajo no tiene registrado el mes de trabajo actual y es necesario para el funcionamiento de la aplicación!");
                }

                // PadLeft keeps the month at two characters. For example, month 3 becomes "03" and
                // month 11 stays "11", so the result for March is the year text plus "03". Because
                // the month is always fixed width, periods sort correctly as text.
                string mes = tabla.Rows[0]["mes"].ToString().PadLeft(2, '0');
                string ano = tabla.Rows[0]["ano"].ToString();

                // The year comes first so that the returned key sorts chronologically.
                return ano + mes;
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads the verfacturascajeros flag for the user. An unknown user returns false, as every
        /// flag reader below does.
        /// </summary>
        public static bool puedeverfacturascajas(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                                @"SELECT verfacturascajeros 
                                                                FROM Usuarios 
                                                                WHERE IdUsuario = @idusuario"),
                                                                        new SqlParameter("idusuario", pidusuario));
                // The value is read as text. A bit column reads back as bool, whose ToString is
                // "True" or "False". NULL reads as DBNull, whose ToString is "", and "" is
                // replaced with "False". bool.Parse accepts "True" or "False" in any case. Any
                // other text, such as "1", throws FormatException, which the catch rewraps.
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["verfacturascajeros"].ToString() == "" ? "False" : tabla.Rows[0]["verfacturascajeros"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }


        /// <summary>
        /// Reads verfacturasanuladas with the same text-and-parse rule. A NULL value means false.
        /// </summary>
        public static bool puedeverfacturasanuladas(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                            @"SELECT verfacturasanuladas 
                                                            FROM Usuarios 
                                                            WHERE IdUsuario = @idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                // When there is no row the result is false. Otherwise an empty value maps to
                // "False" before it is parsed.
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["verfacturasanuladas"].ToString() == "" ? "False" : tabla.Rows[0]["verfacturasanuladas"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads modificadescuentopos with the same rule. A missing user or a NULL value gives
        /// false.
        /// </summary>
        public static bool modificadescuentoPOS(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                                @"SELECT modificadescuentopos 
                                                                FROM Usuarios 
                                                                WHERE IdUsuario = @idusuario"),
                                                                     new SqlParameter("idusuario", pidusuario));
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["modificadescuentopos"].ToString() == "" ? "False" : tabla.Rows[0]["modificadescuentopos"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads eliminarproductos more loosely than the other flag readers. A missing user or NULL
        /// gives false, a bool value is returned as is, whitespace-only text gives true, and other
        /// text is true only for "1" or "true" in any case. Each step writes a trace line to the
        /// console.
        /// </summary>
        public static bool puedeeliminarproductosPOS(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Here the parameter name includes the @ prefix. SqlClient accepts this as well as
                // the bare form used elsewhere.
                tabla = accesoDatos.EjecutarQry(
                    @"SELECT eliminarproductos, IdUsuario 
              FROM Usuarios 
              WHERE IdUsuario = @idusuario",
                    new SqlParameter("@idusuario", pidusuario));

                // Debug: Mostrar informacion
                if (tabla.Rows.Count == 0)
                {
                    // An unknown user is written to the console and then denied.
                    Console.WriteLine($"No se encontró el usuario: {pidusuario}");
                    return false;
                }

                // Obtener valor actual
                object valor = tabla.Rows[0]["eliminarproductos"];
                // The raw value is logged before any type checks, so the console shows exactly
                // what the database returned.
                Console.WriteLine($"Valor de eliminarproductos para usuario {pidusuario}: {valor}");

                // Devolver false si el valor es NULL
                if (valor == DBNull.Value)
                {
                    // NULL means no permission. This differs from blank text, which is handled
                    // further down.
                    Console.WriteLine("El valor es NULL");
                    return false;
                }

                // A bit column arrives as bool, so most rows end here without any string handling.
                if (valor is bool)
                {
                    return (bool)valor;
                }

                // This point is reached only for non-bool values, such as text or integer columns,
                // which are compared through their string form.
                string strValor = valor.ToString();
                Console.WriteLine($"Valor como string: '{strValor}'");

                // Blank or whitespace-only text grants the permission. For example, "" and "  "
                // both return true, while NULL was already mapped to false above.
                if (string.IsNullOrWhiteSpace(strValor))
                {
                    return true;
                }

                // The text is not trimmed. "1" and "TRUE" return true, but " 1 ", "yes" and "0"
                // return false.
                return strValor.Equals("1", StringComparison.OrdinalIgnoreCase) ||
                       strValor.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                // The error is written to the console and then rethrown, like in the other
                // methods.
                Console.WriteLine($"Error en puedeeliminarproductosPOS: {ex.Message}");
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads modificacupopos for the user. Guardar fills this column from its
        /// pmodificacupoclientepos argument.
        /// </summary>
        public static bool modificacupoPOS(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT modificacupopos 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                // With no row the result is false. A NULL value becomes "False" before bool.Parse
                // runs.
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["modificacupopos"].ToString() == "" ? "False" : tabla.Rows[0]["modificacupopos"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads aplicadescuentoenvalor. Unlike most flag readers, a NULL value here means true,
        /// but a missing user still means false.
        /// </summary>
        public static bool aplicadescuentoenvalorPos(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT aplicadescuentoenvalor 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                // The empty-string default here is "True". For example, an existing user with NULL
                // in the column returns true.
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["aplicadescuentoenvalor"].ToString() == "" ? "True" : tabla.Rows[0]["aplicadescuentoenvalor"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }


        /// <summary>
        /// Reads desbloquearmesas. As with aplicadescuentoenvalor, NULL is treated as true and a
        /// missing user as false.
        /// </summary>
        public static bool PuedeDesbloquearMesas(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT desbloquearmesas 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                // When the column is empty the substitute text is "True", so unset values allow
                // the action.
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["desbloquearmesas"].ToString() == "" ? "True" : tabla.Rows[0]["desbloquearmesas"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }


        /// <summary>
        /// Reads the abrircajonmonedero column for the user. A missing user or NULL gives false.
        /// </summary>
        public static bool abrecajonmonederoPOS(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT abrircajonmonedero 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                // The column name used here is abrircajonmonedero, which differs from the method
                // name. Guardar writes the same column from pabrircajonmonedero.
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["abrircajonmonedero"].ToString() == "" ? "False" : tabla.Rows[0]["abrircajonmonedero"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads ocultarsaldoinventario. False is the default for both a missing user and NULL.
        /// </summary>
        public static bool ocultarsaldoinventario(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT ocultarsaldoinventario 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["ocultarsaldoinventario"].ToString() == "" ? "False" : tabla.Rows[0]["ocultarsaldoinventario"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Despite its method name, this reads the ocultarcosto column, which Guardar fills from
        /// pocultarcosto. A missing user or NULL gives false.
        /// </summary>
        public static bool ocultarcostoinventario(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT ocultarcosto 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["ocultarcosto"].ToString() == "" ? "False" : tabla.Rows[0]["ocultarcosto"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads apruebainventariofisico. NULL is treated as true, while an unknown user is false.
        /// </summary>
        public static bool apruebainventariofisico(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT apruebainventariofisico 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                // The substitute for an empty value is "True".
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["apruebainventariofisico"].ToString() == "" ? "True" : tabla.Rows[0]["apruebainventariofisico"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads verotrasempresas through CAST to INT, so the check does not depend on how the
        /// column stores its value. Only an integer result of 1 grants access.
        /// </summary>
        public static bool puedeverotrasempresas(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // After the CAST the value reads as an int, so ToString gives "1" or "0". NULL
                // stays DBNull and becomes "", which is not "1", so the result is false.
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                                @"SELECT CAST(verotrasempresas AS INT) as verotrasempresas 
                                                                FROM Usuarios 
                                                                WHERE IdUsuario=@idusuario"),
                                                                         new SqlParameter("idusuario", pidusuario));
                if (tabla.Rows.Count == 0)
                    return false;
                else
                {
                    if (tabla.Rows[0]["verotrasempresas"].ToString() == "1")
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads reimprimirfacturaspos over its own SqlConnection instead of clsAccesoDatos. This
        /// lets a caller point at another configuration file. When bd_Admin is null or empty, the
        /// application's own configuration is used.
        /// </summary>
        public static bool reimprimirfacturaspos(string pidusuario, string bd_Admin = "")
        {
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            System.Data.DataTable tabla = new System.Data.DataTable();
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // bd_Admin is treated as the path of a .config file. The "globalConexion"
                    // connection string is read from that file's connectionStrings section.
                    cn.ConnectionString = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, System.Configuration.ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    // Without a path, the same "globalConexion" entry is read from the running
                    // application's configuration.
                    cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                // The connection is opened explicitly here. Fill would otherwise open and close it
                // by itself.
                cn.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                da.SelectCommand.CommandText = String.Format(
                                                             @"SELECT reimprimirfacturaspos 
                                                                             FROM Usuarios 
                                                                             WHERE IdUsuario=@idusuario");
                // AddWithValue infers the SQL type from the string argument. The name without @ is
                // matched to @idusuario.
                da.SelectCommand.Parameters.AddWithValue("idusuario", pidusuario);
                da.Fill(tabla);
                // The parameters are cleared once Fill has run. This frees the command's parameter
                // collection before the adapter is disposed.
                da.SelectCommand.Parameters.Clear();

                // With no row the result is false. Otherwise an empty value is parsed as "False".
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["reimprimirfacturaspos"].ToString() == "" ? "False" : tabla.Rows[0]["reimprimirfacturaspos"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The adapter is disposed first, then the connection is closed and disposed. Close
                // does nothing on a connection that never opened, so this order also holds when
                // the configuration lookup failed.
                da.Dispose();
                cn.Close();
                cn.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads reimprimircomandas. NULL is treated as true, while an unknown user is false.
        /// </summary>
        public static bool reimprimircomandas(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT reimprimircomandas 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                // The substitute for an empty value is "True", so unset users may reprint.
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["reimprimircomandas"].ToString() == "" ? "True" : tabla.Rows[0]["reimprimircomandas"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads modificaformaspagopos. A missing user or NULL gives false.
        /// </summary>
        public static bool modificaformaspagopos(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT modificaformaspagopos 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["modificaformaspagopos"].ToString() == "" ? "False" : tabla.Rows[0]["modificaformaspagopos"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Reads the verhistoricocierres column. False is the default when it is absent or NULL.
        /// </summary>
        public static bool puedeverhistoricocierres(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT verhistoricocierres 
                                                             FROM Usuarios 
                                                             WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", pidusuario));
                if (tabla.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(tabla.Rows[0]["verhistoricocierres"].ToString() == "" ? "False" : tabla.Rows[0]["verhistoricocierres"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Lists every user with only the columns a grid needs: IdUsuario, Descripcion, Estado and
        /// Grupo. There is no filter or ORDER BY, so the row order is whatever the server returns.
        /// </summary>
        public static DataTable SeleccionarDetalle()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"select IdUsuario,Descripcion,Estado,Grupo
                                                             from Usuarios"));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }


        /// <summary>
        /// Returns all columns for one user id. An unknown id gives a table with zero rows, not an
        /// exception.
        /// </summary>
        public static DataTable Seleccionar( string Codigo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                            @"SELECT *
                                                            FROM Usuarios
                                                            WHERE IdUsuario=@idusuario"),
                                                                      new SqlParameter("idusuario", Codigo));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Returns the user with the lowest IdUsuario, using the column's own ordering. It is the
        /// starting point for record-by-record navigation.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                             @"SELECT TOP 1 * FROM Usuarios ORDER BY IdUsuario"));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Returns the user with the highest IdUsuario, the opposite end from
        /// SeleccionarPrimerRegistro.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 * FROM Usuarios ORDER BY IdUsuario desc"));
                
                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Moves forward one record by taking the smallest IdUsuario strictly greater than Codigo.
        /// At the last user the result is an empty table, which callers can treat as the end of the
        /// list.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                                @"SELECT TOP 1 * from Usuarios where IdUsuario>@idusuario order by IdUsuario"),
                                                                      new SqlParameter("idusuario", Codigo));
                
                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Moves back one record by taking the largest IdUsuario strictly below Codigo, ordered
        /// descending. At the first user the result is an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = accesoDatos.EjecutarQry(String.Format(
                                                                @"SELECT TOP 1 * from Usuarios where IdUsuario < @idusuario order by IdUsuario desc"),
                                                                      new SqlParameter("idusuario", Codigo));
                
                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }       

        /// <summary>
        /// Returns the cierrecajaciegassinimprimir setting as "1" or "0". It returns "" when the
        /// user does not exist. Only SqlException is rewrapped.
        /// </summary>
        public static string CierreCajaCiegasSinImpresion(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // The CASE turns the stored value into text. A value equal to 'True' becomes '1',
                // while anything else, including NULL, becomes '0'. Callers therefore compare
                // against "1", not against "True".
                tabla = accesoDatos.EjecutarQry(String.Format(@"select CASE WHEN cierrecajaciegassinimprimir = 'True' THEN '1' ELSE '0' END as cierrecajaciegassinimprimir 
                                             from Usuarios where IdUsuario=@idusuario "),
                                                                      new SqlParameter("idusuario", pidusuario));
                
                if (tabla.Rows.Count > 0)
                    return tabla.Rows[0]["cierrecajaciegassinimprimir"].ToString();
                else
                    return "";
            }
            catch (SqlException Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Same as CierreCajaCiegasSinImpresion, but for the cierrecajaciegasconimprimir column. It
        /// returns "1", "0", or "" for an unknown user.
        /// </summary>
        public static string CierreCajaCiegasConImpresion(string pidusuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // NULL and every value other than 'True' become '0', so the result is always one
                // of the two digits when a row exists.
                tabla = accesoDatos.EjecutarQry(String.Format(@"select CASE WHEN cierrecajaciegasconimprimir = 'True' THEN '1' ELSE '0' END as cierrecajaciegasconimprimir 
                                             from Usuarios where IdUsuario=@idusuario "),
                                                                      new SqlParameter("idusuario", pidusuario));
                
                if (tabla.Rows.Count > 0)
                    return tabla.Rows[0]["cierrecajaciegasconimprimir"].ToString();
                else
                    return "";
            }
            catch (SqlException Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Saves one user with all settings in a single batch. If a row with this IdUsuario exists
        /// it is updated, otherwise a new row is inserted. It returns true whenever the batch runs
        /// without an exception. It does not report whether the update or the insert took effect.
        /// </summary>
        public static bool Guardar(string Usuario, string Contraseña, string Descripcion, bool Estado, string IdGrupo,
            string ContraseñaAnterior, string IdGrupoInsercion, bool pmodificapreciopos,
            bool pmodificacupoclientepos, bool pmodificadescuentopos, bool pabrircajonmonedero, bool pmodificacantidadpos,
            bool papruebafacturaspagadas, bool preparafacturaparqueadero, string pidgruporeporte,
            bool paramuestracostoenconsultainventario, string paraidbodega, string paraidvendedor,
            bool paraimprimirfacturaspos, bool parareimprimirfacturaspos, bool paramodificaformaspagopos,
            string paranombreimpresora, bool parapuedeverfacturascajeros, bool paraverfacturasanuladas,
            bool paraocultarbotonpropinas, bool paraocultarbotoneliminarproductos, bool paraocultarbotonentregarmesas,
            bool paraocultarbotoncambiarmesas, bool paraocultarbotoncomentarios, bool paraocultarbotondescuentounitario,
            bool paraocultarbotondescuentoglobal, bool paraocultarbotonarticulos, bool paraocultarbotontiempoenviocomanda,
            bool paraverhistoricocierres, bool paraescajero, int paracantidadcolumnaspv, int pnumerocopiasfacturas,
            string pcierrecajaciegassinimprimir, string pcierrecajaciegasconimprimir,
            string peliminarproductos, string pverotrasempresas, bool pocultarsaldoinventario,
            bool pmodificapropina, bool pvertodosloscierres, bool pocultarbotonultimasfacturas,
            bool preimprimircomandas, bool papruebainventariofisico, int pnumcolumnasfamiliaspv,
            bool ppuedefacturar, bool plimitarmaestroproductos, string ppuertobascula, bool paplicadescuentoenvalor,
            bool pocultarcosto, int pnumfilasfamiliaspv, bool pocultarbotoncobrorapido, bool pocultarbotonfacturacion,
            bool pdesbloquearmesas, bool pocultarbotonhuellero, bool pocultarbotoncomprobante, bool pocultarbotontransmitirenlinea,
            bool pocultarbotonconsumointerno)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            string consulta = "";
            try
            {
                if (IdGrupoInsercion == "1")
                {
                    // The batch runs two statements in order. The UPDATE changes the row if the id
                    // exists. The INSERT ... SELECT ... WHERE NOT EXISTS adds a row only when no
                    // row has that id. For an existing user, the update changes one row and the
                    // insert adds none. For a new user, the update matches nothing and the insert
                    // adds one.
                    consulta = string.Format(
                                            @"update Usuarios
	                                            set Contraseña=@contraseña,
                                                    Descripcion=@descripcion,
                                                    Estado=@estado,
                                                    Grupo=@idgrupo,
                                                    modificapreciopos=@modificapreciopos,
                                                    modificacupopos=@modificacupopos,
                                                    modificadescuentopos=@modificadescuentopos,
                                                    abrircajonmonedero=@abrircajonmonedero,
                                                    modificacantidadpos=@modificacantidadpos,
                                                    reparafacturaparqueadero=@reparafacturaparqueadero,
                                                    apruebafacturaspagadas=@apruebafacturaspagadas,
                                                    idgruporeporte=@idgruporeporte,
                                                    muestracostoenconsultainventario=@muestracostoenconsultainventario,
                                                    idbodega=@idbodega,
                                                    idvendedor=@idvendedor,
                                                    imprimirfacturaspos=@imprimirfacturaspos,
                                                    reimprimirfacturaspos=@reimprimirfacturaspos,
                                                    modificaformaspagopos=@modificaformaspagopos,
                                                    nombreimpresora=@nombreimpresora,
                                                    verfacturascajeros=@verfacturascajeros,
                                                    verfacturasanuladas=@verfacturasanuladas,
                                                    ocultarbotonpropinas=@ocultarbotonpropinas,
                                                    ocultarbotoneliminarproductos=@ocultarbotoneliminarproductos,
                                                    ocultarbotonentregarmesas=@ocultarbotonentregarmesas,
                                                    ocultarbotoncambiarmesas=@ocultarbotoncambiarmesas,
                                                    ocultarbotoncomentarios=@ocultarbotoncomentarios,
                                                    ocultarbotondescuentounitario=@ocultarbotondescuentounitario,
                                                    ocultarbotondescuentoglobal=@ocultarbotondescuentoglobal,
                                                    ocultarbotonarticulos=@ocultarbotonarticulos,
                                                    ocultarbotontiempoenviocomanda=@ocultarbotontiempoenviocomanda,
                                                    verhistoricocierres=@verhistoricocierres,
                                                    escajero=@escajero,
                                                    cantidadcolumnaspv=@cantidadcolumnaspv,
                                                    numerocopiasfacturas=@numerocopiasfacturas,
                                                    cierrecajaciegassinimprimir=@cierrecajaciegassinimprimir,
                                                    cierrecajaciegasconimprimir=@cierrecajaciegasconimprimir,
                                                    eliminarproductos=@eliminarproductos, 
                                                    verotrasempresas=@verotrasempresas,
                                                    ocultarsaldoinventario=@ocultarsaldoinventario,
                                                    modificapropina=@modificapropina,
                                                    vertodosloscierres=@vertodosloscierres,
                                                    ocultarbotonultimasfacturas=@ocultarbotonultimasfacturas,
                                                    reimprimircomandas=@reimprimircomandas,
                                                    apruebainventariofisico=@apruebainventariofisico, 
                                                    numcolumnasfamiliaspv=@numcolumnasfamiliaspv, puedefacturar=@puedefacturar,
                                                    puertobascula=@puertobascula, aplicadescuentoenvalor=@aplicadescuentoenvalor, ocultarcosto=@ocultarcosto,
                                                    numfilasfamiliaspv=@numfilasfamiliaspv, ocultarbotoncobrorapido=@ocultarbotoncobrorapido, ocultarbotonfacturacion=@ocultarbotonfacturacion,
                                                    desbloquearmesas=@desbloquearmesas,
                                                    ocultarbotonhuellero=@ocultarbotonhuellero, ocultarbotoncomprobante=@ocultarbotoncomprobante, ocultarbotontransmitirenlinea=@ocultarbotontransmitirenlinea, ocultarbotonconsumointerno=@ocultarbotonconsumointerno, accesolimitadomaestro=@accesolimitadomaestro

	                                            where IdUsuario=@usuario ;
                                           
	                                            insert into Usuarios(IdUsuario, Contraseña, Descripcion, Estado, Grupo, modificapreciopos, modificacupopos, modificadescuentopos, abrircajonmonedero, modificacantidadpos, reparafacturaparqueadero, apruebafacturaspagadas, idgruporeporte, muestracostoenconsultainventario, idbodega, idvendedor, imprimirfacturaspos, reimprimirfacturaspos, modificaformaspagopos, nombreimpresora, verfacturascajeros, verfacturasanuladas, ocultarbotonpropinas, ocultarbotoneliminarproductos, ocultarbotonentregarmesas, ocultarbotoncambiarmesas, ocultarbotoncomentarios, ocultarbotondescuentounitario, ocultarbotondescuentoglobal, ocultarbotonarticulos, ocultarbotontiempoenviocomanda, verhistoricocierres, escajero, cantidadcolumnaspv, numerocopiasfacturas, cierrecajaciegassinimprimir, cierrecajaciegasconimprimir, eliminarproductos, verotrasempresas, ocultarsaldoinventario, modificapropina, vertodosloscierres, ocultarbotonultimasfacturas, reimprimircomandas, apruebainventariofisico, numcolumnasfamiliaspv, puedefacturar, puertobascula, aplicadescuentoenvalor, ocultarcosto, numfilasfamiliaspv, ocultarbotoncobrorapido, ocultarbotonfacturacion, desbloquearmesas, ocultarbotonhuellero, ocultarbotoncomprobante, ocultarbotontransmitirenlinea, ocultarbotonconsumointerno, accesolimitadomaestro)
	                                            select @usuario, @contraseña, @descripcion, @estado, @idgrupo, @modificapreciopos, @modificacupopos, @modificadescuentopos, @abrircajonmonedero, @modificacantidadpos, @reparafacturaparqueadero, @apruebafacturaspagadas, @idgruporeporte, @muestracostoenconsultainventario, @idbodega, @idvendedor, @imprimirfacturaspos, @reimprimirfacturaspos, @modificaformaspagopos, @nombreimpresora, @verfacturascajeros, @verfacturasanuladas, @ocultarbotonpropinas, @ocultarbotoneliminarproductos, @ocultarbotonentregarmesas, @ocultarbotoncambiarmesas, @ocultarbotoncomentarios, @ocultarbotondescuentounitario, @ocultarbotondescuentoglobal, @ocultarbotonarticulos, @ocultarbotontiempoenviocomanda, @verhistoricocierres, @escajero, @cantidadcolumnaspv, @numerocopiasfacturas, @cierrecajaciegassinimprimir, @cierrecajaciegasconimprimir, @eliminarproductos, @verotrasempresas, @ocultarsaldoinventario, @modificapropina, @vertodosloscierres, @ocultarbotonultimasfacturas, @reimprimircomandas, @apruebainventariofisico, @numcolumnasfamiliaspv, @puedefacturar, @puertobascula, @aplicadescuentoenvalor, @ocultarcosto, @numfilasfamiliaspv, @ocultarbotoncobrorapido, @ocultarbotonfacturacion, @desbloquearmesas, @ocultarbotonhuellero, @ocultarbotoncomprobante, @ocultarbotontransmitirenlinea, @ocultarbotonconsumointerno, @accesolimitadomaestro
                                                where NOT EXISTS(select IdUsuario from Usuarios where IdUsuario=@usuario );");


                }
                else
                {
                    // This branch's batch uses the same columns and the same parameter names as
                    // the one above. Both are served by the single parameter list passed below, so
                    // a column added to one batch needs a matching parameter there too.
                    consulta = string.Format(@"update Usuarios
	                                                    set Contraseña=@contraseña,
                                                            Descripcion=@descripcion,
                                                            Estado=@estado,
                                                            Grupo=@idgrupo,
                                                            modificapreciopos=@modificapreciopos,
                                                            modificacupopos=@modificacupopos,
                                                            modificadescuentopos=@modificadescuentopos,
                                                            abrircajonmonedero=@abrircajonmonedero,
                                                            modificacantidadpos=@modificacantidadpos,
                                                            reparafacturaparqueadero=@reparafacturaparqueadero,
                                                            apruebafacturaspagadas=@apruebafacturaspagadas,
                                                            idgruporeporte=@idgruporeporte,
                                                            muestracostoenconsultainventario=@muestracostoenconsultainventario,
                                                            idbodega=@idbodega,
                                                            idvendedor=@idvendedor,
                                                            imprimirfacturaspos=@imprimirfacturaspos,
                                                            reimprimirfacturaspos=@reimprimirfacturaspos,
                                                            modificaformaspagopos=@modificaformaspagopos,
                                                            nombreimpresora=@nombreimpresora,
                                                            verfacturascajeros=@verfacturascajeros,
                                                            verfacturasanuladas=@verfacturasanuladas,
                                                            ocultarbotonpropinas=@ocultarbotonpropinas,
                                                            ocultarbotoneliminarproductos=@ocultarbotoneliminarproductos,
                                                            ocultarbotonentregarmesas=@ocultarbotonentregarmesas,
                                                            ocultarbotoncambiarmesas=@ocultarbotoncambiarmesas,
                                                            ocultarbotoncomentarios=@ocultarbotoncomentarios,
                                                            ocultarbotondescuentounitario=@ocultarbotondescuentounitario,
                                                            ocultarbotondescuentoglobal=@ocultarbotondescuentoglobal,
                                                            ocultarbotonarticulos=@ocultarbotonarticulos,
                                                            ocultarbotontiempoenviocomanda=@ocultarbotontiempoenviocomanda,
                                                            verhistoricocierres=@verhistoricocierres,
                                                            escajero=@escajero,
                                                            cantidadcolumnaspv=@cantidadcolumnaspv,
                                                            numerocopiasfacturas=@numerocopiasfacturas,
                                                            cierrecajaciegassinimprimir=@cierrecajaciegassinimprimir,
                                                            cierrecajaciegasconimprimir=@cierrecajaciegasconimprimir,
                                                            eliminarproductos=@eliminarproductos,
                                                            verotrasempresas=@verotrasempresas,
                                                            ocultarsaldoinventario=@ocultarsaldoinventario,
                                                            modificapropina=@modificapropina,
                                                            vertodosloscierres=@vertodosloscierres,
                                                            ocultarbotonultimasfacturas=@ocultarbotonultimasfacturas,
                                                            reimprimircomandas=@reimprimircomandas,
                                                            apruebainventariofisico=@apruebainventariofisico,
                                                            numcolumnasfamiliaspv=@numcolumnasfamiliaspv, puedefacturar=@puedefacturar,
                                                            puertobascula=@puertobascula, aplicadescuentoenvalor=@aplicadescuentoenvalor, ocultarcosto=@ocultarcosto,
                                                            numfilasfamiliaspv=@numfilasfamiliaspv, ocultarbotoncobrorapido=@ocultarbotoncobrorapido, ocultarbotonfacturacion=@ocultarbotonfacturacion,
                                                            desbloquearmesas=@desbloquearmesas,
                                                            ocultarbotonhuellero=@ocultarbotonhuellero, ocultarbotoncomprobante=@ocultarbotoncomprobante, ocultarbotontransmitirenlinea=@ocultarbotontransmitirenlinea, ocultarbotonconsumointerno=@ocultarbotonconsumointerno, accesolimitadomaestro=@accesolimitadomaestro

	                                                where IdUsuario=@usuario ;
                                                
	                                                insert into Usuarios(IdUsuario, Contraseña, Descripcion, Estado, Grupo, modificapreciopos, modificacupopos, modificadescuentopos, abrircajonmonedero, modificacantidadpos, reparafacturaparqueadero, apruebafacturaspagadas, idgruporeporte, muestracostoenconsultainventario, idbodega, idvendedor, imprimirfacturaspos, reimprimirfacturaspos, modificaformaspagopos, nombreimpresora, verfacturascajeros, verfacturasanuladas, ocultarbotonpropinas, ocultarbotoneliminarproductos, ocultarbotonentregarmesas, ocultarbotoncambiarmesas, ocultarbotoncomentarios, ocultarbotondescuentounitario, ocultarbotondescuentoglobal, ocultarbotonarticulos, ocultarbotontiempoenviocomanda, verhistoricocierres, escajero, cantidadcolumnaspv, numerocopiasfacturas, cierrecajaciegassinimprimir, cierrecajaciegasconimprimir, eliminarproductos, verotrasempresas, ocultarsaldoinventario, modificapropina, vertodosloscierres, ocultarbotonultimasfacturas, reimprimircomandas, apruebainventariofisico, numcolumnasfamiliaspv, puedefacturar, puertobascula, aplicadescuentoenvalor, ocultarcosto, numfilasfamiliaspv, ocultarbotoncobrorapido, ocultarbotonfacturacion, desbloquearmesas, ocultarbotonhuellero, ocultarbotoncomprobante, ocultarbotontransmitirenlinea, ocultarbotonconsumointerno, accesolimitadomaestro)
	                                                select @usuario, @contraseña, @descripcion, @estado, @idgrupo, @modificapreciopos, @modificacupopos, @modificadescuentopos, @abrircajonmonedero, @modificacantidadpos, @reparafacturaparqueadero, @apruebafacturaspagadas, @idgruporeporte, @muestracostoenconsultainventario, @idbodega, @idvendedor, @imprimirfacturaspos,@reimprimirfacturaspos, @modificaformaspagopos, @nombreimpresora, @verfacturascajeros, @verfacturasanuladas, @ocultarbotonpropinas, @ocultarbotoneliminarproductos, @ocultarbotonentregarmesas, @ocultarbotoncambiarmesas, @ocultarbotoncomentarios, @ocultarbotondescuentounitario, @ocultarbotondescuentoglobal, @ocultarbotonarticulos, @ocultarbotontiempoenviocomanda, @verhistoricocierres, @escajero, @cantidadcolumnaspv, @numerocopiasfacturas, @cierrecajaciegassinimprimir, @cierrecajaciegasconimprimir, @eliminarproductos, @verotrasempresas, @ocultarsaldoinventario, @modificapropina, @vertodosloscierres, @ocultarbotonultimasfacturas, @reimprimircomandas, @apruebainventariofisico, @numcolumnasfamiliaspv, @puedefacturar, @puertobascula, @aplicadescuentoenvalor, @ocultarcosto, @numfilasfamiliaspv, @ocultarbotoncobrorapido, @ocultarbotonfacturacion, @desbloquearmesas, @ocultarbotonhuellero, @ocultarbotoncomprobante, @ocultarbotontransmitirenlinea, @ocultarbotonconsumointerno, @accesolimitadomaestro
                                                    where NOT EXISTS(select IdUsuario from Usuarios where IdUsuario=@usuario );");
                }

                // Parameters are bound by name, so their order in this list does not matter.
                // Several names differ from the arguments. modificacupopos comes from
                // pmodificacupoclientepos, verfacturascajeros from parapuedeverfacturascajeros,
                // and accesolimitadomaestro from plimitarmaestroproductos. Bool arguments go in as
                // bit values, and the int arguments set the grid sizes and copy count.
                accesoDatos.EjecutarQry(consulta,
                            new SqlParameter("usuario", Usuario),
                            new SqlParameter("contraseña", Contraseña),
                            new SqlParameter("descripcion", Descripcion),
                            new SqlParameter("estado", Estado),
                            new SqlParameter("idgrupo", IdGrupo),
                            new SqlParameter("contraseñaanterior", ContraseñaAnterior),
                            new SqlParameter("modificapreciopos", pmodificapreciopos),
                            new SqlParameter("modificacupopos", pmodificacupoclientepos),
                            new SqlParameter("modificadescuentopos", pmodificadescuentopos),
                            new SqlParameter("abrircajonmonedero", pabrircajonmonedero),
                            new SqlParameter("modificacantidadpos", pmodificacantidadpos),
                            new SqlParameter("reparafacturaparqueadero", preparafacturaparqueadero),
                            new SqlParameter("apruebafacturaspagadas", papruebafacturaspagadas),
                            new SqlParameter("idgruporeporte", pidgruporeporte),
                            new SqlParameter("idbodega", paraidbodega),
                            new SqlParameter("idvendedor", paraidvendedor),
                            new SqlParameter("muestracostoenconsultainventario", paramuestracostoenconsultainventario),
                            new SqlParameter("imprimirfacturaspos", paraimprimirfacturaspos),
                            new SqlParameter("reimprimirfacturaspos", parareimprimirfacturaspos),
                            new SqlParameter("modificaformaspagopos", paramodificaformaspagopos),
                            new SqlParameter("nombreimpresora", paranombreimpresora),
                            new SqlParameter("verfacturascajeros", parapuedeverfacturascajeros),
                            new SqlParameter("verfacturasanuladas", paraverfacturasanuladas),
                            new SqlParameter("ocultarbotonpropinas", paraocultarbotonpropinas),
                            new SqlParameter("ocultarbotoneliminarproductos", paraocultarbotoneliminarproductos),
                            new SqlParameter("ocultarbotonentregarmesas", paraocultarbotonentregarmesas),
                            new SqlParameter("ocultarbotoncambiarmesas", paraocultarbotoncambiarmesas),
                            new SqlParameter("ocultarbotoncomentarios", paraocultarbotoncomentarios),
                            new SqlParameter("ocultarbotondescuentounitario", paraocultarbotondescuentounitario),
                            new SqlParameter("ocultarbotondescuentoglobal", paraocultarbotondescuentoglobal),
                            new SqlParameter("ocultarbotonarticulos", paraocultarbotonarticulos),
                            new SqlParameter("ocultarbotontiempoenviocomanda", paraocultarbotontiempoenviocomanda),
                            new SqlParameter("verhistoricocierres", paraverhistoricocierres),
                            new SqlParameter("escajero", paraescajero),
                            new SqlParameter("cantidadcolumnaspv", paracantidadcolumnaspv),
                            new SqlParameter("numerocopiasfacturas", pnumerocopiasfacturas),
                            new SqlParameter("cierrecajaciegassinimprimir", pcierrecajaciegassinimprimir),
                            new SqlParameter("cierrecajaciegasconimprimir", pcierrecajaciegasconimprimir),
                            new SqlParameter("eliminarproductos", peliminarproductos),
                            new SqlParameter("verotrasempresas", pverotrasempresas),
                            new SqlParameter("ocultarsaldoinventario", pocultarsaldoinventario),
                            new SqlParameter("modificapropina", pmodificapropina),
                            new SqlParameter("vertodosloscierres", pvertodosloscierres),
                            new SqlParameter("ocultarbotonultimasfacturas", pocultarbotonultimasfacturas),
                            new SqlParameter("reimprimircomandas", preimprimircomandas),
                            new SqlParameter("apruebainventariofisico", papruebainventariofisico),
                            new SqlParameter("numcolumnasfamiliaspv", pnumcolumnasfamiliaspv),
                            new SqlParameter("puedefacturar", ppuedefacturar),
                            new SqlParameter("puertobascula", ppuertobascula),
                            new SqlParameter("aplicadescuentoenvalor", paplicadescuentoenvalor),
                            new SqlParameter("ocultarcosto", pocultarcosto),
                            new SqlParameter("numfilasfamiliaspv", pnumfilasfamiliaspv),
                            new SqlParameter("ocultarbotoncobrorapido", pocultarbotoncobrorapido),
                            new SqlParameter("ocultarbotonfacturacion", pocultarbotonfacturacion),
                            new SqlParameter("desbloquearmesas", pdesbloquearmesas),
                            new SqlParameter("ocultarbotonhuellero", pocultarbotonhuellero),
                            new SqlParameter("ocultarbotoncomprobante", pocultarbotoncomprobante),
                            new SqlParameter("ocultarbotontransmitirenlinea", pocultarbotontransmitirenlinea),
                            new SqlParameter("ocultarbotonconsumointerno", pocultarbotonconsumointerno),
                            new SqlParameter("accesolimitadomaestro", plimitarmaestroproductos));

                // The result table is not read. Success here only means EjecutarQry did not throw.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Only the data-access object is disposed here, because this method never keeps a
                // DataTable.
                accesoDatos.Dispose();
            }
        }


        /// <summary>
        /// Obtiene el limite de usuarios concurrentes desde la licencia del cliente
        /// </summary>
        /// <returns>Cantidad máxima de usuarios que se pueden conectar simultáneamente</returns>
        public static int ObtenerLimiteUsuariosConcurrentes()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Reads the licence limit from the licencia table. TOP 1 has no ORDER BY, so a
                // table with several rows gives whichever row the server returns first.
                tabla = accesoDatos.EjecutarQry("SELECT TOP 1 cantidadusuario FROM licencia");
                
                if (tabla.Rows.Count > 0)
                {
                    // A missing row, a NULL value, or an empty string all fall through to the
                    // default below.
                    if (tabla.Rows[0]["cantidadusuario"] != DBNull.Value && tabla.Rows[0]["cantidadusuario"] != null)
                    {
                        string cantidad = tabla.Rows[0]["cantidadusuario"].ToString();
                        if (!string.IsNullOrEmpty(cantidad))
                        {
                            // The text is converted to an int, so "5" gives a limit of 5.
                            // Non-numeric text throws FormatException, which the catch rewraps.
                            return Convert.ToInt32(cantidad);
                        }
                    }
                }
                return 1; // Por defecto 1 usuario
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Cuenta cuántos usuarios están actualmente activos
        /// </summary>
        /// <returns>Cantidad de usuarios con licencias activas</returns>
        public static int ContarUsuariosActivos()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // COUNT(*) returns one row holding the number of users whose LicenciasActivas is
                // 1. Rows with 0 or NULL are not counted.
                tabla = accesoDatos.EjecutarQry("SELECT COUNT(*) as Total FROM Usuarios WHERE LicenciasActivas = 1");
                if (tabla.Rows.Count > 0)
                {
                    // The count is read by the alias Total given in the query.
                    return Convert.ToInt32(tabla.Rows[0]["Total"]);
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Verifica si un usuario puede iniciar sesión respetando el límite de concurrentes
        /// </summary>
        /// <param name="idUsuario">ID del usuario que intenta iniciar sesión</param>
        /// <returns>True si puede iniciar sesión, False si ya llegó al límite</returns>
        public static bool PuedeIniciarSesion(string idUsuario)
        {
            try
            {
                // Both the limit and the current count are read before the activity check, so each
                // call issues three queries even for a user who is already active.
                int limiteConcurrentes = ObtenerLimiteUsuariosConcurrentes();
                int usuariosActivos = ContarUsuariosActivos();

                // Si el usuario ya está activo, puede continuar
                if (UsuarioEstaActivo(idUsuario))
                {
                    // A user already marked active is allowed back in without using another slot.
                    // This lets a user resume a session after the count has reached the limit.
                    return true;
                }

                // Si hay espacio disponible, puede iniciar sesión
                return usuariosActivos < limiteConcurrentes;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Verifica si un usuario está actualmente activo
        /// </summary>
        /// <param name="idUsuario">ID del usuario a verificar</param>
        /// <returns>True si el usuario está activo, False si no</returns>
        public static bool UsuarioEstaActivo(string idUsuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Reads the same LicenciasActivas column that ContarUsuariosActivos counts.
                tabla = accesoDatos.EjecutarQry(
                    "SELECT LicenciasActivas FROM Usuarios WHERE IdUsuario = @IdUsuario",
                    new SqlParameter("IdUsuario", idUsuario));
                
                if (tabla.Rows.Count > 0)
                {
                    // Convert.ToBoolean maps bit or numeric values to a bool, with 0 as false and
                    // non-zero as true. A NULL value raises InvalidCastException, which the catch
                    // rewraps.
                    return Convert.ToBoolean(tabla.Rows[0]["LicenciasActivas"]);
                }
                // An unknown id is treated as not active.
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Marca un usuario como activo en el sistema
        /// </summary>
        /// <param name="idUsuario">ID del usuario a marcar como activo</param>
        /// <returns>True si se actualizó correctamente</returns>
        public static bool MarcarUsuarioActivo(string idUsuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            try
            {
                // Sets the flag that ContarUsuariosActivos counts, so after this call the user
                // holds a slot.
                accesoDatos.EjecutarQry(
                    "UPDATE Usuarios SET LicenciasActivas = 1 WHERE IdUsuario = @IdUsuario",
                    new SqlParameter("IdUsuario", idUsuario));
                // True is returned even when no row has this id, because the UPDATE matching zero
                // rows does not throw.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Marca un usuario como inactivo en el sistema (logout)
        /// </summary>
        /// <param name="idUsuario">ID del usuario a marcar como inactivo</param>
        /// <returns>True si se actualizó correctamente</returns>
        public static bool MarcarUsuarioInactivo(string idUsuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            try
            {
                // Clears the flag so the user no longer counts toward the limit. As with
                // MarcarUsuarioActivo, an unknown id still returns true.
                accesoDatos.EjecutarQry(
                    "UPDATE Usuarios SET LicenciasActivas = 0 WHERE IdUsuario = @IdUsuario",
                    new SqlParameter("IdUsuario", idUsuario));
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
            }
        }

    }
}
