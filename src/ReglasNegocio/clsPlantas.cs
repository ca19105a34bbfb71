/*
 * Maintains the plant catalogue in dbo.Plantas. Lookups, the deletion check and the delete run
 * parameterized through EjecutarConsulta, each on a fresh connection, while the full list,
 * first/last navigation and the save pass SQL text to clsAccesoDatos.EjecutarQry. Eliminar first
 * asks PlantaEliminable whether any component or shift row still refers to the plant, and it
 * deletes only when none does. Guardar writes a plant with an if-exists update or insert in a
 * single batch.
 */
using System;
using SELRAZO.AccesoDatos;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;


namespace SELRAZO.ReglasNegocio
{
    class clsPlantas
    {
        /// <summary>
        /// Opens a new connection per call, and that connection is closed and disposed before the
        /// detached table is returned.
        /// </summary>
        private static DataTable EjecutarConsulta(string sql, params SqlParameter[] parametros)
        {
            using (SqlConnection conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
            using (SqlCommand comando = new SqlCommand(sql, conexion))
            using (SqlDataAdapter adaptador = new SqlDataAdapter(comando))
            {
                comando.Parameters.AddRange(parametros);
                DataTable dtResultado = new DataTable();
                adaptador.Fill(dtResultado);
                return dtResultado;
            }
        }

        /// <summary>
        /// Returns true when dbo.Plantas has a row with this IdPlanta, and false on an empty
        /// result.
        /// </summary>
        public static bool ExistePlanta(string IdPlanta)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                DataTable dtTemporal = new DataTable();
                dtTemporal = EjecutarConsulta(@"select IdPlanta 
                                                from dbo.Plantas where IdPlanta=@idplanta ", new SqlParameter("@idplanta", IdPlanta));
                datos = null;
                if (dtTemporal.Rows.Count > 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new System.Exception(ex.Message, ex.InnerException);
            }
        }


        /// <summary>
        /// A plant is deletable only when neither ComponentesPlantas nor TurnosPlantas references
        /// it. The second query runs only if the first found nothing, and top 1 limits each check
        /// to a single row.
        /// </summary>
        public static bool PlantaEliminable(string IdPlanta)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                DataTable dtTemporal = new DataTable();
                dtTemporal = EjecutarConsulta(@"select top 1 IdPlanta 
                                                             from dbo.ComponentesPlantas where IdPlanta=@idplanta ", new SqlParameter("@idplanta", IdPlanta));
                if (dtTemporal.Rows.Count > 0)
                {
                    datos = null;
                    return false;
                }


                dtTemporal = EjecutarConsulta(@"select top 1 IdPlanta 
                                                             from dbo.TurnosPlantas where IdPlanta=@idplanta ", new SqlParameter("@idplanta", IdPlanta));
                if (dtTemporal.Rows.Count > 0)
                {
                    datos = null;
                    return false;
                }



                datos = null;
                return true;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }




        /// <summary>
        /// Throws with a message naming the plant when it is still referenced, so nothing is
        /// deleted in that case. The delete goes through EjecutarConsulta, and Fill returns an
        /// empty table for a statement with no result set.
        /// </summary>
        public static void Eliminar(string IdPlanta)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                if (!PlantaEliminable(IdPlanta))
                {
                    throw new Exception(string.Format("La planta {0} no se puede eliminar porque se encuentra relacionada en otras tablas.", IdPlanta));
                }
                DataTable dtTemporal = new DataTable();
                dtTemporal = EjecutarConsulta(@"delete dbo.Plantas where IdPlanta=@idplanta ", new SqlParameter("@idplanta", IdPlanta));
                datos = null;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }




        public static DataTable Seleccionar()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                string bdAdministrativo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtTemporal = new DataTable();
                // The comma join with an equality condition acts as an inner join, so plants whose
                // IdCentroCosto has no match in CentroCostos are left out of the list. The columns
                // are renamed to Código and Descripción for display.
                dtTemporal = datos.EjecutarQry(string.Format(@"select p.IdPlanta AS Código, p.Planta AS Descripción, c.CentroCosto, p.Estado
                                                             from dbo.Plantas p, CentroCostos c
                                                             where p.IdCentroCosto=c.IdCentroCosto", bdAdministrativo));
                datos = null;
                return dtTemporal;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }



        /// <summary>
        /// Returns the same joined row for one plant. An empty result can mean either that the
        /// plant does not exist or that its cost centre has no match.
        /// </summary>
        public static DataTable Seleccionar(string IdPlanta)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                DataTable dtTemporal = new DataTable();
                dtTemporal = EjecutarConsulta(@"select p.IdPlanta AS Código, p.Planta AS Descripción, c.CentroCosto, p.Estado
                                                from dbo.Plantas p, CentroCostos c
                                                where p.IdCentroCosto=c.IdCentroCosto
                                                    And p.IdPlanta=@idplanta", new SqlParameter("@idplanta", IdPlanta));

                datos = null;
                return dtTemporal;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }



        

        /// <summary>
        /// Returns the plant with the lowest IdPlanta, the starting point for record navigation.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                DataTable dtTemporal = new DataTable();
                dtTemporal = datos.EjecutarQry(@"select top 1 * from dbo.Plantas order by IdPlanta");
                datos = null;
                return dtTemporal;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }



        /// <summary>
        /// Returns the plant with the highest IdPlanta, the end point for record navigation.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                DataTable dtTemporal = new DataTable();
                dtTemporal = datos.EjecutarQry(@"select top 1 * from dbo.Plantas order by IdPlanta desc");
                datos = null;
                return dtTemporal;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }




