/*
 * Reads and writes rows of a Configuracion table keyed by its Definicion column, through static
 * methods that each build their own AccesoDatos.clsAccesoDatos and pass parameterised SQL to
 * EjecutarQry. No state is shared between calls, so they can be made in any order. Each method
 * turns a failure into a new Exception carrying the original message and the original's inner
 * exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsConfiguracion
    {
#region FUNCIONALIDAD

        /// <summary>
        /// Returns true when at least one row matches Codigo. A null Codigo is sent as DBNull;
        /// under standard SQL null comparison, Definicion = NULL matches nothing, so the result is
        /// false.
        /// </summary>
        public static bool ExisteConfiguracion(string Codigo)
        {
            AccesoDatos.clsAccesoDatos clAccesoDatos = new AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dtbConfiguracion = new System.Data.DataTable();
            try
            {
                dtbConfiguracion = clAccesoDatos.EjecutarQry(@"SELECT Definicion 
                                                            FROM Configuracion
                                                            WHERE Definicion=@definicion ",
                                                            new System.Data.SqlClient.SqlParameter("definicion", (object)Codigo ?? DBNull.Value));

                // Duplicate definitions still give true, since only a nonzero count is checked.
                if (dtbConfiguracion.Rows.Count > 0)
                    return true;
                else
                   return false;
            }
            catch (Exception ex)
            {
                // The rethrown exception wraps ex.InnerException rather than ex, so callers see
                // the message but not the original exception object.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                clAccesoDatos = null;
                dtbConfiguracion.Dispose();
            }
        }

        /// <summary>
        /// Returns every column of every configuration row, unfiltered and in whatever order the
        /// database yields.
        /// </summary>
        public static System.Data.DataTable Seleccionar()
        {

            AccesoDatos.clsAccesoDatos clAccesoDatos = new AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dtbConfiguracion = new System.Data.DataTable();
            try
            {
                dtbConfiguracion = clAccesoDatos.EjecutarQry(String.Format(@"SELECT *
                                                             FROM Configuracion"));

                return dtbConfiguracion;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                clAccesoDatos = null;
                dtbConfiguracion.Dispose();
            }
        }

        /// <summary>
        /// Returns the Valor stored for a definition as a string. A missing row and a row whose
        /// Valor is NULL both give "", so callers cannot tell the two apart.
        /// </summary>
        public static string SeleccionarValor(string paraconfiguracion)
        {
            AccesoDatos.clsAccesoDatos clAccesoDatos = new AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dtbConfiguracion = new System.Data.DataTable();
            try
            {
                // ISNULL turns a NULL valor into '' in SQL, so ToString below reads "" rather than
                // the text of a DBNull.
                dtbConfiguracion = clAccesoDatos.EjecutarQry(String.Format(@"SELECT ISNULL(valor,'') AS valor
                                                             FROM Configuracion
                                                             WHERE definicion=@definicion"),
                                                             new System.Data.SqlClient.SqlParameter("definicion", paraconfiguracion));
                if (dtbConfiguracion.Rows.Count == 0)
                    return "";

                // If several rows share the definition, only the first returned row is used.
                return dtbConfiguracion.Rows[0]["valor"].ToString();


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                clAccesoDatos = null;
                dtbConfiguracion.Dispose();
            }
        }

       /// <summary>
       /// Filtered overload of Seleccionar. A null Codigo is sent as DBNull, which under standard
       /// SQL null comparison returns no rows.
       /// </summary>
       public static System.Data.DataTable Seleccionar(string Codigo)
        {
            AccesoDatos.clsAccesoDatos clAccesoDatos = new AccesoDatos.clsAccesoDatos();
            System.Data.DataTable dtbConfiguracion = new System.Data.DataTable();
            try
            {
                dtbConfiguracion = clAccesoDatos.EjecutarQry(@"SELECT *
                                                            FROM Configuracion
                                                            WHERE Definicion=@definicion",
                                                            new System.Data.SqlClient.SqlParameter("definicion", (object)Codigo ?? DBNull.Value));

                return dtbConfiguracion;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                clAccesoDatos = null;
                dtbConfiguracion.Dispose();
            }
        }

        /// <summary>
        /// Inserts or updates a definition in a single SQL batch. For example, Guardar("X", "d",
        /// "1") overwrites Descripcion and Valor when a row X exists, and otherwise inserts X, d,
        /// 1. It returns true on success and throws on failure, so false is never returned.
        /// </summary>
        public static bool Guardar(string Definicion ,string Descripcion,string Valor)
        {
            AccesoDatos.clsAccesoDatos clAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string sQuery = "";
               

                sQuery = String.Format(@"IF EXISTS (SELECT 1 FROM Configuracion WHERE Definicion = @definicion)
                                                BEGIN
                                                    UPDATE Configuracion
                                                    SET Descripcion = @descripcion,
                                                        Valor = @valor
                                                    WHERE Definicion = @definicion
                                                END
                                                ELSE
                                                BEGIN
                                                    INSERT INTO Configuracion (Definicion, Descripcion, Valor)
                                                    VALUES (@definicion, @descripcion, @valor)
                                                END");
                // The table returned by EjecutarQry is discarded; only completion without an
                // exception matters here.
                clAccesoDatos.EjecutarQry(sQuery, 
                                            new System.Data.SqlClient.SqlParameter("definicion", Definicion),
                                            new System.Data.SqlClient.SqlParameter("descripcion", Descripcion),
                                            new System.Data.SqlClient.SqlParameter("valor", Valor)     );
                
                return true;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally 
            {
                clAccesoDatos=null;
            }
          
            
        }

#endregion

        
    }
}
