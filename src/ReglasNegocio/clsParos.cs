/*
 * Lists the rows of dbo.Paros whose Estado is 1, returning IdParo and Paro through a fresh
 * clsAccesoDatos; errors are rethrown as a plain Exception with the original message and inner
 * exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    class clsParos
    {
        public static DataTable Seleccionar()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DataTable DatosOperarios = new DataTable();
                // Rows with any other Estado are left out, so a deactivated paro does not appear
                // in lists built from this table.
                DatosOperarios = DatosConsulta.EjecutarQry(@"select IdParo, Paro
                                               from dbo.Paros
                                               where Estado=1");
                DatosConsulta = null;

                return DatosOperarios;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }
}
