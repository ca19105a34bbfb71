/*
 * Keeps the layout of a salon's floor map in the mapamesas table. Each row places an item of a
 * given tipo ('mesa' or 'objeto' in the queries here) at x, y, together with the floor image and
 * the form width and height. Reads go through clsAccesoDatos.EjecutarQry. The two insert methods
 * and EliminarMapaObjetos open their own SqlConnection from the "globalConexion" connection string
 * and run their statement through an adapter's SelectCommand. Inserts never check for an existing
 * row, so a salon's layout is replaced without duplicates only when its rows are first removed
 * with EliminarMapaMesas (all rows) or EliminarMapaObjetos (objects only).
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    class clsMapaMesas
    {

        //*************************************************************
        //  Seleccionar anchoalto form
        //*************************************************************
        public static DataTable AnchoAltoForm()
        {
            // Returns the map rows of every salon that exists in salones; the inner join drops map
            // rows whose idsalon has no matching salones.codigo. ISNULL turns a missing form width
            // or height into 0, so callers read a number rather than DBNull. A salon with many
            // placed items appears once per item.
            clsAccesoDatos objRegla = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                dtDatos = objRegla.EjecutarQry(String.Format(@"select m.imagenpiso, ISNULL(m.anchoform,0) as anchoform, ISNULL(m.altoform,0) as altoform, m.idsalon, m.imagenpiso 
                                                            from mapamesas m
                                                            inner join salones s on m.idsalon=s.codigo"));
                return dtDatos;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objRegla = null;
                dtDatos.Dispose();
            }
        }

        //*************************************************************
        //  Seleccionar anchoalto form
        //*************************************************************
        public static DataTable AnchoAltoForm(string pidsalon)
        {
            // Returns the settings for one salon. TOP 1 with no ORDER BY takes whichever single
            // map row the server returns first, so if the rows of a salon differ in imagenpiso,
            // anchoform or altoform, the returned values are not fixed. A null pidsalon is sent as
            // "".
            clsAccesoDatos objRegla = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                dtDatos = objRegla.EjecutarQry(String.Format(@"SELECT TOP 1 imagenpiso, ISNULL(anchoform,0) as anchoform, ISNULL(altoform,0) as altoform, idsalon, imagenpiso from mapamesas where idsalon=@idsalon"),
                                               new SqlParameter("idsalon", pidsalon ?? ""));
                return dtDatos;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objRegla = null;
                dtDatos.Dispose();
            }
        }


        //*************************************************************
        //  Metodo para verificar si el codigo de la mesas ya existe 
        //*************************************************************
        public static bool ExisteMesaEnSalon(string pidmesa, string pidsalon)
        {


            // Returns true only when a 'mesa' row with this code exists in a different salon; the
            // same code inside pidsalon itself does not count. For example, with code "5" placed
            // in salon A, the check for salon A returns false and the check for salon B returns
            // true. Rows of tipo 'objeto' are ignored, and null arguments become "".
            clsAccesoDatos objRegla = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                dtDatos = objRegla.EjecutarQry(String.Format(@"SELECT TOP 1 codigo from mapamesas where codigo=@codigo and tipo='mesa' and idsalon <>@idsalon "),
                                               new SqlParameter("codigo", pidmesa ?? ""),
                                               new SqlParameter("idsalon", pidsalon ?? ""));


                if (dtDatos.Rows.Count > 0)
                {
                    return true;
                }

                return false;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {

                objRegla = null;
                dtDatos.Dispose();
            }


        }


        //*************************************************************
        //  Guardar Registros
        //*************************************************************
        public static void GuardarMapa(string paraid, string paracodsalon,
                                       string paracodigo, string paratipo, int parax, int paray, string paraicono,
                                       string paraimagenpiso, int paraanchoform, int paraaltoform)
        {
            // Opens a separate connection for each call instead of using clsAccesoDatos. If
            // "globalConexion" is absent from the configuration, the indexer returns null and
            // reading ConnectionString throws before any connection is opened.
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            try
            {

                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                // The adapter only holds the command: its SelectCommand runs the insert through
                // ExecuteNonQuery, and Fill is never called.
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = conexion;


                string sql = "";

                // An insert ... select with no FROM adds exactly one row built from the parameter
                // values. There is no duplicate check on id, codigo or position, so calling this
                // twice with the same arguments stores two rows.
                sql = String.Format(@"insert into mapamesas(id, idsalon ,codigo, tipo, x, y, icono, imagenpiso, anchoform, altoform)
					                                        select @id, @idsalon, @codigo, @tipo, @x, @y, @icono, @imagenpiso, @anchoform, @altoform");

                sqlAdapt.SelectCommand.CommandText = sql;
                // SqlClient binds these parameters by the @ names in the statement, so the order
                // in which they are added does not matter.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", paraid);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("codigo", paracodigo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idsalon", paracodsalon);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("tipo", paratipo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("x", parax);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("y", paray);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("icono", paraicono);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("imagenpiso", paraimagenpiso);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anchoform", paraanchoform);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("altoform", paraaltoform);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                // Open may have thrown before the connection opened, so Close runs only in the
                // Open state; Dispose runs in every case.
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();

                conexion.Dispose();
                sqlAdapt.Dispose();

            }


        }

        //*************************************************************
        //  Eliminar Registros
        //*************************************************************
        public static void EliminarMapaMesas(string paracodsalon)
        {
            // Deletes every map row of the salon, tables and objects alike, through
            // clsAccesoDatos. A salon with no rows is left unchanged and no error is raised.
            clsAccesoDatos objDatos = new clsAccesoDatos();
            try
            {

                objDatos.EjecutarQry(String.Format(@"delete from  mapamesas where  idsalon=@idsalon"),
                                     new SqlParameter("idsalon", paracodsalon));


            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objDatos.Dispose();


            }
        }

        //*************************************************************
        //  Guardar Registros
        //*************************************************************
        public static void GuardarMapaOjetos(string paraid, string paracodsalon,
                                       string paracodigo, string paratipo, int parax, int paray, string paraicono,
                                       string paraimagenpiso, int paraanchoform, int paraaltoform)
        {
            // Runs the same single-row insert as GuardarMapa on its own connection. The row's kind
            // comes only from paratipo, so nothing here forces it to be 'objeto'.
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            try
            {

                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = conexion;


                string sql = "";

                sql = String.Format(@"insert into  mapamesas(id, idsalon, codigo, tipo, x, y, icono, imagenpiso, anchoform, altoform)
					                                         select @id, @idsalon, @codigo, @tipo, @x, @y, @icono, @imagenpiso, @anchoform, @altoform");

                sqlAdapt.SelectCommand.CommandText = sql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", paraid);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("codigo", paracodigo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idsalon", paracodsalon);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("tipo", paratipo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("x", parax);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("y", paray);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("icono", paraicono);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("imagenpiso", paraimagenpiso);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anchoform", paraanchoform);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("altoform", paraaltoform);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();

                conexion.Dispose();
                sqlAdapt.Dispose();

            }


        }

        //*************************************************************
        //  Eliminar Registros
        //*************************************************************
        public static void EliminarMapaObjetos(string paracodsalon)
        {
            // Removes only the 'objeto' rows of a salon and leaves its 'mesa' rows in place,
            // whereas EliminarMapaMesas clears both.
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            try
            {

                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = conexion;


                string sql = "";

                sql = String.Format(@"delete from  mapamesas where tipo='objeto' and idsalon=@idsalon");

                sqlAdapt.SelectCommand.CommandText = sql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idsalon", paracodsalon);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                // The connection is closed only if Open succeeded; both objects are disposed
                // whether or not the delete ran.
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();

                conexion.Dispose();
                sqlAdapt.Dispose();

            }
        }
    }
}
