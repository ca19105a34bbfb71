/*
 * Reads reference data for display, record navigation, barcode lookup and stock searches, with
 * each method building one SQL text and running it through a fresh clsAccesoDatos that it disposes
 * in finally, so no connection or state is shared between calls. The navigation methods return r.*
 * plus PrecioInicial, the highest supplier cost for the reference, and step through
 * non-attributed, non-presentation references in text order of IdReferencia, so a caller moves by
 * passing back the id it is showing. The two stock searches share their filtering rules and differ
 * only in whether cost and tax columns are returned. Every error reaches the caller as a new
 * Exception built from the original message and inner exception.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    partial class clsReferencias
    {
        /// <summary>
        /// Builds a display table of active references in which cost and price columns appear only
        /// when at least one row holds a positive value, and every amount is returned as formatted
        /// text.
        /// </summary>
        public static DataTable SeleccionarFiltrado()
        {
            // The helper is created per call and disposed in finally whether the query returns or
            // throws.
            clsAccesoDatos oCnn = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // The left join keeps references whose IdGrupo matches no group, with Grupo as
                // DBNull. ISNULL makes a null atributada or presentacion count as 0, so such
                // references are included.
                dt = oCnn.EjecutarQry(string.Format(@"select r.IdReferencia, r.Referencia, r.ReferenciaProveedor, g.Grupo, r.Homologacion, r.Ubicacion,
                                                    r.Costo, r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4
                                                    from Referencias r 
                                                    left join Grupos g on r.IdGrupo=g.IdGrupo
                                                    where (ISNULL(atributada,0)=0 and ISNULL(r.presentacion,0)=0)"));

                // Verificar qué columnas PrecioVenta tienen datos en algún registro
                bool tienePrecioVenta1 = false;
                bool tienePrecioVenta2 = false;
                bool tienePrecioVenta3 = false;
                bool tienePrecioVenta4 = false;

                bool tieneCosto = false;
                // First pass decides which amount columns to show. A column counts as used when
                // any row has a value above zero. Null, zero and negative values do not count.
                foreach (DataRow row in dt.Rows)
                {
                    // The DBNull test must come before Convert.ToDecimal, because converting
                    // DBNull throws. The leading !flag test skips the conversion once a column is
                    // already known to be used.
                    if (!tieneCosto && row["Costo"] != DBNull.Value && Convert.ToDecimal(row["Costo"]) > 0)
                        tieneCosto = true;

                    if (!tienePrecioVenta1 && row["PrecioVenta1"] != DBNull.Value && Convert.ToDecimal(row["PrecioVenta1"]) > 0)
                        tienePrecioVenta1 = true;
                    if (!tienePrecioVenta2 && row["PrecioVenta2"] != DBNull.Value && Convert.ToDecimal(row["PrecioVenta2"]) > 0)
                        tienePrecioVenta2 = true;
                    if (!tienePrecioVenta3 && row["PrecioVenta3"] != DBNull.Value && Convert.ToDecimal(row["PrecioVenta3"]) > 0)
                        tienePrecioVenta3 = true;
                    if (!tienePrecioVenta4 && row["PrecioVenta4"] != DBNull.Value && Convert.ToDecimal(row["PrecioVenta4"]) > 0)
                        tienePrecioVenta4 = true;

                    // Si ya se encontró que al menos un registro tiene datos en la columna, salir del bucle
                    if (tieneCosto & tienePrecioVenta1 & tienePrecioVenta2 & tienePrecioVenta3 & tienePrecioVenta4)
                    {
                        // A flag is only ever set, never cleared, so leaving early cannot change
                        // the result. When some column has no positive value anywhere, every row
                        // is read.
                        break; // Termina el ciclo si ya se cumplieron las condiciones                        
                    }
                }

                //Create New DataTable
                DataTable dtNew = new DataTable();
                // The six descriptive columns keep the data types of the query result, so values,
                // DBNull included, can be copied across unchanged.
                dtNew.Columns.Add("IdReferencia", dt.Columns["IdReferencia"].DataType);
                dtNew.Columns.Add("Referencia", dt.Columns["Referencia"].DataType);
                dtNew.Columns.Add("ReferenciaProveedor", dt.Columns["ReferenciaProveedor"].DataType);
                dtNew.Columns.Add("Grupo", dt.Columns["Grupo"].DataType);
                dtNew.Columns.Add("Homologacion", dt.Columns["Homologacion"].DataType);
                dtNew.Columns.Add("Ubicacion", dt.Columns["Ubicacion"].DataType);

                // Amount columns are typed as string because the values are preformatted for
                // display. A column whose flag stayed false is not created at all, so later code
                // must not assume it exists.
                if (tieneCosto)
                    dtNew.Columns.Add("Costo", typeof(string));
                // Costo is added before the prices, so the column order stays fixed: Costo first,
                // then PrecioVenta1 to PrecioVenta4, each only when present.
                if (tienePrecioVenta1)
                    dtNew.Columns.Add("PrecioVenta1", typeof(string));
                if (tienePrecioVenta2)
                    dtNew.Columns.Add("PrecioVenta2", typeof(string));
                if (tienePrecioVenta3)
                    dtNew.Columns.Add("PrecioVenta3", typeof(string));
                if (tienePrecioVenta4)
                    dtNew.Columns.Add("PrecioVenta4", typeof(string));

                //Set culture info for the datatable new
                System.Globalization.CultureInfo cultureInfo= new System.Globalization.CultureInfo("es-ES");
                // The separators are assigned explicitly, so the output keeps dot grouping and
                // comma decimals whatever the culture data on the machine holds. With this culture
                // a cost of 1234.5 becomes "1.234,50" and a price of 12500 becomes "12.500".
                cultureInfo.NumberFormat.NumberGroupSeparator = ".";
                cultureInfo.NumberFormat.NumberDecimalSeparator = ",";

                // Second pass copies every source row, so dtNew has as many rows as dt, in the
                // same order.
                foreach (DataRow row in dt.Rows)
                {
                    // NewRow uses dtNew's schema, so the row holds only the columns added above.
                    // Any amount cell not assigned below stays DBNull.
                    DataRow newRow = dtNew.NewRow();
                    newRow["IdReferencia"] = row["IdReferencia"];
                    newRow["Referencia"] = row["Referencia"];
                    newRow["ReferenciaProveedor"] = row["ReferenciaProveedor"];
                    newRow["Grupo"] = row["Grupo"];
                    newRow["Homologacion"] = row["Homologacion"];
                    newRow["Ubicacion"] = row["Ubicacion"];

                    // Null, zero and negative amounts leave the cell empty rather than showing 0.
                    // The flag check also keeps the code from writing to a column that was never
                    // added.
                    if (tieneCosto && row["Costo"] != DBNull.Value && Convert.ToDecimal(row["Costo"]) > 0)
                        newRow["Costo"] = Convert.ToDecimal(row["Costo"]).ToString("#,##0.00",cultureInfo);

                    // Prices use #,##0 and show no decimals, unlike the cost's two. The fraction
                    // is rounded in formatting, so 999.6 shows as "1.000".
                    if (tienePrecioVenta1 && row["PrecioVenta1"] != DBNull.Value && Convert.ToDecimal(row["PrecioVenta1"]) > 0)
                        newRow["PrecioVenta1"] = Convert.ToDecimal(row["PrecioVenta1"]).ToString("#,##0", cultureInfo);
                    
                    if (tienePrecioVenta2 && row["PrecioVenta2"] != DBNull.Value && Convert.ToDecimal(row["PrecioVenta2"]) > 0)
                        newRow["PrecioVenta2"] = Convert.ToDecimal(row["PrecioVenta2"]).ToString("#,##0", cultureInfo);            
                    
                    if (tienePrecioVenta3 && row["PrecioVenta3"] != DBNull.Value && Convert.ToDecimal(row["PrecioVenta3"]) > 0)
                        newRow["PrecioVenta3"] = Convert.ToDecimal(row["PrecioVenta3"]).ToString("#,##0", cultureInfo);

                    if (tienePrecioVenta4 && row["PrecioVenta4"] != DBNull.Value && Convert.ToDecimal(row["PrecioVenta4"]) > 0)
                        newRow["PrecioVenta4"] = Convert.ToDecimal(row["PrecioVenta4"]).ToString("#,##0", cultureInfo);
                                      

                    dtNew.Rows.Add(newRow);
                }
                return dtNew;
            }
            catch (Exception ex)
            {
                // The caller receives a new exception carrying the original message and inner
                // exception, not the original exception object.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Only the raw query table is disposed here. The returned dtNew is a separate
                // object built above.
                dt.Dispose();
                oCnn.Dispose();
            }
        }

        /// <summary>
        /// Returns one non-attributed, non-presentation reference together with PrecioInicial.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos oCnn = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                String bdAntigua = ConfigurationManager.AppSettings["bdAdmitivo"];

                // PrecioInicial is the highest cost recorded for the reference in
                // Referencias_Proveedores, or 0 when the reference has no supplier rows.
                dt = oCnn.EjecutarQry(string.Format(@"SELECT TOP 1 r.*,
                                                                (SELECT ISNULL(MAX(costo), 0) FROM Referencias_Proveedores rp WHERE rp.IdReferencia = r.IdReferencia) AS PrecioInicial  
                                                            FROM Referencias r
                                                            WHERE ISNULL(r.atributada, 0) = 0 AND ISNULL(r.presentacion, 0) = 0
                                                            ORDER BY r.IdReferencia ASC", bdAntigua));

                // When no reference passes the atributada and presentacion filter, the table has
                // no rows, so the caller must check Rows.Count before reading row 0.
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                oCnn.Dispose();
            }
        }

        /// <summary>
        /// Returns the reference with the greatest IdReferencia among non-attributed,
        /// non-presentation references.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos oCnn = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                String bdAntigua = ConfigurationManager.AppSettings["bdAdmitivo"];

                // Same query as the first-record method with the order reversed: DESC puts the
                // greatest id in text order first and TOP 1 keeps it. The supplier-cost subquery
                // compares ids directly, without the UPPER used by the next and previous queries.
                dt = oCnn.EjecutarQry(string.Format(@"SELECT TOP 1 r.*,
                                                                (SELECT ISNULL(MAX(costo), 0) FROM Referencias_Proveedores rp WHERE rp.IdReferencia = r.IdReferencia) AS PrecioInicial  
                                                            FROM Referencias r 
                                                            WHERE ISNULL(r.atributada, 0) = 0 AND ISNULL(r.presentacion, 0) = 0 
                                                            ORDER BY r.IdReferencia DESC", bdAntigua));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                oCnn.Dispose();
            }
        }
        /// <summary>
        /// Moves to the next reference after the given one. Ids are compared as text, so the order
        /// follows the column's collation, not numeric value. For example, "10" comes before "9".
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(String IdReferencia)
        {
            clsAccesoDatos oCnn = new clsAccesoDatos();
            DataTable dt = new DataTable();

            // PrecioInicial here matches supplier rows with UPPER on both ids, so a supplier row
            // stored in different letter case still counts, even under a case-sensitive collation.
            // OFFSET 0 ROWS FETCH NEXT 1 ROWS ONLY returns at most one row and is valid only
            // because an ORDER BY is present.
            try
            {
                // Single quotes are doubled so an id containing a quote still forms a valid
                // literal. A null id is treated as empty, which returns the first reference in
                // collation order.
                dt = oCnn.EjecutarQry(string.Format(@"select r.*, 
                                                        (select ISNULL(MAX(costo),0) from Referencias_Proveedores rp where UPPER(rp.IdReferencia)=UPPER(r.IdReferencia)) AS PrecioInicial 
                                                     from Referencias r 
                                                     where (ISNULL(r.atributada,0)=0 and ISNULL(r.presentacion,0)=0) AND r.IdReferencia>'{0}' 
                                                     ORDER BY r.IdReferencia ASC OFFSET 0 ROWS FETCH NEXT 1 ROWS ONLY", (IdReferencia ?? "").Replace("'", "''")));

                // An empty table means no reference sorts after the given id, which is the case at
                // the end of the list.
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                oCnn.Dispose();
            }
        }
        /// <summary>
        /// Moves to the previous reference before the given one, using the same text ordering as
        /// the next-record query. A null or empty id finds nothing, so the result is an empty
        /// table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(String IdReferencia)
        {
            clsAccesoDatos oCnn = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // Strictly less than the given id and sorted descending, so the row returned is
                // the one just before it in the same order the next-record query uses. Passing the
                // first id returns an empty table. Quotes in the id are doubled as in the
                // next-record query.
                dt = oCnn.EjecutarQry(string.Format(@"select r.*,
                                                        (select ISNULL(MAX(costo),0) from Referencias_Proveedores rp where UPPER(rp.IdReferencia)=UPPER(r.IdReferencia)) AS PrecioInicial  
                                                     from Referencias r 
                                                     where (ISNULL(r.atributada,0)=0 and ISNULL(r.presentacion,0)=0) AND r.IdReferencia<'{0}'  
                                                     order by r.IdReferencia desc 
                                                     OFFSET 0 ROWS FETCH NEXT 1 ROWS ONLY", (IdReferencia ?? "").Replace("'", "''")));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oCnn.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns one barcode for the reference, or an empty string when it has none. If the
        /// reference has several barcodes, TOP 1 without ORDER BY does not fix which one is
        /// returned.
        /// </summary>
        public static String SelecionarBarCode(string IdReferencia)
        {
            clsAccesoDatos oCnn = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // The id is embedded as a literal with quotes doubled; a null id becomes an empty
                // string and is matched as such.
                dt = oCnn.EjecutarQry(string.Format("SELECT TOP 1 barcode from CodigoBarras where IdReferencia='{0}'", (IdReferencia ?? "").Replace("'", "''")));

                // A stored null barcode comes back as DBNull, whose ToString gives an empty
                // string, so a null barcode and no barcode at all look the same to the caller.
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["barcode"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                oCnn.Dispose();
            }
        }
        /// <summary>
        /// Searches stock. Servicio selects Tipo 1 items and ignores ConSaldo. Otherwise ConSaldo
        /// "0" lists per-warehouse and per-lot balances with costs, and "1" lists catalogue rows
        /// with costs only. Any other ConSaldo value returns an empty table.
        /// </summary>
        public static DataTable ConsultaInventario(bool Servicio, String ConSaldo, String Filtro)
        {
            clsAccesoDatos oCnn = new clsAccesoDatos();
            DataTable dt = new DataTable();

            String sqlQuery = "";
            try
            {
                // Single quotes are removed rather than escaped, so a search for text containing a
                // quote matches the text without it. A null Filtro fails here and reaches the
                // caller through the catch block.
                Filtro = Filtro.Replace("\'", "");
                // Service items (Tipo 1) are read from Referencias only, with no balances, costs
                // or barcode matching. The filter also matches the group name here, which the
                // stock branches do not.
                if (Servicio)
                {
                    // Groups with a null inventario flag, and references with no group, are
                    // included, because ISNULL defaults the flag to '1'.
                    sqlQuery = string.Format(@"SELECT r.IdReferencia, r.Referencia, g.Grupo, r.modelos AS Modelo, r.Homologacion, 
                                    r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.IdUnidad, Ubicacion
                                    FROM Referencias r
                                    LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo
                                    WHERE r.Estado = 1 AND r.Tipo = 1 AND ISNULL(g.inventario, '1') = '1' 
                                    AND (r.IdReferencia LIKE '%{0}%' OR r.Referencia LIKE '%{0}%' OR g.Grupo LIKE '%{0}%')", Filtro);
                    // Filtro is placed inside LIKE patterns, so % or _ typed in the filter act as
                    // wildcards rather than literal characters.
                    dt = oCnn.EjecutarQry(sqlQuery);
                }
                else
                {
                    // There is no default case, so any ConSaldo other than "0" or "1", null
                    // included, leaves dt as the table created above, with no rows and no columns.
                    switch (ConSaldo)
                    {
                        // Saldo is SaldoInicial + Compras + Entradas - Salidas - Ventas per
                        // SaldosBodega row, a null sum taken as 0, and rows whose Saldo is 0 are
                        // dropped, including references with no balance row. IVA, impoconsumo and
                        // ICUI are percentages of cost, while IPC and IBUA are added as amounts.
                        // For cost 1000, iva 19, ipc 50 and the rest 0, Costo_con_impuestos is
                        // 1000 + 190 + 50 = 1240, and a Saldo of 10 gives CostoTotal 12400.
                        case "0":
                            // The first half of the UNION matches the filter as a substring of id
                            // or name. The second half matches it exactly as a barcode. A
                            // reference that satisfies both appears once from each half.
                            sqlQuery = string.Format(@"SELECT IdReferencia, Referencia, Modelo, PrecioVenta1, PrecioVenta2, PrecioVenta3, PrecioVenta4, 
                        Ubicacion, Grupo, IdUnidad, Bodega, lote, Vencimiento, Saldo, CostoEstandar AS Costo, 
                        IVA_Impoconsumo, IPC, IBUA, ICUI, Costo_con_impuestos, 
                        CASE 
                            WHEN Saldo IS NULL OR Costo_con_impuestos IS NULL THEN 0 
                            ELSE ROUND(ISNULL(Saldo, 0) * ISNULL(Costo_con_impuestos, 0), 2) 
                        END AS CostoTotal 
                        FROM (
                            SELECT r.IdReferencia, r.Referencia, r.modelos AS Modelo,
                                r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, Ubicacion, g.Grupo, r.IdUnidad,
                                saldb.IdBodega AS Bodega, saldb.lote,
                                (SELECT TOP 1 l.fechavencimiento FROM lotes l WHERE l.lote = saldb.lote AND l.IdReferencia = r.IdReferencia) AS Vencimiento,
                                ROUND(CAST(ISNULL((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas), 0) AS DECIMAL(20,4)), 4) AS Saldo,
                                ISNULL(r.Costo, 0) AS CostoEstandar,
                                ROUND(ISNULL(r.costo, 0) * (ISNULL(r.iva, 0) + ISNULL(r.impoconsumo, 0)) / 100.00, 2) AS IVA_Impoconsumo,
                                ISNULL(r.ipc, 0) AS IPC,
                                ISNULL(r.imp_ibua, 0) AS IBUA,
                                ROUND(ISNULL(r.costo, 0) * ISNULL(r.imp_icui, 0) / 100.00, 2) AS ICUI,
                                ROUND(
                                    ISNULL(r.costo, 0) + 
                                    (ISNULL(r.costo, 0) * (ISNULL(r.iva, 0) + ISNULL(r.impoconsumo, 0)) / 100.00) + 
                                    ISNULL(r.ipc, 0) + 
                                    ISNULL(r.imp_ibua, 0) + 
                                    (ISNULL(r.costo, 0) * ISNULL(r.imp_icui, 0) / 100.00)
                                , 2) AS Costo_con_impuestos
                            FROM Referencias r
                            LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo
                            LEFT JOIN SaldosBodega saldb ON r.IdReferencia = saldb.IdReferencia
                            WHERE r.Estado = 1 AND r.Tipo = 0 AND ISNULL(g.inventario, '1') = '1'
                            AND ROUND(CAST(ISNULL((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas), 0) AS DECIMAL(20,4)), 4) <> 0
                            AND (r.IdReferencia LIKE '%{0}%' OR r.Referencia LIKE '%{0}%')

                            UNION ALL

                            SELECT r.IdReferencia, r.Referencia, r.modelos AS Modelo,
                                r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, Ubicacion, g.Grupo, r.IdUnidad,
                                saldb.IdBodega AS Bodega, saldb.lote,
                                (SELECT TOP 1 l.fechavencimiento FROM lotes l WHERE l.lote = saldb.lote AND l.IdReferencia = r.IdReferencia) AS Vencimiento,
                                ROUND(CAST(ISNULL((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas), 0) AS DECIMAL(20,4)), 4) AS Saldo,
                                ISNULL(r.Costo, 0) AS CostoEstandar,
                                ROUND(ISNULL(r.costo, 0) * (ISNULL(r.iva, 0) + ISNULL(r.impoconsumo, 0)) / 100.00, 2) AS IVA_Impoconsumo,
                                ISNULL(r.ipc, 0) AS IPC,
                                ISNULL(r.imp_ibua, 0) AS IBUA,
                                ROUND(ISNULL(r.costo, 0) * ISNULL(r.imp_icui, 0) / 100.00, 2) AS ICUI,
                                ROUND(
                                    ISNULL(r.costo, 0) + 
                                    (ISNULL(r.costo, 0) * (ISNULL(r.iva, 0) + ISNULL(r.impoconsumo, 0)) / 100.00) + 
                                    ISNULL(r.ipc, 0) + 
                                    ISNULL(r.imp_ibua, 0) + 
                                    (ISNULL(r.costo, 0) * ISNULL(r.imp_icui, 0) / 100.00)
                                , 2) AS Costo_con_impuestos
                            FROM Referencias r
                            LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo
                            LEFT JOIN SaldosBodega saldb ON r.IdReferencia = saldb.IdReferencia
                            INNER JOIN Codigobarras ON r.IdReferencia = Codigobarras.IdReferencia
                            WHERE r.Estado = 1 AND r.Tipo = 0 AND ISNULL(g.inventario, '1') = '1'
                            AND ROUND(CAST(ISNULL((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas), 0) AS DECIMAL(20,4)), 4) <> 0
                            AND Codigobarras.Barcode = '{0}'
                        ) AS Invent", Filtro);
                            // Vencimiento is the expiry date of a lotes row with the same lot and
                            // reference, or null when there is none; if several match, TOP 1
                            // without ORDER BY does not fix which date is used. The barcode half
                            // uses equality, so wildcards in Filtro do not apply there.
                            dt = oCnn.EjecutarQry(sqlQuery);
                            break;

                        // The columns differ from case "0": there are no Bodega, lote,
                        // Vencimiento, Saldo or CostoTotal columns and the order changes, so code
                        // reading the result must know which case ran.
                        case "1":
                            // Same tax arithmetic as the balance query, but with one row per
                            // reference and no warehouse join, so zero-stock references are
                            // included. Barcode matches are again added by UNION ALL and can
                            // repeat substring matches.
                            sqlQuery = string.Format(@"SELECT r.IdReferencia, r.Referencia, r.modelos AS Modelo, g.Grupo, r.IdUnidad, 
                        r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.Ubicacion,
                        ISNULL(r.Costo, 0) AS Costo,
                        ROUND(ISNULL(r.costo, 0) * (ISNULL(r.iva, 0) + ISNULL(r.impoconsumo, 0)) / 100.00, 2) AS IVA_Impoconsumo,
                        ISNULL(r.ipc, 0) AS IPC,
                        ISNULL(r.imp_ibua, 0) AS IBUA,
                        ROUND(ISNULL(r.costo, 0) * ISNULL(r.imp_icui, 0) / 100.00, 2) AS ICUI,
                        ROUND(
                            ISNULL(r.costo, 0) + 
                            (ISNULL(r.costo, 0) * (ISNULL(r.iva, 0) + ISNULL(r.impoconsumo, 0)) / 100.00) + 
                            ISNULL(r.ipc, 0) + 
                            ISNULL(r.imp_ibua, 0) + 
                            (ISNULL(r.costo, 0) * ISNULL(r.imp_icui, 0) / 100.00)
                        , 2) AS Costo_con_impuestos
                    FROM Referencias r
                    LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo
                    WHERE r.Estado = 1 AND r.Tipo = 0 AND ISNULL(g.inventario, '1') = '1'
                    AND (r.IdReferencia LIKE '%{0}%' OR r.Referencia LIKE '%{0}%')

                    UNION ALL

                    SELECT r.IdReferencia, r.Referencia, r.modelos AS Modelo, g.Grupo, r.IdUnidad,
                        r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.Ubicacion,
                        ISNULL(r.Costo, 0) AS Costo,
                        ROUND(ISNULL(r.costo, 0) * (ISNULL(r.iva, 0) + ISNULL(r.impoconsumo, 0)) / 100.00, 2) AS IVA_Impoconsumo,
                        ISNULL(r.ipc, 0) AS IPC,
                        ISNULL(r.imp_ibua, 0) AS IBUA,
                        ROUND(ISNULL(r.costo, 0) * ISNULL(r.imp_icui, 0) / 100.00, 2) AS ICUI,
                        ROUND(
                            ISNULL(r.costo, 0) + 
                            (ISNULL(r.costo, 0) * (ISNULL(r.iva, 0) + ISNULL(r.impoconsumo, 0)) / 100.00) + 
                            ISNULL(r.ipc, 0) + 
                            ISNULL(r.imp_ibua, 0) + 
                            (ISNULL(r.costo, 0) * ISNULL(r.imp_icui, 0) / 100.00)
                        , 2) AS Costo_con_impuestos
                    FROM Referencias r
                    LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo
                    INNER JOIN Codigobarras ON r.IdReferencia = Codigobarras.IdReferencia
                    WHERE r.Estado = 1 AND r.Tipo = 0 AND ISNULL(g.inventario, '1') = '1'
                    AND Codigobarras.Barcode = '{0}'", Filtro);
                            // Costo is ISNULL(r.Costo, 0), so a reference with no cost shows 0,
                            // and Costo_con_impuestos then reduces to IPC plus IBUA, because the
                            // percentage terms are all zero.
                            dt = oCnn.EjecutarQry(sqlQuery);
                            break;
                    }
                }
                // Returns the table from whichever branch ran. When Servicio is true, ConSaldo is
                // never read.
                return dt;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                dt.Dispose();
                oCnn.Dispose();
            }
        }
        /// <summary>
        /// Same search as ConsultaInventario with the same ConSaldo values and quote removal, but
        /// it returns no cost or tax columns.
        /// </summary>
        public static DataTable ConsultaInventarioInsumos(bool Servicio, String ConSaldo, String Filtro)
        {
            clsAccesoDatos oCnn = new clsAccesoDatos();
            DataTable dt = new DataTable();

            String sqlQuery = "";
            try
            {
                // A null Filtro throws at this call and leaves through the catch block, so no
                // query is run.
                Filtro = Filtro.Replace("\'", "");
                if (Servicio)
                {
                    // Same Tipo 1 listing and group-name match as in ConsultaInventario; only the
                    // column order differs, with Ubicacion before IdUnidad.
                    sqlQuery = string.Format(@"select r.IdReferencia, r.Referencia, g.Grupo, r.modelos AS Modelo, r.Homologacion, r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, Ubicacion,  r.IdUnidad
                                                from Referencias r
	                                                left JOIN Grupos g ON r.IdGrupo=g.IdGrupo	                                                                                           
                                                where  r.Estado=1 and ISNULL(g.inventario,'1') = '1' and  r.Tipo=1 and ( r.IdReferencia like '%{0}%' or r.Referencia like '%{0}%' or g.Grupo like '%{0}%' )", Filtro.Replace("\'", ""));
                    dt = oCnn.EjecutarQry(sqlQuery);                    
                }
                else
                {
                    // As in ConsultaInventario there is no default case, so an unknown ConSaldo
                    // returns a table with no rows and no columns.
                    switch (ConSaldo)
                    {
                        // The balance is cast to NUMERIC(20,4) and rounded to four places before
                        // the <> 0 test, so a balance of 0.00004 becomes 0.0000 and is dropped,
                        // and 2.00004 shows as 2.0000. The result carries Bodega, lote and Saldo
                        // but no expiry date and no cost.
                        case "0":

                            // A null balance term makes Saldo null here, not 0. The <> 0 test then
                            // evaluates as unknown, so such rows are excluded just as zero
                            // balances are.
                            sqlQuery = string.Format(@"select r.IdReferencia, r.Referencia, r.modelos AS Modelo,                                                                                                                                                                           
                                                    r.PrecioVenta1,  r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, Ubicacion, g.Grupo,                                                            
                                                    saldb.IdBodega as Bodega,   saldb.lote,  r.IdUnidad,                                                        
                                                      round(CAST((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas) as NUMERIC(20,4)),4) as Saldo

                                                    from Referencias r
	                                                    left JOIN Grupos g ON r.IdGrupo=g.IdGrupo	                                                   
                                                        LEFT JOIN SaldosBodega saldb on r.IdReferencia=saldb.IdReferencia
                                                    where r.Estado=1 and  r.Tipo=0 and ISNULL(g.inventario,'1') = '1' and round(CAST((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas) as NUMERIC(20,4)),4)  <> 0
                                                    and  (r.IdReferencia like '%{0}%' or r.Referencia like '%{0}%' )

                                                     UNION ALL
  
                                                    select  r.IdReferencia, r.Referencia, r.modelos AS Modelo,  

                                                         r.PrecioVenta1,  r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, Ubicacion, g.Grupo,                                                           
                                                     saldb.IdBodega as Bodega,  saldb.lote, r.IdUnidad,
           
                                                      round(CAST((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas) as NUMERIC(20,4)),4) as Saldo

                                                    from Referencias r
                                                        left JOIN Grupos g ON r.IdGrupo=g.IdGrupo	                                                   
                                                        LEFT JOIN SaldosBodega saldb on r.IdReferencia=saldb.IdReferencia
                                                            INNER JOIN Codigobarras on r.IdReferencia=Codigobarras.IdReferencia
                                                    where r.Estado=1 and  r.Tipo=0 and ISNULL(g.inventario,'1') = '1' and round(CAST((saldb.SaldoInicial + saldb.Compras + saldb.Entradas - saldb.Salidas - saldb.Ventas) as NUMERIC(20,4)),4)  <> 0
                                                    and  Codigobarras.Barcode = '{0}' ", Filtro);
                            dt = oCnn.EjecutarQry(sqlQuery);

                            break;

                        case "1":

                            // Catalogue listing without balances. References with no stock are
                            // included, and substring and barcode matches are combined by UNION
                            // ALL.
                            sqlQuery = string.Format(@"select r.IdReferencia, r.Referencia, r.modelos AS Modelo, g.Grupo,  r.PrecioVenta1,  r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.Ubicacion, r.IdUnidad                                                              
                                                               from Referencias r
	                                                                left JOIN Grupos g ON r.IdGrupo=g.IdGrupo	                                                                                                                                
                                                                where  r.Estado=1 and r.Tipo=0  and ISNULL(g.inventario,'1') = '1'
                                                                and (r.IdReferencia like '%{0}%' or r.Referencia like '%{0}%' )

                                                                UNION ALL

                                                                select r.IdReferencia, r.Referencia, r.modelos AS Modelo, g.Grupo,  r.PrecioVenta1,  r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.Ubicacion, r.IdUnidad                                                              
                                                               from Referencias r
	                                                                left JOIN Grupos g ON r.IdGrupo=g.IdGrupo	
                                                                INNER JOIN Codigobarras on r.IdReferencia=Codigobarras.IdReferencia	                                                                                                                                
                                                                where  r.Estado=1 and r.Tipo=0  and ISNULL(g.inventario,'1') = '1'
                                                                and Codigobarras.Barcode = '{0}'", Filtro);
                            // This case returns no Bodega, lote or Saldo columns, so its schema
                            // differs from case "0" and the caller must know which case ran.
                            dt = oCnn.EjecutarQry(sqlQuery);
                            break;
                    }
                }
                // With Servicio true, ConSaldo is ignored and the service listing is returned.
                return dt;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                dt.Dispose();
                oCnn.Dispose();
            }
        }
    }
}