        /// <summary>
        /// Returns the plant with the smallest IdPlanta strictly greater than the current one. The
        /// table is empty when the current plant is already the last.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string IdPlanta)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                DataTable dtTemporal = new DataTable();
                dtTemporal = EjecutarConsulta(@"select top 1 * from dbo.Plantas where IdPlanta>@idplanta order by IdPlanta", new SqlParameter("@idplanta", IdPlanta));
                datos = null;
                return dtTemporal;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }


        /// <summary>
        /// Returns the plant with the largest IdPlanta strictly less than the current one. The
        /// table is empty at the first plant.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string IdPlanta)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                DataTable dtTemporal = new DataTable();
                dtTemporal = EjecutarConsulta(@"select top 1 * from dbo.Plantas where IdPlanta<@idplanta order by IdPlanta desc", new SqlParameter("@idplanta", IdPlanta));
                datos = null;
                return dtTemporal;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }



        /// <summary>
        /// Upserts one plant in a single batch: it updates the row when IdPlanta exists and inserts
        /// one otherwise.
        /// </summary>
        public static void Guardar(string IdPlanta, string Planta, string IdCentroCosto, Boolean Estado)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                // Single quotes are stripped from the text values before they are concatenated
                // into the SQL, so a name entered as Planta 'Norte' is stored as Planta Norte. A
                // null IdPlanta or Planta throws NullReferenceException, while a null
                // IdCentroCosto is stored as an empty string.
                IdPlanta = IdPlanta.Replace("'", "");
                Planta = Planta.Replace("'", "");
                IdCentroCosto = (IdCentroCosto ?? "").Replace("'", "");

                string sql = "";
                // Estado.ToString() writes the text True or False into the Estado column in both
                // the update and the insert branch.
                sql = @"if exists(select IdPlanta from dbo.Plantas where IdPlanta='" + IdPlanta + @"') 
                                    update dbo.Plantas
	                                    set Planta='" + Planta + @"',
                                            IdCentroCosto='" + IdCentroCosto + @"',
                                            Estado='" + Estado.ToString() + @"'
	                                where IdPlanta='" + IdPlanta + @"'
                                    else
	                                insert into dbo.Plantas(IdPlanta, Planta, IdCentroCosto, Estado)
	                                values ('" + IdPlanta + "', '" + Planta + "', '" + IdCentroCosto + "', '" + Estado.ToString() + "')";

                datos.EjecutarQry(sql);
                datos = null;
            }
            catch (Exception ex)
            {
                datos = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }



        

    }
}
