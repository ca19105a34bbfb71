/*
 * Reads and saves the record of the Parqueaderos table keyed by Nit, through
 * clsAccesoDatos.EjecutarQry with named SQL parameters. The select methods return the whole table,
 * a fixed set of contact columns, or the rows for one Nit. SeleccionarNit and SeleccionarNombre
 * reduce the table to a single string taken from its first returned row. Guardar writes every
 * limit, rate and time-band column in one update-or-insert batch keyed by Nit. No state lives in
 * the class: each call builds its own data-access object, and errors are rethrown as plain
 * Exceptions that keep the message and inner exception.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using SELRAZO;
using SELRAZO.ReglasNegocio;
using System.Data;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
   /// <summary>
   /// Contains only static methods and no fields.
   /// </summary>
   class clsParqueaderos
    {

        /// <summary>
        /// Returns true when any Parqueaderos row has this Nit. A null Nit is sent as an empty
        /// string, so the parameter always carries a value.
        /// </summary>
        public static bool ExisteParqueadero(string Nit)
        {
            //Declarar objetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            // The catch below swaps any exception for a new Exception built from its message and
            // its InnerException, so the original exception type, such as a SqlException, does not
            // reach the caller.
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtCodigo = new DataTable();
                //Seleccionar registros asociados
                dtCodigo = miAccesoBD.EjecutarQry(string.Format("select Nit " +
                                                            "from Parqueaderos where Nit=@nit ", Login),
                                                            new SqlParameter("nit", Nit ?? ""));
                //Evaluar los resultados del query
                if (dtCodigo.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;        
            }
        }

        /// <summary>
        /// Returns every row with all columns, including the limits, rates and time bands.
        /// </summary>
        public static DataTable Seleccionar()
        {
            //Declarar bojetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtRetVal = new DataTable();
                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select *\r\n" +
                                                            "from Parqueaderos",Login));//---almacenar los datos leidos en dtRestVal

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;
            }
        }

        /// <summary>
        /// Returns only Nit, RazonSocial, Telefonos, Celulares, Direccion, Propietario and Fecha,
        /// leaving out the limit, rate and time-band columns that Guardar also writes. The listed
        /// order is the column order of the returned table.
        /// </summary>
        public static DataTable SeleccionarFiltro()
        {
            //Declarar bojetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                DataTable dtRetVal = new DataTable();
                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select Nit, RazonSocial, Telefonos, Celulares, Direccion, Propietario, Fecha\r\n" +
                                                             "from Parqueaderos",Login));//---almacenar los datos leidos en dtRestVal

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;
            }
        }

        /// <summary>
        /// Returns the Nit of the first row returned, or an empty string when the table has no
        /// rows. The query has no ORDER BY, so with several rows the server's return order decides
        /// which one is taken. A NULL Nit also becomes an empty string, because DBNull.ToString
        /// returns one.
        /// </summary>
        public static string SeleccionarNit()
        {

            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];
                //seleccionar
                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select Nit\r\n" +
                                                             "from Parqueaderos",Login));//---almacenar los datos leidos en dtRestVal
                if (dtRetVal.Rows.Count > 0)
                    return dtRetVal.Rows[0]["Nit"].ToString();
                else return "";
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Follows the same pattern as SeleccionarNit for RazonSocial: the first returned row's
        /// value, or an empty string when there are no rows or the value is NULL.
        /// </summary>
        public static string SeleccionarNombre()
        {

            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];
                //seleccionar
                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select RazonSocial\r\n" +
                                                             "from Parqueaderos",Login));//---almacenar los datos leidos en dtRestVal
                if (dtRetVal.Rows.Count > 0)
                    return dtRetVal.Rows[0]["RazonSocial"].ToString();
                else return "";
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Returns the rows with this Nit. Unlike ExisteParqueadero, the Nit is passed exactly as
        /// given, with no empty-string substitution for null.
        /// </summary>
        public static DataTable Seleccionar(string Nit)
        {

            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];
                //seleccionar
                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select *\r\n" +
                                                             "from Parqueaderos\r\n" +
                                                             "where Nit=@nit",Login),
                                                             new SqlParameter("nit",Nit));//---almacenar los datos leidos en dtRestVal

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Upserts the record keyed by Nit. An existing row gets all 24 other columns overwritten;
        /// otherwise one row is inserted with all 25 columns. A Nit that exists is never inserted
        /// twice by this call, because the IF EXISTS check picks the update branch.
        /// </summary>
        public static void Guardar(string Nit, string RazonSocial, string Telefono, string Direccion
                                                    ,string Celular, string Propietario, DateTime Fecha
                                                    ,int LimiteVehiculo, int LimiteMotos, float TarifaVehiculo
                                                    ,float TarifaMotos, int TiempoGracia, float Tiempo1MiminoVehiculos
                                                    ,float Tiempo1MaximoVehiculos, float Tiempo2MiminoVehiculos
                                                    ,float Tiempo2MaximoVehiculos, float Tiempo1MiminoMotos
                                                    ,float Tiempo1MaximoMotos, float Tiempo2MiminoMotos
                                                    ,float Tiempo2MaximoMotos, float Tarifa1Vehiculos
                                                    ,float Tarifa2Vehiculos, float Tarifa1Motos
                                                    ,float Tarifa2Motos
                                                    ,bool RepiteTiempo1)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();


            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                string strQry = "";
                // Both branches use the same @ names, so one parameter set serves whichever branch
                // runs. The \t and \r\n pieces are the only separators between concatenated
                // fragments, and removing one would merge tokens such as Parqueaderos and set, or
                // @nit and else.
                strQry = string.Format("if exists(select Nit from Parqueaderos where Nit=@nit) " +
                                    "update Parqueaderos" +
                                    "\tset RazonSocial=@razonsocial," +
                                            "Telefonos=@telefonos," +
                                            "Direccion=@direccion," +
                                            "Celulares=@celulares," +
                                            "Propietario=@propietario,\t                                        " +
                                            "Fecha=@fecha," +
                                            "LimiteVehiculos=@limitevehiculos," +
                                            "LimiteMotos=@limitemotos," +
                                            "TarifaVehiculos=@tarifavehiculos," +
                                            "TarifaMotos=@tarifamotos," +
                                            "TiempoGracia=@tiempogracia," +
                                            "Tiempo1MinimoVehiculos=@tiempo1minimovehiculos," +
                                            "Tiempo1MaximoVehiculos=@tiempo1maximovehiculos," +
                                            "Tiempo2MinimoVehiculos=@tiempo2minimovehiculos," +
                                            "Tiempo2MaximoVehiculos=@tiempo2maximovehiculos," +
                                            "Tiempo1MinimoMotos=@tiempo1minimomotos," +
                                            "Tiempo1MaximoMotos=@tiempo1maximomotos," +
                                            "Tiempo2MinimoMotos=@tiempo2minimomotos," +
                                            "Tiempo2MaximoMotos=@tiempo2maximomotos," +
                                            "Tarifa1Vehiculos=@tarifa1vehiculos," +
                                            "Tarifa2Vehiculos=@tarifa2vehiculos," +
                                            "Tarifa1Motos=@tarifa1motos," +
                                            "Tarifa2Motos=@tarifa2motos," +
                                            "repetirtiempo1=@repetirtiempo1" +
                                            "\r\n                                            " +
                                    "\twhere Nit=@nit\r\n" +
                                    "else" +
                                    "\tinsert into Parqueaderos(Nit, RazonSocial, Telefonos, Direccion, Celulares, Propietario, Fecha, LimiteVehiculos, LimiteMotos, TarifaVehiculos, TarifaMotos, TiempoGracia, Tiempo1MinimoVehiculos, Tiempo1MaximoVehiculos, Tiempo2MinimoVehiculos, Tiempo2MaximoVehiculos, Tiempo1MinimoMotos, Tiempo1MaximoMotos, Tiempo2MinimoMotos, Tiempo2MaximoMotos, Tarifa1Vehiculos, Tarifa2Vehiculos, Tarifa1Motos, Tarifa2Motos, repetirtiempo1)"+
                                    "\tvalues (@nit, @razonsocial, @telefonos, @direccion, @celulares, @propietario, @fecha, @limitevehiculos, @limitemotos, @tarifavehiculos, @tarifamotos, @tiempogracia, @tiempo1minimovehiculos, @tiempo1maximovehiculos, @tiempo2minimovehiculos, @tiempo2maximovehiculos, @tiempo1minimomotos, @tiempo1maximomotos, @tiempo2minimomotos, @tiempo2maximomotos, @tarifa1vehiculos, @tarifa2vehiculos, @tarifa1motos, @tarifa2motos, @repetirtiempo1)",Login);
                // SqlClient binds parameters by name, so the order of this list, such as
                // tiempo2maximomotos before tiempo2minimomotos, need not follow the SQL. The
                // SqlParameter(string, object) constructor infers each SQL type from its value:
                // DateTime as datetime, int as int, float as real and bool as bit. String
                // arguments here are not given an empty-string substitute.
                miAccesoBD.EjecutarQry(strQry,
                                        new SqlParameter("nit",Nit),
                                        new SqlParameter("razonsocial",RazonSocial),
                                        new SqlParameter("telefonos",Telefono),
                                        new SqlParameter("celulares",Celular),
                                        new SqlParameter("direccion",Direccion),
                                        new SqlParameter("propietario",Propietario),
                                        new SqlParameter("fecha",Fecha),
                                        new SqlParameter("limitevehiculos",LimiteVehiculo),
                                        new SqlParameter("limitemotos",LimiteMotos),
                                        new SqlParameter("tarifavehiculos",TarifaVehiculo),
                                        new SqlParameter("tarifamotos",TarifaMotos),
                                        new SqlParameter("tiempogracia",TiempoGracia),
                                        new SqlParameter("tiempo1minimovehiculos",Tiempo1MiminoVehiculos),
                                        new SqlParameter("tiempo1maximovehiculos",Tiempo1MaximoVehiculos),
                                        new SqlParameter("tiempo2minimovehiculos",Tiempo2MiminoVehiculos),
                                        new SqlParameter("tiempo2maximovehiculos",Tiempo2MaximoVehiculos),
                                        new SqlParameter("tiempo1minimomotos",Tiempo1MiminoMotos),
                                        new SqlParameter("tiempo1maximomotos",Tiempo1MaximoMotos),
                                        new SqlParameter("tiempo2maximomotos",Tiempo2MaximoMotos),
                                        new SqlParameter("tiempo2minimomotos",Tiempo2MiminoMotos),
                                        new SqlParameter("tarifa1vehiculos",Tarifa1Vehiculos),
                                        new SqlParameter("tarifa2vehiculos",Tarifa2Vehiculos),
                                        new SqlParameter("tarifa1motos",Tarifa1Motos),
                                        new SqlParameter("tarifa2motos",Tarifa2Motos),
                                        new SqlParameter("repetirtiempo1",RepiteTiempo1)
                                    );
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally { miAccesoBD = null; }
        }
    }
}
