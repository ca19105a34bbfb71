/*
 * Reads every row of ActividadEconomicas (id, description and percentage rate) through
 * clsAccesoDatos and returns it as a DataTable.
 */
namespace SELRAZO.ReglasNegocio
{
    using AccesoDatos;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    internal class clsActividadEconomicas
    {
        public static DataTable Seleccionar()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                qry = datos.EjecutarQry($@"select IdActividadEconomica, Descripcion, TarifaPorcentual
                                                             from ActividadEconomicas");
                return qry;
            }
            catch (Exception ex)
            {
                // A failure is rethrown as a plain Exception that keeps only the original message
                // and inner exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                qry.Dispose();
            }
        }
    }
}
