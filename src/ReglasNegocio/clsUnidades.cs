using System;
using System.Data;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Business rules for the units of measure in the Unidades table, keyed by IdUnidad.
    /// </summary>
    partial class clsUnidades
    {
        /// <summary>
        /// Drop-down rows of the units: the lookups bind "Código" as value and "Descripción" as
        /// text.
        /// </summary>
        public static DataTable SeleccionarCombobox()
        {
            clsAccesoDatos objdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = objdatos.EjecutarQry(@"select IdUnidad as [Código], Unidad as [Descripción]
                                              from Unidades order by Unidad");
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objdatos = null;
                dt.Dispose();
            }
        }
    }
}
