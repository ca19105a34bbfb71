/*
 * Builds the preview grid for an accounting export. consultardocumentos chooses one SQL text from
 * the document-type combo and, for sales, from two configuration flags. It binds @inicio and @fin
 * from the date editors, fills a DataTable and shows it in grdDetalle with fixed widths and
 * formats. Every query returns the same thirteen columns, so the formatting after the switch works
 * for any branch. Each ledger line carries Tipo '1' or '2'; the purchase query's own note ties '2'
 * to credit and '1' to debit. A per-document adjustment row offsets any imbalance between the two
 * sides.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Configuration;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace SELRAZO.Formularios
{
    public partial class drarolorExportarContabilidadSIIGOArchivo : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its result is either the grid's new contents or
        /// a dialog. It reads cmbTipoDocumento, dtmFechaInicio, dtmFechaFin and, for sales,
        /// clsConfiguracion, and it writes grdDetalle and vwDetalle. Each call opens and closes its
        /// own connection and builds a new command, so runs are independent and only the grid
        /// carries over from one run to the next.
        /// </summary>
        private void consultardocumentos()
        {
            // These three are created before the try so that finally can dispose them on every
            // path, including the early return when no document type is selected.
            DataTable tableExporta = new DataTable();
            SqlConnection conexionbase = new SqlConnection();
            // Fill uses only SelectCommand; no insert, update or delete commands are set on this
            // adapter, so it only reads.
            SqlDataAdapter adaptadorSQLDocumentos = new SqlDataAdapter();

            // Every exception here, from a missing configuration entry or a failed Open to a SQL
            // error or a missing grid column while formatting, goes to the single catch below, and
            // the formatting steps after the failing one are skipped.
            try
            {
                //Selecciona que tipo de documento a exportar
                if (cmbTipoDocumento.SelectedValue == null)
                {
                    // The check is for null only: an empty-string value passes it, reaches the
                    // switch and falls to its default.
                    MessageBox.Show("Seleccione el tipo de documento a consultar!", "Notificación", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    // Returning here skips the query and leaves the grid untouched; finally still
                    // runs.
                    return;
                }

                // The grid is cleared only after the selection check passes. A missing document
                // type therefore leaves the previous results on screen, while a failed query
                // leaves the grid empty.
                grdDetalle.DataSource = null;
                // A new date editor is created on every run, so the repository list is emptied
                // first to keep editors from earlier runs from accumulating.
                grdDetalle.RepositoryItems.Clear();
                // Columns are dropped so that the view rebuilds them from the table bound below.
                // Widths and formats are reapplied afterwards on every run.
                vwDetalle.Columns.Clear();
                // The entry "globalConexion" must exist in the application configuration. If it is
                // missing, the lookup fails here and the error is shown by the catch block.
                conexionbase.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // A server that can't be reached fails here, before any command text is chosen,
                // and the error is shown with the grid already emptied.
                conexionbase.Open();
                // The command is created here and attached to the already opened connection. Its
                // text is set by the switch below.
                adaptadorSQLDocumentos.SelectCommand = new SqlCommand();
                // No CommandTimeout is set, so these large unions run under the SqlCommand default
                // timeout.
                adaptadorSQLDocumentos.SelectCommand.Connection = conexionbase;
                // The switch compares the combo's SelectedValue as a case-sensitive string. The
                // combo's value members must therefore be exactly "ventas" and "compras".
                switch (cmbTipoDocumento.SelectedValue.ToString())
                {
                    // Two configuration flags choose among the four sales queries. Only the exact
                    // string "1" turns either one on; any other returned value selects the other
                    // branch. contabilidadconsolidada = "1" gives one voucher per day.
                    // contabilidaddescuentodiscriminado = "1" changes the consolidated query's
                    // grouping, and in per-document mode it splits discounts by percentage.
                    case "ventas":
                        //Se usan las consultas que group by por que se utiliza el parametro de consolidado de ventas por formas de pago
                        if (ReglasNegocio.clsConfiguracion.SeleccionarValor("contabilidadconsolidada") == "1")
                        {
                            //No discrimina el descuento por cada item
                            if (ReglasNegocio.clsConfiguracion.SeleccionarValor("contabilidaddescuentodiscriminado") != "1")
                            {
                                // Daily consolidation. The outer SELECT sets numero and
                                // Doc_Referencia to the date as eight digits (CONVERT style 112),
                                // puts a fixed literal in Nit and sets transbanco to '' and plazo
                                // to 0. It sums Valor and Base over Cuenta, Comprobante, day,
                                // detalle, Tipo and Ccostos. The detail text decides what merges:
                                // tip rows carry only 'PROPINA FACTURA ' and fold into one row per
                                // day, while retefuente and reteiva details end with EN.numero and
                                // stay one row per invoice. Annulled invoices are added after the
                                // Valor<>0 filter, so their zero rows survive it.
                                adaptadorSQLDocumentos.SelectCommand.CommandText = @"
--No discrimina descuento, lo resta en el valor
                                                                    Select Cuenta, Comprobante, CONVERT(date, Fecha) Fecha, CONVERT(varchar(8), Fecha, 112) numero, CONVERT(varchar(8), Fecha, 112) Doc_Referencia, '222222222222' Nit, detalle, Tipo, sum(CAST(Valor*1.00 AS numeric(15,2))) Valor,  sum(Base) Base, Ccostos, '' transbanco, 0 plazo
                                                                                  from (
                                                                                  Select * from
	                                                                                (
	                                                                                --Medios de pago
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF(MP.Cuenta,''), 'MEDIO DE PAGO SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                  MP.Descripcion AS Detalle, '1' AS Tipo, FP.Valor - FP.Devuelta AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  FormasPago AS FP ON FP.Numero = EN.Numero INNER JOIN
						                                                                                  MediosPago AS MP ON MP.Codigo = FP.MedioPago INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, MP.Descripcion, MP.Cuenta, FP.Valor, FP.Devuelta, EN.FechaVencimiento, EN.idbodega,CO.prefijo
	                                                                                UNION ALL
	                                                                                --IVA
	                                                                                SELECT DISTINCT ISNULL(NULLIF(Iva.Venta,''), 'TABLA DE IVA SIN CUENTA ASOCIADA'), CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                 CASE WHEN Iva.Porcentaje=8 THEN 'IMPOCONSUMO' ELSE 'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' END AS Detalle, '2' AS Tipo, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*((DE.IVA+de.impoconsumo)/100.00)*DE.Cantidad),0) AS Valor, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
						                                                                                  '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero LEFT JOIN
						                                                                                  IvaS AS IVA ON (DE.IVA+de.impoconsumo) = Iva.Porcentaje  INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, Iva.Porcentaje, EN.FechaVencimiento, EN.idbodega, CO.prefijo,
	                                                                                 Iva.Venta
	                                                                                UNION ALL
	                                                                                --Conceptos contables
	                                                                                SELECT    ISNULL(NULLIF(cc.venta,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif(cc.Descripcion,''),'SIN CONCEPTO CONTABLE ASOCIADO') AS Detalle, 
						                                                                                  '2' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad)),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
	                                                                                UNION ALL
																						--Descuentos
	                                                                                SELECT    ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='descuentoVentas'),''), 'CUENTA DE DESCUENTO NO CONFIGURADA'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, 'DESCUENTO' AS Detalle, 
						                                                                                  '1' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad*(de.descuento/100.00))),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
					                                                                                UNION ALL
	                                                                                --Valor de la Propina
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='propinaVentas'),''), 'CUENTA DE PROPINAS NO CONFIGURADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'PROPINA FACTURA ' AS Detalle, '2' AS Tipo, EN.valorpropina AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	
	                                                                                UNION ALL
	                                                                                --Valor de la Retencion en la fuente
	                                                                                SELECT DISTINCT ISNULL(NULLIF(i2.venta,''), 'TABLA DE RETENCIONES SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEFUENTE FACTURA '+EN.numero AS Detalle, '1' AS Tipo, CAST(EN.retefuente AS numeric(15,2)) AS Valor, ROUND(EN.subtotal,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                UNION ALL
	                                                                                --Valor del RETEIVA
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='reteIVAVentas'),''), 'CUENTA DE RETEIVA NO CONFIGURADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEIVA '+EN.numero AS Detalle, '1' AS Tipo, CAST(ROUND(EN.reteiva,0) AS numeric(15,2)) AS Valor, ROUND(valoriva,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	
                                                                                UNION ALL

                                                                                ----AJUSTE AL PESO
	                                                                                SELECT  CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN 'MOVIMIENTO DESCUADRADO' ELSE 'MOVIMIENTO DESCUADRADO' END AS CUENTA, AJUSTEALPESO.Comprobante, AJUSTEALPESO.Fecha, AJUSTEALPESO.NUMERO, AJUSTEALPESO.NUMERO AS Doc_Referencia, AJUSTEALPESO.NIT, 'MOVIMIENTO DESCUADRADO' AS Detalle, CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN '2' ELSE '1' END AS TIPO, ABS(AJUSTEALPESO.TotalDiferencia) as Valor, 0 as Base, '' AS CCOSTOS, '' AS TRANSEXT, 0 AS PLAZO
	                                                                                FROM
	                                                                                (SELECT   Numero, Comprobante, Fecha, NIT, SUM(Diferencia) AS TotalDiferencia
	                                                                                FROM       (SELECT     Numero, Comprobante, Fecha, NIT, CASE WHEN tipo = '1' THEN SUM(valor) ELSE SUM(valor * - 1) END AS Diferencia
						                                                                                   FROM          (
	
	                                                                                --------Consulta del Dataset1                       
	                                                                                --Medios de pago
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(MP.Cuenta, '') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                  MP.Descripcion AS Detalle, '1' AS Tipo, FP.Valor - FP.Devuelta AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  FormasPago AS FP ON FP.Numero = EN.Numero INNER JOIN
						                                                                                  MediosPago AS MP ON MP.Codigo = FP.MedioPago INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, MP.Descripcion, MP.Cuenta, FP.Valor, FP.Devuelta, EN.FechaVencimiento, EN.idbodega,CO.prefijo
	                                                                                UNION ALL
	                                                                                --IVA
	                                                                                SELECT DISTINCT ISNULL(NULLIF(Iva.Venta,''), 'TABLA DE IVA SIN CUENTA ASOCIADA'), CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                 CASE WHEN Iva.Porcentaje=8 THEN 'IMPOCONSUMO' ELSE 'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' END AS Detalle, '2' AS Tipo, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*((DE.IVA+de.impoconsumo)/100.00)*DE.Cantidad),0) AS Valor, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
						                                                                                  '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero LEFT JOIN
						                                                                                  IvaS AS IVA ON (DE.IVA+de.impoconsumo) = Iva.Porcentaje  INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, Iva.Porcentaje, EN.FechaVencimiento, EN.idbodega, CO.prefijo,
	                                                                                 Iva.Venta
	                                                                                UNION ALL
	                                                                                --Conceptos contables
	                                                                                SELECT    ISNULL(NULLIF(cc.venta,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif(cc.Descripcion,''),'SIN CONCEPTO CONTABLE ASOCIADO') AS Detalle, 
						                                                                                  '2' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad)),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
	                                                                                UNION ALL
																						--Descuentos
	                                                                                SELECT    ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='descuentoVentas'),''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, 'DESCUENTO' AS Detalle, 
						                                                                                  '1' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad*(de.descuento/100.00))),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
					                                                                                UNION ALL
	                                                                                --Valor de la Propina
	                                                                                SELECT DISTINCT 
						                                                                                  'CUENTA PROPINA' AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'PROPINA FACTURA ' AS Detalle, '2' AS Tipo, EN.valorpropina AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	
	
	
	                                                                                UNION ALL
	                                                                                --Valor de la Retencion en la fuente
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(nullif(i2.venta,''),'SIN ASOCIAR') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEFUENTE FACTURA '+EN.numero AS Detalle, '1' AS Tipo, CAST(EN.retefuente AS numeric(15,2)) AS Valor, ROUND(EN.subtotal,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                UNION ALL
	                                                                                --Valor del RETEIVA
	                                                                                SELECT DISTINCT 
						                                                                                  'CUENTARETEIVA' AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEIVA '+EN.numero AS Detalle, '1' AS Tipo, CAST(ROUND(EN.reteiva,0) AS numeric(15,2)) AS Valor, ROUND(valoriva,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	
	                                                                                ) 
						                                                                                  AS TotalTipo
						                                                                                   GROUP BY Numero, Comprobante, Fecha, NIT, Tipo) AS TOTALFINAL
	                                                                                GROUP BY Numero, Comprobante, Fecha, NIT) AS AJUSTEALPESO
	                                                                                ----AJUSTE AL PESO
	                                                                                ) Ventas
                                                                                where Ventas.Valor<>0 --and numero='156254'
                                                                                UNION ALL
	                                                                                --Facturas anuladas
	                                                                                SELECT ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='anuladoVentas'),''), 'CUENTA DE FACTURA ANULADA NO CONFIGURADA'), CO.Comprobante, EN.fecha AS Fecha,  EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
		                                                                                EN.Nit,
		                                                                                'ANULADA' AS DETALLE, '1' AS Tipo, 0 AS Valor, 0 AS Base,
		                                                                                '' AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer)  AS Plazo
	                                                                                FROM Facturas1 EN inner join Consecutivos CO on EN.IdConsecutivo=CO.IdConsecutivo
	                                                                                WHERE (EN.fecha between @inicio and @fin) and EN.Anulado='1') ContabilidadVentas
																					--Sin agrupar por nit
																					group by Cuenta, Comprobante, CONVERT(date, Fecha), detalle, Tipo,  Ccostos
                                                                                ORDER BY numero, Tipo";
                            }
                            else
                            {
                                // Its final GROUP BY adds Base, so lines alike in account, day,
                                // detail, Tipo and cost centre but with different bases stay
                                // apart: IVA rows with bases 18,000 and 20,000 give two rows, not
                                // one of 38,000. Discounts still go to the descuentoVentas account
                                // per invoice and concept. The adjustment block's inner copies
                                // label some accounts differently from the outer parts, for
                                // example 'CUENTA PROPINA'. Only Tipo and Valor reach the
                                // difference, so a change to a value formula outside must be
                                // repeated inside, or the adjustment row will reflect the
                                // mismatch.
                                adaptadorSQLDocumentos.SelectCommand.CommandText = @"
--Discrimina descuento, lo resta en el valor
                                                                                Select Cuenta, Comprobante, CONVERT(date, Fecha) Fecha, CONVERT(varchar(8), Fecha, 112) numero, CONVERT(varchar(8), Fecha, 112) Doc_Referencia, '222222222222' Nit, detalle, Tipo, sum(CAST(Valor*1.00 AS numeric(15,2))) Valor,  sum(Base) Base, Ccostos, '' transbanco, 0 plazo
                                                                                  from (
                                                                                  Select * from
	                                                                                (
	                                                                                --Medios de pago
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF(MP.Cuenta,''), 'MEDIO DE PAGO SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                  MP.Descripcion AS Detalle, '1' AS Tipo, FP.Valor - FP.Devuelta AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  FormasPago AS FP ON FP.Numero = EN.Numero INNER JOIN
						                                                                                  MediosPago AS MP ON MP.Codigo = FP.MedioPago INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, MP.Descripcion, MP.Cuenta, FP.Valor, FP.Devuelta, EN.FechaVencimiento, EN.idbodega,CO.prefijo
	                                                                                UNION ALL
	                                                                                --IVA
	                                                                                SELECT DISTINCT ISNULL(NULLIF(Iva.Venta,''), 'TABLA DE IVA SIN CUENTA ASOCIADA'), CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                 CASE WHEN Iva.Porcentaje=8 THEN 'IMPOCONSUMO' ELSE 'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' END AS Detalle, '2' AS Tipo, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*((DE.IVA+de.impoconsumo)/100.00)*DE.Cantidad),0) AS Valor, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
						                                                                                  '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero LEFT JOIN
						                                                                                  IvaS AS IVA ON (DE.IVA+de.impoconsumo) = Iva.Porcentaje  INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, Iva.Porcentaje, EN.FechaVencimiento, EN.idbodega, CO.prefijo,
	                                                                                 Iva.Venta
	                                                                                UNION ALL
	                                                                                --Conceptos contables
	                                                                                SELECT    ISNULL(NULLIF(cc.venta,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif(cc.Descripcion,''),'SIN CONCEPTO CONTABLE ASOCIADO') AS Detalle, 
						                                                                                  '2' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad)),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
	                                                                                UNION ALL
																						--Descuentos
	                                                                                SELECT    ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='descuentoVentas'),''), 'CUENTA DE DESCUENTO NO CONFIGURADA'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, 'DESCUENTO' AS Detalle, 
						                                                                                  '1' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad*(de.descuento/100.00))),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
					                                                                                UNION ALL
	                                                                                --Valor de la Propina
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='propinaVentas'),''), 'CUENTA DE PROPINAS NO CONFIGURADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'PROPINA FACTURA ' AS Detalle, '2' AS Tipo, EN.valorpropina AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	
	                                                                                UNION ALL
	                                                                                --Valor de la Retencion en la fuente
	                                                                                SELECT DISTINCT ISNULL(NULLIF(i2.venta,''), 'TABLA DE RETENCIONES SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEFUENTE FACTURA '+EN.numero AS Detalle, '1' AS Tipo, CAST(EN.retefuente AS numeric(15,2)) AS Valor, ROUND(EN.subtotal,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                UNION ALL
	                                                                                --Valor del RETEIVA
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='reteIVAVentas'),''), 'CUENTA DE RETEIVA NO CONFIGURADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEIVA '+EN.numero AS Detalle, '1' AS Tipo, CAST(ROUND(EN.reteiva,0) AS numeric(15,2)) AS Valor, ROUND(valoriva,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	
                                                                                UNION ALL

                                                                                ----AJUSTE AL PESO
	                                                                                SELECT  CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN 'MOVIMIENTO DESCUADRADO' ELSE 'MOVIMIENTO DESCUADRADO' END AS CUENTA, AJUSTEALPESO.Comprobante, AJUSTEALPESO.Fecha, AJUSTEALPESO.NUMERO, AJUSTEALPESO.NUMERO AS Doc_Referencia, AJUSTEALPESO.NIT, 'MOVIMIENTO DESCUADRADO' AS Detalle, CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN '2' ELSE '1' END AS TIPO, ABS(AJUSTEALPESO.TotalDiferencia) as Valor, 0 as Base, '' AS CCOSTOS, '' AS TRANSEXT, 0 AS PLAZO
	                                                                                FROM
	                                                                                (SELECT   Numero, Comprobante, Fecha, NIT, SUM(Diferencia) AS TotalDiferencia
	                                                                                FROM       (SELECT     Numero, Comprobante, Fecha, NIT, CASE WHEN tipo = '1' THEN SUM(valor) ELSE SUM(valor * - 1) END AS Diferencia
						                                                                                   FROM          (
	
	                                                                                --------Consulta del Dataset1                       
	                                                                                --Medios de pago
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(MP.Cuenta, '') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                  MP.Descripcion AS Detalle, '1' AS Tipo, FP.Valor - FP.Devuelta AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  FormasPago AS FP ON FP.Numero = EN.Numero INNER JOIN
						                                                                                  MediosPago AS MP ON MP.Codigo = FP.MedioPago INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, MP.Descripcion, MP.Cuenta, FP.Valor, FP.Devuelta, EN.FechaVencimiento, EN.idbodega,CO.prefijo
	                                                                                UNION ALL
	                                                                                --IVA
	                                                                                SELECT DISTINCT ISNULL(NULLIF(Iva.Venta,''), 'TABLA DE IVA SIN CUENTA ASOCIADA'), CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                 CASE WHEN Iva.Porcentaje=8 THEN 'IMPOCONSUMO' ELSE 'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' END AS Detalle, '2' AS Tipo, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*((DE.IVA+de.impoconsumo)/100.00)*DE.Cantidad),0) AS Valor, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
						                                                                                  '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero LEFT JOIN
						                                                                                  IvaS AS IVA ON (DE.IVA+de.impoconsumo) = Iva.Porcentaje  INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, Iva.Porcentaje, EN.FechaVencimiento, EN.idbodega, CO.prefijo,
	                                                                                 Iva.Venta
	                                                                                UNION ALL
	                                                                                --Conceptos contables
	                                                                                SELECT    ISNULL(NULLIF(cc.venta,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif(cc.Descripcion,''),'SIN CONCEPTO CONTABLE ASOCIADO') AS Detalle, 
						                                                                                  '2' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad)),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
	                                                                                UNION ALL
																						--Descuentos
	                                                                                SELECT    ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='descuentoVentas'),''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, 'DESCUENTO' AS Detalle, 
						                                                                                  '1' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad*(de.descuento/100.00))),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
					                                                                                UNION ALL
	                                                                                --Valor de la Propina
	                                                                                SELECT DISTINCT 
						                                                                                  'CUENTA PROPINA' AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'PROPINA FACTURA ' AS Detalle, '2' AS Tipo, EN.valorpropina AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	
	
	
	                                                                                UNION ALL
	                                                                                --Valor de la Retencion en la fuente
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(nullif(i2.venta,''),'SIN ASOCIAR') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEFUENTE FACTURA '+EN.numero AS Detalle, '1' AS Tipo, CAST(EN.retefuente AS numeric(15,2)) AS Valor, ROUND(EN.subtotal,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                UNION ALL
	                                                                                --Valor del RETEIVA
	                                                                                SELECT DISTINCT 
						                                                                                  'CUENTARETEIVA' AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEIVA '+EN.numero AS Detalle, '1' AS Tipo, CAST(ROUND(EN.reteiva,0) AS numeric(15,2)) AS Valor, ROUND(valoriva,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	
	                                                                                ) 
						                                                                                  AS TotalTipo
						                                                                                   GROUP BY Numero, Comprobante, Fecha, NIT, Tipo) AS TOTALFINAL
	                                                                                GROUP BY Numero, Comprobante, Fecha, NIT) AS AJUSTEALPESO
	                                                                                ----AJUSTE AL PESO
	                                                                                ) Ventas
                                                                                where Ventas.Valor<>0 --and numero='156254'
                                                                                UNION ALL
	                                                                                --Facturas anuladas
	                                                                                SELECT ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='anuladoVentas'),''), 'CUENTA DE FACTURA ANULADA NO CONFIGURADA'), CO.Comprobante, EN.fecha AS Fecha,  EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
		                                                                                EN.Nit,
		                                                                                'ANULADA' AS DETALLE, '1' AS Tipo, 0 AS Valor, 0 AS Base,
		                                                                                '' AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer)  AS Plazo
	                                                                                FROM Facturas1 EN inner join Consecutivos CO on EN.IdConsecutivo=CO.IdConsecutivo
	                                                                                WHERE (EN.fecha between @inicio and @fin) and EN.Anulado='1') ContabilidadVentas
																					--Sin agrupar por nit
																					group by Cuenta, Comprobante, CONVERT(date, Fecha), detalle, Tipo,  Base, Ccostos
                                                                                ORDER BY numero, Tipo";
                            }
                        }
                        else
                        {
                            //No discrimina descuentos
                            if (ReglasNegocio.clsConfiguracion.SeleccionarValor("contabilidaddescuentodiscriminado") != "1")
                            {
                                // Per-invoice ledger: numero, Doc_Referencia and Nit come from
                                // each invoice. plazo is made positive, so an invoice due 30 days
                                // after its date gives DATEDIFF -30 and shows 30. The values
                                // follow one pattern. A line with Valor 11,900, IVA 19,
                                // impoconsumo 0, quantity 2 and a 10% discount gives a concept
                                // credit of 20,000, a discount debit of 2,000 and an IVA credit of
                                // 3,420 on a base of 18,000. A payment debit of 21,420 then
                                // balances the invoice, the difference is 0, and the adjustment
                                // row is dropped by Valor<>0. string.Format runs with no
                                // arguments, so any brace added here must be doubled or
                                // FormatException follows.
                                adaptadorSQLDocumentos.SelectCommand.CommandText = string.Format(@"
   Select Cuenta, Comprobante,  Fecha as Fecha, numero, Doc_Referencia, Nit, detalle, Tipo, CAST(Valor*1.00 AS numeric(15,2)) Valor,  Base, Ccostos, '' transbanco, ABS(plazo) plazo
                                                                                  from (
                                                                                  Select * from
	                                                                                (
	                                                                                --Medios de pago
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF(MP.Cuenta,''), 'MEDIO DE PAGO SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                  MP.Descripcion AS Detalle, '1' AS Tipo, FP.Valor - FP.Devuelta AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  FormasPago AS FP ON FP.Numero = EN.Numero INNER JOIN
						                                                                                  MediosPago AS MP ON MP.Codigo = FP.MedioPago INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, MP.Descripcion, MP.Cuenta, FP.Valor, FP.Devuelta, EN.FechaVencimiento, EN.idbodega,CO.prefijo
	                                                                                UNION ALL
	                                                                                --IVA
	                                                                                SELECT DISTINCT ISNULL(NULLIF(Iva.Venta,''), 'TABLA DE IVA SIN CUENTA ASOCIADA'), CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                 CASE WHEN Iva.Porcentaje=8 THEN 'IMPOCONSUMO' ELSE 'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' END AS Detalle, '2' AS Tipo, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*((DE.IVA+de.impoconsumo)/100.00)*DE.Cantidad),0) AS Valor, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
						                                                                                  '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero LEFT JOIN
						                                                                                  IvaS AS IVA ON (DE.IVA+de.impoconsumo) = Iva.Porcentaje  INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, Iva.Porcentaje, EN.FechaVencimiento, EN.idbodega, CO.prefijo,
	                                                                                 Iva.Venta
	                                                                                UNION ALL
	                                                                                --Conceptos contables
	                                                                                SELECT    ISNULL(NULLIF(cc.venta,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif(cc.Descripcion,''),'SIN CONCEPTO CONTABLE ASOCIADO') AS Detalle, 
						                                                                                  '2' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad)),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
	                                                                                UNION ALL
																						--Descuentos
	                                                                                SELECT    ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='descuentoVentas'),''), 'CUENTA DE DESCUENTO NO CONFIGURADA'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, 'DESCUENTO' AS Detalle, 
						                                                                                  '1' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad*(de.descuento/100.00))),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
					                                                                                UNION ALL
	                                                                                --Valor de la Propina
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='propinaVentas'),''), 'CUENTA DE PROPINAS NO CONFIGURADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'PROPINA FACTURA '+EN.numero AS Detalle, '2' AS Tipo, EN.valorpropina AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	
	                                                                                UNION ALL
	                                                                                --Valor de la Retencion en la fuente
	                                                                                SELECT DISTINCT ISNULL(NULLIF(i2.venta,''), 'TABLA DE RETENCIONES SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEFUENTE FACTURA '+EN.numero AS Detalle, '1' AS Tipo, CAST(EN.retefuente AS numeric(15,2)) AS Valor, ROUND(EN.subtotal,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                UNION ALL
	                                                                                --Valor del RETEIVA
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='reteIVAVentas'),''), 'CUENTA DE RETEIVA NO CONFIGURADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEIVA '+EN.numero AS Detalle, '1' AS Tipo, CAST(ROUND(EN.reteiva,0) AS numeric(15,2)) AS Valor, ROUND(valoriva,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	
                                                                                UNION ALL

                                                                                ----AJUSTE AL PESO
	                                                                                SELECT  CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN 'MOVIMIENTO DESCUADRADO' ELSE 'MOVIMIENTO DESCUADRADO' END AS CUENTA, AJUSTEALPESO.Comprobante, AJUSTEALPESO.Fecha, AJUSTEALPESO.NUMERO, AJUSTEALPESO.NUMERO AS Doc_Referencia, AJUSTEALPESO.NIT, 'MOVIMIENTO DESCUADRADO' AS Detalle, CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN '2' ELSE '1' END AS TIPO, ABS(AJUSTEALPESO.TotalDiferencia) as Valor, 0 as Base, '' AS CCOSTOS, '' AS TRANSEXT, 0 AS PLAZO
	                                                                                FROM
	                                                                                (SELECT   Numero, Comprobante, Fecha, NIT, SUM(Diferencia) AS TotalDiferencia
	                                                                                FROM       (SELECT     Numero, Comprobante, Fecha, NIT, CASE WHEN tipo = '1' THEN SUM(valor) ELSE SUM(valor * - 1) END AS Diferencia
						                                                                                   FROM          (
	
	                                                                                --------Consulta del Dataset1                       
	                                                                                --Medios de pago
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(MP.Cuenta, '') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                  MP.Descripcion AS Detalle, '1' AS Tipo, FP.Valor - FP.Devuelta AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  FormasPago AS FP ON FP.Numero = EN.Numero INNER JOIN
						                                                                                  MediosPago AS MP ON MP.Codigo = FP.MedioPago INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, MP.Descripcion, MP.Cuenta, FP.Valor, FP.Devuelta, EN.FechaVencimiento, EN.idbodega,CO.prefijo
	                                                                                UNION ALL
	                                                                                --IVA
	                                                                                SELECT DISTINCT ISNULL(NULLIF(Iva.Venta,''), 'TABLA DE IVA SIN CUENTA ASOCIADA'), CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                 CASE WHEN Iva.Porcentaje=8 THEN 'IMPOCONSUMO' ELSE 'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' END AS Detalle, '2' AS Tipo, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*((DE.IVA+de.impoconsumo)/100.00)*DE.Cantidad),0) AS Valor, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
						                                                                                  '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero LEFT JOIN
						                                                                                  IvaS AS IVA ON (DE.IVA+de.impoconsumo) = Iva.Porcentaje  INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, Iva.Porcentaje, EN.FechaVencimiento, EN.idbodega, CO.prefijo,
	                                                                                 Iva.Venta
	                                                                                UNION ALL
	                                                                                --Conceptos contables
	                                                                                SELECT    ISNULL(NULLIF(cc.venta,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif(cc.Descripcion,''),'SIN CONCEPTO CONTABLE ASOCIADO') AS Detalle, 
						                                                                                  '2' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad)),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
	                                                                                UNION ALL
																						--Descuentos
	                                                                                SELECT    ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='descuentoVentas'),''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, 'DESCUENTO' AS Detalle, 
						                                                                                  '1' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad*(de.descuento/100.00))),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
	                                                                                UNION ALL
	                                                                                --Valor de la Propina
	                                                                                SELECT DISTINCT 
						                                                                                  'CUENTA PROPINA' AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'PROPINA FACTURA '+EN.numero AS Detalle, '2' AS Tipo, EN.valorpropina AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	
	
	
	                                                                                UNION ALL
	                                                                                --Valor de la Retencion en la fuente
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(nullif(i2.venta,''),'SIN ASOCIAR') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEFUENTE FACTURA '+EN.numero AS Detalle, '1' AS Tipo, CAST(EN.retefuente AS numeric(15,2)) AS Valor, ROUND(EN.subtotal,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                UNION ALL
	                                                                                --Valor del RETEIVA
	                                                                                SELECT DISTINCT 
						                                                                                  'CUENTARETEIVA' AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEIVA '+EN.numero AS Detalle, '1' AS Tipo, CAST(ROUND(EN.reteiva,0) AS numeric(15,2)) AS Valor, ROUND(valoriva,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	
	                                                                                ) 
						                                                                                  AS TotalTipo
						                                                                                   GROUP BY Numero, Comprobante, Fecha, NIT, Tipo) AS TOTALFINAL
	                                                                                GROUP BY Numero, Comprobante, Fecha, NIT) AS AJUSTEALPESO
	                                                                                ----AJUSTE AL PESO
	                                                                                ) Ventas
                                                                                where Ventas.Valor<>0 --and numero='156254'
                                                                                UNION ALL
	                                                                                --Facturas anuladas
	                                                                                SELECT ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='anuladoVentas'),''), 'CUENTA DE FACTURA ANULADA NO CONFIGURADA'), CO.Comprobante, EN.fecha AS Fecha,  EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
		                                                                                EN.Nit,
		                                                                                'ANULADA' AS DETALLE, '1' AS Tipo, 0 AS Valor, 0 AS Base,
		                                                                                '' AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer)  AS Plazo
	                                                                                FROM Facturas1 EN inner join Consecutivos CO on EN.IdConsecutivo=CO.IdConsecutivo
	                                                                                WHERE (EN.fecha between @inicio and @fin) and EN.Anulado='1') ContabilidadVentas
                                                                                ORDER BY numero, Tipo");
                            }
                            else
                            {
                                //Discrimina descuentos
                                adaptadorSQLDocumentos.SelectCommand.CommandText = string.Format(@"
   Select Cuenta, Comprobante,    Fecha as Fecha, numero, Doc_Referencia, Nit, detalle, Tipo, CAST(Valor*1.00 AS numeric(15,2)) Valor,  Base, Ccostos, '' transbanco, ABS(plazo) plazo
                                                                                  from (
                                                                                  Select * from
	                                                                                (
	                                                                                --Medios de pago
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF(MP.Cuenta,''), 'MEDIO DE PAGO SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                  MP.Descripcion AS Detalle, '1' AS Tipo, FP.Valor - FP.Devuelta AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  FormasPago AS FP ON FP.Numero = EN.Numero INNER JOIN
						                                                                                  MediosPago AS MP ON MP.Codigo = FP.MedioPago INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, MP.Descripcion, MP.Cuenta, FP.Valor, FP.Devuelta, EN.FechaVencimiento, EN.idbodega,CO.prefijo
	                                                                                UNION ALL
	                                                                                --IVA
	                                                                                SELECT DISTINCT ISNULL(NULLIF(Iva.Venta,''), 'TABLA DE IVA SIN CUENTA ASOCIADA'), CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                 CASE WHEN Iva.Porcentaje=8 THEN 'IMPOCONSUMO' ELSE 'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' END AS Detalle, '2' AS Tipo, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*((DE.IVA+de.impoconsumo)/100.00)*DE.Cantidad),0) AS Valor, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
						                                                                                  '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero LEFT JOIN
						                                                                                  IvaS AS IVA ON (DE.IVA+de.impoconsumo) = Iva.Porcentaje  INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, Iva.Porcentaje, EN.FechaVencimiento, EN.idbodega, CO.prefijo,
	                                                                                 Iva.Venta
	                                                                                UNION ALL
	                                                                                --Conceptos contables
	                                                                                SELECT    ISNULL(NULLIF(cc.venta,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif(cc.Descripcion,''),'SIN CONCEPTO CONTABLE ASOCIADO') AS Detalle, 
						                                                                                  '2' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad)),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
	                                                                                UNION ALL
																						--Descuentos discriminados
	                                                                                SELECT    ISNULL(NULLIF(d.cuentacontable,''), 'TABLA DESCUENTOS SIN CUENTA CONTABLE ASOCIADA O CAMPO VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif('Descuento del ' + CAST(d.porcentaje AS varchar) + '%',''),'DESCUENTOS SIN CUENTA CONTABLE ASOCIADA') AS Detalle, 
						                                                                                  '1' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100)+(de.impoconsumo/100))),2)*de.cantidad*(de.descuento/100))),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                left join descuentos d on d.porcentaje=DE.descuento
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo, d.porcentaje
	                                                                                UNION ALL
	                                                                                --Valor de la Propina
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='propinaVentas'),''), 'CUENTA DE PROPINAS NO CONFIGURADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'PROPINA FACTURA '+EN.numero AS Detalle, '2' AS Tipo, EN.valorpropina AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	
	                                                                                UNION ALL
	                                                                                --Valor de la Retencion en la fuente
	                                                                                SELECT DISTINCT ISNULL(NULLIF(i2.venta,''), 'TABLA DE RETENCIONES SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEFUENTE FACTURA '+EN.numero AS Detalle, '1' AS Tipo, CAST(EN.retefuente AS numeric(15,2)) AS Valor, ROUND(EN.subtotal,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                UNION ALL
	                                                                                --Valor del RETEIVA
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='reteIVAVentas'),''), 'CUENTA DE RETEIVA NO CONFIGURADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEIVA '+EN.numero AS Detalle, '1' AS Tipo, CAST(ROUND(EN.reteiva,0) AS numeric(15,2)) AS Valor, ROUND(valoriva,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	
                                                                                UNION ALL

                                                                                ----AJUSTE AL PESO
	                                                                                SELECT  CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN 'MOVIMIENTO DESCUADRADO' ELSE 'MOVIMIENTO DESCUADRADO' END AS CUENTA, AJUSTEALPESO.Comprobante, AJUSTEALPESO.Fecha, AJUSTEALPESO.NUMERO, AJUSTEALPESO.NUMERO AS Doc_Referencia, AJUSTEALPESO.NIT, 'MOVIMIENTO DESCUADRADO' AS Detalle, CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN '2' ELSE '1' END AS TIPO, ABS(AJUSTEALPESO.TotalDiferencia) as Valor, 0 as Base, '' AS CCOSTOS, '' AS TRANSEXT, 0 AS PLAZO
	                                                                                FROM
	                                                                                (SELECT   Numero, Comprobante, Fecha, NIT, SUM(Diferencia) AS TotalDiferencia
	                                                                                FROM       (SELECT     Numero, Comprobante, Fecha, NIT, CASE WHEN tipo = '1' THEN SUM(valor) ELSE SUM(valor * - 1) END AS Diferencia
						                                                                                   FROM          (
	
	                                                                                --------Consulta del Dataset1                       
	                                                                                --Medios de pago
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(MP.Cuenta, '') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                  MP.Descripcion AS Detalle, '1' AS Tipo, FP.Valor - FP.Devuelta AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  FormasPago AS FP ON FP.Numero = EN.Numero INNER JOIN
						                                                                                  MediosPago AS MP ON MP.Codigo = FP.MedioPago INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, MP.Descripcion, MP.Cuenta, FP.Valor, FP.Devuelta, EN.FechaVencimiento, EN.idbodega,CO.prefijo
	                                                                                UNION ALL
	                                                                                --IVA
	                                                                                SELECT DISTINCT ISNULL(NULLIF(Iva.Venta,''), 'TABLA DE IVA SIN CUENTA ASOCIADA'), CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit, 
						                                                                                 CASE WHEN Iva.Porcentaje=8 THEN 'IMPOCONSUMO' ELSE 'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' END AS Detalle, '2' AS Tipo, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*((DE.IVA+de.impoconsumo)/100.00)*DE.Cantidad),0) AS Valor, ROUND(SUM((((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00))))-((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100.00)))*DE.descuento/100.00))*DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
						                                                                                  '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas1 AS EN INNER JOIN
						                                                                                  Facturas2 AS DE ON EN.Numero = DE.Numero LEFT JOIN
						                                                                                  IvaS AS IVA ON (DE.IVA+de.impoconsumo) = Iva.Porcentaje  INNER JOIN
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY EN.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, Iva.Porcentaje, EN.FechaVencimiento, EN.idbodega, CO.prefijo,
	                                                                                 Iva.Venta
	                                                                                UNION ALL
	                                                                                --Conceptos contables
	                                                                                SELECT    ISNULL(NULLIF(cc.venta,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO VENTAS VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif(cc.Descripcion,''),'SIN CONCEPTO CONTABLE ASOCIADO') AS Detalle, 
						                                                                                  '2' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100.00)+(de.impoconsumo/100.00))),2)*de.cantidad)),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo
	                                                                                UNION ALL
																						--Descuentos discriminados
	                                                                                SELECT    ISNULL(NULLIF(d.cuentacontable,''), 'TABLA DESCUENTOS SIN CUENTA CONTABLE ASOCIADA O CAMPO VACIO'), CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numero AS Doc_Referencia, 
	                                                                                EN.Nit, ISNULL(nullif(cc.Descripcion,''),'SIN CONCEPTO CONTABLE ASOCIADO') AS Detalle, 
						                                                                                  '1' AS Tipo, 
						                                                                                  --ROUND(SUM(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))-(((DE.Valor/(1+((DE.IVA+de.impoconsumo)/100)))*DE.descuento/100))) *DE.Cantidad),0) 
						                                                                                  ROUND(sum((ROUND((de.valor)/(1+((de.IVA/100)+(de.impoconsumo/100))),2)*de.cantidad*(de.descuento/100))),0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) AS Plazo
	                                                                                FROM         Facturas2 AS DE 
	                                                                                INNER JOIN Facturas1 AS EN ON EN.Numero = DE.Numero 
	                                                                                INNER JOIN Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT
	                                                                                LEFT JOIN ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') 
	                                                                                LEFT JOIN Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                left join descuentos d on d.porcentaje=DE.descuento
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                GROUP BY DE.Numero, EN.Numero, CO.Comprobante, EN.Fecha, NIT, cc.Venta, cc.Descripcion, EN.FechaVencimiento, EN.valorimpoconsumo, EN.idbodega, CO.prefijo, d.porcentaje
	                                                                                UNION ALL
	                                                                                --Valor de la Propina
	                                                                                SELECT DISTINCT 
						                                                                                  'CUENTA PROPINA' AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'PROPINA FACTURA '+EN.numero AS Detalle, '2' AS Tipo, EN.valorpropina AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	
	
	
	                                                                                UNION ALL
	                                                                                --Valor de la Retencion en la fuente
	                                                                                SELECT DISTINCT 
						                                                                                  ISNULL(nullif(i2.venta,''),'SIN ASOCIAR') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEFUENTE FACTURA '+EN.numero AS Detalle, '1' AS Tipo, CAST(EN.retefuente AS numeric(15,2)) AS Valor, ROUND(EN.subtotal,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
						                                                                                  left outer join impuestos2 i2 on i2.codigo=EN.idimpuesto
	                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0' 
	                                                                                UNION ALL
	                                                                                --Valor del RETEIVA
	                                                                                SELECT DISTINCT 
						                                                                                  'CUENTARETEIVA' AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
						                                                                                  EN.Nit,
						                                                                                  'RETEIVA '+EN.numero AS Detalle, '1' AS Tipo, CAST(ROUND(EN.reteiva,0) AS numeric(15,2)) AS Valor, ROUND(valoriva,0) AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer) 
						                                                                                  AS Plazo
	                                                                                FROM         Facturas1 EN inner join
						                                                                                  Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
	                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
	
	                                                                                ) 
						                                                                                  AS TotalTipo
						                                                                                   GROUP BY Numero, Comprobante, Fecha, NIT, Tipo) AS TOTALFINAL
	                                                                                GROUP BY Numero, Comprobante, Fecha, NIT) AS AJUSTEALPESO
	                                                                                ----AJUSTE AL PESO
	                                                                                ) Ventas
                                                                                where Ventas.Valor<>0 --and numero='156254'
                                                                                UNION ALL
	                                                                                --Facturas anuladas
	                                                                                SELECT ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='anuladoVentas'),''), 'CUENTA DE FACTURA ANULADA NO CONFIGURADA'), CO.Comprobante, EN.fecha AS Fecha,  EN.numero AS NUMERO, EN.numero AS Doc_Referencia, 
		                                                                                EN.Nit,
		                                                                                'ANULADA' AS DETALLE, '1' AS Tipo, 0 AS Valor, 0 AS Base,
		                                                                                '' AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.FechaVencimiento, EN.Fecha)) As Integer)  AS Plazo
	                                                                                FROM Facturas1 EN inner join Consecutivos CO on EN.IdConsecutivo=CO.IdConsecutivo
	                                                                                WHERE (EN.fecha between @inicio and @fin) and EN.Anulado='1') ContabilidadVentas
                                                                                ORDER BY numero, Tipo");
                            }
                        }
                        // All four sales branches end here with exactly one command text assigned.
                        break;
                    // The purchase branch reads neither accounting flag and always returns one
                    // entry per document, never a daily consolidation.
                    case "compras":
                        // One ledger per purchase, with Doc_Referencia taken from the supplier's
                        // invoice number. The payable account falls back from the supplier's CxP
                        // to the 'cxp' parameter and then to a message. The payable line needs a
                        // matching Proveedores row, because it uses an inner join. Take one line
                        // of Valor 11,900 at 19% IVA, quantity 1 and total 11,900: debits are
                        // 10,000 and 1,900, the credit is 11,900, and the difference is 0. where
                        // valor<>0 then drops the adjustment row and any zero withholdings. A
                        // total of 11,901 would instead add a Tipo '1' row of 1. Annulled
                        // purchases are added after that filter.
                        adaptadorSQLDocumentos.SelectCommand.CommandText = @"
    Select Cuenta, Comprobante, Fecha as Fecha, numero, Doc_Referencia, Nit, Detalle, Tipo, CAST(Valor*1.00 AS numeric(15,2)) Valor,  Base, Ccostos, '' transbanco, ABS(plazo) plazo
                                                                                  from (
                                                                                Select Cuenta, Comprobante,fecha, numero, Doc_Referencia, NIT, Detalle, tipo, Valor as valor, cast(Base as decimal(15,0)) as Base, CCostos, TransExt, Plazo from (
                                                                                --------Inicio calculo de Compras
                                                                                --CXP
                                                                                SELECT DISTINCT 
                                                                                                      ISNULL(ISNULL(NULLIF(P.CxP,''),(select valor from contabilidadParametrizacion where Definicion='cxp')), 'PROVEEDOR SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'CUENTA POR PAGAR' AS Detalle, '2' AS Tipo, round(EN.total,0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) 
                                                                                                      AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
                                                                                                      Compras2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  Proveedores P ON P.Nit=EN.Nit INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, EN.NIT, P.CxP, EN.total, EN.Vencimiento, EN.idbodega
                                                                                UNION ALL
                                                                                --Conceptos contables
                                                                                SELECT    ISNULL(NULLIF(cc.compra,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO COMPRAS VACIO')  as Cuenta, 
                                                                                CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                EN.NIT,
                                                                                 ISNULL(NULLIF(cc.Descripcion,''), 'SIN CONCEPTO ASOCIADO') AS Detalle, 
                                                                                                      '1' AS Tipo, ROUND(SUM(((DE.Valor/(1+(DE.IVA/100.00))))*DE.Cantidad),0)-ROUND(SUM((((DE.Valor/(1+(DE.iva/100.00)))*DE.descuento/100.00)) * DE.Cantidad),0) AS Valor, 
						                                                                                  0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer)  AS Plazo
                                                                                FROM         Compras2 AS DE INNER JOIN
                                                                                                      Compras1 AS EN ON EN.Numero = DE.Numero INNER JOIN
                                                                                                      Referencias AS R ON R.IdReferencia = DE.IdReferencia  COLLATE DATABASE_DEFAULT left JOIN
                                                                                                      ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') left JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo left JOIN
						                                                                                  Bodegas B on B.idbodega=EN.idbodega
                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY DE.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, cc.compra, cc.Descripcion, EN.Vencimiento,  cc.inventario,  cc.compra,  EN.idbodega
                                                                                UNION ALL

                                                                                --Calculo de IVA
                                                                                SELECT DISTINCT 
                                                                                                    ISNULL(NULLIF(IVA.Compra,''), 'TABLA DE IVA SIN CUENTA ASOCIADA') as Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' AS Detalle, '1' AS Tipo, ROUND(SUM(((DE.VALOR/(1+(DE.IVA/100.00))-(DE.VALOR/(1+(DE.IVA/100.00))*(DE.DESCUENTO/100.00)))*(DE.IVA/100.00))*DE.CANTIDAD),0) AS Valor, ROUND(SUM(((DE.VALOR/(1+(DE.IVA/100.00))-(DE.VALOR/(1+(DE.IVA/100.00))*(DE.DESCUENTO/100.00))))*DE.CANTIDAD),0) AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
                                                                                                      Compras2 AS DE ON EN.Numero = DE.Numero INNER JOIN
                                                                                                      Ivas IVA ON DE.IVA = Iva.Porcentaje  INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo 
                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, Iva.Porcentaje, Iva.compra, EN.Vencimiento, EN.idbodega, IVA.Compra
                                                                                UNION ALL
                                                                                --Calculo de Retefuente
                                                                                SELECT DISTINCT 
                                                                                                   ISNULL(NULLIF(I.Compra,''), 'TABLA DE RETENCIONES SIN CUENTA ASOCIADA')   , CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'Retefuente del '+cast(EN.porcretefuente as varchar) AS Detalle, '2' AS Tipo, retefuente AS Valor, ROUND(SUM(((DE.Valor/(1+(DE.IVA/100.00))))*DE.Cantidad),0)-ROUND(SUM((((DE.Valor/(1+(DE.iva/100.00)))*DE.descuento/100.00)) * DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
			                                                                                Compras2 AS DE ON EN.numero	= DE.Numero INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo LEFT OUTER JOIN
						                                                                                  impuestos2 I on I.Codigo = EN.idimpuesto
                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, EN.Vencimiento, EN.porcretefuente, retefuente, I.Compra, EN.idbodega
                                                                                UNION ALL
                                                                                --Calculo de Industria y comercio (tambien reteICA)
                                                                                SELECT DISTINCT 
                                                                                                    ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='reteicaCompras'),''), 'CUENTA DE RETEICA NO CONFIGURADA') as ReteIVA, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'ReteICA' AS Detalle, '2' AS Tipo, reteica AS Valor, ROUND(SUM(((DE.Valor/(1+(DE.IVA/100.00))))*DE.Cantidad),0)-ROUND(SUM((((DE.Valor/(1+(DE.iva/100.00)))*DE.descuento/100.00)) * DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
			                                                                                 Compras2 AS DE ON EN.Numero=DE.Numero INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, EN.Vencimiento, valorindustriacomercio, totaliva, EN.idbodega, reteica
                                                                                UNION ALL

                                                                                --Calculo de ReteIVA
                                                                                SELECT DISTINCT 
                                                                                                      ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='reteIVACompras'),''), 'CUENTA DE RETEIVA NO CONFIGURADA') as ReteIVA, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'ReteIVA' AS Detalle, '2' AS Tipo, reteiva AS Valor, totaliva AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, EN.Vencimiento, reteiva, totaliva, EN.idbodega
                                                                                UNION ALL
                                                                                --Calculo Valor Fletes
                                                                                SELECT DISTINCT 
                                                                                                      ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='fletes'),''), 'CUENTA DE FLETES NO CONFIGURADA') as cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.Nit, 
                                                                                                      'FLETES' AS Detalle, '1' AS Tipo, flete AS Valor, 0 AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer)  AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
			                                                                                Compras2 AS DE ON EN.numero	= DE.Numero INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo LEFT OUTER JOIN
						                                                                                  impuestos2 I on I.Codigo = EN.idimpuesto
                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, EN.Vencimiento, EN.porcretefuente, retefuente, I.Compra, EN.idbodega, flete
                                                                                -----------Fin de Calculo de compras
                                                                                UNION ALL

                                                                                ----AJUSTE AL PESO
                                                                                --CASE WHEN AJUSTEALPESO.TotalDiferencia>0 es credito ELSE debito
                                                                                SELECT  CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN 'MOVIMIENTO DESCUADRADO' ELSE 'MOVIMIENTO DESCUADRADO' END AS CUENTA, AJUSTEALPESO.Comprobante, AJUSTEALPESO.Fecha, AJUSTEALPESO.NUMERO, AJUSTEALPESO.NUMERO AS Doc_Referencia, AJUSTEALPESO.NIT, 'MOVIMIENTO DESCUADRADO' AS Detalle, CASE WHEN AJUSTEALPESO.TotalDiferencia>0 THEN '2' ELSE '1' END AS TIPO, ABS(AJUSTEALPESO.TotalDiferencia) as Valor, 0 as Base, CCOSTOS, '' AS TRANSEXT, 0 AS PLAZO
                                                                                FROM
                                                                                (SELECT   Numero, Comprobante, Fecha, NIT, ROUND(SUM(Diferencia),2) AS TotalDiferencia, Ccostos
                                                                                FROM       (SELECT     Numero, Comprobante, Fecha, NIT, CASE WHEN tipo = '1' THEN ROUND(SUM(valor),2) ELSE ROUND(SUM(valor * - 1),2) END AS Diferencia, Ccostos
                                                                                                       FROM          (
                                                                                --------Inicio calculo de Compras
                                                                                --CXP
                                                                                SELECT DISTINCT 
                                                                                                      ISNULL(ISNULL(NULLIF(P.CxP,''),(select valor from contabilidadParametrizacion where Definicion='cxp')), 'PROVEEDOR SIN CUENTA ASOCIADA') AS Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'CUENTA POR PAGAR' AS Detalle, '2' AS Tipo, round(EN.total,0) AS Valor, 0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) 
                                                                                                      AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
                                                                                                      Compras2 AS DE ON EN.Numero = DE.Numero INNER JOIN
						                                                                                  Proveedores P ON P.Nit=EN.Nit INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, EN.NIT, P.CxP, EN.total, EN.Vencimiento, EN.idbodega
                                                                                UNION ALL
                                                                                --Conceptos contables
                                                                                SELECT    ISNULL(NULLIF(cc.compra,''), 'PRODUCTO SIN CONCEPTO CONTABLE ASOCIADO O CAMPO COMPRAS VACIO')  as Cuenta, 
                                                                                CO.Comprobante, EN.fecha AS Fecha, DE.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                EN.NIT,
                                                                                 ISNULL(NULLIF(cc.Descripcion,''), 'SIN CONCEPTO ASOCIADO') AS Detalle, 
                                                                                                      '1' AS Tipo, ROUND(SUM(((DE.Valor/(1+(DE.IVA/100.00))))*DE.Cantidad),0)-ROUND(SUM((((DE.Valor/(1+(DE.iva/100.00)))*DE.descuento/100.00)) * DE.Cantidad),0) AS Valor, 
						                                                                                  0 AS Base, EN.idbodega AS CCostos, '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer)  AS Plazo
                                                                                FROM         Compras2 AS DE INNER JOIN
                                                                                                      Compras1 AS EN ON EN.Numero = DE.Numero INNER JOIN
                                                                                                      Referencias AS R ON R.IdReferencia = DE.IdReferencia COLLATE DATABASE_DEFAULT left JOIN
                                                                                                      ConceptosContables AS cc ON cc.IdConceptoContable = ISNULL(R.IdConceptoContable, '') left JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo left JOIN
						                                                                                  Bodegas B on B.idbodega=EN.idbodega
                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY DE.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, cc.compra, cc.Descripcion, EN.Vencimiento,  cc.inventario,  cc.compra,  EN.idbodega
                                                                                UNION ALL

                                                                                --Calculo de IVA
                                                                                SELECT DISTINCT 
                                                                                                    ISNULL(NULLIF(IVA.Compra,''), 'TABLA DE IVA SIN CUENTA ASOCIADA') as Cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'IVA del ' + CAST(Iva.Porcentaje AS varchar) + '%' AS Detalle, '1' AS Tipo, ROUND(SUM(((DE.VALOR/(1+(DE.IVA/100.00))-(DE.VALOR/(1+(DE.IVA/100.00))*(DE.DESCUENTO/100.00)))*(DE.IVA/100.00))*DE.CANTIDAD),0) AS Valor, ROUND(SUM(((DE.VALOR/(1+(DE.IVA/100.00))-(DE.VALOR/(1+(DE.IVA/100.00))*(DE.DESCUENTO/100.00))))*DE.CANTIDAD),0) AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
                                                                                                      Compras2 AS DE ON EN.Numero = DE.Numero INNER JOIN
                                                                                                      Ivas IVA ON DE.IVA = Iva.Porcentaje  INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo 
                                                                                WHERE    (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, Iva.Porcentaje, Iva.compra, EN.Vencimiento, EN.idbodega, IVA.Compra
                                                                                UNION ALL
                                                                                --Calculo de Retefuente
                                                                                SELECT DISTINCT 
                                                                                                   ISNULL(NULLIF(I.Compra,''), 'TABLA DE RETENCIONES SIN CUENTA ASOCIADA')   , CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'Retefuente del '+cast(EN.porcretefuente as varchar) AS Detalle, '2' AS Tipo, retefuente AS Valor, ROUND(SUM(((DE.Valor/(1+(DE.IVA/100.00))))*DE.Cantidad),0)-ROUND(SUM((((DE.Valor/(1+(DE.iva/100.00)))*DE.descuento/100.00)) * DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
			                                                                                Compras2 AS DE ON EN.numero	= DE.Numero INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo LEFT OUTER JOIN
						                                                                                  impuestos2 I on I.Codigo = EN.idimpuesto
                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, EN.Vencimiento, EN.porcretefuente, retefuente, I.Compra, EN.idbodega
                                                                                UNION ALL
                                                                                --Calculo de Industria y comercio (tambien reteICA)
                                                                                SELECT DISTINCT 
                                                                                                    ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='reteicaCompras'),''), 'CUENTA DE RETEICA NO CONFIGURADA') as ReteIVA, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'ReteICA' AS Detalle, '2' AS Tipo, reteica AS Valor, ROUND(SUM(((DE.Valor/(1+(DE.IVA/100.00))))*DE.Cantidad),0)-ROUND(SUM((((DE.Valor/(1+(DE.iva/100.00)))*DE.descuento/100.00)) * DE.Cantidad),0) AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
			                                                                                 Compras2 AS DE ON EN.Numero=DE.Numero INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, EN.Vencimiento, valorindustriacomercio, totaliva, EN.idbodega, reteica
                                                                                UNION ALL

                                                                                --Calculo de ReteIVA
                                                                                SELECT DISTINCT 
                                                                                                      ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='reteIVACompras'),''), 'CUENTA DE RETEIVA NO CONFIGURADA') as ReteIVA, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.NIT, 
                                                                                                      'ReteIVA' AS Detalle, '2' AS Tipo, reteiva AS Valor, totaliva AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer) AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo
                                                                                WHERE     (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, EN.Vencimiento, reteiva, totaliva, EN.idbodega
                                                                                UNION ALL
                                                                                --Calculo Valor Fletes
                                                                                SELECT DISTINCT 
                                                                                                      ISNULL(NULLIF((select valor from contabilidadParametrizacion where Definicion='fletes'),''), 'CUENTA DE FLETES NO CONFIGURADA') as cuenta, CO.Comprobante, EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                                      EN.Nit, 
                                                                                                      'FLETES' AS Detalle, '1' AS Tipo, flete AS Valor, 0 AS Base, EN.idbodega AS CCostos, 
                                                                                                      '' AS TransExt, Cast ((DATEDIFF(day, EN.Vencimiento, EN.Fecha)) As Integer)  AS Plazo
                                                                                FROM         Compras1 AS EN INNER JOIN
			                                                                                Compras2 AS DE ON EN.numero	= DE.Numero INNER JOIN
                                                                                                      Consecutivos AS CO ON EN.IdConsecutivo = CO.IdConsecutivo LEFT OUTER JOIN
						                                                                                  impuestos2 I on I.Codigo = EN.idimpuesto
                                                                                WHERE   (EN.fecha between @inicio and @fin) and EN.Anulado='0'
                                                                                GROUP BY EN.Numero, EN.Numero, EN.NumFactura, CO.Comprobante, EN.Fecha, Nit, EN.Vencimiento, EN.porcretefuente, retefuente, I.Compra, EN.idbodega, flete
                                                                                -----------Fin de Calculo de compras

                                                                                ) 
                                                                                                                              AS TotalTipo
                                                                                                       GROUP BY Numero, Comprobante, Fecha, NIT, Tipo, Ccostos) AS TOTALFINAL
                                                                                GROUP BY Numero, Comprobante, Fecha, NIT, Ccostos) AS AJUSTEALPESO
                                                                                ----AJUSTE AL PESO
                                                                                ) ContabilidadCompras
                                                                                where valor<>0
                                                                                UNION ALL
                                                                                --Compras Anuladas
                                                                                SELECT 'ANULADA' AS Cuenta, C.Comprobante,EN.fecha AS Fecha, EN.numero AS NUMERO, EN.numFactura AS Doc_Referencia, 
                                                                                EN.Nit,
                                                                                 'ANULADA' AS Detalle, '1' as Tipo, 0 as Valor, 0 as Base, EN.idbodega as Ccostos, '' AS TransExt, 0 As Plazo FROM Compras1 EN inner join Consecutivos C on C.IdConsecutivo=EN.IdConsecutivo
                                                                                WHERE (EN.fecha between @inicio and @fin)  and EN.Anulado='1') Compras
                                                                                ORDER BY Numero, Tipo";
                        // The purchase query is the only one for this document type.
                        break;
                    // Only "ventas" and "compras" set a command text. For any other value, the
                    // command text stays empty, executing it raises an exception, and the catch
                    // block reports it.
                    default:
                        break;
                }
                // Parameters are added after the switch so that the same two values serve
                // whichever query was chosen. Every query text must therefore use exactly @inicio
                // and @fin, and each name appears in many subqueries, all bound to this one value.
                // BETWEEN includes both ends and compares against the editors' full DateTime, time
                // part included. A start later than the end matches nothing, and the grid then
                // shows only column headers.
                adaptadorSQLDocumentos.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value =
                    dtmFechaInicio.DateTime;
                // If the end editor holds midnight of a day, an invoice stamped 14:30 that same
                // day is left out.
                adaptadorSQLDocumentos.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value =
                    dtmFechaFin.DateTime;
                // The connection was opened before this call, so Fill leaves it open. It is closed
                // in finally. If there are no rows, the table still receives its columns from the
                // result schema. If the query fails, control goes to the catch block while the
                // grid is still cleared from the start of the method, so old results are never
                // shown alongside an error.
                adaptadorSQLDocumentos.Fill(tableExporta);
                // A new SqlCommand is built on every call, so these parameters would not carry
                // into the next run even without this clear; if Fill throws, the clear is skipped
                // and the command is simply discarded.
                adaptadorSQLDocumentos.SelectCommand.Parameters.Clear();

                // With the columns cleared earlier, the view takes its columns from this table's
                // fields. The named-column settings below only work after this binding.
                grdDetalle.DataSource = tableExporta;

                // Row height and font are set after binding, because the view's settings are
                // rebuilt with each new data source.
                vwDetalle.RowHeight = 20;
                // The Font(string, float) constructor measures size in points, so every data row
                // shows 8-point Tahoma, whatever query type is displayed.
                vwDetalle.Appearance.Row.Font = new Font("Tahoma", 8);
                // These lookups depend on the aliases in the outer SELECT of every query (Cuenta,
                // Detalle, Fecha, Valor, Base). Renaming an alias in any branch detaches these
                // settings.
                vwDetalle.Columns["Cuenta"].Width = 150;
                // These two columns carry the longest texts, including the placeholder messages
                // that the queries emit for missing accounts; the other columns keep the widths
                // the view gives them.
                vwDetalle.Columns["Detalle"].Width = 200;

                // This editor is applied only to the Fecha column; it shows day, month, year and a
                // 24-hour time.
                RepositoryItemDateEdit editorFecha = new RepositoryItemDateEdit();
                // With a DateTime mask type, EditMask is read as a .NET date-time pattern.
                editorFecha.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
                // Without this, the pattern would apply only while a cell is being edited.
                editorFecha.Mask.UseMaskAsDisplayFormat = true;
                // In consolidated mode the query converts Fecha to date, so every row there shows
                // 00:00 as its time.
                editorFecha.Mask.EditMask = "dd/MM/yyyy HH:mm";
                // The editor is attached to the column directly, after the repository list was
                // emptied at the start.
                vwDetalle.Columns["Fecha"].ColumnEdit = editorFecha;

                // A numeric format type is needed for the currency format string to take effect on
                // Valor.
                vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // "c2" uses the current culture's currency symbol with two decimals. Whole amounts
                // such as 34 therefore display with .00, and consolidated sums show their cents.
                vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                // Every query rounds or casts Base to whole units (the purchase query through
                // decimal(15,0)), so under c2 its cents always read .00.
                vwDetalle.Columns["Base"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // Base uses the same currency format. Rows without a tax base show 0.00 rather
                // than an empty cell.
                vwDetalle.Columns["Base"].DisplayFormat.FormatString = "c2";
            }
            catch (Exception ex)
            {
                // The error form is modal and is disposed once it closes. Any grid state already
                // set in the try block stays as it was when the exception occurred.
                frmErrores FormaErrores = new frmErrores(ex);
                FormaErrores.BringToFront();
                // Called without an owner, so WinForms uses the currently active window as the
                // owner.
                FormaErrores.ShowDialog();
                FormaErrores.Dispose();
            }
            finally
            {
                // finally also runs after the early return for a missing selection. In that case
                // the connection was never opened, and closing it has no effect.
                adaptadorSQLDocumentos.Dispose();
                // Close comes before Dispose so that the open connection is released on both the
                // success and the failure path.
                conexionbase.Close();
                conexionbase.Dispose();
                tableExporta.Dispose();
            }
        }
    }
}
