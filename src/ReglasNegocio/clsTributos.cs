/*
 * Reads the Tributos lookup table through clsAccesoDatos: one method lists every TributoId with
 * its Tributo name, and the other checks whether a given TributoId exists. Both dispose their
 * clsAccesoDatos through using. Both rethrow any failure wrapped with a Spanish message prefix,
 * keeping the original error as InnerException.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    public class clsTributos
    {
        public static DataTable Seleccionar()
        {
            try
            {
                // The list is ordered by Tributo with a case-insensitive, accent-sensitive
                // collation, regardless of the column's own collation.
                string sql = @"SELECT TributoId, 
                                      Tributo 
                               FROM Tributos 
                               ORDER BY Tributo COLLATE SQL_Latin1_General_CP1_CI_AS";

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
                               FROM Tributos 
                               WHERE TributoId = @TributoId";

                SqlParameter param = new SqlParameter("@TributoId", codigo);

                using (clsAccesoDatos acceso = new clsAccesoDatos())
                {
                    DataTable resultado = acceso.EjecutarQry(sql, new SqlParameter[] { param });
                    // Returns true when COUNT(*) is one or more; an empty result counts as not
                    // found.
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
    }
}
