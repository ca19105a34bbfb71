/*
 * Static data routines for payments and tickets. Each method opens its own SqlConnection or
 * clsAccesoDatos and releases it in finally. ImportarFormasPago reads a spreadsheet and inserts
 * its rows into FormasPago inside one transaction, so the import is kept whole or not at all. The
 * other methods read or update invoice, ticket and payment tables and return DataTables. The two
 * ticket readers treat a non-empty bd_Admin as the path of a config file that supplies the
 * globalConexion string, and otherwise use the application's own config. Every caught error is
 * rethrown as a new Exception.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {

        /// <summary>
        /// Returns true after committing and false when the sheet has no rows. The sheet must have
        /// the columns ID, Numero, Tipo, MedioPago, FechaCobro, Anulado, IdBodega, IdCaja,
        /// IdUsuario, numerocajaapertura, Valor, Devuelta and Fecha. A missing column makes the row
        /// indexer throw, which aborts the import.
        /// </summary>
        public static bool ImportarFormasPago(string RutaArchivoExcel)
        {
            clsAccesoDatos myconsulta = new clsAccesoDatos();
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter cmd = new SqlDataAdapter();
            SqlTransaction sqltrans = null;

            System.Data.DataTable dt = new System.Data.DataTable();




            try
            {
                //SE LEE LOS DATOS DEL ARCHIVO QUE EL USUARIO DESEE CARGAR
                dt = General.leerExcel(RutaArchivoExcel);


                cnn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                // One transaction covers every insert below. The command is created with it
                // because SqlClient refuses to run a command on a connection that has a pending
                // local transaction unless the command is enlisted in it.
                sqltrans = cnn.BeginTransaction();



                if (dt.Rows.Count == 0)
                    return false;

                // A single command is reused for all rows. Only its text and parameters change per
                // row.
                cmd.SelectCommand = new SqlCommand("", cnn, sqltrans);


                string ssql = "";
                string id = "";

                for (int filas = 0; filas < dt.Rows.Count; filas++)
                {

                    // ToString on a DBNull cell gives an empty string, so a null ID is handled the
                    // same way as a blank one.
                    id=dt.Rows[filas]["ID"].ToString();

                    // Rows whose ID is empty or only whitespace are skipped and produce no insert.
                    if (id.Trim() == "")
                    {
                    }
                    else 
                    {
                        // String.Format with no arguments returns the SQL unchanged. Every value
                        // goes in as a parameter. Cheque and Entidad are stored as empty strings,
                        // and Mes is taken from drarolorLogin rather than from the sheet.
                        ssql = string.Format("insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura)\r\n                                                        values(@id, @numero, @tipo, @mes, @fecha, @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura)", new object[] { });
                        cmd.SelectCommand.CommandText = ssql;

                        cmd.SelectCommand.Parameters.AddWithValue("id", id);
                        cmd.SelectCommand.Parameters.AddWithValue("numero", dt.Rows[filas]["Numero"].ToString());
                        cmd.SelectCommand.Parameters.AddWithValue("tipo", dt.Rows[filas]["Tipo"].ToString());
                        // Takes the first six characters of drarolorLogin.Mes. A shorter value
                        // makes Substring throw, and the whole import rolls back.
                        cmd.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        cmd.SelectCommand.Parameters.AddWithValue("mediopago", dt.Rows[filas]["MedioPago"].ToString());
                        cmd.SelectCommand.Parameters.AddWithValue("cheque", "");
                        cmd.SelectCommand.Parameters.AddWithValue("entidad", "");
                        // DateTime.Parse and decimal.Parse use the current culture. A cell whose
                        // text does not parse under that culture throws and rolls back every row
                        // already inserted.
                        cmd.SelectCommand.Parameters.AddWithValue("fechacobro", DateTime.Parse(dt.Rows[filas]["FechaCobro"].ToString()));
                        cmd.SelectCommand.Parameters.AddWithValue("anulado", dt.Rows[filas]["Anulado"].ToString());
                        cmd.SelectCommand.Parameters.AddWithValue("idbodega", dt.Rows[filas]["IdBodega"].ToString());
                        cmd.SelectCommand.Parameters.AddWithValue("idcaja", dt.Rows[filas]["IdCaja"].ToString());
                        cmd.SelectCommand.Parameters.AddWithValue("idusuario", dt.Rows[filas]["IdUsuario"].ToString());
                        cmd.SelectCommand.Parameters.AddWithValue("numerocajaapertura", dt.Rows[filas]["numerocajaapertura"].ToString());


                        cmd.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dt.Rows[filas]["Valor"].ToString()));
                        cmd.SelectCommand.Parameters.AddWithValue("devuelta", decimal.Parse(dt.Rows[filas]["Devuelta"].ToString()));
                        cmd.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Parse(dt.Rows[filas]["Fecha"].ToString()));
                        cmd.SelectCommand.ExecuteNonQuery();

                        // Cleared so the next row can add the same parameter names again.
                        // Otherwise the next execution would carry duplicate names and fail.
                        cmd.SelectCommand.Parameters.Clear();
                    }

                }




                // Reached only after every non-blank row has been inserted. If any single row
                // fails, none of the rows are kept.
                sqltrans.Commit();


                return true;
            }
            catch (Exception ex)
            {
                // sqltrans is still null if reading the file or opening the connection failed, and
                // then there is nothing to roll back.
                if (sqltrans != null)
                    sqltrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                // Runs on every exit, including the early return for an empty sheet.
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();


                cnn.Dispose();
                cmd.Dispose();
                myconsulta.Dispose();
                dt.Dispose();


            }
        }


        /// <summary>
        /// Sets repetirFactura to 1 when repetir is true and to 0 otherwise, on the Facturas1 rows
        /// with the given Numero. On failure, the invoice number is put into the new exception's
        /// message.
        /// </summary>
        public static void ActualizarRepetir(string numero, bool repetir)
        {
            clsAccesoDatos myconsulta = new clsAccesoDatos();
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                try
                {
                    string sql = @"UPDATE Facturas1 
                        SET repetirFactura = @repetirFactura 
                        WHERE Numero = @numero";

                    SqlParameter[] parametros = new SqlParameter[]
                    {
                        new SqlParameter("@repetirFactura",repetir ? 1 : 0),
                        new SqlParameter("@numero", numero)
                    };

                    myconsulta.EjecutarQry(sql, parametros);
                }
                catch (Exception ex)
                {
                    throw new Exception($"Error al actualizar el campo repetir de la factura {numero}: {ex.Message}", ex);
                }
            }
            finally
            {
                myconsulta.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Lists invoices that have repetirFactura = 1, are not annulled and belong to the given
        /// IdConsecutivo, newest Fecha first. The LEFT JOIN keeps invoices whose Nit has no
        /// Clientes row; Cliente is then null.
        /// </summary>
        public static DataTable SeleccionarFacturasRepetir(int idConsecutivo)
        {
            clsAccesoDatos myconsulta = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string sql = @"SELECT f.Numero, f.Nit, f.Fecha, f.Vendedor, f.total, 
                       c.Nombres as Cliente, f.IdBodega, f.Descuento, 
                       f.FechaVencimiento, f.IdCentroCosto, f.idsede, 
                       f.placa, f.Observaciones, f.Cotizacion, f.vale,
                       f.repetirFactura
                FROM Facturas1 f
                LEFT JOIN Clientes c ON f.Nit = c.IdCliente
                WHERE f.repetirFactura = 1 
                AND f.Anulado = 0 
                AND f.IdConsecutivo = @idConsecutivo
                ORDER BY f.Fecha DESC";

                SqlParameter[] parametros = {
            new SqlParameter("@idConsecutivo", idConsecutivo)
        };

                dt = myconsulta.EjecutarQry(sql, parametros);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error al seleccionar facturas para repetir: {ex.Message}", ex);
            }
            finally
            {
                myconsulta.Dispose();
            }
        }


        /// <summary>
        /// Returns every ticket whose Fecha lies between the two bounds. BETWEEN includes both
        /// ends, so a ticket dated exactly at parafechafinal is included.
        /// </summary>
        public static DataTable SeleccionarTickets(DateTime parafechainicio, DateTime parafechafinal, string bd_Admin)
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter cmd = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                try
                {
                    // A non-empty bd_Admin is opened as a config file through
                    // OpenMappedExeConfiguration, and its globalConexion entry is used. A file
                    // lacking that entry fails on the null lookup, and the error is reported
                    // together with the bd_Admin path.
                    if (!string.IsNullOrEmpty(bd_Admin))
                    {
                        System.Configuration.ExeConfigurationFileMap Map = new System.Configuration.ExeConfigurationFileMap();
                        Map.ExeConfigFilename = bd_Admin;
                        System.Configuration.Configuration Conf =
                              System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(Map,
                              System.Configuration.ConfigurationUserLevel.None);

                        string conexion = Conf.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                        cnn.ConnectionString = conexion;
                    }
                    else
                    {
                        cnn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
                }

                // Opened only once the connection string is set. Failures from here on are wrapped
                // with the method name instead of the config path.
                cnn.Open();

                cmd.SelectCommand = new SqlCommand();
                cmd.SelectCommand.Connection = cnn;

                // The amount columns are wrapped in ISNULL, so callers get 0 instead of DBNull.
                // ProductosEnviados counts the ticket's Ticket2 lines whose comandaenviada is 1.
                cmd.SelectCommand.CommandText = @"
        SELECT 
            T1.Numero, 
            T1.IdBodega, 
            T1.Nit, 
            T1.Vendedor, 
            T1.FechaCreacion, 
            T1.Fecha, 
            T1.IdCaja, 
            T1.IdUsuario, 
            T1.Anulado, 
            ISNULL(T1.totalitems, 0) AS totalitems, 
            ISNULL(T1.subtotal, 0) AS subtotal, 
            ISNULL(T1.valordescuento, 0) AS valordescuento, 
            ISNULL(T1.valoriva, 0) AS valoriva, 
            ISNULL(T1.valorimpoconsumo, 0) AS valorimpoconsumo, 
            ISNULL(T1.total, 0) AS Total, 
            ISNULL(T1.valorpropina, 0) AS valorpropina, 
            T1.numerocajaapertura, 
            T1.facturado, 
            T1.tipopedido, 
            T1.vale, 
            T1.terminado,
            C.Nombres AS Cliente,
            (SELECT COUNT(T2.ID) FROM Ticket2 T2 WHERE T2.Numero = T1.Numero AND T2.comandaenviada = 1) AS ProductosEnviados
        FROM 
            Ticket1 T1 
            LEFT JOIN Clientes C ON T1.Nit = C.IdCliente
        WHERE 
            T1.Fecha BETWEEN @inicio AND @fin 
        ORDER BY 
            T1.Fecha DESC";

                cmd.SelectCommand.Parameters.AddWithValue("@inicio", parafechainicio);
                cmd.SelectCommand.Parameters.AddWithValue("@fin", parafechafinal);

                cmd.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error en SeleccionarTickets: {ex.Message}", ex);
            }
            finally
            {
                cmd.Dispose();
                if (cnn.State == ConnectionState.Open) cnn.Close();
                cnn.Dispose();
            }
        }





        /// <summary>
        /// Returns the non-annulled payments with the given Numero, in ID order, with the method's
        /// Descripcion and GeneraCxC. The INNER JOIN drops any payment whose MedioPago has no
        /// MediosPago row. A null voucher comes back as an empty string.
        /// </summary>
        public static DataTable SeleccionarFormasPago(string numeroFactura)
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter cmd = new SqlDataAdapter();
            DataTable data = new DataTable();

            try
            {
                cnn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                cmd.SelectCommand = new SqlCommand();
                cmd.SelectCommand.Connection = cnn;

                cmd.SelectCommand.CommandText = @"
            SELECT 
                fp.ID,
                fp.Numero,
                fp.MedioPago as Codigo,
                mp.Descripcion,
                fp.Cheque,
                fp.Entidad,
                fp.FechaCobro,
                fp.Valor,
                fp.Devuelta,
                fp.Anulado,
                ISNULL(fp.voucher, '') as voucher,
                mp.GeneraCxC
            FROM FormasPago fp
            INNER JOIN MediosPago mp ON fp.MedioPago = mp.Codigo
            WHERE fp.Numero = @numero 
            AND fp.Anulado = 0
            ORDER BY fp.ID";

                cmd.SelectCommand.Parameters.AddWithValue("numero", numeroFactura);
                cmd.Fill(data);

                return data;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error al consultar formas de pago: {ex.Message}");
            }
            finally
            {
                if (cnn.State == ConnectionState.Open) cnn.Close();
                cnn?.Dispose();
                cmd?.Dispose();
            }
        }


        /// <summary>
        /// Loads the lines of one ticket, each with its vendor's name and with the header's
        /// tipopedido and Fecha. The connection setup follows the same bd_Admin rule as
        /// SeleccionarTickets.
        /// </summary>
        public static DataTable SeleccionarDetalleTickets(string Numero, string bd_Admin)
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter cmd = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                try
                {
                    if (!string.IsNullOrEmpty(bd_Admin))
                    {
                        System.Configuration.ExeConfigurationFileMap Map = new System.Configuration.ExeConfigurationFileMap();
                        Map.ExeConfigFilename = bd_Admin;
                        System.Configuration.Configuration Conf =
                              System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(Map,
                              System.Configuration.ConfigurationUserLevel.None);

                        string conexion = Conf.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                        cnn.ConnectionString = conexion;
                    }
                    else
                    {
                        cnn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
                }

                cnn.Open();
                cmd.SelectCommand = new SqlCommand();
                cmd.SelectCommand.Connection = cnn;

                // The literal **NINGUNO** selects TOP 0, which returns the Ticket2 column layout
                // with no rows, so callers get an empty table of the right shape. This branch has
                // no tipopedido or FechaTicket columns.
                if (Numero == "**NINGUNO**")
                {
                    cmd.SelectCommand.CommandText = @"
            SELECT TOP 0 
                ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, 
                Descuento, IVA, Anulado, remision, pedido, idfuente, 
                numordenservicio, oculto, imprimir, estado, idregistro, 
                fechaenviocomanda, comandaenviada, tipo, faltaseriales,
                idvendedor, '' AS Vendedor, descripunidad,
                costo, idbodega, lote, ipc, imp_ibua, imp_icui
            FROM Ticket2";
                }
                else
                {
                    // The vendor name is the first Nombres match, or an empty string when none
                    // exists. The LEFT JOIN keeps lines without a Ticket1 header, leaving
                    // tipopedido and FechaTicket null. Lines are sorted by fechaenviocomanda
                    // newest first, which in SQL Server places null dates last, and then by ID.
                    cmd.SelectCommand.CommandText = @"
            SELECT 
                T2.ID, T2.Numero, T2.IdReferencia, T2.Descripcion, 
                T2.Cantidad, T2.Valor, T2.Descuento, T2.IVA, T2.Anulado, 
                T2.remision, T2.pedido, T2.idfuente, T2.numordenservicio, 
                T2.oculto, T2.imprimir, T2.estado, T2.idregistro, 
                T2.fechaenviocomanda, T2.comandaenviada, T2.tipo, T2.faltaseriales,
                T2.idvendedor, ISNULL((SELECT TOP 1 Nombres FROM Vendedores WHERE IdVendedor = T2.idvendedor), '') AS Vendedor,
                T2.descripunidad, T2.costo, T2.idbodega, T2.lote, T2.ipc, T2.imp_ibua, T2.imp_icui,
                TS.tipopedido, TS.Fecha AS FechaTicket
            FROM Ticket2 T2
            LEFT JOIN Ticket1 TS ON T2.Numero = TS.Numero
            WHERE T2.Numero = @numero
            ORDER BY T2.fechaenviocomanda DESC, T2.ID";

                    cmd.SelectCommand.Parameters.AddWithValue("@numero", Numero);
                }

                cmd.Fill(dt);
                // DevuelveInventario comes from neither query and is set to NO on every row. The
                // Contains check keeps Add from throwing if the column already exists.
                if (!dt.Columns.Contains("DevuelveInventario"))
                    dt.Columns.Add("DevuelveInventario", typeof(string));

                foreach (System.Data.DataRow fila in dt.Rows)
                {
                    fila["DevuelveInventario"] = "NO";
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error en SeleccionarDetalleTickets: {ex.Message}", ex);
            }
            finally
            {
                cmd.Dispose();
                if (cnn.State == ConnectionState.Open) cnn.Close();
                cnn.Dispose();
            }
        }

        private string bd_Admin = "";

    }

}
