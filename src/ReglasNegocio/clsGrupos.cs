/*
 * Manages product groups in the Grupos table. It covers lookups, navigation by IdGrupo, upserts,
 * deletion, ordering for the POS menu, bulk price and tax changes on the Referencias rows of a
 * group, and import from an Excel file. Most methods open their own clsAccesoDatos and run one SQL
 * batch through EjecutarQry, escaping quoted literals with TextoSql. Guardar and ImportarFamilias
 * instead open a SqlConnection with a transaction, so a failure rolls back all of their writes.
 * Ordering works in two steps: SeleccionaGruposOrden gives unordered groups a number after the
 * current maximum, and ActualizarOrdenGrupo sets the order of one group.
 */
using System;
using System.Linq;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    class clsGrupos
    {

        #region Funciones y Procedimientos Publicos

        /// <summary>
        /// True when a Grupos row has exactly this IdGrupo; the comparison here has no UPPER,
        /// unlike GrupoEliminable.
        /// </summary>
        public static bool ExisteGrupo(string IdGrupo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtRegistros = new DataTable();
            try
            {

                dtRegistros = AccesoDatos.EjecutarQry(string.Format(
                                                @"select IdGrupo 
                                                from Grupos where IdGrupo='{0}' ", TextoSql(IdGrupo)));


                if (dtRegistros.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtRegistros.Dispose();
                AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// A group can be deleted only when no Referencias row points at it, compared without
        /// regard to case. One matching row is enough, hence TOP 1. Eliminar does not run this
        /// check itself.
        /// </summary>
        public static bool GrupoEliminable(string IdGrupo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtRegistros = new DataTable();
            try
            {
                dtRegistros = AccesoDatos.EjecutarQry(string.Format(
                                                            @"select top 1 IdGrupo
                                                            from Referencias 
                                                            where UPPER(IdGrupo) = UPPER('{0}')", TextoSql(IdGrupo)));

                if (dtRegistros.Rows.Count > 0)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtRegistros.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Deletes the Grupos row whose IdGrupo matches exactly; an unknown code deletes nothing
        /// and raises no error.
        /// </summary>
        public static void Eliminar(string IdGrupo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            try
            {
                AccesoDatos.EjecutarQry(string.Format
                                        (@"delete  FROM Grupos where IdGrupo='{0}' ", TextoSql(IdGrupo)));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Returns the Grupo description for the code, matched without regard to case, or "" when
        /// no row matches.
        /// </summary>
        public static string SeleccionarDescripcion(string IdGrupo)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable dtRegistros = new DataTable();
            try
            {

                dtRegistros = AccesoDatos.EjecutarQry(string.Format(
                                                            @"select top 1 Grupo
                                                            from Grupos 
                                                            where UPPER(IdGrupo) = UPPER('{0}')", TextoSql(IdGrupo)));

                if (dtRegistros.Rows.Count > 0)
                    return dtRegistros.Rows[0]["Grupo"].ToString();
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtRegistros.Dispose();
                AccesoDatos.Dispose();
            }

        }

        public static DataTable Seleccionar()
        {


            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                // The Código and Descripción aliases and the cast of inventario to INT set the
                // column names and type of the returned table.
                Tabla = AccesoDatos.EjecutarQry(string.Format(
            @"
            SELECT 
                IdGrupo AS Código, 
                Grupo AS Descripción, 
                Estado, 
                menupos,
                CAST(inventario AS INT) as inventario
            FROM Grupos 
            ORDER BY Grupo ASC"));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Only groups with Estado=1, sorted by name, with RutaImagen added for display.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(
                @"select IdGrupo AS Código, Grupo AS Descripción, Estado, RutaImagen
                                                             from Grupos where Estado=1 order by Grupo asc"));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Returns every column of every group, with no filter or order.
        /// </summary>
        public static DataTable Exportar()
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(
                @"select *
                                                             from Grupos "));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Funcion creada para cargar los grupos activos que se muestran en el menu del POS
        /// </summary>
        /// <returns>tabla con los registros de los grupos</returns>
        public static DataTable SeleccionarActivosPOS()
        {

            // A group appears only if it is active and flagged for the POS menu. ISNULL turns a
            // missing ordengrupo into 0, so unordered groups sort before numbered ones, and ties
            // are then sorted by name.
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(
                @"SELECT IdGrupo, 
                       UPPER(Grupo) as Grupo, 
                       Estado, 
                       RutaImagen, 
                       colorboton, 
                       colorletra
                FROM Grupos 
                WHERE Estado = 1 
                AND menupos = 1
                ORDER BY ISNULL(ordengrupo, 0), 
                         Grupo ASC"));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Returns the editor fields of one group, using the same Código and Descripción aliases as
        /// Seleccionar().
        /// </summary>
        public static DataTable Seleccionar(string IdGrupo)
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(
            @"select IdGrupo AS Código, Grupo AS Descripción, Estado, RutaImagen, menupos, colorboton, colorletra, inventario 
                                                from Grupos
                                                where IdGrupo='{0}'", TextoSql(IdGrupo)));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Returns id, name and status of all groups, inactive ones too, with no order.
        /// </summary>
        public static DataTable SeleccionarCombobox()
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(
                                                    @"select IdGrupo, Grupo, Estado 
                                                from Grupos "));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Searches active groups whose code or name contains the filter. An empty filter yields
        /// '%%', which returns every active group.
        /// </summary>
        public static DataTable ConsultarGrupos(string Filtro)
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                // TextoSql escapes only quotes, so % and _ in the filter still work as LIKE
                // wildcards.
                Tabla = AccesoDatos.EjecutarQry(string.Format(@"select IdGrupo, Grupo
                                                                from Grupos                                                  
                                                                where Estado=1 and ( IdGrupo  like '%{0}%' or Grupo  like '%{0}%')", TextoSql(Filtro)));



                return Tabla;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos.Dispose();
                Tabla.Dispose();
            }
        }

        /// <summary>
        /// Fills in a missing ordengrupo, then returns every group in menu order.
        /// </summary>
        public static DataTable SeleccionaGruposOrden()
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();
            try
            {
                int max = 0;
                // ISNULL gives 0 when the table is empty or no group has an order yet, so
                // numbering then starts at 1.
                Tabla = AccesoDatos.EjecutarQry(string.Format("SELECT ISNULL(MAX(ordengrupo), 0) as ordengrupo FROM Grupos"));
                if (Tabla.Rows.Count > 0) 
                   max =  int.Parse(Tabla.Rows[0]["ordengrupo"].ToString());
                // ROW_NUMBER numbers only the groups whose ordengrupo is null, by name, and adds
                // max to each number. With max=3 and unordered groups Bebidas and Aseo, Aseo gets
                // 4 and Bebidas 5. The EXISTS clause limits the update to those groups; without
                // it, the subquery would return NULL for groups that already have an order and
                // erase it.
                AccesoDatos.EjecutarQry(string.Format(
                        @"UPDATE Grupos
                SET ordengrupo = (
                    SELECT orden.NuevoOrden 
                    FROM Grupos r 
                    INNER JOIN (
                        SELECT IdGrupo, 
                               Grupo, 
                               ROW_NUMBER() OVER (ORDER BY Grupo) + @ordengruposigue as NuevoOrden
                        FROM Grupos 
                        WHERE ordengrupo is null
                    ) orden ON orden.IdGrupo = r.IdGrupo
                    WHERE r.idgrupo = Grupos.idgrupo
                )
                WHERE EXISTS (
                    SELECT orden.NuevoOrden 
                    FROM Grupos r 
                    INNER JOIN (
                        SELECT IdGrupo, 
                               Grupo, 
                               ROW_NUMBER() OVER (ORDER BY Grupo) + @ordengruposigue as NuevoOrden
                        FROM Grupos 
                        WHERE ordengrupo is null
                    ) orden ON orden.IdGrupo = r.IdGrupo
                    WHERE r.idgrupo = Grupos.idgrupo
                )"),
            new SqlParameter("ordengruposigue", max));
                // Reset clears the columns and rows of the MAX query so the table can take the
                // final result.
                Tabla.Reset();
                // NuevoOrden is ordengrupo after the update; groups with the same order are then
                // sorted by name.
                Tabla = AccesoDatos.EjecutarQry(string.Format(@" SELECT IdGrupo, Grupo, ordengrupo as NuevoOrden FROM Grupos 
                                                                order by ordengrupo, Grupo"));

                return Tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Navigation over Grupos works the same way as in clsGrupoUsuario: the lowest IdGrupo, or
        /// zero rows when the table is empty.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(@"select TOP 1 * from Grupos order by IdGrupo asc"));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        public static DataTable SeleccionarUltimoRegistro()
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(@"select TOP 1 * from Grupos order by IdGrupo desc"));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Returns the next group, the lowest IdGrupo greater than the given one, or zero rows past
        /// the end.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string IdGrupo)
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(@"select TOP 1 * from Grupos where IdGrupo > '{0}' order by IdGrupo asc", TextoSql(IdGrupo)));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Returns the previous group, the highest IdGrupo less than the given one, or zero rows
        /// before the start.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string IdGrupo)
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(@"select TOP 1 * from Grupos where IdGrupo<'{0}' order by IdGrupo desc", TextoSql(IdGrupo)));
                return Tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Upserts one group inside its own transaction on a connection chosen by bd_Empresa.
        /// </summary>
        public static void Guardar(string IdGrupo, string Grupo, bool Estado, String paraRutaImagen, Boolean paraMenupos, string paraColorBoton, string paraColorLetra, string parainventario, String bd_Empresa)
        {
            SqlConnection txConexion = new SqlConnection();
            SqlTransaction myTrans = null;
            SqlDataAdapter da = new SqlDataAdapter();
            try
            {
                // A non-empty bd_Empresa is treated as the path of a .config file whose
                // globalConexion string selects the database. Otherwise the globalConexion of the
                // running application is used.
                if (!string.IsNullOrEmpty(bd_Empresa))
                {
                    System.Configuration.ExeConfigurationFileMap configMap = new System.Configuration.ExeConfigurationFileMap();
                    configMap.ExeConfigFilename = bd_Empresa;
                    var config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
                    // Throws when the mapped file has no globalConexion entry; the catch then
                    // rethrows without a transaction to roll back.
                    var conexion = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    txConexion.ConnectionString = conexion;
                }
                else
                {
                    txConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }

                txConexion.Open();
                // The command is bound to both the connection and the transaction; SqlClient
                // rejects a command on a connection with a pending transaction unless its
                // Transaction is set.
                myTrans = txConexion.BeginTransaction();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = txConexion;
                da.SelectCommand.Transaction = myTrans;

                // The UPDATE runs first, and the INSERT adds the row only when that IdGrupo does
                // not exist, so one call either edits or creates. The match is exact, whereas
                // ImportarFamilias matches with UPPER.
                String sSql = @"
            UPDATE Grupos
            SET Grupo = @grupo,
                Estado = @estado,
                RutaImagen = @rutaimagen,
                menupos = @menupos, 
                colorboton = @colorboton,
                colorletra = @colorletra,
                inventario = CAST(@inventario AS BIT)
            WHERE IdGrupo = @idgrupo;
            
            INSERT INTO Grupos(IdGrupo, Grupo, Estado, RutaImagen, menupos, colorboton, colorletra, inventario)
            SELECT @idgrupo, @grupo, @estado, @rutaimagen, @menupos, @colorboton, @colorletra, CAST(@inventario AS BIT)
            WHERE NOT EXISTS(SELECT IdGrupo FROM Grupos WHERE IdGrupo = @idgrupo);";

                da.SelectCommand.CommandText = sSql;
                da.SelectCommand.Parameters.AddWithValue("@idgrupo", IdGrupo);
                da.SelectCommand.Parameters.AddWithValue("@grupo", Grupo);
                da.SelectCommand.Parameters.AddWithValue("@estado", Estado);
                da.SelectCommand.Parameters.AddWithValue("@rutaimagen", paraRutaImagen);
                da.SelectCommand.Parameters.AddWithValue("@menupos", paraMenupos);
                da.SelectCommand.Parameters.AddWithValue("@colorboton", paraColorBoton);
                da.SelectCommand.Parameters.AddWithValue("@colorletra", paraColorLetra);
                // Only the string "1" gives true; any other value, including "True" or null,
                // stores 0 after CAST to BIT.
                da.SelectCommand.Parameters.AddWithValue("@inventario", parainventario == "1");

                da.SelectCommand.ExecuteNonQuery();

                myTrans.Commit();
            }
            catch (Exception ex)
            {
                // myTrans is null when the failure happened before BeginTransaction, for example
                // while reading the configuration.
                if (myTrans != null)
                    myTrans.Rollback();
                // The message gets the text that General.GetQuery builds from the command, which
                // helps trace the statement that failed.
                throw new Exception(ex.Message + ". QUERY ERROR: " + (da.SelectCommand != null ? General.GetQuery(da.SelectCommand) : ""), ex.InnerException);
            }
            finally
            {
                // Close runs only when Open succeeded; Dispose runs either way.
                if (txConexion.State == System.Data.ConnectionState.Open)
                    txConexion.Close();

                txConexion.Dispose();
                da.Dispose();
                if (myTrans != null) myTrans.Dispose();
            }
        }

        /// <summary>
        /// Changes prices, IVA, discount or accounting concept on Referencias rows, either for all
        /// references of the listed groups or for the listed references only. Each check flag adds
        /// one assignment to the SET clause, and the matching value is applied.
        /// </summary>
        public static void GuardarCambiosMasivos(float paraPrecio1, float paraPrecio2, float paraPrecio3, float paraPrecio4, float paraIva, float paraDescuento, 
                                                string paraidconceptocontable, DataTable paradtGrupo, bool parachkPrecio1,  bool parachkPrecio2,  bool parachkPrecio3,  bool parachkPrecio4,  bool parachkIva,  bool parachkDescuento,  bool parachkIdConceptoContable, bool parachkporreferencia, DataTable paradtReferencias)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();

            try
            {
                string nuevoTxt = "";

                // A price is raised so that the old price is the given percentage below the new
                // one: new = old / (1 - p/100). With old 100 and p 20 the result is 100 / 0.8 =
                // 125. A p of 100 makes the divisor zero and the UPDATE fails.
                if (parachkPrecio1)
                    nuevoTxt += ", r.PrecioVenta1= (r.PrecioVenta1 /(1-( @precio1 /100)))";
                if (parachkPrecio2)
                    nuevoTxt += ", r.PrecioVenta2= (r.PrecioVenta2 /(1-( @precio2 /100)))";
                if (parachkPrecio3)
                    nuevoTxt += ", r.PrecioVenta3= (r.PrecioVenta3 /(1-( @precio3 /100)))";
                if (parachkPrecio4)
                    nuevoTxt += ", r.PrecioVenta4= (r.PrecioVenta4 /(1-( @precio4 /100)))";
                if (parachkIva)
                    nuevoTxt += ", r.IVA=@iva";
                if (parachkDescuento)
                    nuevoTxt += ", r.Descuento=@descuento";
                if (parachkIdConceptoContable)
                    nuevoTxt += ", r.IdConceptoContable=@idconceptocontable";
                // With no flag set there is nothing to update, so the caller gets this message
                // before any SQL runs.
                if (nuevoTxt == "")
                {
                    throw new Exception(string.Format("No se ha seleccionado ninguna opción de los cambios disponibles, por favor verifique?"));
                }

                // When false, paradtGrupo is used and its rows must have a Codigo column. When
                // true, paradtReferencias is used and its rows must have an IdReferencia column. A
                // null table means nothing is updated.
                if (parachkporreferencia == false)
                {
                    if (paradtGrupo != null)
                    {
                        //Ahora hacemos el update de los grupos
                        for (int i = 0; i < paradtGrupo.Rows.Count; i++)
                        {
                            // The no-op r.RutaImagen=r.RutaImagen gives SET a first item, so every
                            // fragment in nuevoTxt can start with a comma. All parameters are
                            // passed each time, even those the text does not use.
                            AccesoDatos.EjecutarQry(string.Format(
                            @"Update r
                                                set r.RutaImagen=r.RutaImagen {0}                                                
                                                from Grupos g
                                                inner join Referencias r on g.IdGrupo=r.IdGrupo
                                                where g.IdGrupo=@idgrupo", nuevoTxt),
                            new SqlParameter("idgrupo", paradtGrupo.Rows[i]["Codigo"].ToString()),
                            new SqlParameter("precio1", paraPrecio1),
                            new SqlParameter("precio2", paraPrecio2),
                            new SqlParameter("precio3", paraPrecio3),
                            new SqlParameter("precio4", paraPrecio4),
                            new SqlParameter("iva", paraIva),
                            new SqlParameter("descuento", paraDescuento),
                            new SqlParameter("idconceptocontable", paraidconceptocontable));
                        }
                    }
                }
                else
                {
                    //Ahora hacemos el update de las referencias
                    if (paradtReferencias != null)
                    {
                        // Each row is its own statement with no transaction, so rows updated
                        // before an exception keep their changes.
                        for (int i = 0; i < paradtReferencias.Rows.Count; i++)
                        {
                            AccesoDatos.EjecutarQry(string.Format(
                            @"Update r
                                                set r.RutaImagen=r.RutaImagen {0}  
                                                from Referencias r                                               
                                                where r.IdReferencia=@idreferencia", nuevoTxt), new SqlParameter("idreferencia", paradtReferencias.Rows[i]["IdReferencia"].ToString()),
                            new SqlParameter("precio1", paraPrecio1),
                            new SqlParameter("precio2", paraPrecio2),
                            new SqlParameter("precio3", paraPrecio3),
                            new SqlParameter("precio4", paraPrecio4),
                            new SqlParameter("iva", paraIva),
                            new SqlParameter("descuento", paraDescuento),
                            new SqlParameter("idconceptocontable", paraidconceptocontable));
                        }
                    }//fin del if no nulo
                }//fin del else chequear por referencia
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos = null;
            }
        }

        /// <summary>
        /// Sets the menu position of one group; an unknown idgrupo updates nothing.
        /// </summary>
        public static void ActualizarOrdenGrupo(string pidgrupo, int pnuevoorden)
        {
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();
            try
            {
                AccesoDatos.EjecutarQry(string.Format(
                @"update Grupos
                                                      set ordengrupo=@orden
                                                            where idgrupo=@idgrupo"),
                new SqlParameter("idgrupo", pidgrupo),
                new SqlParameter("orden", pnuevoorden));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Tabla.Dispose();
                AccesoDatos.Dispose();
            }

        }

        /// <summary>
        /// Funcion para importar desde excel la data lo primero que hago es pasar la data a una tabla temporal asi ya no tengo que hacer validacion de nombres
        /// y hacerlo dinamico. Ya despues en la propia consultas de insercion o update lo hago y ya particularizo.
        /// </summary>
        /// <param name="RutaArchivoExcel">ruta que se obtiene del commonFORM. en donde esta el archivo excel</param>
        /// <returns></returns>
        public static bool ImportarFamilias(string RutaArchivoExcel)
        {
            // All rows of the import share one transaction: either every group from the file is
            // written or none is.
            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            SqlConnection txConexion = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            SqlTransaction myTrans = null;
            DataTable dtExcel = new DataTable();
            DataTable dtColumnasFamilia = new DataTable();
            DataTable dtOrigen = new DataTable();
            try
            {

                txConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                txConexion.Open();
                myTrans = txConexion.BeginTransaction();
                // The Excel sheet is loaded into a DataTable, and its column names must match the
                // names read below; a missing column throws and rolls everything back.
                dtOrigen = General.leerExcelDataReader(RutaArchivoExcel);
                if (dtOrigen.Rows.Count == 0)
                    return false;

                // Files without an inventario column still import: the added column is DBNull in
                // every row, and that reads as "" and then False below.
                if (!dtOrigen.Columns.Contains("inventario"))
                dtOrigen.Columns.Add("inventario", typeof(bool));

                //Actualizar o crear otros datos
                da.SelectCommand = new SqlCommand("", txConexion, myTrans);
                String sSql = "";
                string idGrupo = "";
                for (int i = 0; i < dtOrigen.Rows.Count; i++)
                {
                    idGrupo = dtOrigen.Rows[i]["IdGrupo"].ToString();
                    // Rows with a blank IdGrupo are skipped rather than rejected.
                    if (idGrupo.Trim() == "")
                        continue;

                    // A no-break space (U+00A0) in the code stops the whole import, and the
                    // message names the group.
                    if (idGrupo.IndexOf('\u00A0') >= 0)
                    {
                        throw new Exception(string.Format("El grupo {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", idGrupo));
                    }

                    // Matching uses UPPER on both sides, so "abc" in the file updates an existing
                    // "ABC" instead of adding a second row.
                    sSql = string.Format(@"UPDATE Grupos
                    SET Grupo = @grupo,
                        Estado = @estado,
                        RutaImagen = @rutaimagen,
                        menupos = @menupos,
                        colorboton = @colorboton,
                        colorletra = @colorletra,
                        ordengrupo = @ordengrupo,
                        inventario = @inventario
                    WHERE UPPER(IdGrupo) = UPPER(@idgrupo);

                    INSERT INTO Grupos(IdGrupo, Grupo, Estado, RutaImagen, menupos, colorboton, colorletra, ordengrupo, inventario)
                    SELECT @idgrupo, @grupo, @estado, @rutaimagen, @menupos, @colorboton, @colorletra, @ordengrupo, @inventario
                    WHERE NOT EXISTS(
                        SELECT IdGrupo 
                        FROM Grupos 
                        WHERE UPPER(IdGrupo) = UPPER(@idgrupo)
                    );");

                    da.SelectCommand.CommandText = sSql;
                    da.SelectCommand.Parameters.AddWithValue("idgrupo", idGrupo);
                    da.SelectCommand.Parameters.AddWithValue("grupo", dtOrigen.Rows[i]["Grupo"]);
                    // Imported groups are always saved as active, whatever the file holds.
                    da.SelectCommand.Parameters.AddWithValue("estado", true);
                    da.SelectCommand.Parameters.AddWithValue("rutaimagen", dtOrigen.Rows[i]["rutaimagen"]);
                    // bool.Parse accepts only "True" or "False" in any case; an empty or "1" value
                    // throws and rolls back the import.
                    da.SelectCommand.Parameters.AddWithValue("menupos", bool.Parse(dtOrigen.Rows[i]["menupos"].ToString()));
                    da.SelectCommand.Parameters.AddWithValue("colorboton", dtOrigen.Rows[i]["colorboton"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("colorletra", dtOrigen.Rows[i]["colorletra"].ToString());
                    // An empty ordengrupo cell becomes 1.
                    da.SelectCommand.Parameters.AddWithValue("ordengrupo", (dtOrigen.Rows[i]["ordengrupo"].ToString() == "") ? "1" : dtOrigen.Rows[i]["ordengrupo"].ToString());
                    // An empty inventario cell becomes False; other text must parse as a boolean.
                    da.SelectCommand.Parameters.AddWithValue("inventario", bool.Parse(dtOrigen.Rows[i]["inventario"].ToString()=="" ? "False": dtOrigen.Rows[i]["inventario"].ToString()));
                    da.SelectCommand.ExecuteNonQuery();
                    // The parameters are cleared because the command is reused: without this, the
                    // next AddWithValue would add a second parameter with the same name.
                    da.SelectCommand.Parameters.Clear();
                }
                // The commit is reached only after every row has been processed; an empty sheet
                // returns false earlier, with nothing written.
                myTrans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a parse failure in one row, undoes the rows already
                // written in this call.
                if (myTrans != null)
                    myTrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (txConexion.State == System.Data.ConnectionState.Open)
                    txConexion.Close();


                txConexion.Dispose();
                da.Dispose();
                dtOrigen.Dispose();
                AccesoDatos.Dispose();

            }
        }

        #endregion

        #region Funciones y Procedimientos Privados

        /// <summary>
        /// Same escaping as in clsGrupoUsuario: quotes are doubled and null becomes "".
        /// </summary>
        private static string TextoSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        #endregion
    }
}
