/*
 * Prints a daily summary slip covering the invoices and credit notes whose date falls between two
 * timestamps. One connection and one SqlDataAdapter run eight queries in turn. Between fills they
 * swap the command text and clear the two date parameters, and each result goes into its own
 * DataTable. Most sales queries pair an invoice branch with a credit-note branch whose amounts are
 * multiplied by -1, so notes subtract when rows are summed. The tables are then written section by
 * section as 39-column text into a DevExpress MemoEdit, and that text is handed to PC.PCPrint; any
 * exception is shown in an error form, and the finally block releases the connection and tables.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Configuration;
using DevExpress.XtraLayout.Utils;
using System.Net.Mail;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using PC;
using DevExpress.XtraPrinting;
using RawPrint;
using System.Drawing.Printing;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        /// <summary>
        /// Builds and prints the slip for the range inicio..fin, and SQL BETWEEN includes both
        /// ends. A non-empty strNombreImpresora picks the printer directly, while an empty one
        /// defers to the printer configured for the user. Nothing is returned and no exception
        /// leaves the method, because every failure ends in the error dialog of the catch block.
        /// </summary>
        public static void ImprimirComprobanteDiarioTexto(DateTime inicio, DateTime fin, string strNombreImpresora)
        {
            // Every disposable is created before the try so that the finally block can close and
            // dispose it whichever step fails.
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtempresa = new DataTable();
            DataTable dtmovcaja = new DataTable();
            DataTable dtmediospago = new DataTable();
            DataTable dtimpuestos = new DataTable();
            DataTable dtautorizaciones = new DataTable();
            DataTable dtpropiaoservicio = new DataTable();
            DataTable dtanuladas = new DataTable();
            DataTable dtcfg = new DataTable();
            // Receives the finished text, printer name, font and margins only after all queries
            // and the whole layout have succeeded.
            PC.PCPrint print = new PC.PCPrint();
            try
            {
                // The connection string named "globalConexion" must exist in the application
                // config. If it does not, the ConnectionStrings indexer yields null, this line
                // throws and the catch block reports the error.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();

                // One SqlCommand serves every query below. Each block replaces CommandText, adds
                // its own parameters, fills a table and then clears the parameters for the next
                // block.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cnn;

                // Per product group totals, with Valor treated as a tax-inclusive unit price.
                // Valor is divided by 1 + (IVA + impoconsumo)/100 to get the pretax price, reduced
                // by the discount percentage and multiplied by quantity to give the base. Tax is
                // base times the combined rate, and total is rounded base plus rounded tax.
                // Example: Valor 11900, IVA 19, impoconsumo 0, descuento 10, cantidad 2 gives
                // pretax 10000, discounted 9000, base 18000, tax 3420 and total 21420.
                // ValorDescuento is 11900*2*0.10 = 2380, because it is taken on the tax-inclusive
                // price.
                da.SelectCommand.CommandText = string.Format(@"-- Movimiento por familia (grupo)
                                                                    SELECT g.idgrupo, g.Grupo, 
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad), 0) AS ValorBase, 
                                                                        ROUND(SUM((de.valor*de.cantidad)*(de.descuento/100.00)), 0) AS ValorDescuento,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)), 0) AS ValorImpuestos, 
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad), 0) +
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)), 0) AS ValorTotal
                                                                    FROM Facturas1 en 
                                                                    INNER JOIN Facturas2 de ON en.Numero = de.numero
                                                                    INNER JOIN Referencias r ON r.idreferencia = de.idreferencia
                                                                    LEFT OUTER JOIN Grupos g ON g.IdGrupo = r.idgrupo
                                                                    LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                    INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                    WHERE en.anulado = 0 AND en.espera = 0 
                                                                        AND (en.fecha BETWEEN @inicio AND @fin)
                                                                        AND ISNULL(co.excluyecomprobante,0) != 1
                                                                    GROUP BY g.grupo, g.IdGrupo

                                                                    UNION ALL

                                                                    SELECT g.idgrupo, g.Grupo, 
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad), 0) * -1 AS ValorBase,
                                                                        ROUND(SUM((de.valor*de.cantidad)*(de.descuento/100.00)), 0) * -1 AS ValorDescuento,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)), 0) * -1 AS ValorImpuestos, 
                                                                        (ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad), 0) +
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)), 0)) * -1 AS ValorTotal
                                                                    FROM Notas_CxC1 en 
                                                                    INNER JOIN Notas_CxC2 de ON en.Numero = de.numero
                                                                    INNER JOIN Referencias r ON r.idreferencia = de.idreferencia
                                                                    LEFT OUTER JOIN Grupos g ON g.IdGrupo = r.idgrupo
                                                                    LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                    INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                    WHERE en.anulado = 0 
                                                                        AND (en.fecha BETWEEN @inicio AND @fin)
                                                                        AND ISNULL(co.excluyecomprobante,0) != 1
                                                                    GROUP BY g.grupo, g.IdGrupo");
                // The bounds are passed as text cut to the second with "yyyy-MM-dd HH:mm:ss", so
                // any fraction of a second in inicio and fin is dropped before SQL Server compares
                // them with fecha.
                da.SelectCommand.Parameters.AddWithValue("inicio", inicio.ToString("yyyy-MM-dd HH:mm:ss"));
                da.SelectCommand.Parameters.AddWithValue("fin", fin.ToString("yyyy-MM-dd HH:mm:ss"));
                // Voided (anulado) and held (espera) invoices are skipped, as are documents whose
                // consecutivo has excluyecomprobante = 1; a NULL flag counts as 0, so those
                // documents are included. The credit-note branch repeats the arithmetic times -1,
                // and UNION ALL keeps its rows separate, so one group can yield a positive and a
                // negative row. References without a group arrive through the LEFT JOIN with NULL
                // idgrupo and Grupo. These rows feed the category section.
                da.Fill(dtautorizaciones);

                // Without this Clear, the next block's AddWithValue calls would append a second
                // inicio and fin to the same collection.
                da.SelectCommand.Parameters.Clear();

                // Returns one row per register and consecutivo pair. Each row holds the first
                // document number ordered by fecha, the last ordered by fecha then numero
                // descending, the document count, the total minus tip, and the tips. Invoices take
                // the register from en.idcaja, while credit notes take it from
                // CajasAperturas.caja. Notes negate the money columns but keep a positive count,
                // so they add to the transaction tally while lowering the total. Example: two
                // invoices of 50000 that each include a 5000 tip give Transacciones 2, TotalCaja
                // 90000 and Propinas 10000.
                da.SelectCommand.CommandText = string.Format(@"-- Movimientos por caja
                                                                        SELECT DISTINCT en.idcaja AS caja, co.idconsecutivo,
                                                                            (SELECT TOP 1 numero FROM Facturas1 WHERE anulado = 0 AND espera = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin) ORDER BY fecha) AS primerafactura,
                                                                            (SELECT TOP 1 numero FROM Facturas1 WHERE anulado = 0 AND espera = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin) ORDER BY fecha DESC, numero DESC) AS ultimafactura,
                                                                            (SELECT COUNT(numero) FROM facturas1 WHERE anulado = 0 AND espera = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin)) AS Transacciones,
                                                                            (SELECT SUM(total - ISNULL(valorpropina, 0)) FROM facturas1 WHERE anulado = 0 AND espera = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin)) AS TotalCaja,
                                                                            (SELECT SUM(ISNULL(valorpropina, 0)) FROM facturas1 WHERE anulado = 0 AND espera = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin)) AS Propinas
                                                                        FROM Facturas1 en 
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                        WHERE en.anulado = 0 AND en.espera = 0
                                                                            AND (en.fecha BETWEEN @inicio AND @fin)
                                                                            AND ISNULL(co.excluyecomprobante,0) != 1
                                                                        GROUP BY en.idcaja, co.idconsecutivo

                                                                        UNION ALL

                                                                        SELECT DISTINCT ca.caja AS caja, co.idconsecutivo,
                                                                            (SELECT TOP 1 numero FROM Notas_CxC1 WHERE anulado = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin) ORDER BY fecha) AS primerafactura,
                                                                            (SELECT TOP 1 numero FROM Notas_CxC1 WHERE anulado = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin) ORDER BY fecha DESC, numero DESC) AS ultimafactura,
                                                                            (SELECT COUNT(numero) FROM Notas_CxC1 WHERE anulado = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin)) AS Transacciones,
                                                                            (SELECT SUM((total - ISNULL(valorpropina, 0)) * -1) FROM Notas_CxC1 WHERE anulado = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin)) AS TotalCaja,
                                                                            (SELECT SUM(ISNULL(valorpropina * -1, 0)) FROM Notas_CxC1 WHERE anulado = 0 AND idcaja = en.idcaja AND idconsecutivo = co.idconsecutivo AND (fecha BETWEEN @inicio AND @fin)) AS Propinas
                                                                        FROM Notas_CxC1 en 
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                        WHERE en.anulado = 0
                                                                            AND (en.fecha BETWEEN @inicio AND @fin)
                                                                            AND ISNULL(co.excluyecomprobante,0) != 1
                                                                        GROUP BY en.idcaja, co.idconsecutivo, ca.caja");
                da.SelectCommand.Parameters.AddWithValue("inicio", inicio.ToString("yyyy-MM-dd HH:mm:ss"));
                da.SelectCommand.Parameters.AddWithValue("fin", fin.ToString("yyyy-MM-dd HH:mm:ss"));
                // TotalCaja can come back NULL when its subquery matches nothing, and the printing
                // loop reads that as an empty string and treats it as 0.
                da.Fill(dtmovcaja);

                da.SelectCommand.Parameters.Clear();

                // Per payment method, sums valor minus devuelta and counts payment rows, using
                // invoice payments of type 'F' with a positive net. The credit-note branch takes
                // the payments of the invoice each note points to (en.factura), negates their sum
                // and counts notes. The outer query adds both branches per Codigo and Descripcion.
                // Example: a payment row with valor 60000 and devuelta 10000 counts as 50000.
                da.SelectCommand.CommandText = string.Format(@"-- Medios de pago
                                                                            SELECT Codigo, Descripcion, SUM(totalmediospago) AS TotalMediosPago, SUM(numtransacciones) AS NumTransacciones 
                                                                            FROM (
                                                                                SELECT mp.Codigo, mp.Descripcion, SUM(fp.valor - fp.devuelta) AS TotalMediosPago, COUNT(fp.numero) AS NumTransacciones
                                                                                FROM Facturas1 en 
                                                                                INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                                INNER JOIN formaspago fp ON fp.tipo = 'F' AND fp.numero = en.numero
                                                                                INNER JOIN MediosPago mp ON mp.Codigo = fp.MedioPago
                                                                                WHERE en.anulado = 0 AND en.espera = 0 
                                                                                    AND valor - devuelta > 0 
                                                                                    AND (en.fecha BETWEEN @inicio AND @fin)
                                                                                    AND ISNULL(co.excluyecomprobante,0) != 1
                                                                                GROUP BY mp.Codigo, mp.Descripcion

                                                                                UNION ALL

                                                                                SELECT mp.Codigo, mp.Descripcion, ISNULL(SUM(fp.valor - fp.devuelta), 0) * -1 AS TotalMediosPago, COUNT(en.numero) AS NumTransacciones
                                                                                FROM Notas_CxC1 en  
                                                                                INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                                INNER JOIN FormasPago fp ON fp.tipo = 'F' AND fp.numero = en.factura
                                                                                INNER JOIN MediosPago mp ON mp.Codigo = fp.MedioPago
                                                                                WHERE en.anulado = 0 
                                                                                    AND (en.fecha BETWEEN @inicio AND @fin)
                                                                                    AND ISNULL(co.excluyecomprobante,0) != 1
                                                                                GROUP BY mp.Codigo, mp.Descripcion
                                                                            ) A
                                                                            GROUP BY Codigo, Descripcion");
                da.SelectCommand.Parameters.AddWithValue("inicio", inicio.ToString("yyyy-MM-dd HH:mm:ss"));
                da.SelectCommand.Parameters.AddWithValue("fin", fin.ToString("yyyy-MM-dd HH:mm:ss"));
                // These rows feed the payment-method section, where counts and amounts are
                // totalled.
                da.Fill(dtmediospago);

                da.SelectCommand.Parameters.Clear();

                // Tax breakdown keyed by the combined rate (iva + impoconsumo) and a
                // classification label. A NULL, 'N' or 'NINGUNO' classification, compared
                // upper-cased, becomes 'GRAVADO'; 'impuestobolsa' becomes 'IMPUESTO A LA BOLSA';
                // anything else is shown upper-cased. For 'impuestobolsa' the base is reported as
                // 0 and the net line amount itself is reported as the tax. For other classes the
                // base is computed as in the group query and the tax is base times rate, so base
                // 18000 at 19 gives 3420. Credit notes are negated, and both branches are summed
                // per rate and label.
                da.SelectCommand.CommandText = string.Format(@"-- Mov Impuestos
                                                                            SELECT PorcImpuesto, clasificacion, SUM(Base) AS Base, SUM(ValorImpuestos) AS ValorImpuestos 
                                                                            FROM (
                                                                                SELECT de.iva + de.impoconsumo AS PorcImpuesto, 
                                                                                       CASE 
                                                                                           WHEN (UPPER(ISNULL(r.clasificacionimpuesto, 'N')) = 'NINGUNO' OR UPPER(ISNULL(r.clasificacionimpuesto, 'N')) = 'N') THEN 'GRAVADO'
                                                                                           WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 'IMPUESTO A LA BOLSA' 
                                                                                           ELSE UPPER(r.clasificacionimpuesto) 
                                                                                       END AS clasificacion,
                                                                                       CASE 
                                                                                           WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 0 
                                                                                           ELSE ROUND(SUM(((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) - ((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) * (DE.descuento / 100.00))) * DE.cantidad), 0)
                                                                                       END AS Base,
                                                                                       CASE 
                                                                                           WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN ROUND(SUM(((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) - ((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) * (DE.descuento / 100.00))) * DE.cantidad), 0)
                                                                                           ELSE ROUND(SUM((((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) - ((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) * (DE.descuento / 100.00))) * DE.cantidad) * ((de.IVA + de.impoconsumo) / 100.00)), 0)
                                                                                       END AS ValorImpuestos
                                                                                FROM Facturas2 de 
                                                                                INNER JOIN Facturas1 en ON en.numero = de.numero
                                                                                INNER JOIN Referencias r ON r.idreferencia = de.idreferencia
                                                                                INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                                WHERE en.anulado = 0 AND en.espera = 0 
                                                                                    AND (en.fecha BETWEEN @inicio AND @fin)
                                                                                    AND ISNULL(co.excluyecomprobante,0) != 1
                                                                                GROUP BY de.iva + de.impoconsumo, r.clasificacionimpuesto

                                                                                UNION ALL

                                                                                SELECT de.iva + de.impoconsumo AS PorcImpuesto, 
                                                                                       CASE 
                                                                                           WHEN (UPPER(ISNULL(r.clasificacionimpuesto, 'N')) = 'NINGUNO' OR UPPER(ISNULL(r.clasificacionimpuesto, 'N')) = 'N') THEN 'GRAVADO'
                                                                                           WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 'IMPUESTO A LA BOLSA' 
                                                                                           ELSE UPPER(r.clasificacionimpuesto) 
                                                                                       END AS clasificacion,
                                                                                       CASE 
                                                                                           WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 0 
                                                                                           ELSE ROUND(SUM(((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) - ((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) * (DE.descuento / 100.00))) * DE.cantidad), 0) * -1
                                                                                       END AS Base,
                                                                                       CASE 
                                                                                           WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN ROUND(SUM(((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) - ((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) * (DE.descuento / 100.00))) * DE.cantidad), 0) * -1
                                                                                           ELSE ROUND(SUM((((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) - ((DE.Valor / (1 + ((de.iva + de.impoconsumo) / 100.00))) * (DE.descuento / 100.00))) * DE.cantidad) * ((de.IVA + de.impoconsumo) / 100.00)), 0) * -1
                                                                                       END AS ValorImpuestos
                                                                                FROM Notas_CxC2 de 
                                                                                INNER JOIN Notas_CxC1 en ON en.numero = de.numero
                                                                                INNER JOIN Referencias r ON r.idreferencia = de.idreferencia
                                                                                INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                                WHERE en.anulado = 0
                                                                                    AND (en.fecha BETWEEN @inicio AND @fin)
                                                                                    AND ISNULL(co.excluyecomprobante,0) != 1
                                                                                GROUP BY de.iva + de.impoconsumo, r.clasificacionimpuesto
                                                                            ) A
                                                                            GROUP BY PorcImpuesto, clasificacion");
                da.SelectCommand.Parameters.AddWithValue("inicio", inicio.ToString("yyyy-MM-dd HH:mm:ss"));
                da.SelectCommand.Parameters.AddWithValue("fin", fin.ToString("yyyy-MM-dd HH:mm:ss"));
                // These rows feed the tax section, one printed line per rate and label pair.
                da.Fill(dtimpuestos);

                da.SelectCommand.Parameters.Clear();

                // Company header data, read with no parameters; the layout code uses only the
                // first row.
                da.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                da.Fill(dtempresa);

                da.SelectCommand.Parameters.Clear();
                // A non-empty "nombrecomercial" app setting replaces the trade name in the first
                // company row. When that setting is present, InformacionEmpresa must return at
                // least one row, or Rows[0] throws into the catch block.
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"]))
                    dtempresa.Rows[0]["NombreComercial"] = System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"].ToString();

                // Tips per payment method. Ing totals each method's non-voided payments in range,
                // skipping rows where valor and devuelta are both zero. The nested part spreads
                // each invoice's valorpropina over its payment rows in MedioPago order, and each
                // method can absorb at most what it paid. Once the running total of absorbed
                // amounts passes the tip, the method gets only the remainder, and later methods go
                // to zero or below, which the Propina CASE clamps to 0. Example: with a tip of
                // 8000, a first method paying 5000 takes 5000; the running total is then 13000 >
                // 8000, so a second method paying 20000 takes 8000 - (13000 - 8000) = 3000.
                da.SelectCommand.CommandText = string.Format(@"-- Propinas
                                                                    SELECT codigo, 
                                                                           DescVentas, 
                                                                           SUM(TotalVentas) as TotalVentas, 
                                                                           DescPropinas, 
                                                                           SUM(ValorPropina) as ValorPropina, 
                                                                           SUM(Total) as Total 
                                                                    FROM (
                                                                        SELECT Ing.codigo, 
                                                                               Ing.DescVentas, 
                                                                               Total-ISNULL(ValorPropina,0) TotalVentas, 
                                                                               Prop.DescPropinas, 
                                                                               ISNULL(Prop.ValorPropina,0) as ValorPropina, 
                                                                               Ing.Total
                                                                        FROM (
                                                                            SELECT TOP 100 PERCENT mp.codigo, 
                                                                                   mp.descripcion DescVentas, 
                                                                                   SUM(valor-devuelta) Total
                                                                            FROM FormasPago fp
                                                                            INNER JOIN MediosPago mp ON mp.codigo = fp.mediopago 
                                                                            WHERE (fp.fecha BETWEEN @inicio AND @fin) 
                                                                              AND (fp.anulado = '0' OR fp.anulado = 'False') 
                                                                              AND NOT (fp.valor = 0 AND fp.devuelta = 0)  
                                                                            GROUP BY mp.codigo, mp.descripcion
                                                                        ) Ing
                                                                        LEFT OUTER JOIN (
                                                                            SELECT Propinas.mediopago, 
                                                                                   'PROPINA ' + mp.descripcion as DescPropinas, 
                                                                                   ISNULL(SUM(ValorPropina),0) ValorPropina 
                                                                            FROM (
                                                                                SELECT P1.mediopago, 
                                                                                       SUM(Propina) ValorPropina 
                                                                                FROM (
                                                                                    SELECT MedioPago, 
                                                                                           numerocajaapertura, 
                                                                                           numero, 
                                                                                           pagado valorFP, 
                                                                                           CASE WHEN propinamediopago > 0 THEN propinamediopago ELSE 0 END Propina 
                                                                                    FROM (
                                                                                        SELECT *, 
                                                                                               CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END pagable,
                                                                                               CASE 
                                                                                                   WHEN SUM(SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)) 
                                                                                                        OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero ROWS UNBOUNDED PRECEDING) > propinaTotal
                                                                                                   THEN propinaTotal-(SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                        OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero ROWS UNBOUNDED PRECEDING)-
                                                                                                        CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)
                                                                                                   ELSE SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                               END propinamediopago
                                                                                        FROM (
                                                                                            SELECT TOP 100 PERCENT fp1.MedioPago, 
                                                                                                   fp1.numerocajaapertura, 
                                                                                                   fp1.numero, 
                                                                                                   SUM(fp1.valor-fp1.devuelta) as pagado, 
                                                                                                   en.valorpropina propinaTotal, 
                                                                                                   SUM(SUM(fp1.valor-fp1.devuelta)) 
                                                                                                       OVER (PARTITION BY fp1.numerocajaapertura, fp1.numero ORDER BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero ROWS UNBOUNDED PRECEDING) Acumulado
                                                                                            FROM FormasPago fp1
                                                                                            INNER JOIN Facturas1 en ON fp1.numero = en.numero 
                                                                                            INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                                            WHERE (fp1.fecha BETWEEN @inicio AND @fin) 
                                                                                              AND (fp1.anulado = '0' OR fp1.anulado = 'False') 
                                                                                              AND NOT (fp1.valor = 0 AND fp1.devuelta = 0) 
                                                                                              AND ISNULL(co.excluyecomprobante,0) != 1   
                                                                                            GROUP BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, en.valorpropina
                                                                                        ) A
                                                                                        GROUP BY MedioPago, numerocajaapertura, numero, pagado, propinaTotal, Acumulado
                                                                                    ) B 
                                                                                ) P1 
                                                                                WHERE P1.Propina != 0
                                                                                GROUP BY P1.mediopago
                                                                            ) Propinas 
                                                                            INNER JOIN MediosPago mp ON mp.codigo = Propinas.mediopago
                                                                            GROUP BY Propinas.mediopago, mp.descripcion
                                                                        ) Prop ON Prop.mediopago = Ing.codigo

                                                                        UNION ALL

                                                                        SELECT 'Z10NC' as codigo, 
                                                                               'PROPINA NOTAS CR.' as DescVentas, 
                                                                               sum(en.total-en.valorpropina) * -1 as TotalVentas, 
                                                                               'PROPINA NOTAS CR.' as DescPropinas, 
                                                                               sum(en.valorpropina) * -1 as ValorPropina, 
                                                                               sum(en.total) * -1 as Total  
                                                                        FROM Notas_cxc1 en
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        WHERE en.anulado = 0 
                                                                          AND (en.fecha BETWEEN @inicio AND @fin)
                                                                          AND ISNULL(co.excluyecomprobante,0) != 1   
                                                                          AND en.valorpropina > 0
                                                                    ) A
                                                                    GROUP BY codigo, DescVentas, DescPropinas
                                                                    HAVING sum(ValorPropina) != 0
                                                                    ORDER BY codigo");
                da.SelectCommand.Parameters.AddWithValue("inicio", inicio.ToString("yyyy-MM-dd HH:mm:ss"));
                da.SelectCommand.Parameters.AddWithValue("fin", fin.ToString("yyyy-MM-dd HH:mm:ss"));
                // The per-method tip sums are labelled 'PROPINA ' plus the method description and
                // LEFT JOINed onto Ing. Methods without tips get ValorPropina 0, and their
                // TotalVentas equals their whole total. A second branch adds one row with the
                // fixed code 'Z10NC', holding the negated totals and tips of non-voided credit
                // notes that carry a tip. The outer query merges rows by code and labels, drops
                // those whose summed tip is zero, and orders the rest by code.
                da.Fill(dtpropiaoservicio);

                da.SelectCommand.Parameters.Clear();
                // Removes rows whose ValorPropina is zero or NULL; a NULL reaches ToString as an
                // empty string and is parsed as "0". As a result, the tips section later parses
                // only non-empty values.
                for (int x = 0; x < dtpropiaoservicio.Rows.Count; x++)
                {
                    if (decimal.Parse((dtpropiaoservicio.Rows[x]["ValorPropina"].ToString() == "" ? "0" : dtpropiaoservicio.Rows[x]["ValorPropina"].ToString())) == 0)
                    {
                        dtpropiaoservicio.Rows.Remove(dtpropiaoservicio.Rows[x]);
                        // Stepping x back makes the next pass re-check index x, which now holds
                        // the row that followed the removed one.
                        x--;
                    }
                }
                dtpropiaoservicio.AcceptChanges();

                // Lists voided invoices (anulado = 1) in range that are not held. Unlike the sales
                // queries, this one does not look at excluyecomprobante, so it covers every
                // consecutivo.
                da.SelectCommand.CommandText = string.Format(@"SELECT numero, total 
                                                                        FROM facturas1 en 
                                                                        WHERE en.anulado = 1 
                                                                          AND en.espera = 0 
                                                                          AND (en.fecha BETWEEN @inicio AND @fin)");
                da.SelectCommand.Parameters.AddWithValue("inicio", inicio.ToString("yyyy-MM-dd HH:mm:ss"));
                da.SelectCommand.Parameters.AddWithValue("fin", fin.ToString("yyyy-MM-dd HH:mm:ss"));
                // The voided-invoice section is printed only when this table has rows.
                da.Fill(dtanuladas);

                da.SelectCommand.Parameters.Clear();

                // Reads the one setting that decides whether the tips section is headed as tips or
                // as service charges.
                da.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where definicion='propinaoservicio'");
                da.Fill(dtcfg);

                // Defaults to "propina". Only "servicio" or "servicios", ignoring case and
                // surrounding spaces, switches to "servicio"; a missing row or any other value
                // keeps the default.
                string propinaoservicio = "propina";
                if (dtcfg.Rows.Count > 0)
                    switch (dtcfg.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                        case "servicios":
                            propinaoservicio = "servicio";
                            break;
                    }

                // The MemoEdit is never shown on screen. It only gathers the slip text line by
                // line in its Text property, which is later passed to the printer.
                var memoEdit = new DevExpress.XtraEditors.MemoEdit();
                memoEdit.Properties.Appearance.Font = new Font("Consolas", 7);
                memoEdit.Properties.Appearance.Options.UseFont = true;
                // centrado is reused as scratch space for each line before that line is appended.
                string centrado = "";

                centrado = "COMPROBANTE DE INFORME DIARIO";
                // Centers a title in 39 columns. The inner format right-aligns it in (39 + length)
                // / 2 columns, and the outer format left-aligns the result in 39. This title is 29
                // characters, so the inner width is 34, which gives 5 leading spaces, and the
                // outer format adds 5 trailing ones. Text longer than 39 characters is not cut and
                // runs past the line.
                memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;

                // PadRight fills with '=' up to 39 characters, so the seed string only has to be
                // shorter than 39.
                centrado = "==".PadRight(39, '=');
                memoEdit.Text += centrado + Environment.NewLine;
                // Each company line checks for a row on its own, so an empty InformacionEmpresa
                // simply drops the header lines.
                if (dtempresa.Rows.Count > 0)
                {
                    centrado = dtempresa.Rows[0]["NombreComercial"].ToString();
                    memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;
                }
                if (dtempresa.Rows.Count > 0)
                {
                    centrado = "NIT: " + dtempresa.Rows[0]["Nit"].ToString();
                    memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;
                }
                if (dtempresa.Rows.Count > 0)
                {
                    centrado = dtempresa.Rows[0]["RazonSocial"].ToString();
                    memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;
                }
                if (dtempresa.Rows.Count > 0)
                {
                    centrado = dtempresa.Rows[0]["Direccion"].ToString();
                    memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;
                }
                if (dtempresa.Rows.Count > 0)
                {
                    // The phone and mobile lines are written only when non-empty, and the mobile
                    // line is left-aligned rather than centered.
                    if (dtempresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        centrado = "TELEFONO: " + dtempresa.Rows[0]["Telefono"].ToString();
                        memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;
                    }
                }
                if (dtempresa.Rows.Count > 0)
                {
                    if (dtempresa.Rows[0]["Celular"].ToString() != "")
                    {
                        centrado = "CELULAR: " + dtempresa.Rows[0]["Celular"].ToString();
                        memoEdit.Text += centrado + Environment.NewLine;
                    }
                }
                memoEdit.Text += "======".PadRight(39, '=') + Environment.NewLine;

                // Both labels are 14 characters wide, so the two timestamps line up.
                centrado = "FECHA INICIO: " + inicio.ToString("dd/MM/yyyy HH:mm:ss");
                memoEdit.Text += centrado + Environment.NewLine;

                centrado = "FECHA FIN:    " + fin.ToString("dd/MM/yyyy HH:mm:ss");
                memoEdit.Text += centrado + Environment.NewLine;

                memoEdit.Text += "======".PadRight(39, '=') + Environment.NewLine;

                centrado = "MOVIMIENTO DE CAJA";
                memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                // The two header lines together label the register, the first and last document
                // numbers, the transaction count and net sales.
                memoEdit.Text += "CAJA".PadRight(6) + "MOV".PadRight(9) + "MOV".PadRight(9) + "# TRANS".PadRight(10) + "VENTAS" + Environment.NewLine;
                memoEdit.Text += "".PadRight(6) + "INICIAL".PadRight(9) + "FINAL".PadRight(9) + "".PadRight(10) + Environment.NewLine;
                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;

                decimal sumTrans = 0, sumMovs = 0;
                for (int i = 0; i < dtmovcaja.Rows.Count; i++)
                {
                    // Columns are padded to 6, 10, 10 and 4 characters. Amounts use "c0", the
                    // current culture's currency format with no decimals, and an empty TotalCaja
                    // is read as 0 before parsing.
                    memoEdit.Text += dtmovcaja.Rows[i]["caja"].ToString().PadRight(6) +
                                     dtmovcaja.Rows[i]["primerafactura"].ToString().PadRight(10) +
                                     dtmovcaja.Rows[i]["ultimafactura"].ToString().PadRight(10) +
                                     dtmovcaja.Rows[i]["Transacciones"].ToString().PadRight(4) +
                                     decimal.Parse((dtmovcaja.Rows[i]["TotalCaja"].ToString() == "" ? "0" : dtmovcaja.Rows[i]["TotalCaja"].ToString())).ToString("c0") + Environment.NewLine;
                    // Transacciones comes from COUNT, which is never NULL, so it is parsed
                    // directly. Both running sums feed the TOTAL line below.
                    sumTrans += decimal.Parse(dtmovcaja.Rows[i]["Transacciones"].ToString());
                    sumMovs += decimal.Parse((dtmovcaja.Rows[i]["TotalCaja"].ToString() == "" ? "0" : dtmovcaja.Rows[i]["TotalCaja"].ToString()));
                }

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                memoEdit.Text += "       TOTAL".PadRight(22) + sumTrans.ToString("c0").PadRight(6) + sumMovs.ToString("c0") + Environment.NewLine;
                memoEdit.Text += "======".PadRight(39, '=') + Environment.NewLine;

                centrado = "MOVIMIENTOS POR CATEGORIA";
                memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                memoEdit.Text += "VR DESC".PadRight(9) + "VR BASE".PadRight(9) + "VR IMPUES".PadRight(11) + "VR TOTAL" + Environment.NewLine;
                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;

                // Builds one row per distinct idgrupo, keeping the first row seen for each. The
                // Rows.Count guard is needed because CopyToDataTable throws on an empty sequence.
                DataTable dtagruparcategoria = new DataTable();
                if (dtautorizaciones.Rows.Count > 0)
                    dtagruparcategoria = dtautorizaciones.AsEnumerable()
                        .GroupBy(r => r.Field<string>("idgrupo"))
                        .Select(g => g.First()).CopyToDataTable();
                DataTable dt = new DataTable();
                EnumerableRowCollection<DataRow> rowsDetalle = null;
                // These four totals add up across every group and are printed once after the loop.
                decimal totaldecuentos = 0, totalbase = 0, montoiva = 0, total = 0;
                for (int fila = 0; fila < dtagruparcategoria.Rows.Count; fila++)
                {
                    memoEdit.Text += "---->" + dtagruparcategoria.Rows[fila]["Grupo"].ToString() + Environment.NewLine;
                    // Picks every row of the current group, including its negated credit-note row
                    // if there is one. A NULL idgrupo is compared as "" on both sides, because
                    // DBNull.ToString() is empty, so references without a group form their own
                    // block.
                    rowsDetalle = dtautorizaciones.AsEnumerable().Where(w => (w.Field<string>("idgrupo") ?? "") == dtagruparcategoria.Rows[fila]["idgrupo"].ToString());
                    // Falls back to an empty clone, because CopyToDataTable would throw if no row
                    // matched.
                    dt = rowsDetalle.Any() ? rowsDetalle.CopyToDataTable() : dtautorizaciones.Clone();
                    // Each matching row prints its own line. Example: a group with an invoice row
                    // of 21420 and a credit-note row of -2142 prints both lines and adds 19278 to
                    // the grand total.
                    for (int x = 0; x < dt.Rows.Count; x++)
                    {
                        totaldecuentos += decimal.Parse(dt.Rows[x]["ValorDescuento"].ToString());
                        totalbase += decimal.Parse(dt.Rows[x]["ValorBase"].ToString());
                        montoiva += decimal.Parse(dt.Rows[x]["ValorImpuestos"].ToString());
                        total += decimal.Parse(dt.Rows[x]["ValorTotal"].ToString());

                        memoEdit.Text += decimal.Parse(dt.Rows[x]["ValorDescuento"].ToString()).ToString("c0").PadRight(9) +
                                        decimal.Parse(dt.Rows[x]["ValorBase"].ToString()).ToString("c0").PadRight(11) +
                                        decimal.Parse(dt.Rows[x]["ValorImpuestos"].ToString()).ToString("c0").PadRight(9) +
                                        decimal.Parse(dt.Rows[x]["ValorTotal"].ToString()).ToString("c0") + Environment.NewLine;
                    }
                }

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;

                // The grand totals follow the same column order as the per-group lines: discount,
                // base, tax, total.
                memoEdit.Text += totaldecuentos.ToString("c0").PadRight(9) + totalbase.ToString("c0").PadRight(11) + montoiva.ToString("c0").PadRight(9) + total.ToString("c0") + Environment.NewLine;

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;

                rowsDetalle = null;
                // The temporary grouping tables are released once the category section is written.
                dtagruparcategoria.Dispose();
                dt.Dispose();
                memoEdit.Text += "======".PadRight(39, '=') + Environment.NewLine;

                centrado = "DISCRIMINACION DE IMPUESTOS";
                memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                memoEdit.Text += "PORCENTAJE".PadRight(17) + "VALOR BASE".PadRight(12) + "VALOR IMPUESTO" + Environment.NewLine;
                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                // Running sums for the tax TOTAL line. 'impuestobolsa' rows add 0 to the base
                // total but their full amount to the tax total.
                decimal totalbaseiva = 0, totalgeiva = 0;
                for (int x = 0; x < dtimpuestos.Rows.Count; x++)
                {
                    memoEdit.Text += decimal.Parse(dtimpuestos.Rows[x]["PorcImpuesto"].ToString()).ToString("c2") + " %  "
                        + dtimpuestos.Rows[x]["clasificacion"].ToString().PadRight(10)
                        + decimal.Parse(dtimpuestos.Rows[x]["Base"].ToString()).ToString("c0").PadRight(13)
                        + decimal.Parse(dtimpuestos.Rows[x]["ValorImpuestos"].ToString()).ToString("c0") + Environment.NewLine;
                    totalbaseiva += decimal.Parse(dtimpuestos.Rows[x]["Base"].ToString());
                    totalgeiva += decimal.Parse(dtimpuestos.Rows[x]["ValorImpuestos"].ToString());
                }

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                memoEdit.Text += "     TOTAL".PadRight(14) + totalbaseiva.ToString("c0").PadRight(12) + " " + totalgeiva.ToString("c0") + Environment.NewLine;
                memoEdit.Text += "======".PadRight(39, '=') + Environment.NewLine;

                // The heading and the column title switch to the service wording when the setting
                // chose "servicio"; the rows themselves stay the same.
                if (propinaoservicio == "propina")
                    centrado = "PROPINAS";
                else
                    centrado = "SERVICIOS";
                memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                if (propinaoservicio == "propina")
                    memoEdit.Text += "DESCRIPCION".PadRight(24) + "TOTAL PROPINAS" + Environment.NewLine;
                else
                    memoEdit.Text += "DESCRIPCION".PadRight(24) + "TOTAL SERVICIOS" + Environment.NewLine;
                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;

                decimal sumvalorpropina = 0;
                for (int x = 0; x < dtpropiaoservicio.Rows.Count; x++)
                {
                    // Zero or empty tip rows were removed after the query, so every ValorPropina
                    // parsed here holds a number. A credit-note row, if present, lowers the total.
                    memoEdit.Text += dtpropiaoservicio.Rows[x]["DescPropinas"].ToString().PadRight(26) +
                                     decimal.Parse(dtpropiaoservicio.Rows[x]["ValorPropina"].ToString()).ToString("c0") + Environment.NewLine;
                    sumvalorpropina += decimal.Parse(dtpropiaoservicio.Rows[x]["ValorPropina"].ToString());
                }

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                memoEdit.Text += "       TOTAL".PadRight(26) + sumvalorpropina.ToString("c0") + Environment.NewLine;
                memoEdit.Text += "======".PadRight(39, '=') + Environment.NewLine;

                centrado = "MEDIOS DE PAGO";
                memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                memoEdit.Text += "NOMBRE".PadRight(13) + "TRANSACCIONES".PadRight(15) + "VALOR TOTAL" + Environment.NewLine;
                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                decimal totalretiradomp = 0, sumNumRetirosMP = 0;
                // Lists each payment method with its count and net amount, with credit-note
                // reversals already netted in by the query. Counts include both invoice payment
                // rows and notes.
                for (int x = 0; x < dtmediospago.Rows.Count; x++)
                {
                    memoEdit.Text += dtmediospago.Rows[x]["Descripcion"].ToString().PadRight(18) +
                                     decimal.Parse(dtmediospago.Rows[x]["NumTransacciones"].ToString()).ToString("c0").PadRight(8) +
                                     decimal.Parse(dtmediospago.Rows[x]["TotalMediosPago"].ToString()).ToString("c0") + Environment.NewLine;
                    totalretiradomp += decimal.Parse(dtmediospago.Rows[x]["TotalMediosPago"].ToString());
                    sumNumRetirosMP += decimal.Parse(dtmediospago.Rows[x]["NumTransacciones"].ToString());
                }

                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                memoEdit.Text += "    TOTAL".PadRight(18) + sumNumRetirosMP.ToString("c0").PadRight(8) + totalretiradomp.ToString("c0") + Environment.NewLine;

                // The voided-invoice section, including its separator, appears only when at least
                // one voided invoice fell in the range.
                if (dtanuladas.Rows.Count > 0)
                {
                    memoEdit.Text += "======".PadRight(39, '=') + Environment.NewLine;
                    centrado = "FACTURAS ANULADAS";
                    memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;

                    memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                    decimal sumc;
                    sumc = 0;
                    for (int x = 0; x < dtanuladas.Rows.Count; x++)
                    {
                        memoEdit.Text += dtanuladas.Rows[x]["numero"].ToString().PadRight(18) +
                                         decimal.Parse(dtanuladas.Rows[x]["total"].ToString()).ToString("c0").PadRight(8) + Environment.NewLine;
                        // The voided totals are summed on their own and are not part of any
                        // earlier total.
                        sumc += decimal.Parse(dtanuladas.Rows[x]["total"].ToString());
                    }
                    memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                    memoEdit.Text += "       TOTAL".PadRight(18) + sumc.ToString("c0") + Environment.NewLine;
                }

                memoEdit.Text += "======".PadRight(39, '=') + Environment.NewLine;
                // Fixed footer lines, centered in the same way as the section titles.
                centrado = "SOFTWARE SISTEMAS SELRAZO";
                memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;
                centrado = "NIT 000.000.000-0";
                memoEdit.Text += string.Format("{0,-39}", string.Format("{0," + ((39 + centrado.Length) / 2).ToString() + "}", centrado)) + Environment.NewLine;
                memoEdit.Text += "-----".PadRight(39, '-') + Environment.NewLine;

                // A non-empty strNombreImpresora wins. Otherwise clsUsuario.nombreimpresora is
                // asked for the printer tied to drarolorLogin.IdUsuario, and if that is empty too,
                // the printer already set on print is left as it is.
                if (strNombreImpresora != "")
                    print.PrinterSettings.PrinterName = strNombreImpresora;
                else
                {
                    string impresoraUsuario = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                    if (impresoraUsuario != "")
                        print.PrinterSettings.PrinterName = impresoraUsuario;
                }
                // The print font is monospaced, which keeps the PadRight columns aligned on paper.
                // The MemoEdit's font does not travel with the plain string passed to TextToPrint.
                print.PrinterFont = new Font("Consolas", 9);
                print.TextToPrint = memoEdit.Text;

                print.OriginAtMargins = false;
                // Margins of 1 on every side let the 39-column text use nearly all of the
                // printable width.
                print.DefaultPageSettings.Margins.Left = 1;
                print.DefaultPageSettings.Margins.Right = 1;
                print.DefaultPageSettings.Margins.Top = 1;
                print.DefaultPageSettings.Margins.Bottom = 1;
                // Printing is the last step, and the print object and the MemoEdit are disposed
                // here, after the job is sent.
                print.Print();
                print.Dispose();
                memoEdit.Dispose();
            }
            catch (Exception exp)
            {
                // Any exception from configuration, SQL, parsing or printing ends here. The error
                // form is shown modally and the method then returns normally, so the caller cannot
                // tell that nothing was printed.
                SELRAZO.Formularios.frmErrores frm = new SELRAZO.Formularios.frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                // Runs after success and after the error dialog alike. The connection is closed
                // only if it was opened, and then the adapter, connection and tables are disposed.
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();
                da.Dispose();
                cnn.Dispose();
                dtempresa.Dispose();
                dtmediospago.Dispose();
                dtmovcaja.Dispose();
                dtautorizaciones.Dispose();
                dtimpuestos.Dispose();
                dtempresa.Dispose();
                dtanuladas.Dispose();
                dtcfg.Dispose();
            }
        }
    }
}
