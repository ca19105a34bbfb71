/*
 * Reads and saves rows of the Plantillas table, each with a Codigo, Descripcion, Estado and Tipo.
 * Every method creates its own clsAccesoDatos and runs one parameterized query through
 * EjecutarQry. Browsing comes in two sets ordered by Codigo: one covers the whole table, and one
 * with a TipoPlantilla suffix adds Tipo=@tipo so a caller steps only through templates of one
 * type. A caller starts with a Primer or Ultimo method and passes the current Codigo (and Tipo) to
 * move one row. Guardar inserts a new row with its Tipo, or updates an existing one and leaves its
 * Tipo as it was.
 */
using System;
using SELRAZO.AccesoDatos;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsPlantillas
    {
        /// <summary>
        /// True when any Plantillas row has this Codigo, whatever its Tipo. A null Codigo is looked
        /// up as an empty string.
        /// </summary>
        public static bool ExistePlantilla(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {
                DP = AD.EjecutarQry(String.Format(@"select Codigo 
                                                            from Plantillas
                                                            where Codigo=@codigo "),
                                    new SqlParameter("codigo", Codigo ?? ""));

                if (DP.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }

        }
        /// <summary>
        /// Returns templates of every Tipo. The Tipo column is not selected here; the * browse
        /// queries return it.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {

                DP = AD.EjecutarQry(String.Format(@"select Codigo, Descripcion, Estado
                                                             from Plantillas"));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }

        /// <summary>
        /// Lists the templates of one Tipo with the same three columns. A null Tipo is matched as
        /// an empty string, so it finds only rows whose Tipo is empty.
        /// </summary>
        public static DataTable SeleccionarTipoPlantilla(string Tipo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {

                DP = AD.EjecutarQry(String.Format(@"select Codigo, Descripcion, Estado
                                                             from Plantillas where Tipo=@tipo"),
                                    new SqlParameter("tipo", Tipo ?? ""));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }
        /// <summary>
        /// Matches on Codigo alone, whatever the Tipo.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {

                DP = AD.EjecutarQry(String.Format(@"select Codigo, Descripcion, Estado
                                                            from Plantillas
                                                            where Codigo=@codigo"),
                                    new SqlParameter("codigo", Codigo ?? ""));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }

        /// <summary>
        /// Takes the lowest Codigo across all types; SeleccionarPrimerRegistroTipoPlantilla runs
        /// the same query limited to one Tipo.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();


            try
            {
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1  * from Plantillas order by Codigo"));

                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }

        /// <summary>
        /// Example: with Tipo X rows 01 and 03 and a Tipo Y row 02, Tipo X gives 01 and Tipo Y
        /// gives 02. A Tipo with no rows gives an empty table.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroTipoPlantilla(string Tipo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();


            try
            {
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1  * from Plantillas where Tipo=@tipo order by Codigo"),
                                    new SqlParameter("tipo", Tipo ?? ""));

                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }
        /// <summary>
        /// Takes the highest Codigo across all types, or returns an empty table if Plantillas has
        /// no rows.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();


            try
            {
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1   * from Plantillas order by Codigo desc"));

                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }

        /// <summary>
        /// Takes the highest Codigo within Tipo; in the example above, Tipo X gives 03 and Tipo Y
        /// gives 02.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroTipoPlantilla(string Tipo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();


            try
            {
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1  * from Plantillas where Tipo=@tipo order by Codigo desc"),
                                    new SqlParameter("tipo", Tipo ?? ""));

                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }

        /// <summary>
        /// Takes the next Codigo above the given one regardless of Tipo. From 01 it returns 02 even
        /// though 02 belongs to another type.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();


            try
            {
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1   * from Plantillas where Codigo > @codigo order by Codigo"),
                                    new SqlParameter("codigo", Codigo ?? ""));

                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }
        /// <summary>
        /// With the rows above, Codigo 01 and Tipo X returns 03, skipping 02 of Tipo Y. From 03 it
        /// returns an empty table, which marks the end of that type.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroTipoPlantilla(string Codigo, string Tipo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();


            try
            {
                // Both filters apply: the next Codigo above the given one and of the same Tipo.
                // The ascending order gives the nearest higher Codigo within the Tipo.
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1  * from Plantillas where Codigo > @codigo and Tipo=@tipo order by Codigo"),
                                    new SqlParameter("codigo", Codigo ?? ""),
                                    new SqlParameter("tipo", Tipo ?? ""));

                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }
        /// <summary>
        /// Takes the nearest lower Codigo of any Tipo; from the lowest code it returns an empty
        /// table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1  * from Plantillas where Codigo <@codigo order by Codigo desc"),
                                    new SqlParameter("codigo", Codigo ?? ""));
                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }

        /// <summary>
        /// Takes the nearest lower Codigo within Tipo: 03 with Tipo X returns 01. The Codigo passed
        /// in need not belong to that Tipo, because only the comparison uses it.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroTipoPlantilla(string Codigo, string Tipo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1   * from Plantillas where Codigo <@codigo and Tipo=@tipo order by Codigo desc"),
                                    new SqlParameter("codigo", Codigo ?? ""),
                                    new SqlParameter("tipo", Tipo ?? ""));
                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                DP.Dispose();
            }
        }

        /// <summary>
        /// Saves one template keyed by Codigo and returns true, or throws.
        /// </summary>
        public static bool Guardar(string Codigo, string Descripcion, bool Estado, string Tipo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();


            try
            {
                String strQry = "";

                // If the row exists, the update changes it and NOT EXISTS skips the insert; if
                // not, the update touches nothing and the insert adds the row. The update sets
                // only Descripcion and Estado, so an existing template keeps its Tipo even when a
                // different one is passed. Tipo is written only when the insert adds a new row.
                strQry = String.Format(@"update Plantillas
	                                    set Descripcion=@descripcion,
                                            Estado=@estado

	                                where Codigo=@codigo;
                                   
                                    insert into Plantillas(Codigo, Descripcion, Estado, Tipo)
	                                select @codigo, @descripcion, @estado, @tipo
                                    where NOT EXISTS(select Codigo from Plantillas where Codigo=@codigo);");


                AD.EjecutarQry(strQry,
                                new SqlParameter("codigo", Codigo),
                                new SqlParameter("descripcion", Descripcion),
                                new SqlParameter("estado", Estado),
                                new SqlParameter("tipo",Tipo)
                                );

                return true;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
            }
        }

    }
}
