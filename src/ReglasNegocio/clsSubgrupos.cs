/*
 * Maintains the Subgrupos table, keyed by IdSubgrupo and linked to a group through IdGrupo, using
 * clsAccesoDatos.EjecutarQry for single queries. Lookups return all subgroups, the subgroups of
 * one group (with or without an added blank row), or one subgroup with its image path and colors.
 * The First/Last/Next/Previous methods step through IdSubgrupo order from a passed-in current
 * value. Deletion is split: SubGrupoEliminable checks Referencias for rows that use the subgroup,
 * while Eliminar deletes without that check. Guardar and ImportarSubGrupos share the same
 * update-then-insert batch; the import runs it once per spreadsheet row inside one transaction, so
 * a failing row undoes the whole load.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using SELRAZO;
using SELRAZO.ReglasNegocio;
using System.Data;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
   class clsSubgrupos
    {

        /// <summary>
        /// Returns true when a Subgrupos row has this IdSubgrupo. Here Codigo is passed as given,
        /// without the empty-string substitution used in SubGrupoEliminable and Eliminar.
        /// </summary>
        public static bool ExisteSubgrupo(string Codigo)
        {
            //Declarar objetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtCodigo = new DataTable();
            try
            {
                //Seleccionar registros asociados
                dtCodigo = miAccesoBD.EjecutarQry("select IdSubgrupo " +
                                                            "from Subgrupos\r\n" +
                                                            "where IdSubgrupo=@codigo "
                                                ,new SqlParameter("codigo",Codigo));
                //Evaluar los resultados del query
                if (dtCodigo.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtCodigo.Dispose();
            }
        }

        /// <summary>
        /// Returns false as soon as one Referencias row points at the subgroup, and true otherwise.
        /// TOP 1 is enough because only existence matters. A null id is sent as an empty string.
        /// </summary>
        public static bool SubGrupoEliminable(string IdSubGrupo)
        {
            //Declarar bojetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();

            try
            {
                dtRetVal = miAccesoBD.EjecutarQry("SELECT TOP 1 IdSubgrupo\r\n" +
                                                             "from Referencias where IdSubgrupo=@idsubgrupo",
                                                             new SqlParameter("idsubgrupo", IdSubGrupo ?? ""));

                if (dtRetVal.Rows.Count > 0)
                    return false;
                else return true;


            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                dtRetVal.Dispose(); miAccesoBD.Dispose();
            }
        }

        /// <summary>
        /// Deletes the subgroup row without consulting Referencias; SubGrupoEliminable is the
        /// separate check for that. An IdSubgrupo that is not stored simply deletes no rows.
        /// </summary>
        public static void Eliminar(string IdSubGrupo)
        {
            //Declarar bojetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();;

            try
            {
                miAccesoBD.EjecutarQry("delete  FROM SubGrupos where IdSubgrupo=@idsubgrupo ",
                                        new SqlParameter("idsubgrupo", IdSubGrupo ?? ""));
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD.Dispose();
            }
        }

        /// <summary>
        /// Returns the four list columns for every subgroup. RutaImagen, colorboton and colorletra
        /// come only from Seleccionar(string).
        /// </summary>
        public static DataTable Seleccionar()
        {
            DataTable dtRetVal = new DataTable();
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                dtRetVal = miAccesoBD.EjecutarQry("select IdSubgrupo, Subgrupo, IdGrupo, Estado\r\n" +
                                                             "from Subgrupos");//---almacenar los datos leidos en dtRestVal
                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;  dtRetVal.Dispose();
            }
        }
        /// <summary>
        /// Returns the group's subgroups plus one extra row whose four columns are all empty
        /// strings. UNION also removes duplicate rows and, with no ORDER BY, does not fix where the
        /// blank row appears. A group with 3 subgroups yields 4 rows, and an unknown group yields
        /// only the blank row.
        /// </summary>
        public static DataTable SeleccionarIdGrupo(string paraIdgrupo)
        {
            //Declarar bojetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                dtRetVal = miAccesoBD.EjecutarQry("select IdSubgrupo, Subgrupo, IdGrupo, Estado\r\n" +
                                                             "from Subgrupos where IdGrupo=@idgrupo\r\n" +
                                                            "union \r\n" +
                                                            "select '', '', '', '' "
                                                   ,new SqlParameter("idgrupo",paraIdgrupo));//---almacenar los datos leidos en dtRestVal

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Uses the same filter as SeleccionarIdGrupo but without the added blank row, so an
        /// unknown group gives zero rows.
        /// </summary>
        public static DataTable SeleccionarCombobox(string paraIdgrupo)
        {
            //Declarar bojetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                dtRetVal = miAccesoBD.EjecutarQry("select IdSubgrupo, Subgrupo, IdGrupo, Estado\r\n" +
                                                             "from Subgrupos where IdGrupo=@idgrupo "
                                                   , new SqlParameter("idgrupo", paraIdgrupo));//---almacenar los datos leidos en dtRestVal

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Returns one subgroup together with RutaImagen, colorboton and colorletra, the display
        /// columns that Guardar writes.
        /// </summary>
        public static DataTable Seleccionar(string paraCodigo)
        {

            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                //seleccionar
                dtRetVal = miAccesoBD.EjecutarQry("select IdSubgrupo, Subgrupo, IdGrupo, Estado, RutaImagen, colorboton, colorletra\r\n" +
                                                             "from Subgrupos\r\n" +
                                                             "where IdSubgrupo=@idsubgrupo",
                                                             new SqlParameter("idsubgrupo",paraCodigo));//---almacenar los datos leidos en dtRestVal

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Ordered by IdSubgrupo, so the lowest subgroup is returned as the first one.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();

            try
            {
                dtRetVal = miAccesoBD.EjecutarQry("SELECT TOP 1 * from Subgrupos order by IdSubgrupo");
                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        public static DataTable SeleccionarUltimoRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                // The descending order makes TOP 1 the highest IdSubgrupo; an empty table gives
                // zero rows.
                dtRetVal = miAccesoBD.EjecutarQry("SELECT TOP 1 * from Subgrupos order by IdSubgrupo desc");

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;
                dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Returns only the nearest greater IdSubgrupo, ordered ascending, mirroring the
        /// previous-record version.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string paraCodigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                // Only strictly greater values qualify, so passing the last IdSubgrupo returns no
                // rows. With 01, 02 and 07 stored, passing 02 returns 07.
                dtRetVal = miAccesoBD.EjecutarQry("select TOP 1  * from Subgrupos where IdSubgrupo >  @idsubgrupo order by IdSubgrupo asc",
                                                             new SqlParameter("idsubgrupo",paraCodigo));
                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;
                dtRetVal.Dispose();
            }
        }

        public static DataTable SeleccionarAnteriorRegistro(string paraCodigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                // Mirrors the next-record query: strictly smaller values in descending order, so
                // TOP 1 is the nearest lower IdSubgrupo. Among 01, 02 and 07, passing 07 returns
                // 02, and passing 01 returns no rows.
                dtRetVal = miAccesoBD.EjecutarQry("SELECT TOP 1 * from Subgrupos where IdSubgrupo < @idsubgrupo order by IdSubgrupo desc",
                                                                new SqlParameter("idsubgrupo",paraCodigo));
                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; 
                dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Saves one subgroup with an update followed by a conditional insert in one batch. When
        /// IdSubgrupo exists, the update changes it and NOT EXISTS blocks the insert. When it does
        /// not exist, the update touches no rows and the insert adds it, so either way the row ends
        /// up holding the given values.
        /// </summary>
        public static void Guardar(string paraIdSubgrupo, string paraSubgrupo, string paraIdGrupo, bool paraEstado, string paraRutaImagen,string paraColorBoton,string paraColorLetra)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();

            try
            {
                // The \t and \r\n pieces are the only whitespace between the concatenated
                // keywords, and the semicolons separate the two statements of the batch.
                miAccesoBD.EjecutarQry("  update Subgrupos" +
	                                    "\tset Subgrupo=@subgrupo,\r\n" +
                                             "IdGrupo=@idgrupo,\r\n" +
                                             "Estado=@estado,\r\n" +
                                             "RutaImagen=@rutaimagen,\r\n" +
                                             "colorboton=@colorboton,\r\n" +
                                             "colorletra=@colorletra\r\n" +
                                             "\r\n\t                                where IdSubgrupo=@idsubgrupo;\r\n" +
                                    "                                   \r\n" +
	                                    "\t                                insert into Subgrupos(IdSubgrupo, Subgrupo, IdGrupo, Estado, RutaImagen, colorboton, colorletra)" +
	                                    "\t                                select @idsubgrupo, @subgrupo, @idgrupo, @estado, @rutaimagen,  @colorboton, @colorletra" +
                                        "\r\n                                    where NOT EXISTS(select IdSubgrupo from Subgrupos where IdSubgrupo=@idsubgrupo);",
                                       new SqlParameter("idsubgrupo", paraIdSubgrupo),
                                       new SqlParameter("subgrupo", paraSubgrupo),
                                       new SqlParameter("idgrupo", paraIdGrupo),
                                       new SqlParameter("estado", paraEstado),
                                       new SqlParameter("rutaimagen", paraRutaImagen),
                                       new SqlParameter("colorboton", paraColorBoton),
                                       new SqlParameter("colorletra", paraColorLetra));
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally { miAccesoBD = null; }
        }

        /// <summary>
        /// Loads subgroups from a spreadsheet file and saves each row through the same
        /// update-then-insert statement as Guardar, all in one SQL transaction on its own
        /// connection. Returns true after the commit, returns false when the sheet has no rows, and
        /// throws when any row fails.
        /// </summary>
        public static bool ImportarSubGrupos(string RutaArchivoExcel)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            System.Data.SqlClient.SqlConnection conSql = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlDataAdapter Adap = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlTransaction Tran = null;

            DataTable dtTablaExcel = new DataTable();
            DataTable dt = new DataTable();
            try
            {
                //Abrir conexión base datos
                conSql.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conSql.Open();
                // BeginTransaction has to follow Open. Tran stays null until this point, and the
                // catch block tests for that before rolling back.
                Tran = conSql.BeginTransaction();

                // The loop below reads the idsubgrupo, Subgrupo, idgrupo, rutaimagen, colorboton
                // and colorletra columns of this table by name.
                dt = General.leerExcelDataReader(RutaArchivoExcel);

                // An empty sheet returns false before any command runs. The uncommitted
                // transaction is rolled back when finally closes the connection.
                if (dt.Rows.Count == 0) return false;

                // A single command, bound to this connection and transaction, is reused for every
                // row; only its text and parameters change. The data adapter serves only as the
                // holder of this command.
                Adap.SelectCommand = new System.Data.SqlClient.SqlCommand("", conSql, Tran);

                string qryInsertar = "";
                string esquema = "";

                for (int iFila = 0; iFila < dt.Rows.Count; iFila++)
                {


                    // ToString turns a DBNull cell into an empty string, which the blank check
                    // then treats as a row to skip.
                    esquema = dt.Rows[iFila][("idsubgrupo")].ToString();

                    Boolean esquemaValido = true;

                    // Rows with a blank IdSubgrupo are skipped without raising an error.
                    if (esquema.Trim() == "")
                        esquemaValido = false;

                    // A non-breaking space (U+00A0) anywhere in the id stops the whole import. The
                    // exception reaches the catch, which rolls back every row written so far, and
                    // the message names the offending id.
                    if (esquemaValido && (esquema.IndexOf('\xA0')) >= 0)
                    {
                        throw new Exception(string.Format("El subgrupo {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", esquema));
                    }

                    if (esquemaValido)
                    {
                        // This is the same update-then-conditional-insert batch as Guardar, so an
                        // existing IdSubgrupo is overwritten with the sheet's values and a new one
                        // is inserted.
                        qryInsertar = "update Subgrupos" +
	                                    "\t                                                    set Subgrupo=@subgrupo,\r\n" +
                                                            "IdGrupo=@idgrupo,\r\n" +
                                                            "Estado=@estado,\r\n" +
                                                            "RutaImagen=@rutaimagen,\r\n" +
                                                            "colorboton=@colorboton,\r\n" +
                                                            "colorletra=@colorletra\r\n" +
                                                            "\r\n\t                                                    where IdSubgrupo=@idsubgrupo;\r\n" +
                                                "                                   \r\n" +
	                                    "\t                                                    insert into Subgrupos(IdSubgrupo, Subgrupo, IdGrupo, Estado, RutaImagen, colorboton, colorletra)" +
	                                    "\t                                                    select @idsubgrupo, @subgrupo, @idgrupo, @estado, @rutaimagen,  @colorboton, @colorletra" +
                                        "\r\n                                                        where NOT EXISTS(select IdSubgrupo from Subgrupos where IdSubgrupo=@idsubgrupo);";

                        Adap.SelectCommand.CommandText = qryInsertar;
                        Adap.SelectCommand.Parameters.AddWithValue("idsubgrupo", esquema);
                        // Subgrupo and idgrupo are passed as raw cell objects, so a DBNull cell is
                        // written as SQL NULL. The three display columns below go through ToString
                        // and become empty strings instead.
                        Adap.SelectCommand.Parameters.AddWithValue("subgrupo", dt.Rows[iFila]["Subgrupo"]);
                        // Every imported subgroup is saved with Estado true, whatever the sheet
                        // contains.
                        Adap.SelectCommand.Parameters.AddWithValue("estado", true);
                        Adap.SelectCommand.Parameters.AddWithValue("idgrupo", dt.Rows[iFila]["idgrupo"]);
                        Adap.SelectCommand.Parameters.AddWithValue("rutaimagen", dt.Rows[iFila]["rutaimagen"].ToString());
                        Adap.SelectCommand.Parameters.AddWithValue("colorboton", dt.Rows[iFila]["colorboton"].ToString());
                        Adap.SelectCommand.Parameters.AddWithValue("colorletra", dt.Rows[iFila]["colorletra"].ToString());

                        Adap.SelectCommand.ExecuteNonQuery();
                        // Clearing is needed because the command is reused; without it, the next
                        // row's AddWithValue calls would add a second set of same-named
                        // parameters.
                        Adap.SelectCommand.Parameters.Clear();
                    }
                    
                }

                // The commit happens only after every row has run, so the import is
                // all-or-nothing.
                Tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Tran is null when the failure happened before BeginTransaction, for example
                // while opening the connection, and then there is nothing to roll back.
                if (Tran != null) Tran.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (conSql.State == ConnectionState.Open)
                    conSql.Close();


                conSql.Dispose();
                Adap.Dispose();
                dt.Dispose();
                miAccesoBD.Dispose();
            }
        }

       
    }
}
