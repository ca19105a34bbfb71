/*
 * Reads the IdTipoTercero and Descripcion columns of every TipoTerceros row through clsAccesoDatos
 * and returns them as a DataTable, rethrowing a failure as a plain Exception with the original
 * message.
 */
namespace SELRAZO.ReglasNegocio
{
    using AccesoDatos;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    internal class clsTipoDocumento
    {
        public static DataTable Seleccionar()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                qry = datos.EjecutarQry($@"select IdTipoTercero, Descripcion
                                                             from TipoTerceros");
                return qry;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Each call creates and disposes its own clsAccesoDatos instance.
                datos.Dispose();
                qry.Dispose();
            }
        }
    }
}
