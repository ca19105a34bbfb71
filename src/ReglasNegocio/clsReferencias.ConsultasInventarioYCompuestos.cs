/*
 * Reads reference data from the database for inventory searches, point-of-sale lookups, physical
 * counts, menu grids, barcodes, reorder alerts and composite components, and returns most results
 * as DataTables. Most methods create a clsAccesoDatos, run one parameterized query through
 * EjecutarQry or EjecutarQryConParametros, and dispose the helper in a finally block;
 * ConsultaInventario and ConsultaInventarioTPV use a using block instead.
 * SeleccionarProveedoresReferencia opens its own SqlConnection and transaction from the
 * globalConexion connection string. One SeleccionarTipoRefer overload runs on a SqlDataAdapter the
 * caller prepared, so it shares that adapter's connection and transaction. Each catch block
 * rethrows a new Exception built from the original message.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    partial class clsReferencias
    {
        //Consultar la Informacion de las Referencias - Inventario
        public static DataTable ConsultaInventario(bool Servicio, string ConSaldo, string Filtro, string Bodega)
        {            
            //Instancia de la Clase de acceso a datos.
            using (clsAccesoDatos ManejadorDatos = new clsAccesoDatos())
            {
                //Declaración del DataTable.
                DataTable Resultado = new DataTable();

                //Consulta SQL
                string Sql = "";

                // The method chooses among three queries. When Servicio is true it lists active
                // service references (Tipo = 1). Otherwise ConSaldo "0" lists stock references
                // that have a non-zero balance in Bodega, and "1" lists stock references without
                // balances. Any other ConSaldo value matches no case, so the empty DataTable
                // created above is returned. A null Filtro makes the Replace call below throw, and
                // the catch turns that into a plain Exception with the same message.
                try
                {
                    //Asignando a la variable el filtro con las comillas simple no se caiga la base de datos
                    Filtro = Filtro.Replace("'", "");

                    //Validando Maneja Servicio
                    if (Servicio)
                    {
                        //Consulta SQL - Servicio                    
                        Sql = "SELECT r.IdReferencia, r.Referencia, g.Grupo, r.modelos AS Modelo, r.Homologacion, \r\n                         r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, Ubicacion, r.IdUnidad                                            \r\n                         FROM Referencias r\r\n                         LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo\t                                                                                                               \r\n                         WHERE r.Estado = 1 AND r.Tipo = 1 \r\n                         AND (r.IdReferencia LIKE @Filtro OR r.Referencia LIKE @Filtro OR g.Grupo LIKE @Filtro)";

                        // Ejecutar la consulta segura con parámetros
                        Resultado = ManejadorDatos.EjecutarQryConParametros(Sql, new Dictionary<string, object>
                            {
                                { "@Filtro", "%" + Filtro + "%" }
                            });
                    }
                    else
                    {
                        //Selección Saldo
                        switch (ConSaldo)
                        {
                            // Both halves of the UNION ALL compute Saldo as SaldoInicial + Compras
                            // + Entradas - Salidas - Ventas, rounded to four decimals. For
                            // example, 10 + 5 + 2 - 3 - 4 gives 10; a result of 0 drops the row.
                            // The first half matches the filter as a substring of the code or the
                            // name, and the second matches it exactly against a barcode, so a
                            // reference found both ways is listed twice. Because the WHERE clause
                            // tests saldb.IdBodega and g.menupos, references with no group or no
                            // balance row in Bodega are left out. Each matching SaldosBodega row,
                            // with its lote, gives one output row.
                            case "0":
                                //Consulta SQL - Inventario
                                Sql = "SELECT r.IdReferencia, r.Referencia, r.modelos AS Modelo,                                                                    \r\n                                 r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, Ubicacion, g.Grupo,                                                                                                                               \r\n                                 saldb.IdBodega AS Bodega, saldb.lote, r.IdUnidad,\r\n                                 ROUND(CAST((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas) AS DECIMAL(20,4)), 4) AS Saldo\r\n                                 FROM Referencias r\r\n                                 LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo\t                                                   \r\n                                 LEFT JOIN SaldosBodega saldb ON r.IdReferencia = saldb.IdReferencia \r\n                                 WHERE r.Estado = 1 AND g.menupos = 1 AND r.Tipo = 0 \r\n                                 AND ROUND(CAST((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas) AS DECIMAL(20,4)), 4) <> 0\r\n                                 AND (r.IdReferencia LIKE @Filtro OR r.Referencia LIKE @Filtro) AND saldb.IdBodega = @Bodega\r\n    \r\n                                 UNION ALL\r\n  \r\n                                 SELECT r.IdReferencia, r.Referencia, r.modelos AS Modelo,                                                                   \r\n                                 r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, Ubicacion, g.Grupo,                                                              \r\n                                 saldb.IdBodega AS Bodega, saldb.lote, r.IdUnidad,\r\n                                 ROUND(CAST((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas) AS DECIMAL(20,4)), 4) AS Saldo\r\n                                 FROM Referencias r\r\n                                 LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo\t                                                   \r\n                                 LEFT JOIN SaldosBodega saldb ON r.IdReferencia = saldb.IdReferencia \r\n                                 INNER JOIN Codigobarras ON r.IdReferencia = Codigobarras.IdReferencia\r\n                                 WHERE r.Estado = 1 AND g.menupos = 1 AND r.Tipo = 0 \r\n                                 AND ROUND(CAST((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas) AS DECIMAL(20,4)), 4) <> 0\r\n                                 AND Codigobarras.Barcode = @FiltroExacto AND saldb.IdBodega = @Bodega";

                                // Ejecutar la consulta segura con parámetros
                                Resultado = ManejadorDatos.EjecutarQryConParametros(Sql, new Dictionary<string, object>
                                {
                                    { "@Filtro", "%" + Filtro + "%" },
                                    { "@FiltroExacto", Filtro },
                                    { "@Bodega", Bodega }
                                });
                                break;
                            // This case returns catalogue data only: there are no balance, lote or
                            // warehouse columns, and Bodega is not used. As in case "0", a
                            // reference that matches both the substring search and an exact
                            // barcode appears in both halves of the UNION ALL.
                            case "1":
                                //Consulta SQL - Inventario
                                Sql = "SELECT r.IdReferencia, r.Referencia, r.modelos AS Modelo, g.Grupo, \r\n                                 r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.Ubicacion, r.IdUnidad                                                            \r\n                                 FROM Referencias r\r\n                                 LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo\t                                                                                                                                 \r\n                                 WHERE r.Estado = 1 AND r.Tipo = 0 AND g.menupos = 1\r\n                                 AND (r.IdReferencia LIKE @Filtro OR r.Referencia LIKE @Filtro)\r\n                        \r\n                                 UNION ALL\r\n\r\n                                 SELECT r.IdReferencia, r.Referencia, r.modelos AS Modelo, g.Grupo, \r\n                                 r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.Ubicacion, r.IdUnidad                                                           \r\n                                 FROM Referencias r\r\n                                 LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo\r\n                                 INNER JOIN Codigobarras ON r.IdReferencia = Codigobarras.IdReferencia   \t                                                                                                                                 \r\n                                 WHERE r.Estado = 1 AND r.Tipo = 0 AND g.menupos = 1\r\n                                 AND Codigobarras.Barcode = @FiltroExacto";

                                // Ejecutar la consulta segura con parámetros
                                Resultado = ManejadorDatos.EjecutarQryConParametros(Sql, new Dictionary<string, object>
                                {
                                    { "@Filtro", "%" + Filtro + "%" },
                                    { "@FiltroExacto", Filtro }
                                });
                                break;
                        }
                    }

                    //Retorno del resultado - El Data Table
                    return Resultado;
                }
                //Manejando Excepción
                catch (Exception Err)
                {
                    //Retorna el Mensaje del Error
                    throw new Exception(Err.Message, Err.InnerException);
                }
                finally
                {
                    //Dispose DatTable
                    Resultado.Dispose();
                }
            }
        }

        //Consulta para Referencias TPV
        public static DataTable ConsultaInventarioTPV(string Filtro)
        {
            //Instancia de la Clase de acceso a datos.
            using (clsAccesoDatos manejadorDatos = new clsAccesoDatos())
            {
                // One query covers code, name and barcode search. The CTE left-joins every barcode
                // of a reference and keeps a row when IdReferencia or Referencia contains the
                // filter or a barcode equals it exactly. DISTINCT then collapses the repeated rows
                // that a reference with several barcodes would produce. For Filtro "77", a
                // reference coded 1770 and another whose barcode is exactly 77 each come back
                // once, sorted by IdReferencia. There is no Tipo filter, and g.menupos = 1
                // excludes references without a group. A null Filtro formats to "%%", which
                // matches every non-null code. The rethrown exception keeps the original as its
                // inner exception.
                try
                {
                    // Creación del diccionario de parámetros
                    var parametros = new Dictionary<string, object>
                    {
                        { "@FiltroBusqueda", string.Format("%{0}%", Filtro) },
                        { "@FiltroExacto", Filtro }
                    };

                    // Consulta SQL
                    string sql = @"
                WITH ResultadosBusqueda AS (
                    SELECT DISTINCT
                        r.IdReferencia,
                        r.Referencia,
                        r.modelos AS Modelo,
                        r.PrecioVenta1,
                        r.PrecioVenta2,
                        r.PrecioVenta3,
                        r.PrecioVenta4,
                        r.Ubicacion,
                        g.Grupo
                    FROM Referencias r
                    LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo
                    LEFT JOIN Codigobarras cb ON r.IdReferencia = cb.IdReferencia
                    WHERE r.Estado = 1 
                    AND g.menupos = 1
                    AND (
                        r.IdReferencia LIKE @FiltroBusqueda
                        OR r.Referencia LIKE @FiltroBusqueda
                        OR cb.Barcode = @FiltroExacto
                    )
                )
                SELECT * FROM ResultadosBusqueda
                ORDER BY IdReferencia";

                    // Uso del método EjecutarQryConParametros para ejecutar la consulta con parámetros
                    return manejadorDatos.EjecutarQryConParametros(sql, parametros);
                }
                catch (Exception ex)
                {
                    // El manejo de errores y devoluciones de mensajes
                    throw new Exception(string.Format("Error en ConsultaInventarioTPV: {0}", ex.Message), ex);
                }
            }
        }

        //Consultar Referencias Detalle
        public static DataTable ConsultarReferenciaDetalle(string Filtro)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            //Consulta SQL
            string Sql = "";

            // Looks up one reference by exact code, or through the second half of the UNION ALL by
            // a barcode equal to the same value. It returns the IVA, Descuento, Estado, manifiesto
            // and facturacompra columns that the search methods omit. Inactive references are
            // returned as well, because Estado is selected rather than filtered. If a reference
            // has a barcode equal to its own code, it comes back as two rows. A null Filtro is
            // sent as an empty string.
            try
            {
                //Laberal SQL - Referencia
                Sql = "select r.IdReferencia, r.Referencia,  r.PrecioVenta1,  r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.Ubicacion, r.IVA, r.Descuento  , r.Estado, r.manifiesto, r.facturacompra                                                           \r\n                                                                from Referencias r                                                                                                                    \r\n                                                                where     r.IdReferencia = @Filtro \r\n    \r\n                                                              UNION ALL\r\n  \r\n                                                             select  r.IdReferencia, r.Referencia,  r.PrecioVenta1,  r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.Ubicacion, r.IVA, r.Descuento  , r.Estado, r.manifiesto, r.facturacompra                                                                 \r\n                                                                    from Referencias r                                                                                                                       \r\n                                                                     INNER JOIN Codigobarras on r.IdReferencia=Codigobarras.IdReferencia\r\n                                                                where  Codigobarras.Barcode =@Filtro   ";

                //Ejecutar la consulta y cargar la información en el DataTable.
                Resultado = ManejadorDatos.EjecutarQry(Sql, new SqlParameter("Filtro", Filtro ?? ""));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }

        //Consultar la Informacion de toma de inventario fisico
        public static DataTable ConsultaInventarioFisico(string Bodega)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            //Consulta SQL
            string Sql = "";

            // Builds the sheet for a physical count in one warehouse: every active stock reference
            // whose group has inventario '1' or null, or that has no group. Cantidad is preset to
            // 0 and ID and Numero are blank. Costo is the valor of the newest compras2 or
            // Entradas2 line by fecha, or r.costo when there is none; the outer CASE then uses
            // r.costo whenever that value is 0 or below. So a last purchase at 0 yields the
            // reference cost, and one at 1500 yields 1500. The ISNULL tests on saldb.IdBodega keep
            // references with no balance row in Bodega, with Saldo 0 and an empty lote.
            try
            {
                //Consulta SQL - Inventario
                Sql = "SELECT ID, \r\n                           Numero, \r\n                           IdReferencia, \r\n                           Referencia, \r\n                           Grupo, \r\n                           (CASE WHEN Costo <= 0 THEN CostoRef ELSE Costo END) as Costo, \r\n                           PrecioVenta1, \r\n                           PrecioVenta2, \r\n                           PrecioVenta3, \r\n                           PrecioVenta4, \r\n                           Ubicacion,  \r\n                           lote, \r\n                           Saldo, \r\n                           Cantidad, \r\n                           idunidad as idunidad  \r\n                    FROM (\r\n                        SELECT '' as ID, \r\n                               '' as Numero, \r\n                               r.IdReferencia, \r\n                               r.Referencia, \r\n                               g.Grupo, \r\n                               r.Costo as CostoRef, \r\n                               ISNULL((\r\n                                   SELECT TOP 1 valor \r\n                                   FROM (\r\n                                       SELECT en.numero, \r\n                                              en.fecha, \r\n                                              de.valor \r\n                                       FROM compras1 en \r\n                                       INNER JOIN compras2 de ON en.numero = de.numero \r\n                                       WHERE de.idreferencia = r.idreferencia --and fecha<=@fechafin \r\n                                       UNION ALL\r\n                                       SELECT en.numero, \r\n                                              en.fecha, \r\n                                              de.valor \r\n                                       FROM Entradas1 en \r\n                                       INNER JOIN Entradas2 de ON en.numero = de.numero \r\n                                       WHERE de.idreferencia = r.idreferencia --and fecha<=@fechafin\r\n                                   ) AS SubQuery\r\n                                   ORDER BY fecha DESC\r\n                               ), r.costo) as Costo,\r\n                               r.PrecioVenta1,  \r\n                               r.PrecioVenta2, \r\n                               r.PrecioVenta3, \r\n                               r.PrecioVenta4, \r\n                               Ubicacion, \r\n                               ISNULL(saldb.lote,'') as lote,                                               \r\n                               ROUND(CAST(ISNULL((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas),0) as DECIMAL(20,4)), 4) as Saldo, \r\n                               ROUND(CAST(0 as DECIMAL(20,4)), 4) as Cantidad, \r\n                               r.IdUnidad\r\n                        FROM Referencias r\t\r\n                        LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo                                                  \r\n                        LEFT JOIN SaldosBodega saldb ON r.IdReferencia = ISNULL(saldb.IdReferencia,r.IdReferencia) \r\n                            AND ISNULL(saldb.IdBodega,@Bodega) = @Bodega\r\n                        WHERE r.Estado = 1 \r\n                        AND r.Tipo = 0  \r\n                        AND ISNULL(g.inventario,'1') = '1' \r\n                        AND ISNULL(saldb.IdBodega,@Bodega) = @Bodega\r\n                    ) as invent\r\n                    ORDER BY Referencia ASC";

                //Ejecutar la consulta y cargar la información en el DataTable.
                Resultado = ManejadorDatos.EjecutarQry(Sql, new SqlParameter("Bodega", Bodega ?? ""));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }

        //Seccionar grupo y subgrupo referencias
        public static DataTable SeleccionarGruposSubgruposReferencias(String IdGrupo)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            // Returns the menu grid for one group: its active subgroups first in the union, then
            // the group's active references that have no subgroup. EsSubgrupo tells the two kinds
            // of row apart.
            try
            {
                // Column names come from the first SELECT, so reference codes and names appear
                // under Codigo and Descripcion. Subgroup rows carry zero prices, zero
                // productoagotado and orden 0. Because rows sort by orden and then Descripcion,
                // subgroups mix alphabetically with references whose ordengrupo is 0 or null. The
                // upper() calls make the group match case-insensitive. The test r.idsubgrupo = ''
                // leaves out references whose subgroup is NULL.
                Resultado = ManejadorDatos.EjecutarQry(@"SELECT  * 
                                                            FROM 
                                                             ( select g.IdSubgrupo as Codigo, upper(g.Subgrupo) as Descripcion, g.RutaImagen, 0 PrecioVenta1,  0 PrecioVenta2, 0 PrecioVenta3, 0 PrecioVenta4, '1' as EsSubgrupo, 0 as productoagotado, 0 as orden, g.colorboton, g.colorletra
                                                                 from Subgrupos g
                                                                where upper(g.IdGrupo) = upper(@IdGrupo) and g.Estado=1
                                                             union all
                                                             select r.IdReferencia, upper(r.Referencia) as Referencia , r.RutaImagen, r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, '0' as EsSubgrupo, isnull(r.productoagotado,0) as productoagotado, isnull(ordengrupo,0) as orden, r.colorboton, r.colorletra
                                                             from Referencias r
                                                                where r.Estado=1 and upper(r.IdGrupo) = upper(@IdGrupo) and r.idsubgrupo = ''
                                                                ) dum
                                                                ORDER BY orden, Descripcion", new SqlParameter("IdGrupo", IdGrupo ?? ""));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Ex)
            {
                // Only the message and the inner exception of the caught exception are carried
                // over; the caught exception itself is not attached.
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }
        

        //Seccionar grupo y subgrupo referencias
        public static DataTable SeleccionarSubgruposReferencias(String paraIdGrupo, String paraIdSubgrupo)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            // Lists the active references of one group and subgroup pair. These are the rows shown
            // after a subgroup row from SeleccionarGruposSubgruposReferencias is chosen.
            try
            {
                // Unlike the group query, the group and subgroup match here is a plain equality
                // without upper(). Rows sort by ordengrupo, with null treated as 0, and then by
                // name. productoagotado is cast to INT, so the caller always gets 0 or the stored
                // number instead of NULL.
                Resultado = ManejadorDatos.EjecutarQry(@" select r.IdReferencia, upper(r.Referencia) as Referencia, r.RutaImagen, r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, cast(ISNULL(r.productoagotado,0) as INT) as productoagotado, r.colorboton, colorletra
                                                             from Referencias r
                                                                where r.IdGrupo=@IdGrupo  and  r.idsubgrupo =@IdSubgrupo   and r.Estado=1
                                                                   order by ISNULL(r.ordengrupo,0), r.Referencia asc",
                    new SqlParameter("IdGrupo", paraIdGrupo ?? ""),
                    new SqlParameter("IdSubgrupo", paraIdSubgrupo ?? ""));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }

        /// <summary>
        /// Reads the type flags of one reference (Tipo, ManejaInventario, Compuesto, manejalotes
        /// and metodolote), with metodolote defaulting to 'N' when it is null. A reference that
        /// does not exist gives an empty table.
        /// </summary>
        public static DataTable SeleccionarTipoRefer(String IdReferencia)
        {
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();
            DataTable oDt = new DataTable();
            try
            {
                string admiBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // The code is placed in the SQL text after its apostrophes are removed, so "A'1"
                // looks up reference A1. A null IdReferencia throws on Replace, and the catch
                // rethrows that error.
                oDt = ManejadorDatos.EjecutarQry(string.Format(@"select Tipo, ManejaInventario, Compuesto, manejalotes, ISNULL(metodolote,'N') AS metodolote  
                                                             from Referencias  where IdReferencia='{0}'", IdReferencia.Replace("'", "")));
                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
                ManejadorDatos.Dispose();
            }
        }

        /// <summary>
        /// Reads the same flags without manejalotes or metodolote, using the caller's adapter. The
        /// query therefore runs on whatever connection and transaction the adapter's SelectCommand
        /// already holds. SelectCommand must not be null.
        /// </summary>
        public static DataTable SeleccionarTipoRefer(String IdReferencia, SqlDataAdapter sqlAdapt)
        {
            DataTable oDt = new DataTable();
            try
            {                
                string Query = string.Format(@"select Tipo, ManejaInventario, Compuesto
                                                             from Referencias  where IdReferencia=@IdReferencia ");

                // Overwriting CommandText replaces whatever command the caller last ran through
                // this adapter.
                sqlAdapt.SelectCommand.CommandText = Query;
                // AddWithValue infers the parameter type from the string passed in.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("IdReferencia", IdReferencia);

                // Fill uses the adapter's connection as it is; if that connection is closed, Fill
                // opens it and closes it again afterwards.
                sqlAdapt.Fill(oDt);
                // Clearing the parameters lets the caller reuse the adapter for its next command
                // without a leftover @IdReferencia.
                sqlAdapt.SelectCommand.Parameters.Clear();

                return oDt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oDt.Dispose();
            }
        }

        /// <summary>
        /// Returns the distinct Nit values of providers that supplied this reference in
        /// non-cancelled merchandise entries or purchases. Only Nits that also exist in Proveedores
        /// are kept.
        /// </summary>
        public static DataTable SeleccionarProveedoresReferencia(String IdReferencia)
        {
            // The method opens its own connection instead of going through clsAccesoDatos, so that
            // it can bind a transaction to the adapter's command.
            SqlConnection ObjConex = new SqlConnection();
            SqlTransaction trans = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            DataTable dtproveedores = new DataTable();

            try
            {
                // The connection string comes from the globalConexion entry of the application
                // configuration. If that entry is missing, the lookup throws before the connection
                // opens.
                ObjConex.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                ObjConex.Open();
                // The command must carry this transaction. SqlClient rejects commands without the
                // transaction while one is open on the connection.
                trans = ObjConex.BeginTransaction();
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = ObjConex;
                sqlAdapt.SelectCommand.Transaction = trans;

                string admiBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // The inner UNION ALL collects one Nit per matching detail line from both document
                // kinds. The outer GROUP BY then reduces them to one row per provider.
                sqlAdapt.SelectCommand.CommandText = string.Format(@"select Nit from (
                                                                select e1.Nit
                                                                from dbo.EntradasMercancia1 e1
	                                                                INNER JOIN dbo.EntradasMercancia2 e2 ON e1.Numero=e2.Numero
	                                                                INNER JOIN dbo.Proveedores p on e1.Nit=p.Nit
                                                                where  e1.Anulado=0
	                                                                AND e2.IdReferencia=@IdReferencia
	    
                                                                UNION ALL
                                                                select c1.Nit
                                                                from dbo.Compras1 c1
	                                                                INNER JOIN dbo.Compras2 c2 ON c1.Numero=c2.Numero
	                                                                INNER JOIN dbo.Proveedores p on c1.Nit=p.Nit
                                                                where c1.Anulado=0
	                                                                AND c2.IdReferencia=@IdReferencia
	                                                                ) as RefProveedor

                                                                group by Nit ", admiBD);
                // The same @IdReferencia value serves both halves of the union.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("IdReferencia", IdReferencia);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                // Fill loads the provider rows into dtproveedores, which is the table returned to
                // the caller.
                sqlAdapt.Fill(dtproveedores);
                // The parameters are cleared before the loop below adds @IdReferencia again for
                // each of its commands.
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dtproveedores.Rows.Count > 0)
                {
                    for (int i = 0; i < dtproveedores.Rows.Count; i++)
                    {
                        sqlAdapt.SelectCommand.CommandText = string.Format(@"select 
	                                                            
                                                                ISNULL((select TOP 1 ISNULL(PrecioInicial,0) 
                                                                        from (
                                                                        select e1.Nit, e1.FechaCreacion, (ISNULL(e2.Valor ,0) / (1 + (e2.IVA/100))) AS PrecioInicial
                                                                        from EntradasMercancia1 e1
	                                                                        INNER JOIN EntradasMercancia2 e2 ON e1.Numero=e2.Numero
                                                                        where  e1.Anulado=0
	                                                                        AND e2.IdReferencia=@IdReferencia

                                                                        UNION ALL
                                                                        select c2.numero, c1.FechaCreacion, (ISNULL(c2.Valor ,0) / (1 + (c2.IVA/100)))  AS PrecioInicial
                                                                        from Compras1 c1
	                                                                        INNER JOIN Compras2 c2 ON c1.Numero=c2.Numero
                                                                        where c1.Anulado=0
	                                                                        AND c2.IdReferencia=@IdReferencia) as t
                                                                        order by FechaCreacion desc),0) AS PrecioInicial

                                                            from Referencias r 
                                                            where r.IdReferencia=@IdReferencia", admiBD);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("IdReferencia", IdReferencia);
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }
                return dtproveedores;
            }
            catch (Exception ex)
            {
                // The transaction is only rolled back if it was started. trans stays null when the
                // connection failed to open.
                if (trans != null) trans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The connection is closed only when it actually opened, then every object created
                // here is disposed, whether the method returned or threw.
                if (ObjConex.State == ConnectionState.Open) ObjConex.Close();
                ObjConex.Dispose();
                sqlAdapt.Dispose();
                if (trans != null) trans.Dispose();
                dtproveedores.Dispose();
            }

        }

        /// <summary>
        /// Lists candidate insumos for a composite reference. It returns active references in
        /// inventory groups whose code and name, joined together, contain the filter. Codigo itself
        /// is excluded, so a composite is never offered as its own component.
        /// </summary>
        public static DataTable ConsultarReferenciaCompuestoInsumo(string Filtro, string Codigo)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            try
            {
                // The inner join on Grupos drops references without a group. The LIKE runs on the
                // code cast to varchar followed by the name, so code 12 with name TORNILLO becomes
                // "12TORNILLO", and a filter of "2TOR" matches it. A null Codigo throws on
                // Replace.
                Resultado = ManejadorDatos.EjecutarQry(@"select   r.IdReferencia, r.Referencia, g.Grupo, r.IdUnidad, r.Costo, r.PrecioVenta1, r.ReferenciaProveedor
                                                            from Referencias r
                                                            inner join Grupos g on r.IdGrupo = g.IdGrupo                    
                                                            where r.Estado = 1 
                                                            and ISNULL(g.inventario,'1') = '1' 
                                                            and CAST(r.IdReferencia as varchar) + r.Referencia like @Filtro 
                                                            and r.IdReferencia <> @Codigo",
                    new SqlParameter("Filtro", "%" + Filtro + "%"),
                    new SqlParameter("Codigo", Codigo.Replace("'", "")));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }
        
        //Consultar la Informacion de las Referencias consulta de movimientos
        public static DataTable ConsultarReferenciasArticulos(string Filtro)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();        

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            // Searches active references by code and name joined together. For example, code "A1"
            // and name "TUERCA" match the filter "1TU". If either column is NULL the joined text
            // is NULL and the row never matches. A null Filtro concatenates to "%%".
            try
            {
                //Ejecutar la consulta y cargar la información en el DataTable.
                Resultado = ManejadorDatos.EjecutarQry(@"select  IdReferencia, Referencia, Costo, Estado
                                                                from Referencias                       
                                                               where  Estado=1 and IdReferencia + Referencia like @Filtro", new SqlParameter("Filtro", "%" + Filtro + "%"));
                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }
        

        //Consultar la Informacion de las Referencias - Procesos Tipo 1
        public static DataTable SeleccionarReferenciasProcesos(string Filtro)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            // Same code-plus-name search limited to Tipo = 1 references. There is no Estado test,
            // so inactive ones are returned too.
            try
            {
                //Ejecutar la consulta y cargar la información en el DataTable.
                Resultado = ManejadorDatos.EjecutarQry(@"select  IdReferencia, Referencia, Costo, Estado
                                                             from Referencias                       
                                                             where  Tipo=1 and IdReferencia + Referencia like @Filtro", new SqlParameter("Filtro", "%" + Filtro + "%"));
                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }
        
        /// <summary>
        /// Searches composite references by their IdCompuesto or name. Only active references with
        /// ManejaInventario = 0 that appear as IdCompuesto in ReferenciasCompuestos are returned.
        /// </summary>
        public static DataTable ConsultarReferenciaProduccionCompuesto(string Filtro)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            try
            {
                string admiBD = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // The join yields one row per ReferenciasCompuestos row of a composite, so
                // DISTINCT is what leaves one row per composite.
                Resultado = ManejadorDatos.EjecutarQry(@"select distinct rc.IdCompuesto, r.Referencia, r.IdGrupo, r.IdUnidad, r.Costo, r.PrecioVenta1, r.ReferenciaProveedor, r.Estado
                                                             from Referencias r
                                                                inner join ReferenciasCompuestos as rc on r.IdReferencia=rc.IdCompuesto                    
                                                             where r.Estado=1 and (rc.IdCompuesto  like @Filtro  or r.Referencia like @Filtro) and  r.ManejaInventario=0", new SqlParameter("Filtro", "%" + Filtro + "%"));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }

        //Consultar las referencias para los puntos de reorden
        public static DataTable ConsultarReferenciaPuntoReorden()
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();
        
            // Lists active stock references, with one row per warehouse balance, whose balance is
            // below StockMinimo or above StockMaximo. A limit of 0 disables that side. AND binds
            // tighter than OR, so each comparison is paired with its own limit test. A reference
            // with no balance row counts as 0 with a null Bodega, so a positive StockMinimo lists
            // it. For example, StockMinimo 10, StockMaximo 50 and Saldo 4 give
            // DiferenciaStockMinimo -6 and DiferenciaStockMaximo 46. Rows sort from lowest balance
            // up, and the UPPER comparisons make the joins case-insensitive.
            try
            {
                //Ejecutar la consulta y cargar la información en el DataTable.
                Resultado = ManejadorDatos.EjecutarQry(string.Format(@"select *, 
                                                               ISNULL(Saldo,0) - StockMinimo as DiferenciaStockMinimo, 
                                                               StockMaximo - ISNULL(Saldo,0) as DiferenciaStockMaximo 
                                                        from (
                                                            select 
                                                                r.IdReferencia, 
                                                                r.Referencia,  
                                                                LTRIM(RTRIM(r.ReferenciaProveedor)) AS ReferenciaProveedor, 
                                                                r.PrecioVenta1, 
                                                                r.StockMinimo, 
                                                                r.StockMaximo, 
                                                                saldb.IdBodega as Bodega,
                                                                ISNULL((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas),0) as Saldo
                                                            from Referencias r
                                                            left join Grupos g ON UPPER(r.IdGrupo)=UPPER(g.IdGrupo)
                                                            left join SaldosBodega saldb on UPPER(r.IdReferencia)=UPPER(saldb.IdReferencia)
                                                            where r.Estado=1 
                                                            and r.tipo=0 
                                                            and (
                                                                ISNULL((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas),0) < r.StockMinimo and r.StockMinimo > 0
                                                                or 
                                                                ISNULL((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas),0) > r.StockMaximo and r.StockMaximo > 0
                                                            )
                                                        ) as ref
                                                        ORDER BY Saldo ASC"));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }

        //Consultar barcode
        public static DataTable ConsultarBarCode(string IdReferencia)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();
            
            // Returns every CodigoBarras row of the reference, so one reference may yield several
            // barcodes. A null IdReferencia is sent as an empty string.
            try
            {
                //Ejecutar la consulta y cargar la información en el DataTable.
                Resultado = ManejadorDatos.EjecutarQry("select * from CodigoBarras where IdReferencia=@IdReferencia  ", new SqlParameter("IdReferencia", IdReferencia ?? ""));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns the Barcode column of the first CodigoBarras row for the reference. The query
        /// has no ORDER BY, so when there are several barcodes the database decides which one comes
        /// first.
        /// </summary>
        public static string codigobarra( string IdReferencia)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            try
            {
                //Ejecutar la consulta y cargar la información en el DataTable.
                Resultado = ManejadorDatos.EjecutarQry("select * from CodigoBarras where IdReferencia=@IdReferencia  ", new SqlParameter("IdReferencia", IdReferencia ?? ""));

                //Retorno del resultado - El Data Table
                if (Resultado.Rows.Count > 0) return Resultado.Rows[0]["Barcode"].ToString();
                // A reference without barcodes gives an empty string rather than null.
                return "";
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }
        
        /// <summary>
        /// Lists all components of a reference, ordered by nivel and then name. A null nivel is
        /// treated as level 1 both in the output and in the sort.
        /// </summary>
        public static DataTable ConsultarComponentes(string IdReferencia)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            //Consulta SQL
            string Sql = "";

            try
            {
                //Consulta SQL - Inventario
                Sql = @"SELECT IdReferencia as idreferencia, 
                               idcomponente, 
                               componente, 
                               cantidad, 
                               CAST(ISNULL(valor, 0) AS DECIMAL(14,0)) AS valor, 
                               obligatorio, 
                               ISNULL(nivel, 1) AS nivel, 
                               ISNULL(idconector, '') AS idconector, 
                               estado, 
                               CAST(ISNULL(numtoquesminimo, 0) AS INT) AS numtoquesminimo, 
                               CAST(ISNULL(numtoquesmaximo, 0) AS INT) AS numtoquesmaximo
                        FROM referenciascomponentes 
                        WHERE IdReferencia = @IdReferencia 
                        ORDER BY nivel, componente";

                //Ejecutar la consulta y cargar la información en el DataTable.
                Resultado = ManejadorDatos.EjecutarQry(Sql,
                new SqlParameter("IdReferencia", IdReferencia));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
        }

        /// <summary>
        /// Lists only the optional components of a reference, those whose obligatorio is 0 or null.
        /// It adds the component's own iva, impoconsumo, costoreal, idbodega and ipc from
        /// Referencias.
        /// </summary>
        public static DataTable ConsultarOpcionales(string IdReferencia)
        {
            //Instancia de la Clase de acceso a datos.
            clsAccesoDatos ManejadorDatos = new clsAccesoDatos();

            //Declaración del DataTable.
            DataTable Resultado = new DataTable();

            try
            {
                // The inner join drops components with no matching Referencias row. costoreal and
                // ipc default to 0, and nivel is cast to INTEGER for both the output and the sort,
                // with null treated as level 1.
                Resultado = ManejadorDatos.EjecutarQry(string.Format("select rc.IdReferencia, rc.idcomponente, rc.componente, rc.cantidad, ISNULL(rc.valor,0) as valor, rc.obligatorio, CAST(ISNULL(rc.nivel,1) as INTEGER) as nivel, rc.estado, r.iva, r.impoconsumo, ISNULL(r.costoreal,0) as costoreal, r.idbodega, ISNULL(r.ipc,0) as ipc\r\n                                                                    from referenciascomponentes  rc\r\n                                                                    inner join referencias r on rc.idcomponente=r.IdReferencia \r\n                                                                  where rc.IdReferencia=@IdReferencia  and ISNULL(rc.obligatorio,0) = 0\r\n                                                            order by CAST(ISNULL(rc.nivel,1) as INTEGER), rc.componente"), new SqlParameter("IdReferencia", IdReferencia));

                //Retorno del resultado - El Data Table
                return Resultado;
            }
            //Manejando Excepción
            catch (Exception Err)
            {
                //Retorna el Mensaje del Error
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                //Dispose DatTable
                Resultado.Dispose();

                //Dispose Acceso a Datos
                ManejadorDatos.Dispose();
            }
            
        }
    }
}
