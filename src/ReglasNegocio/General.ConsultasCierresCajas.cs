/*
 * Builds two cash-register closing reports for a range of opening dates. Both first collect the
 * numbers of the closings opened in the range, turn them into a quoted IN list, and query
 * CajasAperturas restricted to that list. CierresCajasPorRango starts from one row per closing
 * with fixed totals, then adds decimal columns: portfolio collections per payment method, and
 * sales and tips per payment method from a second query run once per closing.
 * CierresCajasProductos returns one row per closing and product, with quantity and taxed total. On
 * any error both show frmErrores and return null.
 */
using System;
using System.Data;
using System.Linq;
using SELRAZO.Formularios;
using System.Data.SqlClient;
using System.Configuration;
using Microsoft.VisualBasic;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// This class holds the report queries for cash-register closings. Each method opens its own
    /// connection from the "globalConexion" connection string and shares one adapter for all of its
    /// queries.
    /// </summary>
    public partial class General
    {
        /// <summary>
        /// Consulta información de los cierres de cajas
        /// </summary>
        /// <param name="fechainicio">Fecha inicio apertura</param>
        /// <param name="fechafin">Fecha fin apertura</param>
        public static DataTable CierresCajasPorRango(DateTime fechainicio, DateTime fechafin)
        {
            // The connection and the adapter are created outside the try so the finally block can
            // close and dispose them on every path. One SelectCommand on this connection serves
            // every query below, and each query replaces CommandText in turn.
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlAdaptador = new SqlDataAdapter();
            // dtcierres holds only the numero column of each closing in the range. It drives both
            // the IN list and the per-closing loop.
            DataTable dtcierres = new DataTable();
            // This is the result table. The main query gives it one row per closing, and outflows
            // come out negative so they can be added to inflows. For example, Egresos2 lines of
            // 100 with Naturaleza D and 30 with any other value give 100 - 30 = 70, which becomes
            // -70 in PagoAProveedores. FacturaInicial, FacturaFinal and ProductosVendidos are NULL
            // for a closing with no invoices, because TOP 1 and SUM over no rows yield NULL, while
            // the COUNT columns give 0. Invoices on hold (espera not 0) are left out of every
            // invoice count and total.
            DataTable dtdatos = new DataTable();
            DataTable dtmediospago = new DataTable();
            // dtventas receives the sales and tips query for one closing at a time. Its first Fill
            // creates the TipoIngreso, codigo, DescVentas and TotalVentas columns, and later fills
            // reuse them.
            DataTable dtventas = new DataTable();
            // columnas holds the quoted IN list that both the main query and the collections query
            // insert in place of {0}.
            string columnas, wherein, campos;
            // dttotales receives portfolio collections, one row for each closing and payment
            // method found in its receipts.
            DataTable dttotales = new DataTable();

            // Everything from opening the connection to the last query sits in one try, so the
            // first failure ends the report and no partial table is returned.
            try
            {
                //Abro la conexión
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // If globalConexion is missing from the configuration, reading its
                // ConnectionString throws, and the catch turns that into the error form and a null
                // result.
                sqlConexion.Open();
                // Each query below clears the parameters after its Fill, so a parameter from one
                // query is never carried into the next.
                sqlAdaptador.SelectCommand = new SqlCommand();
                sqlAdaptador.SelectCommand.Connection = sqlConexion;

                #region Obtener los cierres de caja que cumplan con el rango seleccionado
                // Both ends are sent as yyyy-MM-dd text and everything is compared as DATE. The
                // range covers whole days and includes both ends, whatever the time parts of the
                // arguments or of FechaApertura. Closings come back in opening order, which sets
                // the order of the IN list and of the per-closing loop.
                sqlAdaptador.SelectCommand.CommandText = string.Format(@"select numero from CajasAperturas where CAST(FechaApertura AS DATE) between CAST(@inicio AS DATE) and CAST(@fin AS DATE) order by FechaApertura");
                // CAST to DATE reads yyyy-MM-dd text the same way under any server language or
                // date-format setting.
                sqlAdaptador.SelectCommand.Parameters.AddWithValue("@inicio", fechainicio.ToString("yyyy-MM-dd"));
                sqlAdaptador.SelectCommand.Parameters.AddWithValue("@fin", fechafin.ToString("yyyy-MM-dd"));
                // For example, with closings opened on the 1st, 2nd and 3rd of a month and a range
                // from the 2nd to the 3rd at any times of day, the two later closings are
                // returned, earliest first.
                sqlAdaptador.Fill(dtcierres);
                //limpio parametros
                sqlAdaptador.SelectCommand.Parameters.Clear();
                #endregion

                // With no closings there is nothing to put in the IN list, so an empty table with
                // no columns is returned. Callers get an empty table here and null only on error.
                if (dtcierres.Rows.Count == 0)
                {
                    return dtdatos;
                }
                // Recorremos todos los cierres de caja encontrados
                columnas = "";
                // This builds a quoted, comma-separated list for the IN clauses, for example
                // '001','002'. Each number is trimmed and its single quotes are doubled so the
                // value stays inside its SQL string literal.
                for (int i = 0; i < dtcierres.Rows.Count; i++)
                {
                    // The last closing gets no trailing comma. A trailing comma would make the IN
                    // list invalid SQL.
                    if (dtcierres.Rows.Count - 1 == i)
                        columnas = columnas + "'" + dtcierres.Rows[i]["numero"].ToString().Trim().Replace("'", "''") + "'";
                    else
                        columnas = columnas + "'" + dtcierres.Rows[i]["numero"].ToString().Trim().Replace("'", "''") + "',";
                }

                #region Obtener los medios de pago
                sqlAdaptador.SelectCommand.CommandText = @"SELECT descripcion FROM (
                                             SELECT ROW_NUMBER() OVER (ORDER BY codigo) fila, * 
                                             FROM mediospago) t";
                sqlAdaptador.Fill(dtmediospago);
                //limpio parametros
                sqlAdaptador.SelectCommand.Parameters.Clear();
                #endregion

                #region Se recorren los medios de pago
                campos = "";
                wherein = "";
                for (int y = 0; y < dtmediospago.Rows.Count; y++)
                {
                    if (y == dtmediospago.Rows.Count - 1)
                    {
                        campos += string.Format(@"   ISNULL((Select b.Total from 
                                        (Select codigo from (select ROW_NUMBER() OVER (ORDER BY codigo) fila, * from MediosPago) t where fila={0}) a inner JOIN
                                        (select numero, mediopago, mp.descripcion, 
                                        case when FP.anulado=1 THEN 0
                                        ELSE
                                        sum(valor-devuelta) END as Total
                                        from formaspago FP Inner join mediospago mp on mp.codigo=FP.mediopago  
                                        where FP.numerocajaapertura=ca.numero
                                        group by FP.numero, FP.mediopago, mp.descripcion) b on a.codigo=b.MedioPago ),0) as {1} ", y + 1, dtmediospago.Rows[y]["descripcion"].ToString().Replace("-", "").Replace(" ", ""));
                    }
                    else
                    {
                        campos += string.Format(@"  ISNULL((Select b.Total from 
                                        (Select codigo from (select ROW_NUMBER() OVER (ORDER BY codigo) fila, * from MediosPago) t where fila={0}) a inner JOIN
                                        (select numero, mediopago, mp.descripcion, 
                                        case when FP.anulado=1 THEN 0
                                        ELSE
                                        sum(valor-devuelta) END as Total
                                        from formaspago FP Inner join mediospago mp on mp.codigo=FP.mediopago  
                                        where FP.numerocajaapertura=ca.numero
                                        group by FP.numero, FP.mediopago, mp.descripcion) b on a.codigo=b.MedioPago ),0) as {1}, ", y + 1, dtmediospago.Rows[y]["descripcion"].ToString().Replace("-", "").Replace(" ", ""));

                    }
                }
                #endregion


                //Primera consulta para pasar el resultado del DataTable dentro de otro DataTable
                #region Primera Consulta principal
                sqlAdaptador.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                    ca.numero as Cierre,  
                                                                    (SELECT TOP 1 UPPER(Descripcion) 
                                                                     FROM Usuarios u 
                                                                     WHERE u.IdUsuario = ca.IdUsuario) as Vendedor,
                                                                    ca.responsable as Responsable,  
                                                                    ca.Caja,  
                                                                    ca.FechaApertura, 
                                                                    ca.FechaCierre, 
                                                                    (SELECT TOP 1 ISNULL(numero,'') 
                                                                     FROM facturas1 
                                                                     WHERE anulado = 0 AND espera = 0 AND numerocajaapertura = ca.numero  
                                                                     ORDER BY fecha) AS FacturaInicial,
                                                                    (SELECT TOP 1 ISNULL(numero,'') 
                                                                     FROM facturas1 
                                                                     WHERE anulado = 0 AND espera = 0 AND numerocajaapertura = ca.numero 
                                                                     ORDER BY fecha DESC) AS FacturaFinal,
    
                                                                    --Obtengo la cantidad de facturas no anuladas correspondientes al cierre
                                                                    (SELECT COUNT(numero)   
                                                                     FROM Facturas1 en 
                                                                     WHERE en.Anulado = 0 AND en.espera = 0 AND en.numerocajaapertura = ca.numero) as FacturasGeneradas,
    
                                                                    --Obtengo la cantidad de facturas anuladas correspondientes al cierre
                                                                    (SELECT COUNT(numero)  
                                                                     FROM Facturas1 en 
                                                                     WHERE en.Anulado = 1 AND en.espera = 0 AND en.numerocajaapertura = ca.numero) as FacturasAnuladas,
    
                                                                    --Obtengo la cantidad de notas credito generados
                                                                    (SELECT COUNT(numero)  
                                                                     FROM Notas_CxC1 
                                                                     WHERE Anulado = 0 AND numerocajaapertura = ca.numero) as NotasGeneradas,
    
                                                                    --Obtengo la cantidad de Recibos generadas
                                                                    (SELECT COUNT(numero)  
                                                                     FROM recibos1 
                                                                     WHERE Anulado = 0 AND numerocajaapertura = ca.numero) as RecibosGenerados,
    
                                                                    --Obtengo la cantidad de gastos generados
                                                                    (SELECT COUNT(numero)  
                                                                     FROM Egresos1 
                                                                     WHERE Anulado = 0 AND numerocajaapertura = ca.numero) as GastosGenerados,
    
                                                                    --Obtengo la Cantidad de Items Facturados
                                                                    (SELECT SUM(de.cantidad)  
                                                                     FROM Facturas1 en 
                                                                     INNER JOIN Facturas2 de ON en.Numero = de.Numero
                                                                     WHERE en.Anulado = 0 AND en.espera = 0 AND en.numerocajaapertura = ca.numero) as ProductosVendidos,

                                                                    ca.Base,

                                                                    --Obtengo el total de los gastos que se han generados en la caja
                                                                    (SELECT ISNULL(SUM(CASE WHEN Egresos2.Naturaleza = 'D' THEN Egresos2.Valor ELSE Egresos2.Valor * -1 END), 0) * -1  
                                                                     FROM Egresos1
                                                                     INNER JOIN Egresos2 ON Egresos1.Numero = Egresos2.Numero
                                                                     WHERE Egresos1.Anulado = 0 AND Egresos1.numerocajaapertura = ca.numero) as PagoAProveedores,

                                                                    (SELECT ISNULL(SUM(en.total * -1), 0) 
                                                                     FROM Notas_cxc1 en
                                                                     WHERE en.Anulado = 0 AND en.numerocajaapertura = ca.numero) as NotasCredito,

                                                                    --Obtengo el valor de otros gastos
                                                                    (SELECT ISNULL(SUM(salida), 0) * -1  
                                                                     FROM cajasingresos 
                                                                     WHERE numeroapertura = ca.numero) as TotalGastosCaja,

                                                                    --Obtengo el valor de otros ingresos
                                                                    (SELECT ISNULL(SUM(ingreso), 0)  
                                                                     FROM cajasingresos 
                                                                     WHERE numeroapertura = ca.numero) as TotalIngresosCaja,

                                                                    --Ingresos en efectivo
                                                                    (SELECT ISNULL(SUM(valor-devuelta), 0)  
                                                                     FROM FormasPago fp
                                                                     WHERE numerocajaapertura = ca.numero 
                                                                     AND fp.Tipo = 'F' 
                                                                     AND fp.mediopago = '10' 
                                                                     AND (fp.anulado = '0' OR fp.anulado = 'False')) as IngresosEfectivo,

                                                                    --Valor Descuento sobre valor final de la factura
                                                                    (SELECT ISNULL(SUM(valordescuento), 0)
                                                                     FROM facturas1 
                                                                     WHERE numerocajaapertura = ca.numero 
                                                                     AND anulado = 0 
                                                                     AND espera = 0 
                                                                     AND valordescuento > 0) as TotalDescuento,
    
                                                                    --Total facturas anuladas
                                                                    (SELECT ISNULL(SUM(total), 0)
                                                                     FROM facturas1 
                                                                     WHERE numerocajaapertura = ca.numero 
                                                                     AND anulado = 1 
                                                                     AND espera = 0) as TotalAnulaciones
                                                                FROM CajasAperturas ca 
                                                                WHERE ca.numero IN ({0})", columnas, campos);


                // Fill creates one row per closing, and its columns are the fixed ones selected
                // above. The payment-method columns added below are added on top of these.
                sqlAdaptador.Fill(dtdatos);
                //limpio parametros
                sqlAdaptador.SelectCommand.Parameters.Clear();
                #endregion

                #region Obtener el total de los ingresos de cartera por medio de pago
                // This query totals portfolio collections (receipts that are not voided) per
                // closing and payment method, with change given back subtracted. There is one
                // result row per closing and method, and it is spread into columns after the main
                // query.
                sqlAdaptador.SelectCommand.CommandText = string.Format(@"SELECT  
            recibos1.numerocajaapertura,
            fp.MedioPago,
            mp.descripcion descripcion,
            ISNULL(SUM(fp.valor-devuelta), 0) IngresoCartera
            FROM recibos1                                                                            
            INNER JOIN FormasPago fp ON fp.numero = recibos1.numero
            INNER JOIN MediosPago mp ON mp.Codigo = fp.mediopago
            WHERE recibos1.Anulado = 0 AND recibos1.numerocajaapertura IN ({0})   
            GROUP BY fp.MedioPago, mp.descripcion, recibos1.numerocajaapertura", columnas);
                // dttotales gets one row per closing and payment method that has receipts which
                // are not voided. A method that appears in no closing's receipts produces no MV
                // Cart column. Each row is then matched to its closing in dtdatos by comparing
                // Cierre with numerocajaapertura as text. Field<string> requires Cierre to be a
                // string column, and decimal.Parse reads back the value's own ToString in the
                // current culture.
                sqlAdaptador.Fill(dttotales);

                //limpio parametros

                sqlAdaptador.SelectCommand.Parameters.Clear();
                
                #endregion

                //Recorro registros encontrados en la consulta

                for (int fila = 0; fila < dttotales.Rows.Count; fila++)
                {
                    //Creo la columna si no existe.
                    if (!dtdatos.Columns.Contains("MV Cart " + dttotales.Rows[fila]["descripcion"].ToString().ToLower())) dtdatos.Columns.Add("MV Cart " + dttotales.Rows[fila]["descripcion"].ToString(), typeof(decimal));
                    //Obtengo la fila actual
                    EnumerableRowCollection<DataRow> filaActual = from w in dtdatos.AsEnumerable() where w.Field<string>("Cierre") == dttotales.Rows[fila]["numerocajaapertura"].ToString() select w;
                    //Asigno el valor a la columna
                    foreach (var item in filaActual)
                    {
                        // The column name is "MV Cart " followed by the payment method
                        // description, one column per method that appears in any closing's
                        // receipts. Closings with no receipts for a method keep DBNull in that
                        // column.
                        item["MV Cart " + dttotales.Rows[fila]["descripcion"].ToString()] = decimal.Parse(dttotales.Rows[fila]["IngresoCartera"].ToString());
                    }

                }

                //Acepto los cambios
                dtdatos.AcceptChanges();



                #region Obtenemos las ventas por medios de pago
                // Tips are shared out per invoice across its payment methods. Each method can take
                // at most what it paid and at most the invoice's whole tip. When those caps add up
                // to more than the tip, methods are filled in MedioPago order until the tip is
                // used up, and a negative remainder counts as 0. Example: tip 10, method A paid 4,
                // method B paid 50. The caps are 4 and 10, which sum to 14 > 10, so A takes 4 and
                // B takes 10 - (14 - 10) = 6. B's VENTA row is then B's sales minus 6.
                for (int fila = 0; fila < dtcierres.Rows.Count; fila++)
                {
                    // This query is run once per closing with @cierre set to its number. It
                    // returns two kinds of rows: 'VENTA' rows hold sales per payment method with
                    // that method's share of tips subtracted, and 'PROPINA' rows hold the tip per
                    // method. Both kinds come out under the DescVentas and TotalVentas column
                    // names of the first branch, so tip rows land in columns named 'PROPINA ' plus
                    // the method description.
                    sqlAdaptador.SelectCommand.CommandText = string.Format(@"Select 'VENTA' TipoIngreso, Ing.codigo, Ing.DescVentas, Total-ISNULL(ValorPropina,0) TotalVentas
                                                                            from
                                                                            (
                                                                                select mp.codigo, mp.descripcion DescVentas, sum(valor-devuelta) Total
                                                                                from FormasPago fp
                                                                                inner join MediosPago mp on mp.codigo=fp.mediopago 
                                                                                where numerocajaapertura=@cierre and fp.Tipo='F' and (fp.anulado='0' or fp.anulado='False') and not (fp.valor=0 and fp.devuelta=0) 
                                                                                group by mp.codigo, mp.descripcion
                                                                                UNION ALL
                                                                                Select '10NC' codigo, 'EFECTIVO NOTAS CR.' DescVentas, ISNULL((sum(total-valorpropina)*-1),0) Total from Notas_CxC1 en where numerocajaapertura=@cierre and (en.anulado='0' or en.anulado='False')
                                                                            ) Ing
                                                                            left outer join 
                                                                            (
                                                                                Select Propinas.mediopago, 'PROPINA ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
                                                                                (
                                                                                    Select P1.mediopago, sum(Propina) ValorPropina from
                                                                                    (
                                                                                        Select MedioPago, numerocajaapertura, numero, pagado valorFP, case when propinamediopago>0 then propinamediopago else 0 end Propina from (
                                                                                            Select B.MedioPago, B.numerocajaapertura, B.numero, B.pagado, B.propinaTotal, 
                                                                                            case when propinaTotal>pagado then pagado else propinaTotal end pagable,
                                                                                            case when sum(sum(case when propinaTotal>pagado then pagado else propinaTotal end)) over (partition by numerocajaapertura, numero)>propinaTotal
                                                                                            then case when sum(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero order by MedioPago rows unbounded preceding) <= propinaTotal then case when propinaTotal>pagado then pagado else propinaTotal end
                                                                                            else propinaTotal-(sum(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero order by MedioPago rows unbounded preceding)-
                                                                                            case when propinaTotal>pagado then pagado else propinaTotal end) end
                                                                                            else case when propinaTotal>pagado then pagado else propinaTotal end end propinamediopago
                                                                                            from (
                                                                                                select fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, 
                                                                                                       sum(valor-devuelta) as pagado, 
                                                                                                       max(en.valorpropina) as propinaTotal,
                                                                                                       sum(sum(valor-devuelta)) over (partition by fp1.numerocajaapertura, fp1.numero) Acumulado
                                                                                                from FormasPago fp1
                                                                                                inner join Facturas1 en on fp1.numero=en.numero 
                                                                                                where fp1.numerocajaapertura=@cierre and (fp1.anulado='0' or fp1.anulado='False') and not (fp1.valor=0 and fp1.devuelta=0)  
                                                                                                group by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero
                                                                                            ) B
                                                                                            group by B.MedioPago, B.numerocajaapertura, B.numero, B.pagado, B.propinaTotal
                                                                                        ) B 
                                                                                    ) P1 
                                                                                    where P1.Propina<>0
                                                                                    group by P1.mediopago
                                                                                ) Propinas inner join MediosPago mp on mp.codigo=Propinas.mediopago
                                                                                group by Propinas.mediopago, mp.descripcion
                                                                            ) Prop on Prop.mediopago=Ing.codigo

                                                                            UNION ALL

                                                                            Select 'PROPINA' TipoIngreso, Ing.codigo, Prop.DescPropinas, ISNULL(Prop.ValorPropina,0) as ValorPropina
                                                                            from
                                                                            (
                                                                                select mp.codigo, mp.descripcion DescVentas, sum(valor-devuelta) Total
                                                                                from FormasPago fp
                                                                                inner join MediosPago mp on mp.codigo=fp.mediopago 
                                                                                where fp.numerocajaapertura=@cierre and fp.Tipo='F' and (fp.anulado='0' or fp.anulado='False')  and not (fp.valor=0 and fp.devuelta=0) 
                                                                                group by mp.codigo, mp.descripcion
                                                                                UNION ALL
                                                                                Select '10NC' codigo, 'PROPINA NOTAS CR.' DescVentas, sum(ISNULL(valorpropina,0)) Total from Notas_CxC1 EN where numerocajaapertura=@cierre and (en.anulado='0' or en.anulado='False')
                                                                            ) Ing
                                                                            left outer join 
                                                                            (
                                                                                Select Propinas.mediopago, 'PROPINA ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
                                                                                (
                                                                                    Select P1.mediopago, sum(Propina) ValorPropina from
                                                                                    (
                                                                                        Select MedioPago, numerocajaapertura, numero, pagado valorFP, case when propinamediopago>0 then propinamediopago else 0 end Propina from (
                                                                                            Select B.MedioPago, B.numerocajaapertura, B.numero, B.pagado, B.propinaTotal,
                                                                                            case when propinaTotal>pagado then pagado else propinaTotal end pagable,
                                                                                            case when sum(sum(case when propinaTotal>pagado then pagado else propinaTotal end)) over (partition by numerocajaapertura, numero)>propinaTotal
                                                                                            then case when sum(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero order by MedioPago rows unbounded preceding) <= propinaTotal then case when propinaTotal>pagado then pagado else propinaTotal end
                                                                                            else propinaTotal-(sum(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero order by MedioPago rows unbounded preceding)-
                                                                                            case when propinaTotal>pagado then pagado else propinaTotal end) end
                                                                                            else case when propinaTotal>pagado then pagado else propinaTotal end end propinamediopago
                                                                                            from (
                                                                                                select fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, 
                                                                                                       sum(valor-devuelta) as pagado,
                                                                                                       max(en.valorpropina) as propinaTotal,
                                                                                                       sum(sum(valor-devuelta)) over (partition by fp1.numerocajaapertura, fp1.numero) Acumulado
                                                                                                from FormasPago fp1
                                                                                                inner join Facturas1 en on fp1.numero=en.numero 
                                                                                                where fp1.numerocajaapertura=@cierre and (fp1.anulado='0' or fp1.anulado='False') and not (fp1.valor=0 and fp1.devuelta=0)  
                                                                                                group by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero
                                                                                            ) B
                                                                                            group by B.MedioPago, B.numerocajaapertura, B.numero, B.pagado, B.propinaTotal
                                                                                        ) B 
                                                                                    ) P1 
                                                                                    where P1.Propina<>0
                                                                                    group by P1.mediopago
                                                                                ) Propinas inner join MediosPago mp on mp.codigo=Propinas.mediopago
                                                                                group by Propinas.mediopago, mp.descripcion
                                                                                UNION ALL
                                                                                Select '10NC' mediopago, 'PROPINA NOTAS CR.' DescPropinas, ISNULL((sum(valorpropina)*-1),0) ValorPropina from Notas_CxC1 EN where numerocajaapertura=@cierre and (en.anulado='0' or en.anulado='False')
                                                                            ) Prop on Prop.mediopago=Ing.codigo
                                                                            WHERE ISNULL(Prop.ValorPropina,0)<>0");
                    // The parameter is cleared after each Fill, so it has to be added again on
                    // every pass.
                    sqlAdaptador.SelectCommand.Parameters.AddWithValue("@cierre", dtcierres.Rows[fila]["numero"].ToString());
                    // Only the rows are cleared and the columns stay. Without this, rows from the
                    // previous closing would be written into this closing's row.
                    dtventas.Clear();
                    // Credit notes add rows with code 10NC. The VENTA branch gives EFECTIVO NOTAS
                    // CR. as minus the notes' totals less their tips. That part has no GROUP BY,
                    // so it returns a row for every closing, with 0 when there are no notes. The
                    // PROPINA branch gives PROPINA NOTAS CR. as minus the notes' tips, and only
                    // tip rows that are not 0 are kept. Payment rows with both valor and devuelta
                    // at 0 are ignored in both branches.
                    sqlAdaptador.Fill(dtventas);

                    //limpio parametros

                    sqlAdaptador.SelectCommand.Parameters.Clear();

                    //Recorro todos los tipos de Ingreso
                    for (int i = 0; i < dtventas.Rows.Count; i++)
                    {
                        //Creo la columna si no existe.
                        if (!dtdatos.Columns.Contains(dtventas.Rows[i]["DescVentas"].ToString())) dtdatos.Columns.Add(dtventas.Rows[i]["DescVentas"].ToString(), typeof(decimal));
                    }

                    //Acepto los cambios
                    dtdatos.AcceptChanges();
                    //Obtengo la fila actual
                    EnumerableRowCollection<DataRow> filaActual = from w in dtdatos.AsEnumerable() where w.Field<string>("Cierre") == dtcierres.Rows[fila]["numero"].ToString() select w;
                    //Recorro los tipos de pago
                    for (int i = 0; i < dtventas.Rows.Count; i++)
                    {
                        //Asigno el valor a la columna
                        foreach (var item in filaActual)
                        {
                            // Each value is written to the row whose Cierre matches the current
                            // closing. A column created for another closing stays DBNull here,
                            // which is different from zero. If the same description comes back
                            // twice for one closing, the later row overwrites the earlier one.
                            item[dtventas.Rows[i]["DescVentas"].ToString()] = decimal.Parse(dtventas.Rows[i]["TotalVentas"].ToString());
                        }

                    }

                }
                #endregion

                // The columns after the fixed ones appear in the order first met: all MV Cart
                // columns, then sales and tip columns as closings are processed in opening order.
                // For example, if only the second closing has tips on some method, the first
                // closing's row holds DBNull in that PROPINA column, not 0.
                return dtdatos;
            }
            catch (Exception ex)
            {
                // Every failure, whether in connection, SQL or parsing, is shown in the error form
                // and the method returns null. Callers must treat null as an error, which is
                // different from an empty result.
                frmErrores oform = new frmErrores(ex);
                // ShowDialog blocks until the user closes the form, so the report call returns
                // null only after the error has been acknowledged.
                oform.BringToFront();
                oform.ShowDialog();
                oform.Dispose();
                return null;
            }
            finally
            {
                //Cierro la conexión
                if (sqlConexion.State == ConnectionState.Open) sqlConexion.Close();
                //Limpio Variables
                sqlAdaptador.Dispose();
                // This block also runs after the returns in the try and in the catch, so the
                // connection is closed and released on every path, including the early return for
                // an empty range.
                sqlConexion.Dispose();
                dtcierres.Dispose();
                dtdatos.Dispose();
            }
        }

        /// <summary>
        /// Consulta los productos vendidos en los cierres de caja, dependiendo del rango de fechas
        /// </summary>
        /// <param name="fechainicio">Fecha inicio apertura</param>
        /// <param name="fechafin">Fecha fin apertura</param>
        public static DataTable CierresCajasProductos(DateTime fechainicio, DateTime fechafin)
        {
            // This uses the same setup as CierresCajasPorRango: one connection and one adapter
            // serve both queries and are released in finally.
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlAdaptador = new SqlDataAdapter();
            // dtdatos becomes one row per closing and product. Here dtcierres only feeds the IN
            // list, and there is no per-closing loop.
            DataTable dtdatos = new DataTable();
            DataTable dtcierres = new DataTable();
            string columnas;

            // As in the other report, one try covers every step, so the first failure ends the
            // report with no partial result.
            try
            {
                //Abro la conexión
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                sqlAdaptador.SelectCommand = new SqlCommand();
                sqlAdaptador.SelectCommand.Connection = sqlConexion;

                #region Obtener los cierres de caja que cumplan con el rango seleccionado
                // Here the dates go in as DateTime values, but the CAST to DATE still compares
                // whole days, both ends included, in opening order.
                sqlAdaptador.SelectCommand.CommandText = string.Format(@"SELECT numero FROM CajasAperturas WHERE CAST(FechaApertura AS DATE) BETWEEN CAST(@inicio AS DATE) AND CAST(@fin AS DATE) ORDER BY FechaApertura");
                sqlAdaptador.SelectCommand.Parameters.AddWithValue("@inicio", fechainicio);
                sqlAdaptador.SelectCommand.Parameters.AddWithValue("@fin", fechafin);
                // The times of fechainicio and fechafin are sent as well, but CAST to DATE drops
                // them. A range from the 2nd at 18:00 to the 2nd at 08:00 still matches every
                // closing opened on the 2nd.
                sqlAdaptador.Fill(dtcierres);
                //limpio parametros
                sqlAdaptador.SelectCommand.Parameters.Clear();
                #endregion

                // No closings gives an empty table with no columns. Closings with no qualifying
                // sales give the report's columns with no rows. Callers that read columns must
                // handle both cases.
                if (dtcierres.Rows.Count == 0)
                {
                    return dtdatos;
                }
                // Recorremos todos los cierres de caja encontrados
                columnas = "";
                // This builds the same quoted IN list as CierresCajasPorRango, and the last entry
                // gets no trailing comma.
                for (int i = 0; i < dtcierres.Rows.Count; i++)
                {
                    if (dtcierres.Rows.Count - 1 == i)
                        columnas = columnas + "'" + dtcierres.Rows[i]["numero"].ToString().Trim().Replace("'", "''") + "'";
                    else
                        columnas = columnas + "'" + dtcierres.Rows[i]["numero"].ToString().Trim().Replace("'", "''") + "',";
                }

                // Total rebuilds each line with tax included. It strips IVA plus consumption tax
                // from the unit price, applies the line discount, multiplies by quantity, adds the
                // tax back and rounds to a whole unit. Example: valor 119, IVA 19, impoconsumo 0,
                // descuento 10, cantidad 2 gives 100, then 90, then 180, then 214.2, which rounds
                // to 214.
                sqlAdaptador.SelectCommand.CommandText = string.Format(@"SELECT 
            ca.numero as Cierre,  
            (SELECT TOP 1 UPPER(Descripcion) FROM Usuarios u WHERE u.IdUsuario = ca.IdUsuario) as Vendedor, 
            ca.responsable as Responsable,  
            ca.Caja,  
            ca.FechaApertura, 
            ca.FechaCierre, 
            f2.IdReferencia as cod_producto, 
            f2.descripcion as Nombre_producto,
            (SELECT TOP 1 g.Grupo FROM Grupos g WHERE g.idgrupo = R.idgrupo) as Familia, 
            ISNULL((SELECT TOP 1 l.linea FROM Lineas l WHERE l.idlinea = R.idlinea),'') as Linea,
            SUM(f2.Cantidad) as Cantidad,
            SUM(ROUND((((f2.Valor/(1+((f2.IVA+f2.impoconsumo)/100)))-((f2.Valor/(1+((f2.IVA+f2.impoconsumo)/100)))*(f2.descuento/100)))*f2.cantidad)*(1+((f2.IVA+f2.impoconsumo)/100)),0)) as Total
        FROM CajasAperturas ca 
        INNER JOIN Facturas1 f1 ON f1.numerocajaapertura = ca.numero
        INNER JOIN Facturas2 f2 ON f1.numero = f2.numero
        INNER JOIN Referencias R ON R.idreferencia = f2.idreferencia   
        WHERE f1.Anulado = '0' AND f1.espera = 0 AND ca.numero IN ({0}) 
        GROUP BY 
            ca.numero, 
            ca.IdUsuario, 
            ca.responsable, 
            ca.Caja, 
            ca.FechaApertura, 
            ca.FechaCierre, 
            R.IdGrupo, 
            R.idlinea,  
            f2.IdReferencia,  
            f2.descripcion", columnas);

                // The grouping includes IdGrupo, idlinea and the line's own descripcion, so the
                // same product sold under two descriptions in one closing gives two rows. Only
                // invoices that are neither voided nor on hold count. ROUND is applied to each
                // invoice line before SUM, so two lines of 100.5 add up to 202 rather than 201.
                // Familia is NULL when the group is not found, while Linea falls back to an empty
                // string.
                sqlAdaptador.Fill(dtdatos);
                //limpio parametros
                sqlAdaptador.SelectCommand.Parameters.Clear();

                // The query has no ORDER BY, so the row order is whatever the server returns.
                return dtdatos;
            }
            catch (Exception ex)
            {
                // As in the other report, any exception is shown to the user and null is returned
                // instead of a table.
                frmErrores oform = new frmErrores(ex);
                // The error is shown in the same modal form, so null reaches the caller only after
                // the user closes it.
                oform.BringToFront();
                oform.ShowDialog();
                oform.Dispose();
                return null;
            }
            finally
            {
                //Cierro la conexión
                if (sqlConexion.State == ConnectionState.Open) sqlConexion.Close();
                //Limpio Variables
                sqlAdaptador.Dispose();
                // This runs on every path and closes and releases the connection and the adapter
                // after the early return, the normal return or the catch.
                sqlConexion.Dispose();
                dtcierres.Dispose();
                dtdatos.Dispose();
            }
        }
        
    }
}
