/*
 * Builds and shows a daily cash-register voucher for one cash session. On load and on each "Ver
 * reporte" click, CargarReporte opens one SQL connection and runs seven queries that all filter on
 * the session number given to the constructor, plus one for company data. It binds each result as
 * a named data source of a local RDLC report read from the application folder. Invoices add
 * amounts and credit notes subtract them, so most sections net sales against returns. The other
 * two buttons work from what is already loaded: one passes the session number and the viewer's
 * printer to a text-printing routine, the other renders the current report to PDF, saves it and
 * e-mails it; failures in each path are shown in the frmErrores dialog.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SELRAZO.Informes
{
    public partial class drarolorComprobanteDiarioXCaja : Form
    {
        private String nombre_reporte = "", numerocierrecaja="";
        /// <summary>
        /// Both arguments are stored right after InitializeComponent and are not checked. An empty
        /// or unknown session number does not raise an error here; it only shows up later as report
        /// sections with no rows, because every session query then matches nothing.
        /// </summary>
        public drarolorComprobanteDiarioXCaja(string pnombre_reporte,string pnumerocierrecaja)
        {
            InitializeComponent();
            this.numerocierrecaja = pnumerocierrecaja;
            this.nombre_reporte = pnombre_reporte;
        }

        /// <summary>
        /// The report is built once when the form first loads. Load runs after the constructor, so
        /// numerocierrecaja is already set by then.
        /// </summary>
        private void drarolorComprobanteDiarioXCaja_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Runs each query in turn through one SqlDataAdapter whose command text and parameters are
        /// swapped between fills. Each filled table is registered under a fixed data-source name
        /// that the RDLC file must declare, so renaming a source here means changing the report
        /// too.
        /// </summary>
        private void CargarReporte()
        {
            // Every object is created before the try so that the finally block can close and
            // dispose them no matter which step fails.
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtSource = new DataTable();
            DataTable dtMediosPagos = new DataTable();
            DataTable dtMovFamilia = new DataTable();
            DataTable dtMovImpuestos = new DataTable();
            DataTable dtInformacionEmpresa = new DataTable();
            DataTable dtPropinas = new DataTable();
            DataTable dtFacturasAnuladas = new DataTable();
            DataTable dtCajaApertura = new DataTable();

            String reportPath = "", Root = "";

            try
            {
                // Reads the globalConexion entry from the application config. If that entry is
                // missing, the indexer yields null and reading ConnectionString throws, which
                // lands in the catch block below.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();

                // One command on the opened connection is reused for every query; only its text
                // and its parameter list change between fills.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cnn;

                // This method also runs on every Ver reporte click. Clearing first stops a second
                // run from adding its sources next to the ones left by the first run.
                this.reportViewer1.LocalReport.DataSources.Clear();

                da.SelectCommand.CommandText = string.Empty;
                // MovFamilia gives sales per product group. Valor is a tax-inclusive unit price,
                // so each line's base is Valor/(1+(IVA+impoconsumo)/100), minus the discount
                // percent, times quantity, and the tax is that base times the combined rate.
                // Example: Valor 11900, IVA 19, impoconsumo 0, discount 10, quantity 2 gives 10000
                // per unit, 9000 after discount and a base of 18000. ValorDescuento is taken on
                // the tax-inclusive price: 11900*2*0.10 = 2380. With discount 0 the base is 20000,
                // tax 3800 and total 23800. ValorTotal adds the two sums after each has been
                // rounded.
                da.SelectCommand.CommandText = string.Format(@"--Movimiento por familia (grupo)
                                                                    SELECT g.idgrupo, g.Grupo,
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0) as ValorBase,
                                                                        ROUND(SUM((de.valor*de.cantidad)*(de.descuento/100.00)),0) as ValorDescuento,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0) as ValorImpuestos,
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100)))*DE.cantidad),0) +
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0) as ValorTotal
                                                                    FROM Facturas1 en 
                                                                    INNER JOIN Facturas2 de ON en.Numero = de.numero
                                                                    INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo 
                                                                    INNER JOIN Referencias r ON UPPER(r.idreferencia) = UPPER(de.idreferencia)
                                                                    LEFT OUTER JOIN Grupos g ON g.IdGrupo = r.idgrupo
                                                                    LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                    WHERE en.anulado = 0 
                                                                        AND en.espera = 0  
                                                                        AND ISNULL(co.excluyecomprobante,0) != 1   
                                                                        AND en.numerocajaapertura = @numeroapertura
                                                                    GROUP BY g.grupo, g.IdGrupo

                                                                    UNION ALL

                                                                    SELECT g.idgrupo, g.Grupo,
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1 as ValorBase,
                                                                        ROUND(SUM((de.valor*de.cantidad)*(de.descuento/100.00)),0)*-1 as ValorDescuento,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0)*-1 as ValorImpuestos,
                                                                        (ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0) +
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0))*-1 as ValorTotal
                                                                    FROM Notas_CxC1 en 
                                                                    INNER JOIN Notas_CxC2 de ON en.Numero = de.numero
                                                                    INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo 
                                                                    INNER JOIN Referencias r ON UPPER(r.idreferencia) = UPPER(de.idreferencia)
                                                                    LEFT OUTER JOIN Grupos g ON g.IdGrupo = r.idgrupo
                                                                    LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                    WHERE en.anulado = 0 
                                                                        AND en.numerocajaapertura = @numeroapertura
                                                                        AND ISNULL(co.excluyecomprobante,0) != 1   
                                                                    GROUP BY g.grupo, g.IdGrupo");

                // Credit notes come back as separate negated rows through UNION ALL, so a group
                // that was both sold and returned appears twice and the report has to add the two
                // rows. References whose group is not found form one row with null idgrupo and
                // Grupo. Invoices on hold (espera) are skipped, and a NULL excluyecomprobante
                // counts as not excluded. One parameter serves every @numeroapertura in the text;
                // AddWithValue binds the session number as a string, and Clear after Fill lets the
                // next query add a parameter with the same name.
                da.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                da.Fill(dtSource);
                da.SelectCommand.Parameters.Clear();

                // dtSource feeds the data source named MovFamilia. The variable names do not
                // follow the report names, so the MovCaja rows below are filled into dtMovFamilia.
                ReportDataSource rds3 = new ReportDataSource("MovFamilia", dtSource);
                this.reportViewer1.LocalReport.DataSources.Add(rds3);

                da.SelectCommand.CommandText = string.Empty;
                // MovCaja returns one row per cash register, sequence and closing number.
                // Correlated subqueries give the first invoice (earliest fecha), the last one
                // (latest fecha, then highest numero), the invoice count, the total net of tips
                // and the tips themselves. Example: five invoices of one register and sequence
                // totalling 50000, including 5000 in tips, give Transacciones 5, TotalCaja 45000
                // and Propinas 5000. The register name and serial come from Cajas, matched without
                // regard to case. cierre is 0 when the session has no CajasAperturas row or no
                // numcierre. The credit-note branch repeats all of this as a separate row, with
                // negated money and a positive count.
                da.SelectCommand.CommandText = string.Format(@"SELECT DISTINCT 
                                                                    (SELECT TOP 1 Caja FROM Cajas c WHERE UPPER(c.idcaja) = UPPER(en.idcaja)) as caja, 
                                                                    (SELECT TOP 1 serial FROM Cajas c WHERE UPPER(c.idcaja) = UPPER(en.idcaja)) as serial,
                                                                    ISNULL(ca.numcierre,0) as cierre,
                                                                    co.idconsecutivo,
                                                                    (SELECT TOP 1 numero FROM Facturas1 WHERE anulado = 0 AND espera = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura ORDER BY fecha) as primerafactura,
                                                                    (SELECT TOP 1 numero FROM Facturas1 WHERE anulado = 0 AND espera = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura ORDER BY fecha DESC, numero DESC) as ultimafactura,
                                                                    (SELECT COUNT(numero) FROM facturas1 WHERE anulado = 0 AND espera = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura) as Transacciones,
                                                                    (SELECT SUM(total-ISNULL(valorpropina,0)) FROM facturas1 WHERE anulado = 0 AND espera = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura) as TotalCaja,
                                                                    (SELECT SUM(ISNULL(valorpropina,0)) FROM facturas1 WHERE anulado = 0 AND espera = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura) as Propinas
                                                                FROM Facturas1 en 
                                                                INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                WHERE en.anulado = 0 
                                                                    AND en.espera = 0 
                                                                    AND en.numerocajaapertura = @numeroapertura 
                                                                    AND ISNULL(co.excluyecomprobante,0) != 1   
                                                                GROUP BY en.idcaja, co.idconsecutivo, ca.numcierre

                                                                UNION ALL

                                                                SELECT 
                                                                    (SELECT TOP 1 Caja FROM Cajas c WHERE UPPER(c.idcaja) = UPPER(en.idcaja)) as caja,
                                                                    (SELECT TOP 1 serial FROM Cajas c WHERE UPPER(c.idcaja) = UPPER(en.idcaja)) as serial,
                                                                    ISNULL(ca.numcierre,0) as cierre,
                                                                    co.idconsecutivo,
                                                                    (SELECT TOP 1 numero FROM Notas_CxC1 WHERE anulado = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura ORDER BY fecha) as primerafactura,
                                                                    (SELECT TOP 1 numero FROM Notas_CxC1 WHERE anulado = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura ORDER BY fecha DESC, numero DESC) as ultimafactura,
                                                                    (SELECT COUNT(numero) FROM Notas_CxC1 WHERE anulado = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura) as Transacciones,
                                                                    (SELECT SUM((total-ISNULL(valorpropina,0))*-1) FROM Notas_CxC1 WHERE anulado = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura) as TotalCaja,
                                                                    (SELECT SUM(ISNULL(valorpropina*-1,0)) FROM Notas_CxC1 WHERE anulado = 0 AND UPPER(idcaja) = UPPER(en.idcaja) AND idconsecutivo = co.idconsecutivo AND numerocajaapertura = @numeroapertura) as Propinas
                                                                FROM Notas_CxC1 en 
                                                                INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                LEFT OUTER JOIN CajasAperturas ca ON ca.numero = en.numerocajaapertura
                                                                WHERE en.anulado = 0 
                                                                    AND en.numerocajaapertura = @numeroapertura
                                                                    AND ISNULL(co.excluyecomprobante,0) != 1   
                                                                GROUP BY en.idcaja, co.idconsecutivo, ca.numcierre");

                da.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                da.Fill(dtMovFamilia);
                da.SelectCommand.Parameters.Clear();

                // dtMovFamilia holds the per-register rows and is published under the name
                // MovCaja.
                ReportDataSource rds5 = new ReportDataSource("MovCaja", dtMovFamilia);
                this.reportViewer1.LocalReport.DataSources.Add(rds5);

                da.SelectCommand.CommandText = string.Empty;
                // MediosPago gives the net amount per payment method. For invoices, each
                // FormasPago row of type 'F' contributes valor minus devuelta, and rows whose net
                // is zero or negative are dropped before summing. For example, valor 50000 with
                // devuelta 8000 adds 42000, while valor 20000 with devuelta 20000 is left out.
                // Each credit note is linked to the payment rows of the invoice it references
                // (en.factura) and subtracts its total under that invoice's method. The outer
                // GROUP BY merges both parts per Codigo, so NumTransacciones adds payment-row
                // counts and note counts together.
                da.SelectCommand.CommandText = string.Format(@"--Medios de pago
                                                                    SELECT Codigo, 
                                                                           Descripcion, 
                                                                           SUM(totalmediospago) as TotalMediosPago, 
                                                                           SUM(numtransacciones) as NumTransacciones 
                                                                    FROM (
                                                                        -- Facturas
                                                                        SELECT mp.Codigo, 
                                                                               mp.Descripcion, 
                                                                               SUM(valor-devuelta) as TotalMediosPago, 
                                                                               COUNT(fp.numero) NumTransacciones
                                                                        FROM Facturas1 en 
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        INNER JOIN formaspago fp ON fp.tipo = 'F' AND fp.numero = en.numero
                                                                        INNER JOIN MediosPago mp ON mp.Codigo = fp.MedioPago
                                                                        WHERE en.anulado = 0 
                                                                            AND en.espera = 0 
                                                                            AND en.numerocajaapertura = @numeroapertura 
                                                                            AND COALESCE(co.excluyecomprobante,0) != 1   
                                                                            AND valor-devuelta > 0 
                                                                        GROUP BY mp.Codigo, mp.Descripcion

                                                                        UNION ALL

                                                                        -- Notas Crédito
                                                                        SELECT mp.Codigo, 
                                                                               mp.Descripcion, 
                                                                               SUM(en.total)*-1 as TotalMediosPago,  -- Cambiado para usar en.total como en el primer query
                                                                               COUNT(en.numero) NumTransacciones
                                                                        FROM Notas_CxC1 en  
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        INNER JOIN FormasPago fp ON fp.tipo = 'F' AND fp.numero = en.factura
                                                                        INNER JOIN MediosPago mp ON mp.Codigo = fp.MedioPago
                                                                        WHERE en.anulado = 0 
                                                                            AND en.numerocajaapertura = @numeroapertura 
                                                                            AND COALESCE(co.excluyecomprobante,0) != 1    
                                                                        GROUP BY mp.Codigo, mp.Descripcion
                                                                    ) A
                                                                    GROUP BY Codigo, Descripcion");

                da.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                da.Fill(dtMediosPagos);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rds = new ReportDataSource("MediosPago", dtMediosPagos);
                this.reportViewer1.LocalReport.DataSources.Add(rds);

                da.SelectCommand.CommandText = string.Empty;
                // MovImpuestos gives base and tax per combined rate and classification, using the
                // same line formulas as MovFamilia. A classification that is null, 'N' or
                // 'NINGUNO' (in any case) is labeled GRAVADO. 'impuestobolsa' is labeled IMPUESTO
                // A LA BOLSA, gets a base of 0, and reports the line's computed net amount as its
                // tax. Any other value is upper-cased. The inner query groups by the stored text
                // and the outer query by the label, so 'exento' and 'EXENTO' at the same rate end
                // up in one row. Credit-note lines are negated and netted in the outer sums.
                da.SelectCommand.CommandText = string.Format(@"--Mov Impuestos
                                                                    SELECT PorcImpuesto, 
                                                                           clasificacion, 
                                                                           SUM(base) as Base, 
                                                                           SUM(valorimpuestos) as ValorImpuestos 
                                                                    FROM (
                                                                        SELECT de.iva + de.impoconsumo as PorcImpuesto, 
                                                                               CASE 
                                                                                   WHEN (UPPER(ISNULL(r.clasificacionimpuesto,'N')) = 'NINGUNO' OR UPPER(ISNULL(r.clasificacionimpuesto,'N')) = 'N') THEN 'GRAVADO' 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 'IMPUESTO A LA BOLSA' 
                                                                                   ELSE UPPER(r.clasificacionimpuesto) 
                                                                               END clasificacion,
                                                                               CASE 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 0 
                                                                                   ELSE ROUND(SUM(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)
                                                                               END as Base,
                                                                               CASE 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN ROUND(SUM(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)
                                                                                   ELSE ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0)
                                                                               END as ValorImpuestos
                                                                        FROM Facturas2 de 
                                                                        INNER JOIN Facturas1 en ON en.numero = de.numero
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        INNER JOIN Referencias r ON UPPER(r.idreferencia) = UPPER(de.idreferencia)
                                                                        WHERE en.anulado = 0 
                                                                            AND en.espera = 0   
                                                                            AND ISNULL(co.excluyecomprobante,0) != 1    
                                                                            AND en.numerocajaapertura = @numeroapertura
                                                                        GROUP BY de.iva + de.impoconsumo, r.clasificacionimpuesto

                                                                        UNION ALL

                                                                        SELECT de.iva + de.impoconsumo as PorcImpuesto, 
                                                                               CASE 
                                                                                   WHEN (UPPER(ISNULL(r.clasificacionimpuesto,'N')) = 'NINGUNO' OR UPPER(ISNULL(r.clasificacionimpuesto,'N')) = 'N') THEN 'GRAVADO' 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 'IMPUESTO A LA BOLSA' 
                                                                                   ELSE UPPER(r.clasificacionimpuesto) 
                                                                               END clasificacion,
                                                                               CASE 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN 0 
                                                                                   ELSE ROUND(SUM(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1
                                                                               END as Base,
                                                                               CASE 
                                                                                   WHEN r.clasificacionimpuesto = 'impuestobolsa' THEN ROUND(SUM(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1 
                                                                                   ELSE ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0)*-1
                                                                               END as ValorImpuestos
                                                                        FROM Notas_CxC2 de 
                                                                        INNER JOIN Notas_CxC1 en ON en.numero = de.numero
                                                                        INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                        INNER JOIN Referencias r ON UPPER(r.idreferencia) = UPPER(de.idreferencia)
                                                                        WHERE en.anulado = 0    
                                                                            AND ISNULL(co.excluyecomprobante,0) != 1    
                                                                            AND en.numerocajaapertura = @numeroapertura
                                                                        GROUP BY de.iva + de.impoconsumo, r.clasificacionimpuesto
                                                                    ) A
                                                                    GROUP BY PorcImpuesto, clasificacion");

                da.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                da.Fill(dtMovImpuestos);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rds2 = new ReportDataSource("MovImpuestos", dtMovImpuestos);
                this.reportViewer1.LocalReport.DataSources.Add(rds2);

                da.SelectCommand.CommandText = string.Empty;
                // Reads the company header data from InformacionEmpresa with no filter and no
                // parameter, so every row of that table reaches the report.
                da.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                da.Fill(dtInformacionEmpresa);
                da.SelectCommand.Parameters.Clear();

                // When the nombrecomercial app setting is non-empty, it replaces NombreComercial
                // in the first row only, and only in memory; the database is not changed. If the
                // table comes back empty while the setting is present, Rows[0] throws and the
                // catch block shows the error.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["nombrecomercial"]))
                    dtInformacionEmpresa.Rows[0]["NombreComercial"] = ConfigurationManager.AppSettings["nombrecomercial"].ToString();

                ReportDataSource rds1 = new ReportDataSource("InformacionEmpresa", dtInformacionEmpresa);
                this.reportViewer1.LocalReport.DataSources.Add(rds1);

                da.SelectCommand.CommandText = string.Empty;
                // Tips per payment method. For each invoice, pagable is the smaller of the invoice
                // tip and what that method paid. A running sum over the invoice's methods, in
                // MedioPago order, caps each share: once the running sum passes the invoice tip,
                // that method gets only what is left. Example: tip 5000, method A paid 3000,
                // method B paid 10000. Pagable is 3000 and 5000 and the running sums are 3000 and
                // 8000, so A gets 3000 and B gets 5000-(8000-5000) = 2000. Negative shares become
                // 0, and zero shares are dropped before grouping by method. Sales per method come
                // from every FormasPago row of the session that is not voided and not paid on an
                // invoice of an excluded sequence. Both '0' and
                // 'False' count as not voided, and rows where value and change are both 0 are
                // skipped. Credit notes add one row coded Z01NC with every amount negated. With no
                // notes, ISNULL turns that row into zeros, and the outer valorpropina != 0 filter
                // removes it, as it does any method without tips.
                da.SelectCommand.CommandText = string.Format(@"SELECT codigo, 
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
                                                                    SELECT mp.codigo, 
                                                                           mp.descripcion DescVentas, 
                                                                           SUM(fp.valor-fp.devuelta) Total
                                                                    FROM FormasPago fp
                                                                    INNER JOIN MediosPago mp ON mp.codigo = fp.mediopago 
                                                                    LEFT JOIN Facturas1 en ON fp.tipo = 'F' AND fp.numero = en.numero
                                                                    LEFT JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                    WHERE fp.numerocajaapertura = @numeroapertura  
                                                                        AND ISNULL(co.excluyecomprobante,0) != 1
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
                                                                                SELECT MedioPago, 
                                                                                       numerocajaapertura, 
                                                                                       numero,
                                                                                       pagado,
                                                                                       propinaTotal,
                                                                                       CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END pagable,
                                                                                       CASE 
                                                                                           WHEN SUM(SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)) OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero) > propinaTotal
                                                                                           THEN propinaTotal-(SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero)-
                                                                                                CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)
                                                                                           ELSE CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END 
                                                                                       END propinamediopago
                                                                                FROM (
                                                                                    SELECT fp1.MedioPago, 
                                                                                           fp1.numerocajaapertura, 
                                                                                           fp1.numero, 
                                                                                           SUM(fp1.valor-fp1.devuelta) as pagado, 
                                                                                           en.valorpropina as propinaTotal, 
                                                                                           SUM(SUM(fp1.valor-fp1.devuelta)) OVER (PARTITION BY fp1.numerocajaapertura, fp1.numero ORDER BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero) Acumulado
                                                                                    FROM FormasPago fp1
                                                                                    INNER JOIN Facturas1 en ON fp1.numero = en.numero 
                                                                                    INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                                    WHERE fp1.numerocajaapertura = @numeroapertura  
                                                                                        AND ISNULL(co.excluyecomprobante,0) != 1     
                                                                                        AND (fp1.anulado = '0' OR fp1.anulado = 'False') 
                                                                                        AND NOT (fp1.valor = 0 AND fp1.devuelta = 0)  
                                                                                    GROUP BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, en.valorpropina
                                                                                ) A
                                                                                GROUP BY MedioPago, numerocajaapertura, numero, pagado, propinaTotal
                                                                            ) B 
                                                                        ) P1 
                                                                        WHERE P1.Propina != 0
                                                                        GROUP BY P1.mediopago
                                                                    ) Propinas 
                                                                    INNER JOIN MediosPago mp ON mp.codigo = Propinas.mediopago
                                                                    GROUP BY Propinas.mediopago, mp.descripcion
                                                                ) Prop ON Prop.mediopago = Ing.codigo

                                                                UNION ALL

                                                                SELECT codigo, 
                                                                       descVentas,
                                                                       totalVentas,
                                                                       descPropinas,
                                                                       valorPropina,
                                                                       total
                                                                FROM (
                                                                    SELECT 'Z01NC' as codigo, 
                                                                           'PROPINA NOTAS CR.' as descVentas, 
                                                                           (ISNULL(SUM(en.total),0)-ISNULL(SUM(en.valorpropina),0))*-1 as totalVentas, 
                                                                           'PROPINA NOTAS CR.' as descPropinas, 
                                                                           ISNULL(SUM(en.valorpropina),0)*-1 as valorPropina, 
                                                                           ISNULL(SUM(en.total),0)*-1 as total
                                                                    FROM Notas_cxc1 en 
                                                                    INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                    WHERE en.anulado = 0 
                                                                        AND en.numerocajaapertura = @numeroapertura  
                                                                        AND ISNULL(co.excluyecomprobante,0) != 1 
                                                                ) NotasCR
                                                            ) A
                                                            WHERE A.valorpropina != 0
                                                            GROUP BY codigo, DescVentas, DescPropinas");

                // The tips query uses @numeroapertura in several nested subqueries and in the
                // credit-note branch; this single parameter covers all of them.
                da.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                da.Fill(dtPropinas);
                da.SelectCommand.Parameters.Clear();

                // Removes every row whose ValorPropina is 0 or empty; a DBNull value becomes ""
                // through ToString and is read as 0. After a removal the index steps back, so the
                // row that shifted into position i is tested as well. Example: values 5, 0, 0, 3
                // lose both zero rows and keep 5 and 3. decimal.Parse uses the current culture,
                // the same one that ToString used to format the value.
                for (int i = 0; i < dtPropinas.Rows.Count; i++)
                {
                    if (decimal.Parse((dtPropinas.Rows[i]["ValorPropina"].ToString() == "" ? "0": dtPropinas.Rows[i]["ValorPropina"].ToString())) == 0)
                    {
                        dtPropinas.Rows.Remove(dtPropinas.Rows[i]);
                        i--;
                    }
                }

                dtPropinas.AcceptChanges();

                // The Propinas source holds one row per method with tips, plus the Z01NC row when
                // credit notes carry tips.
                ReportDataSource rds6 = new ReportDataSource("Propinas", dtPropinas);
                this.reportViewer1.LocalReport.DataSources.Add(rds6);

                da.SelectCommand.CommandText = string.Empty;
                // Anuladas lists the number and total of each voided invoice of the session
                // (anulado = 1), one row per invoice with no grouping. Held invoices and excluded
                // sequences are still skipped.
                da.SelectCommand.CommandText = string.Format(@"SELECT numero, 
                                                                           total 
                                                                    FROM facturas1 en 
                                                                    INNER JOIN Consecutivos co ON co.idconsecutivo = en.idconsecutivo
                                                                    WHERE en.anulado = 1 
                                                                        AND en.espera = 0 
                                                                        AND ISNULL(co.excluyecomprobante,0) != 1 
                                                                        AND en.numerocajaapertura = @numeroapertura");

                da.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                da.Fill(dtFacturasAnuladas);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rds7 = new ReportDataSource("Anuladas", dtFacturasAnuladas);
                this.reportViewer1.LocalReport.DataSources.Add(rds7);

                da.SelectCommand.CommandText = string.Empty;
                // CajaApertura returns every column of the session's CajasAperturas row, matched
                // on numero without regard to case. An unknown session number leaves this table
                // empty.
                da.SelectCommand.CommandText = string.Format(@"SELECT * 
                                                                    FROM cajasaperturas 
                                                                    WHERE UPPER(numero) = UPPER(@numeroapertura)");
                da.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                da.Fill(dtCajaApertura);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rds8 = new ReportDataSource("CajaApertura", dtCajaApertura);
                this.reportViewer1.LocalReport.DataSources.Add(rds8);

                // The report definition is read at run time from
                // ComprobanteInformeDiarioXCaja.rdlc in the application's base directory, so that
                // file has to ship next to the executable.
                Root = AppDomain.CurrentDomain.BaseDirectory;

                reportPath = System.IO.Path.Combine(Root, "ComprobanteInformeDiarioXCaja.rdlc");
                this.reportViewer1.LocalReport.ReportPath = reportPath;
                // Lets the report load images that are referenced from outside the report
                // definition.
                this.reportViewer1.LocalReport.EnableExternalImages = true;

                // Lets the viewer show prompts for report parameters; inicio and fin still receive
                // their values in code just below.
                this.reportViewer1.ShowParameterPrompts = true;

                // Both inicio and fin are set to the moment the report is built, as yyyy-MM-dd
                // HH:mm text on a 24-hour clock. No query uses these values; they only go to the
                // report. The report must declare both names, or SetParameters throws.
                ReportParameter p2 = new ReportParameter("inicio", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                this.reportViewer1.LocalReport.SetParameters(p2);

                ReportParameter p1 = new ReportParameter("fin", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                this.reportViewer1.LocalReport.SetParameters(p1);

                // Comes last so that report processing sees every data source added above and both
                // parameters.
                this.reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Any failure in connecting, running a query, the company-name override or report
                // setup ends here. The error is shown modally with this form as owner, the dialog
                // is disposed, and the method returns once the finally block has run. Sources
                // added before the failure stay on the viewer until the next run clears them.
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return;
            }
            finally
            {
                // Runs on success and on failure. The connection is closed only if Open succeeded.
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();

                // The adapter, the connection and the tables listed are disposed once report setup
                // has finished or failed.
                da.Dispose();
                cnn.Dispose();
                dtMediosPagos.Dispose();
                dtMovFamilia.Dispose();
                dtSource.Dispose();
                dtMovImpuestos.Dispose();
                dtInformacionEmpresa.Dispose();
                dtPropinas.Dispose();
                dtCajaApertura.Dispose();
            }
        }
        /// <summary>
        /// Rebuilds the whole report from the database, so the amounts include any sale or note
        /// recorded since the form opened.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Passes the session number and the printer currently set in the viewer's PrinterSettings
        /// to ReglasNegocio.General.ImprimirComprobanteDiarioXCajaTexto. Nothing here reads the
        /// report data, only those two values. Errors are shown the same way as in CargarReporte.
        /// </summary>
        private void btnTirilla_Click(object sender, EventArgs e)
        {
            try
            {
                ReglasNegocio.General.ImprimirComprobanteDiarioXCajaTexto(numerocierrecaja, reportViewer1.PrinterSettings.PrinterName);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return;
            }
        }

        /// <summary>
        /// Exports the report currently held by the viewer, so Render works on the LocalReport as
        /// the last CargarReporte left it.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {

                // Answering No returns before anything is rendered or written.
                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                String Root;

                // Files go to the temp folder under the base directory. The name joins COMPROBANTE
                // DIARIO, today's date and six characters taken from index 1 of a new GUID; for
                // example, a GUID starting with 3f2504e0 gives f2504e. Two exports on the same day
                // are therefore unlikely to share a name.
                Root = AppDomain.CurrentDomain.BaseDirectory;

                //Export the RDLC Report to Byte Array.
                var filenombre = "COMPROBANTE DIARIO" + "_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                // Render needs these out variables; the MIME type, encoding, extension, stream ids
                // and warnings are not used afterward.
                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string extension;

                // "PDF" selects the PDF renderer, and null device info keeps its defaults. The
                // whole document comes back as one byte array held in memory.
                byte[] bytes = this.reportViewer1.LocalReport.Render(
                     "PDF", null, out mimeType, out encoding, out extension,
                    out streamids, out warnings);

                //Now that you have all the bytes representing the PDF report, buid and send the email.
                string chemindoc = Path.Combine(Root + "temp\\", filenombre + ".pdf");

                // FileMode.Create creates the file or overwrites one with the same name. The temp
                // folder is not created here, so it must already exist; otherwise the write throws
                // and the error goes to the catch block.
                using (FileStream stream = new FileStream(chemindoc, FileMode.Create))
                {
                    // Writes the whole PDF in a single call from the start of the array.
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }

                // The subject carries the date and a 12-hour clock time (hh). The attachment path
                // is built again from Root and filenombre. A false result shows a warning, while
                // exceptions go to the catch block.
                if (ReglasNegocio.General.EnviarCorreoInformes("COMPROBANTE DIARIO " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "COMPROBANTE DIARIO", Root + "temp\\\\" + filenombre + ".pdf"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return;
            }
        }   
    }
}
