/*
 * Reads and writes rows of the Vehiculos table, keyed by placa, which the code also treats as
 * mesas: single-row lookups, a raw-filter search, record-by-record navigation ordered by placa, an
 * upsert, a delete and a spreadsheet import. Most reads build a clsAccesoDatos, hand SQL plus a
 * parameter dictionary or SqlParameter array to EjecutarQryConParametros or EjecutarQry, and
 * rethrow any failure as a new Exception. Guardar, Eliminar and ImportarMesas instead open their
 * own SqlConnection from the globalConexion connection string and work inside a transaction that
 * commits only after their statements succeed. ConsultarMesas and ConsultarMesasMapa derive each
 * mesa's occupancy from unvoided rows in Ticket1 and Facturas1, while the controlmesasusuarios
 * methods record and release which process holds a mesa, keyed by the process id read from
 * drarolorLogin.
 */
using System;
using System.Collections.Generic;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Data.OleDb;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Every member is static and each call creates its own data-access object or connection, so
    /// calls share no state apart from the database itself and the values read from drarolorLogin.
    /// </summary>
    class clsVehiculos
    {
        /// <summary>
        /// Verificar si existe un vehiculo
        /// </summary>
        public static bool ExisteVehiculo(string placa)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // A null placa is sent as an empty string, so it can only match a row whose placa
                // is empty; only the placa column is selected because the result is used just for
                // its row count.
                dt = objAccesoDatos.EjecutarQryConParametros(@"select placa 
                                                from Vehiculos where placa=@placa   ",
                                                new Dictionary<string, object> { { "@placa", placa ?? "" } });

                // Any number of matching rows above zero gives true, so the result does not depend
                // on placa being unique.
                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // The caller receives a plain Exception with the same message; what is passed on
                // as inner is the original's own InnerException, not the caught exception, and
                // every method in this class rethrows the same way except ConsultarMesasMapa.
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                // Only drops the local reference; clsAccesoDatos is not disposed here, unlike in
                // ConsultarMesasMapa and ImportarMesas.
                objAccesoDatos = null;
                dt.Dispose();
            }

        }

        /// <summary>
        /// Seleccionar un vehiculo
        /// </summary>
        public static DataTable Seleccionar(string placa)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // All three joins are LEFT JOINs, so a vehicle is returned even when its
                // idcliente, IdMarca or IdModelo has no match, with NombrePropietario, Marca or
                // ModeloVehiculo then null. v.Modelo is the free-text column of Vehiculos, kept
                // apart from ModeloVehiculo, which is the description from the Modelos table.
                Registro = objAccesoDatos.EjecutarQryConParametros(@"select Placa, v.idcliente AS CedulaPropietario, v.idconductor,
                                                                c.Nombres AS NombrePropietario, v.Modelo, 
                                                                v.Color, v.Conductor, v.Chasis, v.Motor, 
                                                                v.estado, v.observaciones, v.fechacreacion, v.fechainicio, 
                                                                v.idusuario, v.fechamodificacion, v.kilometraje,
                                                                v.soat, v.VencimientoSoat, v.IdMarca, v.IdModelo, v.seguro, v.VencimientoSeguro, M.Descripcion as Marca, 
                                                                Mode.Descripcion as ModeloVehiculo, v.Empresa, v.fechaextracontra, v.fechatarjetaoperacion, v.fechacertificadogas
                                                            from Vehiculos v
                                                                LEFT JOIN Clientes c ON v.idcliente=c.idcliente
                                                                LEFT join Marcas M on v.IdMarca=M.IdMarca
                                                                LEFT JOIN Modelos Mode on v.IdModelo=Mode.IdModelo
                                                            where v.placa=@placa   ",
                                                            new Dictionary<string, object> { { "@placa", placa ?? "" } });
                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Seleccionar un vehiculo
        /// </summary>
        public static DataTable SeleccionarMesa(string placa)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // Same placa lookup with a narrower column set and no joins, so the row comes back
                // whatever its idcliente, IdMarca or IdModelo hold; the column named color here is
                // the one ActualizarNombreMesa overwrites with a mesa's name.
                Registro = objAccesoDatos.EjecutarQryConParametros(@"select Placa,  v.Modelo, v.estado, v.observaciones, v.fechacreacion,
                                                                    v.idusuario, v.fechamodificacion, v.color
                                                             from Vehiculos v                                                              
                                                             where v.placa=@placa   ",
                                                             new Dictionary<string, object> { { "@placa", placa ?? "" } });
                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Seleccionar nombre de Mesa
        /// </summary>
        public static string SeleccionarNombreMesa(string placa)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // Modelo is aliased to lowercase modelo so the column lookups below can use that
                // exact name.
                Registro = objAccesoDatos.EjecutarQryConParametros(@"select v.Modelo as modelo, v.color
                                                             from Vehiculos v                                                              
                                                             where v.placa=@placa    ",
                                                             new Dictionary<string, object> { { "@placa", placa ?? "" } });
                // No matching row gives an empty string rather than null, so callers can display
                // the result directly.
                if (Registro.Rows.Count > 0)
                {
                    // The color column takes priority as the display name because
                    // ActualizarNombreMesa stores a mesa's name there; for example color "Terraza
                    // 2" with Modelo "Mesa 5" gives "Terraza 2", while an empty color gives "Mesa
                    // 5". A DBNull color also turns into an empty string through ToString and
                    // falls back to Modelo.
                    if (!string.IsNullOrEmpty(Registro.Rows[0]["color"].ToString()))
                        return Registro.Rows[0]["color"].ToString();
                    else
                        return Registro.Rows[0]["modelo"].ToString();
                }
                else
                    return "";
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Listar todas mesas
        /// </summary> 
        public static DataTable SeleccionarMesa()
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // No WHERE clause, so inactive rows (estado 0) are listed too; string.Format is
                // given no arguments and the text contains no placeholders, so the query text
                // passes through unchanged.
                Registro = objAccesoDatos.EjecutarQry(string.Format(@"select  Placa as Placa,  v.Modelo as Modelo, v.estado,  v.fechacreacion, v.idusuario, v.fechamodificacion
                                                                    from Vehiculos v"));

                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }
        }



        /// <summary>
        /// Consultar mesas activas
        /// </summary>
        public static DataTable ConsultarMesas()
        {
            // The query below returns one row per occupied document plus one row per idle active
            // mesa, all with the same seven columns so the three SELECTs can be combined with
            // UNION ALL.
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // First branch: each unvoided Ticket1 row not yet invoiced (facturado=0) becomes a
                // row with espera forced to 1 and recogerdinero 0. Second branch: each unvoided
                // Facturas1 row with espera=0 and recogerdinero '1' keeps those flags. Third
                // branch: active mesas (estado=1) with neither an unvoided invoice having espera=1
                // or recogerdinero '1' nor an open ticket, shown with empty numero and mesero. The
                // first two branches do not check vh.estado, and a mesa with several open
                // documents appears once per document.
                Registro = objAccesoDatos.EjecutarQry(string.Format(@"select * from (select f1.numero, vh.placa, vh.Modelo, v.nombres as mesero, 1 as espera, 0 as recogerdinero, vh.color
                                                                    from Vehiculos vh 
                                                                    inner join Ticket1  f1 on f1.placa=vh.placa
                                                                    inner join Vendedores v on f1.vendedor=v.idvendedor
                                                                    where f1.Anulado=0  
                                                                    AND (f1.facturado=0)

                                                                    UNION ALL

                                                                    select f1.numero, vh.placa, vh.Modelo, v.nombres as mesero, f1.espera, f1.recogerdinero, vh.color
                                                                    from Vehiculos vh 
                                                                    inner join Facturas1  f1 on f1.placa=vh.placa
                                                                    inner join Vendedores v on f1.vendedor=v.idvendedor
                                                                    where f1.Anulado=0  
                                                                    AND (f1.espera=0 AND f1.recogerdinero='1' ) 

                                                                    union all

                                                                    select '' as numero , vh.placa, vh.Modelo, '' as mesero, 0 as espera, 0 as recogerdinero, vh.color
                                                                    from Vehiculos vh 
                                                                    where vh.estado=1  and vh.placa not in(select vh.placa
                                                                    from Vehiculos vh 
                                                                    inner join Facturas1  f1 on f1.placa=vh.placa
                                                                    inner join Vendedores v on f1.vendedor=v.idvendedor
                                                                    where  vh.estado=1 and f1.Anulado=0  
                                                                    AND (f1.espera=1 or f1.recogerdinero='1' ))

                                                                    AND vh.placa not in(select vh.placa
                                                                    from Vehiculos vh 
                                                                    inner join Ticket1  f1 on f1.placa=vh.placa
                                                                    where  vh.estado=1 and f1.Anulado=0  
                                                                    AND (f1.facturado=0))

                                                                    ) as Mesas
                                                                    order by placa asc"));

                // Example: mesa M1 with open ticket 15, mesa M2 with an invoice 40 having espera 0
                // and recogerdinero '1', and idle active mesa M3 give rows (15, M1, espera 1),
                // (40, M2, espera 0, recogerdinero 1) and ('', M3, espera 0), sorted by placa.
                return Registro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Lists the active mesas placed on the map of one salon (mapamesas rows with tipo 'mesa'
        /// and idsalon equal to psalon), each with its map position, icon and current occupancy
        /// flags.
        /// </summary>
        public static DataTable ConsultarMesasMapa(string psalon)
        {
            // The using block disposes the data-access object even when the query throws, so the
            // finally-block pattern of the other methods is not needed here.
            using (clsAccesoDatos objAccesoDatos = new clsAccesoDatos())
            {
                try
                {
                    // INNER JOIN on mapamesas drops mesas that have no map entry. numero takes the
                    // invoice number first, then the ticket number, else an empty string; espera
                    // is 1 whenever an open ticket exists, otherwise the invoice's espera or 0.
                    // Example: a mesa with open ticket 15 and no qualifying invoice gives numero
                    // 15, espera 1, recogerdinero 0; an idle mesa gives numero '', espera 0,
                    // recogerdinero 0. Several matching tickets or invoices for one mesa produce
                    // one row per combination.
                    string qry = @"
                WITH VehiculosActivos AS (
                    SELECT vh.placa
                    FROM Vehiculos vh 
                    WHERE vh.estado = 1
                )
                SELECT 
                    COALESCE(f1.numero, t1.numero, '') as numero,
                    vh.placa,
                    vh.Modelo,
                    CASE 
                        WHEN t1.facturado = 0 THEN 1
                        ELSE COALESCE(f1.espera, 0)
                    END as espera,
                    COALESCE(f1.recogerdinero, 0) as recogerdinero,
                    mp.x,
                    mp.y,
                    mp.icono
                FROM Vehiculos vh 
                INNER JOIN mapamesas mp ON vh.placa = mp.codigo
                LEFT JOIN Facturas1 f1 ON f1.placa = vh.placa 
                    AND f1.Anulado = 0 
                    AND (f1.espera = 1 OR f1.recogerdinero = '1')
                LEFT JOIN Ticket1 t1 ON t1.placa = vh.placa 
                    AND t1.Anulado = 0 
                    AND t1.facturado = 0
                WHERE 
                    vh.estado = 1 
                    AND mp.tipo = 'mesa' 
                    AND mp.idsalon = @psalon
                ORDER BY vh.placa ASC";

                    // psalon is passed as given, with no null-to-empty substitution as in the
                    // other lookups.
                    Dictionary<string, object> parametros = new Dictionary<string, object>
            {
                { "@psalon", psalon }
            };

                    return objAccesoDatos.EjecutarQryConParametros(qry, parametros);
                }
                catch (Exception ex)
                {
                    // Unlike the rest of the class, the caught exception itself is kept as the
                    // inner exception and the message is prefixed with the method name.
                    throw new Exception(string.Format("Error en ConsultarMesasMapa: {0}", ex.Message), ex);
                }
            }
        }


        /// <summary>
        /// Seleccionar y filtrar por parametro
        /// </summary>
        public static DataTable SeleccionarFiltrado(string filtro)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // filtro is a raw SQL condition written in terms of the result's column aliases;
                // these plain text replacements turn the aliases into real table columns before
                // the condition is placed in the WHERE clause. Every occurrence is replaced,
                // including inside longer words and string literals in the filter.
                filtro = filtro.Replace("CedulaPropietario", "v.idcliente");
                filtro = filtro.Replace("NombrePropietario", "c.Nombres");
                // Modelo must be replaced before TipoVehiculo becomes v.Modelo; in the other order
                // v.Modelo would be rewritten again into v.Mod.Descripcion. Example: "TipoVehiculo
                // = 'Taxi'" becomes "v.Modelo = 'Taxi'" and stays that way.
                filtro = filtro.Replace("Modelo", "Mod.Descripcion");
                filtro = filtro.Replace("TipoVehiculo", "v.Modelo");
                filtro = filtro.Replace("Marca", "Marc.Descripcion");

                // The filter is inserted as text, not as a parameter, so it must be a complete
                // valid condition; an empty filter leaves "where" with nothing after it. The INNER
                // JOIN on Clientes leaves out vehicles without a matching client, unlike
                // Seleccionar, which uses a LEFT JOIN.
                Registro = objAccesoDatos.EjecutarQry(string.Format(@"select  Placa, v.idcliente AS CedulaPropietario,
                                                                    c.Nombres AS NombrePropietario, v.Modelo as TipoVehiculo, 
                                                                    v.Color,  v.idconductor as CedulaConductor, v.Conductor, v.Chasis, v.Motor, 
                                                                    Marc.Descripcion as Marca, Mod.Descripcion as Modelo, v.estado
                                                             from Vehiculos v
                                                                INNER JOIN Clientes c ON v.idcliente=c.idcliente
                                                                LEFT JOIN Marcas Marc ON v.IdMarca=Marc.IdMarca
                                                                LEFT JOIN Modelos Mod ON v.IdModelo=Mod.IdModelo
                                                             where {0}", filtro));

                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Seleccionar el primer registro
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // Navigation order is the string order of placa under the database collation, not
                // the insertion order; an empty table gives an empty result.
                Registro = objAccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * from Vehiculos order by placa"));
                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Seleccionar el ultimo registro
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // Same ordering reversed, so the row with the greatest placa comes back.
                Registro = objAccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * from Vehiculos order by placa desc"));
                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Seleccionar el siguiente registro
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string placa)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // Returns the row whose placa is the smallest one strictly greater than the given
                // one. Example with placas A1, B2, C3: B2 gives C3, C3 gives an empty table, and a
                // null placa (sent as "") gives A1 because every non-empty placa sorts after "".
                Registro = objAccesoDatos.EjecutarQryConParametros(@"SELECT TOP 1 * from Vehiculos where placa > @placa order by placa",
                                                new Dictionary<string, object> { { "@placa", placa ?? "" } });
                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Seleccionar el registro anterior
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string placa)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // Mirror of the next-record query: B2 gives A1, A1 gives an empty table, and a
                // null placa gives nothing because no placa sorts below "".
                Registro = objAccesoDatos.EjecutarQryConParametros(@"SELECT TOP 1  * from Vehiculos where placa < @placa order by placa desc",
                                                new Dictionary<string, object> { { "@placa", placa ?? "" } });
                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Consultar un vehiculo
        /// </summary>
        public static DataTable ConsultarVehiculo(string Filtro)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // Only active vehicles (Estado=1) are searched, and the filter is matched anywhere
                // in placa and modelo joined together, so a match may span both. Example: placa
                // "M05" with modelo "Terraza" is found by "05Te". A null filter becomes '%%' and
                // matches every active row whose concatenation is not null.
                Registro = objAccesoDatos.EjecutarQryConParametros(@"select  placa, idcliente, modelo, conductor, chasis, motor
                                                               from Vehiculos	                                               
                                                               where  Estado=1 and  placa + modelo like '%' + @filtro + '%'",
                                                               new Dictionary<string, object> { { "@filtro", Filtro ?? "" } });
                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// Guardar Vehiculo
        /// </summary>
        public static void Guardar(string placa, string idcliente, string modelo, string color, string idconductor, string conductor, string chasis, string motor, bool Estado, string observaciones, int kilometraje, string soat, string seguro, DateTime VencimientoSoat, DateTime VencimientoSeguro, DateTime FechaCreacion, string IdMarca, string IdModelo
            , string paraEmpresa, DateTime paraFechaExtraContra, DateTime paraFechaTarjetaOperacion, DateTime paraFechaCertificadoGas, DataTable paradtGastosAdministrativos, DateTime paraFechaInicio)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            // Guardar manages its own connection and transaction instead of going through
            // clsAccesoDatos, so the update and insert run as one unit.
            SqlConnection cnn = new SqlConnection();
            SqlTransaction tr = null;
            SqlDataAdapter adapter = new SqlDataAdapter();

            try
            {
                // A missing globalConexion entry fails here, before BeginTransaction, which is why
                // the catch block checks tr for null before rolling back.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                tr = cnn.BeginTransaction();

                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = cnn;
                // The command must be bound to both the connection and the transaction; a command
                // on a connection with an open transaction but no Transaction set is rejected by
                // SqlClient.
                adapter.SelectCommand.Transaction = tr;


                string var_cadena = "";

                //comando insert
                var_cadena = string.Format(@" update Vehiculos
	                                    set idcliente=@idcliente,
                                            modelo=@modelo,
                                            color=@color,
                                            idconductor=@idconductor,
                                            conductor=@conductor,
                                            chasis=@chasis,
	                                        motor=@motor,
                                            estado=@estado,
                                            observaciones=@observaciones,
                                            fechamodificacion=@fechamodificacion,
                                            kilometraje=@kilometraje,
                                            Soat=@soat,
                                            VencimientoSoat=@vencimientosoat,
                                            Seguro=@seguro,
                                            VencimientoSeguro=@vencimientoseguro,
                                            fechacreacion=@fechacreacion,
                                            IdMarca=@idmarca,
                                            IdModelo=@idmodelo,
                                            Empresa=@empresa,
                                            fechaextracontra=@fechaextracontra,
                                            fechatarjetaoperacion=@fechatarjetaoperacion,
                                            fechacertificadogas=@fechacertificadogas,
                                            fechainicio=@fechainicio

	                                where placa=@placa;
                                  
	                                insert into Vehiculos(placa, idcliente, modelo, color, idconductor, conductor, chasis, motor, estado, observaciones, fechacreacion, idusuario, kilometraje, Soat, VencimientoSoat, Seguro, VencimientoSeguro, historia, IdMarca, IdModelo, Empresa, fechaextracontra, fechatarjetaoperacion, fechacertificadogas, fechainicio)
	                                select @placa, @idcliente, @modelo, @color, @idconductor, @conductor, @chasis, @motor, @estado, @observaciones, @fechacreacion, @idusuario, @kilometraje, @soat, @vencimientosoat, @seguro, @vencimientoseguro, null, @idmarca, @idmodelo, @empresa, @fechaextracontra, @fechatarjetaoperacion, @fechacertificadogas, @fechainicio 
                                    where NOT EXISTS(select placa from Vehiculos where placa=@placa);", placa);

                // The batch is an upsert keyed by placa: the UPDATE changes an existing row, and
                // the INSERT ... WHERE NOT EXISTS adds the row only when no row with that placa
                // exists. For a new placa the UPDATE touches zero rows and the INSERT adds one;
                // for an existing placa the UPDATE writes it and the INSERT adds nothing.
                adapter.SelectCommand.CommandText = var_cadena;
                adapter.SelectCommand.Parameters.AddWithValue("placa", placa);
                adapter.SelectCommand.Parameters.AddWithValue("idcliente", idcliente);
                adapter.SelectCommand.Parameters.AddWithValue("modelo", modelo);
                adapter.SelectCommand.Parameters.AddWithValue("color", color);
                adapter.SelectCommand.Parameters.AddWithValue("idconductor", idconductor);
                adapter.SelectCommand.Parameters.AddWithValue("conductor", conductor);
                adapter.SelectCommand.Parameters.AddWithValue("chasis", chasis);
                adapter.SelectCommand.Parameters.AddWithValue("motor", motor);
                // Stored in estado, which the mesa queries read as active when it equals 1.
                adapter.SelectCommand.Parameters.AddWithValue("estado", Estado);
                adapter.SelectCommand.Parameters.AddWithValue("observaciones", observaciones);
                // fechacreacion is set by the UPDATE as well, so saving an existing vehicle
                // replaces its stored creation date with the value passed in.
                adapter.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                // Only the UPDATE uses fechamodificacion, so a newly inserted row leaves that
                // column to its database default.
                adapter.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                // Only the INSERT uses idusuario, so the user recorded is the one who created the
                // row; updates keep it. historia is always inserted as null.
                adapter.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                adapter.SelectCommand.Parameters.AddWithValue("kilometraje", kilometraje);
                adapter.SelectCommand.Parameters.AddWithValue("soat", soat);
                adapter.SelectCommand.Parameters.AddWithValue("vencimientosoat", VencimientoSoat);
                adapter.SelectCommand.Parameters.AddWithValue("seguro", seguro);
                adapter.SelectCommand.Parameters.AddWithValue("vencimientoseguro", VencimientoSeguro);
                adapter.SelectCommand.Parameters.AddWithValue("idmarca", IdMarca);
                adapter.SelectCommand.Parameters.AddWithValue("idmodelo", IdModelo);

                adapter.SelectCommand.Parameters.AddWithValue("empresa", paraEmpresa);
                adapter.SelectCommand.Parameters.AddWithValue("fechaextracontra", paraFechaExtraContra);
                adapter.SelectCommand.Parameters.AddWithValue("fechatarjetaoperacion", paraFechaTarjetaOperacion);
                adapter.SelectCommand.Parameters.AddWithValue("fechacertificadogas", paraFechaCertificadoGas);
                adapter.SelectCommand.Parameters.AddWithValue("fechainicio", paraFechaInicio);

                // Both statements run in one round trip; the adapter is used only as a holder for
                // the command, and nothing is filled from it.
                adapter.SelectCommand.ExecuteNonQuery();
                adapter.SelectCommand.Parameters.Clear();

                // Reached only when the batch ran without error, so the update and insert are
                // committed together.
                tr.Commit();
            }
            catch (Exception ex)
            {
                // Undoes the partial batch when the transaction was started; the rethrown
                // exception then carries only the message and the original's inner exception.
                if (tr != null) tr.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on success and failure alike; the connection is closed before the
                // transaction object is disposed.
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();

                cnn.Dispose();
                adapter.Dispose();
                if (tr != null) tr.Dispose();
            }
        }

        /// <summary>
        /// Eliminar un vehiculo
        /// </summary>
        public static void Eliminar(string placa)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            SqlConnection cnn = new SqlConnection();
            SqlTransaction tr = null;
            SqlDataAdapter adapter = new SqlDataAdapter();

            try
            {
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                tr = cnn.BeginTransaction();

                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = cnn;
                adapter.SelectCommand.Transaction = tr;

                string var_cadena = "";

                // Deletes by placa inside its own transaction; a placa with no row deletes nothing
                // and still commits without error. Rows in other tables that refer to this placa
                // are not touched here.
                var_cadena = string.Format(@" delete from Vehiculos where placa=@placa");

                adapter.SelectCommand.CommandText = var_cadena;
                adapter.SelectCommand.Parameters.AddWithValue("placa", placa);

                adapter.SelectCommand.ExecuteNonQuery();
                adapter.SelectCommand.Parameters.Clear();
                // Committed only after the delete ran; any error skips this line and is rolled
                // back in the catch block.
                tr.Commit();

            }
            catch (Exception ex)
            {
                if (tr != null) tr.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();
                cnn.Dispose();
                adapter.Dispose();
                if (tr != null) tr.Dispose();
            }

        }

        /// <summary>
        /// Lists every row of controlmesasusuarios, the table that RegistrarMesaEnUso fills and the
        /// LiberarMesa methods empty, ordered by mesa id.
        /// </summary>
        public static DataTable ControlMesa()
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                Registro = objAccesoDatos.EjecutarQry(string.Format(@"select idmesa, mesa, idusuario, usuario, fecha,  process_id
                                                             from controlmesasusuarios                                                              
                                                             order by idmesa"));
                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        public static DataTable ControlMesa(string pidmesa)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            DataTable Registro = new DataTable();

            try
            {
                // Returns all columns of the usage rows for one mesa; an empty result means no
                // process has it registered.
                Registro = objAccesoDatos.EjecutarQryConParametros(@"select *
                                                             from controlmesasusuarios                                                              
                                                             where idmesa=@idmesa  ",
                                                             new Dictionary<string, object> { { "@idmesa", pidmesa ?? "" } });
                return Registro;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
                Registro.Dispose();
            }

        }

        /// <summary>
        /// The new name is written into the color column, which SeleccionarNombreMesa then prefers
        /// over Modelo when showing the mesa's name.
        /// </summary>
        public static void ActualizarNombreMesa(string pidmesa, string pnombre)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();

            try
            {
                // This EjecutarQry overload takes an SqlParameter array, unlike the dictionary
                // form used by the lookups above.
                objAccesoDatos.EjecutarQry(@" update vehiculos
                                                    set color=@nombre
                                                    where placa=@placa ",
                                                new SqlParameter[] { new SqlParameter("nombre", pnombre), new SqlParameter("placa", pidmesa ?? "") });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
            }

        }
        /// <summary>
        /// Releases one mesa only for the process id stored in drarolorLogin, so a registration
        /// made by another process for the same mesa is left in place.
        /// </summary>
        public static void LiberarMesa(string pidmesa)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();

            try
            {
                // Both conditions must hold, so a mesa id that this process never registered
                // deletes nothing.
                objAccesoDatos.EjecutarQry(@" delete from controlmesasusuarios where  idmesa=@idmesa   and process_id=@process_id ",
                                                new SqlParameter[] { new SqlParameter("idmesa", pidmesa ?? ""), new SqlParameter("process_id", Convert.ToString(drarolorLogin.ProcessID) ?? "") });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
            }

        }
        /// <summary>
        /// Same release with an explicit process id, which allows removing another process's
        /// registration of a mesa.
        /// </summary>
        public static void LiberarMesa(string pidmesa, string pprocess_id)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();

            try
            {
                objAccesoDatos.EjecutarQry(@" delete from controlmesasusuarios where  idmesa=@idmesa    and process_id=@process_id ",
                                                new SqlParameter[] { new SqlParameter("idmesa", pidmesa ?? ""), new SqlParameter("process_id", pprocess_id ?? "") });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
            }

        }

        /// <summary>
        /// Removes every mesa registration held by the current process id in one statement,
        /// whatever the mesa.
        /// </summary>
        public static void LiberarMesasUsuario()
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();

            try
            {
                objAccesoDatos.EjecutarQry(@" delete from controlmesasusuarios where process_id=@process_id ",
                                                new SqlParameter[] { new SqlParameter("process_id", Convert.ToString(drarolorLogin.ProcessID) ?? "") });
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
            }

        }

        /// <summary>
        /// Inserts one usage row per call; nothing here checks for an existing row, so calling it
        /// twice for the same mesa and process leaves two rows, both removed together by
        /// LiberarMesa.
        /// </summary>
        public static void RegistrarMesaEnUso(string pidmesa, string pmesa, string pidusuario, string pusuario)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            try
            {
                // The pidusuario argument is replaced by the logged-in user's id, so the value the
                // caller passes is not stored.
                pidusuario = drarolorLogin.IdUsuario;

                // The date is sent as text in year-month-day order with a 24-hour clock, so its
                // conversion does not depend on the client's regional settings.
                string fecha = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                objAccesoDatos.EjecutarQry(@"INSERT INTO controlmesasusuarios
                                         (idmesa, mesa, idusuario, usuario, fecha, usuarioequipo, process_id)
                                         VALUES 
                                         (@idmesa, @mesa, @idusuario, @usuario, @fecha, @usuarioequipo, @process_id)",
                                         new SqlParameter[]
                                         {
                                             new SqlParameter("idmesa", pidmesa ?? ""),
                                             new SqlParameter("mesa", pmesa ?? ""),
                                             new SqlParameter("idusuario", pidusuario ?? ""),
                                             new SqlParameter("usuario", pusuario ?? ""),
                                             new SqlParameter("fecha", fecha),
                                             new SqlParameter("usuarioequipo", Convert.ToString(drarolorLogin.UsuarioEquipo) ?? ""),
                                             new SqlParameter("process_id", Convert.ToString(drarolorLogin.ProcessID) ?? "")
                                         });

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objAccesoDatos = null;
            }

        }

        /// <summary>
        /// Loads mesas from a spreadsheet with columns codigo and descripcion and upserts each one
        /// into Vehiculos inside a single transaction. Returns false for a sheet with no rows and
        /// true after a successful commit; any failing row rolls back every row already written.
        /// </summary>
        public static bool ImportarMesas(string RutaArchivoExcel)
        {
            clsAccesoDatos objAccesoDatos = new clsAccesoDatos();
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            SqlTransaction tr = null;
            DataTable dtExcel = new DataTable();

            try
            {
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                tr = cnn.BeginTransaction();

                // The sheet is read after the transaction has started; a missing file or
                // unreadable sheet throws into the catch block below.
                dtExcel = General.leerExcelDataReader(RutaArchivoExcel);

                // Nothing has been written yet; returning here leaves the transaction uncommitted,
                // and closing the connection in finally discards it.
                if (dtExcel.Rows.Count == 0)
                    return false;

                // One command bound to the connection and transaction is reused for every row,
                // with its parameters cleared after each execution.
                adapter.SelectCommand = new SqlCommand("", cnn, tr);

                string var_cadena = "", codigo = "";

                // The index is advanced at the bottom of the loop body, once per row, whichever
                // branch ran.
                for (int i = 0; i < dtExcel.Rows.Count; )
                {
                    // Reading by column name requires a codigo column; a sheet without it throws
                    // ArgumentException and the whole import is rolled back.
                    codigo = dtExcel.Rows[i]["codigo"].ToString();

                    // Blank codes are skipped silently. String.Trim also removes the non-breaking
                    // space, so a code made only of such spaces counts as blank, while a code
                    // mixing them with other characters reaches the check below.
                    if (codigo.Trim() == "")
                    {
                    }
                    else if (codigo.IndexOf('\u00A0') >= 0)
                    {
                        // A non-breaking space inside a code aborts the whole import; the message
                        // names the offending code and the catch block rolls back every row
                        // already written.
                        throw new Exception($"La mesa {codigo} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución");
                    }
                    else
                    {
                        //comando insert
                        var_cadena = string.Format(@" update Vehiculos
	                                    set idcliente=@idcliente,
                                            modelo=@modelo,
                                            color=@color,
                                            idconductor=@idconductor,
                                            conductor=@conductor,
                                            chasis=@chasis,
	                                        motor=@motor,
                                            estado=@estado,
                                            observaciones=@observaciones,
                                            fechamodificacion=@fechamodificacion,
                                            kilometraje=@kilometraje,
                                            Soat=@soat,
                                            VencimientoSoat=@vencimientosoat,
                                            Seguro=@seguro,
                                            VencimientoSeguro=@vencimientoseguro,
                                            fechacreacion=@fechacreacion,
                                            IdMarca=@idmarca,
                                            IdModelo=@idmodelo,
                                            Empresa=@empresa,
                                            fechaextracontra=@fechaextracontra,
                                            fechatarjetaoperacion=@fechatarjetaoperacion,
                                            fechacertificadogas=@fechacertificadogas,
                                            fechainicio=@fechainicio

	                                where placa=@placa;
                                  
	                                insert into Vehiculos(placa, idcliente, modelo, color, idconductor, conductor, chasis, motor, estado, observaciones, fechacreacion, idusuario, kilometraje, Soat, VencimientoSoat, Seguro, VencimientoSeguro, historia, IdMarca, IdModelo, Empresa, fechaextracontra, fechatarjetaoperacion, fechacertificadogas, fechainicio)
	                                select @placa, @idcliente, @modelo, @color, @idconductor, @conductor, @chasis, @motor, @estado, @observaciones, @fechacreacion, @idusuario, @kilometraje, @soat, @vencimientosoat, @seguro, @vencimientoseguro, null, @idmarca, @idmodelo, @empresa, @fechaextracontra, @fechatarjetaoperacion, @fechacertificadogas, @fechainicio 
                                    where NOT EXISTS(select placa from Vehiculos where placa=@placa);");

                        // Same upsert batch as Guardar, keyed by placa, so importing a code that
                        // already exists updates that row instead of failing on a duplicate.
                        adapter.SelectCommand.CommandText = var_cadena;
                        // The raw codigo is used, not the trimmed one, so ordinary leading or
                        // trailing spaces become part of the placa. A code repeated in the sheet
                        // is inserted by its first row and updated by the later ones, so the last
                        // descripcion wins.
                        adapter.SelectCommand.Parameters.AddWithValue("placa", dtExcel.Rows[i]["codigo"].ToString());
                        // Imported mesas all get client id "01", are marked active, and have every
                        // vehicle-specific text field empty and every date set to the moment of
                        // import.
                        adapter.SelectCommand.Parameters.AddWithValue("idcliente", "01");
                        // descripcion becomes the Modelo column, which SeleccionarNombreMesa shows
                        // as the name as long as color stays empty, as it is set here.
                        adapter.SelectCommand.Parameters.AddWithValue("modelo", dtExcel.Rows[i]["descripcion"].ToString());
                        adapter.SelectCommand.Parameters.AddWithValue("color", "");
                        adapter.SelectCommand.Parameters.AddWithValue("idconductor", "");
                        adapter.SelectCommand.Parameters.AddWithValue("conductor", "");
                        adapter.SelectCommand.Parameters.AddWithValue("chasis", "");
                        adapter.SelectCommand.Parameters.AddWithValue("motor", "");
                        adapter.SelectCommand.Parameters.AddWithValue("estado", true);
                        adapter.SelectCommand.Parameters.AddWithValue("observaciones", "");
                        adapter.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                        adapter.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                        adapter.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                        adapter.SelectCommand.Parameters.AddWithValue("kilometraje", 0);
                        adapter.SelectCommand.Parameters.AddWithValue("soat", "");
                        adapter.SelectCommand.Parameters.AddWithValue("vencimientosoat", DateTime.Now);
                        adapter.SelectCommand.Parameters.AddWithValue("seguro", "");
                        adapter.SelectCommand.Parameters.AddWithValue("vencimientoseguro", DateTime.Now);
                        adapter.SelectCommand.Parameters.AddWithValue("idmarca", "");
                        adapter.SelectCommand.Parameters.AddWithValue("idmodelo", "");

                        adapter.SelectCommand.Parameters.AddWithValue("empresa", "");
                        adapter.SelectCommand.Parameters.AddWithValue("fechaextracontra", DateTime.Now);
                        adapter.SelectCommand.Parameters.AddWithValue("fechatarjetaoperacion", DateTime.Now);
                        adapter.SelectCommand.Parameters.AddWithValue("fechacertificadogas", DateTime.Now);
                        adapter.SelectCommand.Parameters.AddWithValue("fechainicio", DateTime.Now);

                        adapter.SelectCommand.CommandText = var_cadena;
                        // Each row runs as its own batch inside the shared transaction, so later
                        // rows can see the rows inserted earlier in this import.
                        adapter.SelectCommand.ExecuteNonQuery();
                        adapter.SelectCommand.Parameters.Clear();
                    }

                    // Blank rows also pass through here, so they are counted but never written; an
                    // exception leaves the loop before this line.
                    i = i + 1;
                }


                // All imported rows become visible at once, and only when every row has succeeded.
                tr.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rolls back every row written so far; tr is null only when the failure happened
                // before BeginTransaction, such as a missing connection string or a failed Open.
                if (tr != null) tr.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Closing happens on every exit path, including the early return for an empty
                // sheet.
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();


                cnn.Dispose();
                adapter.Dispose();
                dtExcel.Dispose();
                objAccesoDatos.Dispose();
            }
        }
    }
}
