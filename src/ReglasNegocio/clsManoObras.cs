/*
 * Reads and saves labour records in dbo.ManoObras for a form that steps through them one at a
 * time. Each method creates a fresh clsAccesoDatos, sends one SQL statement through its
 * EjecutarQry and hands back the resulting DataTable, so no state is shared between calls. The
 * full list and the single-row read join to CentroCostos to show the cost-centre name. The first,
 * last, next and previous reads return the raw ManoObras columns ordered by IdManoObra, so a
 * caller moves between records by passing back the code of the row it is showing. Failures are
 * rethrown as a new Exception with the original message and inner exception.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    class clsManoObras
    {
        /// <summary>
        /// Joins each labour row to its cost centre through IdCentroCosto and renames the code and
        /// description columns to Código and Descripción. A labour row whose IdCentroCosto has no
        /// match in CentroCostos does not appear.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dttSeleccionarRegistrosALL = new DataTable();
                dttSeleccionarRegistrosALL = ObjetoAD.EjecutarQry(string.Format(@"select m.IdManoObra AS Código, m.ManoObra AS Descripción, c.CentroCosto, m.CostoEstandar
                                                             from dbo.ManoObras m, CentroCostos c
                                                             where m.IdCentroCosto=c.IdCentroCosto"));
                ObjetoAD = null;
                return dttSeleccionarRegistrosALL;
            }
            catch (Exception ex)
            {
                ObjetoAD = null;
                // Only the message and inner exception of the caught exception are carried over;
                // the caught exception object itself is not attached to the new one.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// Uses the same join and column names as the full list, filtered to one code. A null code
        /// is sent as an empty string, and an unknown code gives an empty table rather than an
        /// error.
        /// </summary>
        public static DataTable Seleccionar(string IdManoObra)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                DataTable dttSeleccionarRegistro = new DataTable();
                dttSeleccionarRegistro = ObjetoAD.EjecutarQry(string.Format(@"select m.IdManoObra AS Código, m.ManoObra AS Descripción, c.CentroCosto, m.CostoEstandar
                                                from dbo.ManoObras m, CentroCostos c
                                                where m.IdCentroCosto=c.IdCentroCosto
                                                    And m.IdManoObra=@idmanoobra"), new SqlParameter("idmanoobra", IdManoObra ?? ""));
                ObjetoAD = null;
                return dttSeleccionarRegistro;
            }
            catch (Exception ex)
            {
                ObjetoAD = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// Ordering by IdManoObra makes the row that comes back the lowest code.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                DataTable dttSeleccionarPrimerRegistro = new DataTable();
                dttSeleccionarPrimerRegistro = ObjetoAD.EjecutarQry(string.Format(@"select top 1 * from dbo.ManoObras order by IdManoObra"));
                ObjetoAD = null;
                return dttSeleccionarPrimerRegistro;
            }
            catch (Exception ex)
            {
                ObjetoAD = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// The descending order on IdManoObra makes the single row the highest code; an empty table
        /// means ManoObras has no rows.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                DataTable dttSeleccionarUltimoRegistro = new DataTable();
                dttSeleccionarUltimoRegistro = ObjetoAD.EjecutarQry(string.Format(@"select top 1 * from dbo.ManoObras order by IdManoObra desc"));
                ObjetoAD = null;
                return dttSeleccionarUltimoRegistro;
            }
            catch (Exception ex)
            {
                ObjetoAD = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// Comparison is on IdManoObra as the database orders it; the ascending order makes the
        /// row returned the nearest higher code.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string IdManoObra)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                DataTable dttSeleccionarSiguienteRegistro = new DataTable();
                dttSeleccionarSiguienteRegistro = ObjetoAD.EjecutarQry(string.Format(@"select top 1 * from dbo.ManoObras where IdManoObra>@idmanoobra order by IdManoObra asc"), new SqlParameter("idmanoobra", IdManoObra ?? ""));
                ObjetoAD = null;
                return dttSeleccionarSiguienteRegistro;
            }
            catch (Exception ex)
            {
                ObjetoAD = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// Mirrors SeleccionarSiguienteRegistro: it takes the rows below the given code, sorted
        /// descending, so the top row is the nearest lower code. An empty table tells the caller it
        /// is already at the first record.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string IdManoObra)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                DataTable dttSeleccionarAnteriorRegistro = new DataTable();
                dttSeleccionarAnteriorRegistro = ObjetoAD.EjecutarQry(string.Format(@"select top 1 * from dbo.ManoObras where IdManoObra<@idmanoobra order by IdManoObra desc"), new SqlParameter("idmanoobra", IdManoObra ?? ""));
                ObjetoAD = null;
                return dttSeleccionarAnteriorRegistro;
            }
            catch (Exception ex)
            {
                ObjetoAD = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// Saves a labour record in one batch. When IdManoObra already exists the row is updated;
        /// otherwise a new row is inserted. The insert lists no IdManoObra column, so the new row's
        /// code comes from the table's own definition rather than from the argument. For example,
        /// Guardar with code "7" updates row 7 if it exists, while a code that no row has produces
        /// an insert.
        /// </summary>
        public static void Guardar(string IdManoObra, string ManoObra, string IdCentroCosto, float CostoEstandar)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                ManoObra.Replace("'", "");

                string qry = "";
                qry = @"if exists(select IdManoObra from dbo.ManoObras where IdManoObra=@idmanoobra) 
                                    update dbo.ManoObras
	                                    set ManoObra=@manoobra,
                                            IdCentroCosto=@idcentrocosto,
                                            CostoEstandar=@costoestandar
	                                where IdManoObra=@idmanoobra
                                    else
	                                insert into dbo.ManoObras(ManoObra, IdCentroCosto, CostoEstandar)
	                                values (@manoobra, @idcentrocosto, @costoestandar)";
                // Null codes are sent as empty strings; ManoObra is passed without that mapping,
                // and CostoEstandar is sent as a float parameter.
                ObjetoAD.EjecutarQry(qry, new SqlParameter("idmanoobra", IdManoObra ?? ""), new SqlParameter("manoobra", ManoObra), new SqlParameter("idcentrocosto", IdCentroCosto ?? ""), new SqlParameter("costoestandar", CostoEstandar));

                ObjetoAD = null;

            }
            catch (Exception ex)
            {
                ObjetoAD = null;
                throw new Exception(ex.Message, ex.InnerException);
            }


        }
    }
}
