/*
 * Reads the branch rows in Sucursales that belong to one client, matched on IdCliente. Each call
 * uses its own clsAccesoDatos and returns the result as a DataTable; SeleccionarActivos keeps only
 * branches with estado 1, while SeleccionarTodos returns them all.
 */
using SELRAZO.AccesoDatos;
using System.Data;
using System.Data.SqlClient;
using System;

namespace SELRAZO.ReglasNegocio
{
    class clsSucursales
    {
        /// <summary>
        /// Active branches only: IdCliente must equal Nit and estado must be 1, so a client with no
        /// active branches gives an empty table.
        /// </summary>
        public static DataTable SeleccionarActivos(string Nit)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select *
                                                            from Sucursales
                                                            where IdCliente=@idcliente and estado=1"),
                                                            new SqlParameter("idcliente", Nit));

                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                // Only clears the local reference; Dispose is not called on the access object in
                // this class.
                oAccesoDatos = null;
                dtDatos.Dispose();
            }

        }

        /// <summary>
        /// Every branch of the client regardless of estado, so inactive branches are included as
        /// well; an unknown Nit gives an empty table.
        /// </summary>
        public static DataTable SeleccionarTodos(string Nit)
        {
            clsAccesoDatos oAccesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                dtDatos = oAccesoDatos.EjecutarQry(String.Format(@"select *
                                                            from Sucursales
                                                            where IdCliente=@idcliente "),
                                                            new SqlParameter("idcliente", Nit));

                return dtDatos;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                oAccesoDatos = null;
                dtDatos.Dispose();
            }

        }
    }


}
