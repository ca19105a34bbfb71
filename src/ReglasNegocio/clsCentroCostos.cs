/*
 * Reads and writes the CentroCostos table through clsAccesoDatos. Each static method creates its
 * own accessor, runs one or more queries and disposes the accessor in its finally block. The
 * lookups return DataTables for grids, combo boxes, export and record-by-record browsing, where
 * first, last, next and previous all follow IdCentroCosto order. Eliminar calls
 * CentroCostosEliminable first and deletes only when no Equipos, ManoObras or Plantas row points
 * at the id. Guardar writes through an update-then-insert batch, and every catch rethrows a new
 * Exception carrying the caught message and inner exception.
 */
using System;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    class clsCentroCostos
    {
        /// <summary>
        /// Returns true when at least one CentroCostos row has exactly this id. A null id is sent
        /// as an empty string instead of a null parameter value, and the other id-taking methods
        /// here do the same.
        /// </summary>
        public static bool ExisteCentroCostos(string IdCentroCostos)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("select IdCentroCosto " +
                                                "from CentroCostos where IdCentroCosto=@idcentrocosto ", new SqlParameter("@idcentrocosto", IdCentroCostos ?? ""));

                if (dt.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                // The new Exception keeps the caught message and its inner exception but not the
                // caught exception itself, so callers see a plain Exception rather than the
                // original exception type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Lists only active cost centers (Estado=1) for a combo box. It returns IdCentroCosto plus
        /// a display column that joins id and name, so id "A1" with name "Ventas" shows as "A1 |
        /// Ventas".
        /// </summary>
        public static DataTable SeleccionarCombobox()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("select IdCentroCosto,  IdCentroCosto + ' | ' + CentroCosto as CentroCosto " +
                                                                "from CentroCostos where Estado=1 order by CentroCosto asc ");

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns false as soon as Equipos, ManoObras or Plantas references the id, checking the
        /// tables in that order and skipping the rest. It returns true only when all three lookups
        /// come back empty, and TOP 1 suffices because only the presence of a reference matters.
        /// </summary>
        public static bool CentroCostosEliminable(string IdCentroCostos)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("select top 1 IdCentroCosto " +
                                                             "from Equipos where IdCentroCosto=@idcentrocosto ", new SqlParameter("@idcentrocosto", IdCentroCostos ?? ""));

                if (dt.Rows.Count > 0)
                    return false;

                dt = accesoDatos.EjecutarQry("select top 1 IdCentroCosto " +
                                                             "from dbo.ManoObras where IdCentroCosto=@idcentrocosto ", new SqlParameter("@idcentrocosto", IdCentroCostos ?? ""));

                if (dt.Rows.Count > 0)
                    return false;

                dt = accesoDatos.EjecutarQry("select top 1 IdCentroCosto " +
                                                             "from dbo.Plantas where IdCentroCosto=@idcentrocosto ", new SqlParameter("@idcentrocosto", IdCentroCostos ?? ""));

                if (dt.Rows.Count > 0)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Refuses to delete a referenced cost center because the check runs before the DELETE. Its
        /// exception message, which names the id, passes through the catch below to the caller with
        /// the same text.
        /// </summary>
        public static void Eliminar(string IdCentroCostos)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // CentroCostosEliminable creates and disposes its own accessor, so this check and
                // the DELETE run as separate calls.
                if (CentroCostosEliminable(IdCentroCostos) == false)
                {
                    throw new Exception(string.Format("El Centro de Costos {0} no se puede eliminar porque se encuentra relacionado en otras tablas.", IdCentroCostos));
                }

                dt = accesoDatos.EjecutarQry("delete CentroCostos where IdCentroCosto=@idcentrocosto ", new SqlParameter("@idcentrocosto", IdCentroCostos ?? ""));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Grid listing of every cost center, active or not, with id and name aliased to the
        /// display headers Código and Descripción.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string BD_ADMINITIVO = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dt = accesoDatos.EjecutarQry(string.Format("select IdCentroCosto AS Código, CentroCosto AS Descripción,   Estado " +
                                                             "from CentroCostos c", BD_ADMINITIVO));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Id and name of all cost centers, inactive ones included, sorted by name.
        /// </summary>
        public static DataTable SeleccionarCentroCosto()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("select IdCentroCosto, CentroCosto " +
                                                                "from CentroCostos order by CentroCosto asc ");

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Exports every column of every row sorted by name, so the column set follows whatever the
        /// table defines.
        /// </summary>
        public static DataTable ExportarCentroCostos()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("select * " +
                                                                "from CentroCostos order by CentroCosto asc ");

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same shape as SeleccionarCentroCosto but keeps only Estado=1, and unlike
        /// SeleccionarCombobox it returns the bare name.
        /// </summary>
        public static DataTable SeleccionarCentroCostoActivos()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("select IdCentroCosto,  CentroCosto as CentroCosto " +
                                                                "from CentroCostos where Estado=1 order by CentroCosto asc ");

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Loads the full row for one id, giving an empty table when no row has that id.
        /// </summary>
        public static DataTable Seleccionar(string IdCentroCosto)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("SELECT TOP 1  * from CentroCostos where IdCentroCosto=@idcentrocosto", new SqlParameter("@idcentrocosto", IdCentroCosto ?? ""));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // First record means the lowest IdCentroCosto, matching the explicit id order used
                // for the last record.
                dt = accesoDatos.EjecutarQry("SELECT TOP 1   * from CentroCostos order by IdCentroCosto asc");

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Highest IdCentroCosto, the other end of the browsing range from
        /// SeleccionarPrimerRegistro.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("SELECT TOP 1   * from CentroCostos order by IdCentroCosto desc");

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the row with the smallest id greater than the given one. With ids 01, 05 and 10
        /// and current 05 it returns 10, and from 10 it returns an empty table, which marks the
        /// end.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string IdCentroCosto)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("SELECT TOP 1   * from CentroCostos where IdCentroCosto > @idcentrocosto order by IdCentroCosto asc", new SqlParameter("@idcentrocosto", IdCentroCosto ?? ""));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Mirror of the next-record query that returns the largest id below the given one. With
        /// the same ids, 05 gives 01 and 01 gives an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string IdCentroCosto)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry("SELECT TOP 1   * from CentroCostos where IdCentroCosto < @idcentrocosto order by IdCentroCosto desc", new SqlParameter("@idcentrocosto", IdCentroCosto ?? ""));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Saves a cost center as an update-then-insert keyed on IdCentroCosto, and the parent
        /// combo decides which columns are written. With a selection, IdPadre comes from its
        /// SelectedValue. With none, IdPadre is left out, so an update keeps the stored parent and
        /// an insert gives it no value from this statement.
        /// </summary>
        public static void Guardar(string IdCentroCosto, string CentroCosto, System.Windows.Forms.ComboBox cmbIdPadre, bool Estado, float CostoManoObra)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();

            try
            {
                string cadena = "";

                // SelectedIndex -1 means nothing is selected, and SelectedValue is read only on
                // this path.
                if (cmbIdPadre.SelectedIndex != -1)
                {
                    // The UPDATE runs first and matches zero rows for a new id. The INSERT then
                    // adds the row only if it is still missing, so an existing id is never
                    // inserted twice. Both write the CostoManoObra given.
                    cadena = string.Format(" update CentroCostos" +
                                                "	                                                set CentroCosto=@centrocosto," +
                                                "		                                            IdPadre=@idpadre,        " +
                                                "                                                    Estado=@estado," +
                                                "                                                    CostoManoObra=@costomanoobra" +
                                                "	                                            where IdCentroCosto=@idcentrocosto;" +
                                                "                                               " +
                                                "	                                insert into CentroCostos(idcentrocosto, centrocosto,  Estado,  IdPadre, CostoManoObra) " +
                                                "	                                select @idcentrocosto, @centrocosto, @estado,  @idpadre, @costomanoobra" +
                                                "                                    where NOT EXISTS(select IdCentroCosto from CentroCostos where IdCentroCosto=@idcentrocosto)");


                    // The same five values feed both the UPDATE and the INSERT, so the row has
                    // identical content whichever statement takes effect.
                    accesoDatos.EjecutarQry(cadena, new SqlParameter("idcentrocosto", IdCentroCosto),
                                                    new SqlParameter("centrocosto", CentroCosto),
                                                    new SqlParameter("idpadre", cmbIdPadre.SelectedValue.ToString()),
                                                    new SqlParameter("estado", Estado),
                                                    new SqlParameter("costomanoobra", CostoManoObra));
                }
                else
                {
                    // Same batch with IdPadre dropped from both the SET list and the insert column
                    // list.
                    cadena = string.Format(" update CentroCostos" +
                                                "	                                                set CentroCosto=@centrocosto, " +
                                                "                                                    Estado=@estado," +
                                                "                                                    CostoManoObra=@costomanoobra" +
                                                "	                                            where IdCentroCosto=@idcentrocosto;" +
                                                "                                               " +
                                                "	                                insert into CentroCostos(idcentrocosto, centrocosto,  Estado, CostoManoObra) " +
                                                "	                                select @idcentrocosto, @centrocosto, @estado, @costomanoobra" +
                                                "                                    where NOT EXISTS(select IdCentroCosto from CentroCostos where IdCentroCosto=@idcentrocosto)");


                    // Four parameters only, so any column added to the batch above needs a
                    // matching SqlParameter here.
                    accesoDatos.EjecutarQry(cadena, new SqlParameter("idcentrocosto", IdCentroCosto),
                                                    new SqlParameter("centrocosto", CentroCosto),
                                                    new SqlParameter("estado", Estado),
                                                    new SqlParameter("costomanoobra", CostoManoObra));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
            }
        }
    }
}
