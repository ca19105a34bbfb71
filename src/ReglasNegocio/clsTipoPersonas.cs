/*
 * Reads and adds rows of the TipoPersonas lookup table through clsAccesoDatos, with one static
 * method per operation and no state shared between calls. Each method builds its SQL and opens a
 * clsAccesoDatos inside a using block, so it is disposed when the call ends. Any failure is
 * rethrown as a new Exception whose message starts with a Spanish prefix and whose InnerException
 * is the original error.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    public class clsTipoPersonas
    {
        public static DataTable Seleccionar()
        {
            try
            {
                // The list is sorted by Significado under a case-insensitive, accent-sensitive
                // collation, whatever the column's own collation is. For example, "natural" and
                // "Natural" sort as equal.
                string sql = @"SELECT Codigo, 
                                      Significado 
                               FROM TipoPersonas 
                               ORDER BY Significado COLLATE SQL_Latin1_General_CP1_CI_AS";

                using (clsAccesoDatos acceso = new clsAccesoDatos())
                {
                    return acceso.EjecutarQry(sql);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al seleccionar tipos de personas: " + ex.Message, ex);
            }
        }

        public static bool Existe(string codigo)
        {
            try
            {
                string sql = @"SELECT COUNT(*) 
                               FROM TipoPersonas 
                               WHERE Codigo = @Codigo";

                SqlParameter param = new SqlParameter("@Codigo", codigo);

                using (clsAccesoDatos acceso = new clsAccesoDatos())
                {
                    DataTable resultado = acceso.EjecutarQry(sql, new SqlParameter[] { param });
                    // COUNT(*) returns exactly one row, so this row check only matters for an
                    // empty result, which counts as not found and returns false.
                    if (resultado.Rows.Count > 0)
                    {
                        return Convert.ToInt32(resultado.Rows[0][0]) > 0;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al verificar existencia de tipo de persona: " + ex.Message, ex);
            }
        }

        public static void Insertar(string codigo, string significado)
        {
            try
            {
                string sql = @"INSERT INTO TipoPersonas 
                                    (Codigo, Significado) 
                               VALUES 
                                    (@Codigo, @Significado)";

                SqlParameter[] p = new SqlParameter[]
                {
                    new SqlParameter("@Codigo", codigo),
                    new SqlParameter("@Significado", significado)
                };

                using (clsAccesoDatos acceso = new clsAccesoDatos())
                {
                    // The table returned for the INSERT is not used. Callers can call Existe first
                    // if they must avoid adding a Codigo that is already present.
                    acceso.EjecutarQry(sql, p);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al insertar tipo de persona: " + ex.Message, ex);
            }
        }
    }
}
