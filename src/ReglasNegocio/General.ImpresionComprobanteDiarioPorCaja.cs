/*
 * Prints a plain-text daily closing ticket for one cash-register opening. A single open
 * SqlConnection and one reused SqlDataAdapter run a series of queries filtered by the opening
 * number, each into its own DataTable: sales per product group, a summary per register and
 * numbering sequence, payment methods, the tax breakdown, company data, tips, voided invoices, the
 * opening row and a wording setting. Invoices count as positive and credit notes of the same
 * opening are negated, so each section shows net amounts. The tables are then written section by
 * section into a 39-character-wide text buffer while running totals are kept, and the finished
 * text goes to a PCPrint object. Any exception stops the ticket and is shown in an error dialog,
 * and the finally block closes the connection.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using PC;
using System.Configuration;
using PdfiumViewer;
using RawPrint;
using System.Drawing.Printing;
using DevExpress.Printing.ExportHelpers;
using DevExpress.XtraGrid;


namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        #region "NuevoCierre"

        /// <summary>
        /// numerocierrecaja is compared with numerocajaapertura on documents and with
        /// CajasAperturas.numero, so it must hold the opening number, not a stored closing number.
        /// An empty strNombreImpresora makes the method fall back to the user's printer and then to
        /// the system default. The method returns nothing and reports failures only through a
        /// dialog.
        /// </summary>
        public static void ImprimirComprobanteDiarioXCajaTexto(string numerocierrecaja, string strNombreImpresora)
        {
            // The connection is created outside the try block and left unopened, so the finally
            // block can check its State and dispose it whether or not Open succeeded.
            SqlConnection SqlConn = new SqlConnection();
            // One adapter and one command serve every query below. Between Fill calls, only the
            // command text and its parameter change.
            SqlDataAdapter Adapter = new SqlDataAdapter();
            // Each DataTable receives one query's rows once and is only read afterwards. The
            // exception is dtaPropina, whose zero-tip rows are removed in code after the fill.
            DataTable dtaEmpresa = new DataTable();
            DataTable dtaIngresos = new DataTable();
            DataTable dtaCierreCaja = new DataTable();
            DataTable dtaMediospago = new DataTable();
            DataTable dtaMovImpuestos = new DataTable();
            DataTable dtaPropina = new DataTable();
            DataTable dtaAnulados = new DataTable();
            // dtAperturaCierre holds the CajasAperturas row for this opening. It is the only
            // source of the header dates and of the fallback register line.
            DataTable dtAperturaCierre = new DataTable();
            // dtaConfiguracion receives the rows for the propina/servicio setting, and only its
            // first row is read.
            DataTable dtaConfiguracion = new DataTable();
            // The PCPrint object is created up front, but it receives its text, printer and page
            // settings only after the whole ticket text is built.
            PCPrint pc = new PCPrint();
            // Everything from opening the connection to sending the print job sits in one try
            // block. A failure in any query, number parse or date conversion therefore stops the
            // ticket before Print is reached.
            try
            {
                // ConnectionStrings returns null for a missing "globalConexion" entry. Reading
                // ConnectionString then throws, and the catch block shows the error.
                SqlConn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // Open runs before any command is built. If it fails, the catch block reports it
                // and the finally block finds the connection still closed.
                SqlConn.Open();
                // The command is created once and bound to the open connection. Later queries only
                // replace CommandText.
                Adapter.SelectCommand = new SqlCommand();
                Adapter.SelectCommand.Connection = SqlConn;
                // Sales per product group. Each line's Valor is treated as tax-inclusive: dividing
                // it by 1 plus (IVA + impoconsumo)/100 gives the net unit price, then the
                // descuento percentage is taken off and the result is multiplied by cantidad. For
                // example, Valor 119, IVA 19, impoconsumo 0, descuento 10 and cantidad 2 give 100
                // net, 90 after discount, and a base of 180. Taxes are 180 × 0.19 = 34.2, rounded
                // to 34, and ValorTotal is the separately rounded base plus tax, 214.
                Adapter.SelectCommand.CommandText = string.Format(@"--Movimiento por familia (grupo)
	                                                                    select g.idgrupo, g.Grupo, 
	                                                                    ROUND(sum(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as ValorBase, 
                                                                        
	                                                                   --- ROUND(sum(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100)))*(DE.descuento/100))*DE.Cantidad),0) as ValorDescuento,
                                                                        ROUND(SUM((de.valor*de.cantidad)*(de.descuento/100)),0) as  ValorDescuento,
	                                                                    ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as ValorImpuestos, 
	                                                                    ROUND(sum(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) +
	                                                                    ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as ValorTotal
	                                                                    from Facturas1 en 
	                                                                    inner join Facturas2 de on en.Numero=de.numero
	                                                                    inner join Referencias r on r.idreferencia=de.idreferencia  
	                                                                    left outer join Grupos g on g.IdGrupo=r.idgrupo
	                                                                    left outer join CajasAperturas ca on ca.numero=en.numerocajaapertura
		                                                                    where en.anulado=0 and en.espera=0 
		                                                                     and en.numerocajaapertura=@numeroapertura 
		                                                                    
	                                                                    group by g.grupo, g.IdGrupo
	                                                                    UNION ALL
	                                                                    select g.idgrupo, g.Grupo, 
	                                                                  --  ROUND(sum(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1 as ValorBase, 
                                                                         ROUND(sum(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1 as ValorBase, 
	                                                                    ROUND(sum(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00))*DE.Cantidad),0)*-1 as ValorDescuento,
	                                                                    ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0)*-1 as ValorImpuestos, 
	                                                                    (ROUND(sum(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0) +
	                                                                    ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0))*-1 as ValorTotal
	                                                                    from Notas_CxC1 en 
	                                                                    inner join Notas_CxC2 de on en.Numero=de.numero
	                                                                    inner join Referencias r on r.idreferencia=de.idreferencia 
	                                                                    left outer join Grupos g on g.IdGrupo=r.idgrupo
	                                                                    left outer join CajasAperturas ca on ca.numero=en.numerocajaapertura
		                                                                    where en.anulado=0 and
		                                                                    en.numerocajaapertura=@numeroapertura   
	                                                                    group by g.grupo, g.IdGrupo");
                // The same SqlCommand is reused for every query, so its parameters are cleared
                // after each Fill. Adding "numeroapertura" a second time without clearing would
                // give the command a duplicate parameter name. SqlClient accepts the name without
                // the leading @.
                Adapter.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                // On the invoice half, ValorDescuento is taken from the gross price, so the
                // example line gives 119 × 2 × 0.10 = 23.8, rounded to 24. The credit-note half
                // takes the discount from the net price (100 × 0.10 × 2 = 20) and negates it.
                // UNION ALL keeps the two halves apart, so one group can yield two rows. Lines
                // whose reference has no group join to NULL and fall together into one row with an
                // empty idgrupo and Grupo.
                Adapter.Fill(dtaIngresos);
                Adapter.SelectCommand.Parameters.Clear();

                // One row per register and numbering sequence (consecutivo), for invoices and then
                // for credit notes. The first and last document are picked by fecha, with numero
                // breaking ties only for the last one. TotalCaja excludes tips, so the sales
                // column does not double-count what the tips section shows. Note totals are
                // negated. cierre is the stored closing number, or 0 when it has none.
                Adapter.SelectCommand.CommandText = string.Format(@"select 
                                                                        distinct (SELECT TOP 1 Caja from Cajas c where c.idcaja=en.idcaja) as caja, (SELECT TOP 1 serial from Cajas c where c.idcaja=en.idcaja) as serial, 
                                                                                 ---      ( select orden from  (select ROW_NUMBER() OVER() as orden ,numero from CajasAperturas 
                                                                                  ---      where caja=en.idcaja order by numero) as reg
                                                                                  ---      where  numero=@numeroapertura) as cierre,
                                                                                    ISNULL(ca.numcierre,0) as cierre,
                                                                                        co.idconsecutivo, 
                                                                       	
                                                                        (SELECT TOP 1 numero from Facturas1 where anulado=0 and espera=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura       order by fecha) as primerafactura,
			                                                                        (SELECT TOP 1 numero from Facturas1 where anulado=0 and espera=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura    order by  fecha desc, numero desc) as ultimafactura,
			                                                                        (select count(numero) from facturas1 where anulado=0 and espera=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura    )  as Transacciones,
			                                                                        (select sum(total-ISNULL(valorpropina,0)) from facturas1 where anulado=0 and espera=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura   ) as TotalCaja,
			                                                                        (select sum(ISNULL(valorpropina,0)) from facturas1 where anulado=0 and espera=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura   ) as Propinas
			
			                                                                        from Facturas1 en 
			                                                                        inner join Consecutivos co on co.idconsecutivo=en.idconsecutivo
			                                                                        left outer join CajasAperturas ca on ca.numero=en.numerocajaapertura
			                                                                        where en.anulado=0 and en.espera=0 and en.numerocajaapertura=@numeroapertura   
                                                                                    group by en.idcaja, co.idconsecutivo, ca.numcierre
			
						                                                                        UNION ALL
			                                                                        select (SELECT TOP 1 Caja from Cajas c where c.idcaja=en.idcaja) as caja, (SELECT TOP 1 serial from Cajas c where c.idcaja=en.idcaja) as serial, 
                                                                                  --- ( select orden from  (select ROW_NUMBER() OVER() as orden ,numero from CajasAperturas 
                                                                                   ---     where caja=en.idcaja order by numero) as reg
                                                                                    ---    where  numero=@numeroapertura) as cierre, 
                                                                                 ISNULL(ca.numcierre,0) as cierre,
                                                                                    co.idconsecutivo,
			                                                                        (SELECT TOP 1 numero from Notas_CxC1 where anulado=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura      order by fecha) as primerafactura,
			                                                                        (SELECT TOP 1 numero from Notas_CxC1 where anulado=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura     order by  fecha desc, numero desc) as ultimafactura,
			                                                                        (select count(numero) from Notas_CxC1 where anulado=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura     ) as Transacciones,
			                                                                        (select sum((total-ISNULL(valorpropina,0))*-1) from Notas_CxC1 where anulado=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura     ) as TotalCaja,
			                                                                        (select sum(ISNULL(valorpropina*-1,0)) from Notas_CxC1 where anulado=0 and idcaja=en.idcaja and idconsecutivo=co.idconsecutivo and numerocajaapertura=@numeroapertura     ) as Propinas
			                                                                        from Notas_CxC1 en 
			                                                                        inner join Consecutivos co on co.idconsecutivo=en.idconsecutivo
			                                                                        left outer join CajasAperturas ca on ca.numero=en.numerocajaapertura
			                                                                        where en.anulado=0 and en.numerocajaapertura=@numeroapertura    
			                                                                        
			                                                                        group by en.idcaja, co.idconsecutivo, ca.numcierre");
                // For example, if a register issued invoices and two credit notes in one sequence,
                // two rows result: one spanning the invoices with a positive total, and one
                // spanning the notes with a negated total and a count of 2.
                Adapter.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                // The invoice half uses DISTINCT and the note half does not. Both group by
                // register, sequence and numcierre, though, so each yields one row per such
                // combination.
                Adapter.Fill(dtaCierreCaja);
                Adapter.SelectCommand.Parameters.Clear();

                // For invoices, only payment rows with a positive net amount (valor - devuelta)
                // are counted, so change-only or zero rows add no transactions. Credit notes join
                // FormasPago through en.factura, the invoice the note refers to, and subtract that
                // invoice's payments. The outer query then nets both parts per payment method.
                // NumTransactions adds invoice payment rows and note counts together.
                Adapter.SelectCommand.CommandText = string.Format(@"--Medios de pago
                                                                        Select Codigo, Descripcion, sum(totalmediospago) as TotalMediosPago, sum(numtransacciones) as NumTransacciones from (
                                                                        select mp.Codigo, mp.Descripcion, sum(valor-devuelta) as TotalMediosPago, count(fp.numero) NumTransacciones
                                                                        from Facturas1 en 
                                                                        inner join formaspago fp on fp.tipo='F' and fp.numero=en.numero
                                                                        inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where en.anulado=0 and en.espera=0 and en.numerocajaapertura=@numeroapertura    
                                                                        and  valor-devuelta > 0 
                                                                        
                                                                        group by mp.Codigo, mp.Descripcion
                                                                        UNION ALL
                                                                       select mp.Codigo Codigo, mp.Descripcion Descripcion, ISNULL(sum(fp.valor-fp.devuelta),0)*-1 as TotalMediosPago, count(en.numero) NumTransacciones
                                                                            from Notas_CxC1 en  
                                                                            inner join FormasPago fp on fp.tipo='F' and fp.numero=en.factura
                                                                            inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where en.anulado=0 and en.numerocajaapertura=@numeroapertura     
                                                                        group by Codigo, Descripcion) A
                                                                        group by codigo, descripcion");
                // For example, three cash invoice payments of 50 000 in total, plus one credit
                // note against an invoice that was paid 20 000 in cash, give a single cash row of
                // 30 000 with 4 transactions. The note half always subtracts the full payments of
                // the referenced invoice, not the note's own total.
                Adapter.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                // Each payment-method code appears once in dtaMediospago, because the outer query
                // regroups both halves by Codigo and Descripcion.
                Adapter.Fill(dtaMediospago);
                Adapter.SelectCommand.Parameters.Clear();

                // Tax breakdown per rate and classification. A NULL, 'N' or 'NINGUNO'
                // classification is reported as GRAVADO. For 'impuestobolsa' lines, the computed
                // net amount goes into the tax column and the base is forced to 0, so bag tax
                // never inflates the taxable base. The credit-note half is negated so each rate
                // nets out. The 'impuestobolsa' comparison is case-sensitive as written, while the
                // GRAVADO test upper-cases the value first.
                Adapter.SelectCommand.CommandText = string.Format(@"--Mov Impuestos
                                                                        Select PorcImpuesto, clasificacion, sum(base) as Base, sum(valorimpuestos) as ValorImpuestos from (
		                                                                select de.iva+de.impoconsumo as PorcImpuesto, case when (upper(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR upper(ISNULL(r.clasificacionimpuesto,'N'))='N') THEN 'GRAVADO' WHEN r.clasificacionimpuesto='impuestobolsa' THEN 'IMPUESTO A LA BOLSA' ELSE upper(r.clasificacionimpuesto) END clasificacion,
		                                                               
                                                                        case when r.clasificacionimpuesto='impuestobolsa' THEN 0 ELSE  ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0) END    as Base,
                                                                         case when r.clasificacionimpuesto='impuestobolsa' THEN  ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0) ELSE   ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0) END   as ValorImpuestos 
                                                                        -- ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100)))*DE.cantidad),0) as Base,
		                                                               -- ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0) as ValorImpuestos
		                                                                from Facturas2 de 
		                                                                inner join Facturas1 en on en.numero=de.numero
		                                                                inner join Referencias r on r.idreferencia=de.idreferencia 
		                                                                where en.anulado=0 and en.espera=0 
		                                                                and en.numerocajaapertura=@numeroapertura    
		                                                                group by de.iva+de.impoconsumo, r.clasificacionimpuesto
		                                                                UNION ALL
		                                                                select de.iva+de.impoconsumo as PorcImpuesto, case when (upper(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR upper(ISNULL(r.clasificacionimpuesto,'N'))='N') THEN 'GRAVADO' WHEN r.clasificacionimpuesto='impuestobolsa' THEN 'IMPUESTO A LA BOLSA' ELSE upper(r.clasificacionimpuesto) END clasificacion,
		                                                            
                                                                        case when r.clasificacionimpuesto='impuestobolsa' THEN 0 ELSE  ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1  END    as Base,
                                                                        case when r.clasificacionimpuesto='impuestobolsa' THEN  ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1 ELSE   ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100.00)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0)*-1 END   as ValorImpuestos    
                                                                        --  ROUND(sum(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad),0)*-1 as Base, 
		                                                              --   ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)),0)*-1 as ValorImpuestos
		                                                                from Notas_CxC2 de 
		                                                                inner join Notas_CxC1 en on en.numero=de.numero
		                                                                inner join Referencias r on r.idreferencia=de.idreferencia 
		                                                                where en.anulado=0  
		                                                                and en.numerocajaapertura=@numeroapertura   
                                                                group by de.iva+de.impoconsumo, r.clasificacionimpuesto) A
                                                                group by PorcImpuesto, clasificacion");
                // For example, a bag-tax line with Valor 50, IVA and impoconsumo both 0, and
                // cantidad 3 yields 150 in ValorImpuestos and 0 in Base. Because the
                // classification is part of the grouping, bag tax stays on its own row even when
                // its rate matches a GRAVADO rate.
                Adapter.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                // A rate and classification found on both invoices and notes collapse into one row
                // after the outer grouping. For example, 19 % GRAVADO with a base of 1 000 on
                // invoices and 200 on notes yields a single base of 800.
                Adapter.Fill(dtaMovImpuestos);
                Adapter.SelectCommand.Parameters.Clear();

                // Company details need no parameter. The Clear that follows finds the list already
                // empty from the previous Clear.
                Adapter.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                Adapter.Fill(dtaEmpresa);
                Adapter.SelectCommand.Parameters.Clear();

                // Tips are split across payment methods per invoice. Each method's share starts as
                // the smaller of the invoice tip (max of valorpropina) and what that method paid.
                // When those shares over the whole invoice add up to more than the tip, methods are
                // taken in code order and each gets what is left of the tip after the earlier
                // methods, up to its own share. Otherwise it keeps its own share.
                // For example, a tip of 15 on an invoice paid 8 in cash alone gives cash a share
                // of 8. A tip of 10 on 30 paid by card alone gives the card 10. Negative shares
                // are clamped to 0, and methods whose share comes out as 0 are dropped before
                // grouping. Credit notes add one row under the fixed code 'Z01NC' with negated
                // totals and tips. Rows whose total tip is 0 are filtered both here and again in
                // code. The anulado flag on FormasPago is compared as both '0' and 'False' because
                // either text form can appear there.
                Adapter.SelectCommand.CommandText = string.Format(@"--> Propinas

		                                                                    Select codigo, DescVentas, sum(TotalVentas) as TotalVentas, DescPropinas, sum(ValorPropina) as ValorPropina, sum(Total) as Total 
                                                                            from (
                                                                                --1 Mas externo
                                                                                Select Ing.codigo, Ing.DescVentas, Total-ISNULL(ValorPropina,0) TotalVentas, Prop.DescPropinas, ISNULL(Prop.ValorPropina,0) as ValorPropina, Ing.Total
                                                                                from
                                                                                (
                                                                                    --2
                                                                                    select mp.codigo, mp.descripcion DescVentas, sum(valor-devuelta) Total
                                                                                    from FormasPago fp
                                                                                    inner join MediosPago mp on mp.codigo=fp.mediopago 
                                                                                    where fp.numerocajaapertura=@numeroapertura and (fp.anulado='0' or fp.anulado='False') and not (fp.valor=0 and fp.devuelta=0)  
                                                                                    group by mp.codigo, mp.descripcion
                                                                                ) Ing
                                                                                left outer join 
                                                                                (
                                                                                    --3
                                                                                    Select Propinas.mediopago, 'PROPINA ' + mp.descripcion as DescPropinas, ISNULL(Sum(ValorPropina),0) ValorPropina from 
                                                                                    (
                                                                                        --4
                                                                                        Select P1.mediopago, sum(Propina) ValorPropina from
                                                                                        (
                                                                                            Select 
                                                                                                MedioPago, 
                                                                                                numerocajaapertura, 
                                                                                                numero, 
                                                                                                pagado as valorFP, 
                                                                                                case when propinamediopago > 0 then propinamediopago else 0 end as Propina
                                                                                            from 
                                                                                            (
                                                                                                Select 
                                                                                                    MedioPago, 
                                                                                                    numerocajaapertura, 
                                                                                                    numero, 
                                                                                                    pagado,
                                                                                                    propinaTotal,
                                                                                                    case when propinaTotal>pagado then pagado else propinaTotal end as pagable,
                                                                                                    case 
                                                                                                        when SUM(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero) > propinaTotal
                                                                                                        then case when SUM(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero order by MedioPago rows unbounded preceding) <= propinaTotal
                                                                                                            then case when propinaTotal>pagado then pagado else propinaTotal end
                                                                                                            else propinaTotal - (SUM(case when propinaTotal>pagado then pagado else propinaTotal end) over (partition by numerocajaapertura, numero order by MedioPago rows unbounded preceding) -
                                                                                                            case when propinaTotal>pagado then pagado else propinaTotal end) end
                                                                                                        else case when propinaTotal>pagado then pagado else propinaTotal end
                                                                                                    end as propinamediopago
                                                                                                from 
                                                                                                (
                                                                                                    select 
                                                                                                        fp1.MedioPago, 
                                                                                                        fp1.numerocajaapertura, 
                                                                                                        fp1.numero,
                                                                                                        sum(valor-devuelta) as pagado,
                                                                                                        max(en.valorpropina) as propinaTotal
                                                                                                    from FormasPago fp1
                                                                                                    inner join Facturas1 en on fp1.numero=en.numero 
                                                                                                    where fp1.numerocajaapertura=@numeroapertura 
                                                                                                    and (fp1.anulado='0' or fp1.anulado='False') 
                                                                                                    and not (fp1.valor=0 and fp1.devuelta=0)
                                                                                                    group by fp1.MedioPago, fp1.numerocajaapertura, fp1.numero
                                                                                                ) A
                                                                                            ) B 
                                                                                        ) P1 
                                                                                        where P1.Propina <> 0
                                                                                        group by P1.mediopago
                                                                                    ) Propinas 
                                                                                    inner join MediosPago mp on mp.codigo=Propinas.mediopago
                                                                                    group by Propinas.mediopago, mp.descripcion
                                                                                ) Prop on Prop.mediopago=Ing.codigo

                                                                                UNION ALL

                                                                                Select 'Z01' + 'NC' as codigo, 
                                                                                       'PROPINA NOTAS CR.' as DescVentas, 
                                                                                       ISNULL(sum(en.total),0)*-1, 
                                                                                       'PROPINA NOTAS CR.' as DescPropinas, 
                                                                                       ISNULL(sum(en.valorpropina),0)*-1 as ValorPropina, 
                                                                                       (ISNULL(sum(en.total),0)+ISNULL(sum(en.valorpropina),0))*-1 as Total  
                                                                                from Notas_cxc1 en 
                                                                                where en.anulado=0 and en.numerocajaapertura=@numeroapertura   
                                                                            ) A
                                                                            where A.valorpropina != 0
                                                                            group by codigo, DescVentas, DescPropinas");
                // A two-method example: a tip of 10 on an invoice paid 6 in cash and 30 by card,
                // with cash's code sorting first. The shares start at 6 and 10, and their sum of
                // 16 exceeds the tip. Cash's running sum of 6 is within 10, so cash keeps 6. The
                // card's running sum of 16 is not, so the card gets 10 − (16 − 6 − 10 + 6)… more
                // simply, 10 − (16 − 10) = 4. Together that makes 10.
                Adapter.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                // The resulting rows are one per payment-method code that received a tip share,
                // plus at most one credit-note row. Each ValorPropina is the sum of that method's
                // per-invoice shares.
                Adapter.Fill(dtaPropina);
                Adapter.SelectCommand.Parameters.Clear();

                // This loop repeats the SQL's zero-tip filter in code. ToString and decimal.Parse
                // both use the current culture, so the value round-trips between them.
                for (int j = 0; j < dtaPropina.Rows.Count; j++)
                {
                    // A NULL tip arrives as DBNull, whose ToString() is "", so it is treated as 0
                    // and the row is removed. After a removal, j is stepped back so the row that
                    // slid into position j is not skipped.
                    if (decimal.Parse(dtaPropina.Rows[j]["ValorPropina"].ToString() == "" ? "0" : dtaPropina.Rows[j]["ValorPropina"].ToString()) == decimal.Zero)
                    {
                        // Rows.Remove takes the row out of the collection at once, which is why
                        // the rows after it shift down one index.
                        dtaPropina.Rows.Remove(dtaPropina.Rows[j]);
                        j--;
                    }
                }
                // AcceptChanges commits the removals so later loops see only the remaining rows,
                // with none left in a Deleted state.
                dtaPropina.AcceptChanges();

                // Voided invoices are listed on their own. Every other section filters anulado=0,
                // so these amounts appear only here.
                Adapter.SelectCommand.CommandText = string.Format(@"select numero, total 
                                                                    from facturas1 en 
                                                                    where UPPER(en.anulado)='1' 
                                                                    and UPPER(en.espera)='0' 
                                                                    and UPPER(en.numerocajaapertura)=UPPER(@numeroapertura)");
                // Unlike the other queries, these filters compare anulado, espera and the opening
                // number as upper-cased text. A voided invoice that is still on hold, with espera
                // other than '0', is not listed.
                Adapter.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                Adapter.Fill(dtaAnulados);
                Adapter.SelectCommand.Parameters.Clear();

                // The opening row supplies the start and end dates for the header. Its cierre
                // value is the position of this opening among all openings of the same register,
                // ordered by numero, with 1 for the first. That value is printed only when no
                // sales rows exist. The code below reads Rows[0] without checking, so a number
                // with no opening row throws, and the error is reported by the catch block.
                Adapter.SelectCommand.CommandText = string.Format(@"select ca.*,
                                                                   (select TOP 1 serial from Cajas c where UPPER(c.idcaja)=UPPER(ca.caja)) as serial,
                                                                   (select orden 
                                                                    from (
                                                                        select ROW_NUMBER() OVER(ORDER BY numero) as orden,
                                                                               numero 
                                                                        from CajasAperturas 
                                                                        where UPPER(caja)=UPPER(ca.caja)
                                                                    ) as reg
                                                                    where UPPER(numero)=UPPER(@numeroapertura)
                                                                   ) as cierre 
                                                            from cajasaperturas ca
                                                            where UPPER(ca.numero)=UPPER(@numeroapertura)");
                Adapter.SelectCommand.Parameters.AddWithValue("numeroapertura", numerocierrecaja);
                // Only rows whose numero matches the opening are returned, and only Rows[0] is
                // read afterwards.
                Adapter.Fill(dtAperturaCierre);
                Adapter.SelectCommand.Parameters.Clear();

                // The wording defaults to "propina". The word changes to "servicio" only when the
                // setting, trimmed and lower-cased, is "servicio" or "servicios". A missing
                // Configuracion row keeps the default.
                Adapter.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where definicion='propinaoservicio'");
                // This query takes no parameter and reuses the command after the earlier Clear.
                Adapter.Fill(dtaConfiguracion);
                // strpropina ends up holding either "propina" or "servicio". Later code only ever
                // compares it with "propina".
                string strpropina = "propina";
                if (dtaConfiguracion.Rows.Count > 0)
                {
                    // A DBNull valor turns into an empty string, which matches no case and keeps
                    // "propina". For example, " Servicios " is trimmed and lower-cased to
                    // "servicios" and switches the wording.
                    switch (dtaConfiguracion.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                        case "servicios":
                            strpropina = "servicio";
                            break;
                    }
                }


                // The MemoEdit serves only as a text buffer for the ticket. The font actually
                // printed is PrinterFont, set further down. Every column relies on fixed-width
                // characters, so both fonts are monospaced Consolas.
                MemoEdit txtImprimir = new MemoEdit();
                txtImprimir.Properties.Appearance.Font = new Font("Consolas", 7);
                txtImprimir.Properties.Appearance.Options.UseFont = true;
                // txt is scratch text. Each centered or labeled line is built in it before being
                // appended to the buffer.
                string txt = "";

                txt = "COMPROBANTE DE INFORME DIARIO";
                // Centers text in a 39-character ticket line. The text is first right-aligned to
                // (39 + length) / 2 columns, then padded on the right to 39. For example,
                // "MOVIMIENTO DE CAJA" has 18 characters, so the first step uses (39 + 18) / 2 =
                // 28 columns, giving 10 leading spaces, and the second step adds 11 trailing
                // spaces. Text longer than 39 characters is not cut.
                txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                // "==" padded on the right with '=' to 39 characters gives a full rule line. The
                // starting text only has to be shorter than 39 characters.
                txt = "==".PadRight(39, '=');
                // Every append builds a new string from the whole Text plus the new line, so the
                // ticket grows in print order inside one buffer.
                txtImprimir.Text = txtImprimir.Text + txt + Environment.NewLine;

                // Each company field is printed only when an InformacionEmpresa row exists, and
                // only the first row is used.
                if (dtaEmpresa.Rows.Count > 0)
                {
                    // An empty NombreComercial centers to (39 + 0) / 2 = 19 spaces, which are then
                    // padded to 39. A blank line is still printed.
                    txt = dtaEmpresa.Rows[0]["NombreComercial"].ToString();
                    txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                }
                // Each of these blocks repeats the same row-count test. Without an
                // InformacionEmpresa row, the whole company block is skipped and the title rule is
                // followed directly by the date block.
                if (dtaEmpresa.Rows.Count > 0)
                {
                    // The "NIT: " prefix is printed even when Nit is empty, unlike the phone lines
                    // further down.
                    txt = "NIT: " + dtaEmpresa.Rows[0]["Nit"].ToString();
                    txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                }
                if (dtaEmpresa.Rows.Count > 0)
                {
                    txt = dtaEmpresa.Rows[0]["RazonSocial"].ToString();
                    txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                }
                if (dtaEmpresa.Rows.Count > 0)
                {
                    // Direccion has no emptiness check, so an empty address still produces a
                    // centered blank line.
                    txt = dtaEmpresa.Rows[0]["Direccion"].ToString();
                    txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                }
                if (dtaEmpresa.Rows.Count > 0)
                {
                    // Telefono is printed only when its text is non-empty. A DBNull value also
                    // gives an empty string and is skipped.
                    if (dtaEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        txt = "TELEFONO: " + dtaEmpresa.Rows[0]["Telefono"].ToString();
                        txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                    }
                }
                if (dtaEmpresa.Rows.Count > 0)
                {
                    if (dtaEmpresa.Rows[0]["Celular"].ToString() != "")
                    {
                        txt = "CELULAR: " + dtaEmpresa.Rows[0]["Celular"].ToString();
                        // The mobile number is printed left-aligned, unlike the centered header
                        // lines above it.
                        txtImprimir.Text = txtImprimir.Text + txt + Environment.NewLine;
                    }
                }

                txtImprimir.Text = txtImprimir.Text + "======".PadRight(39, '=') + Environment.NewLine;
                // FechaApertura is parsed from its string form using the current culture, then
                // printed as day/month/year with hours and minutes.
                txt = "FECHA INICIO: " + DateTime.Parse(dtAperturaCierre.Rows[0]["FechaApertura"].ToString()).ToString("dd/MM/yyyy HH:mm");
                // A DBNull FechaApertura gives an empty string, which DateTime.Parse rejects. The
                // catch block then reports the error and nothing is printed.
                txtImprimir.Text = txtImprimir.Text + txt + Environment.NewLine;
                // FechaCierre is empty while the opening is still open. In that case, the end-date
                // label is printed with no date.
                if (!string.IsNullOrEmpty(dtAperturaCierre.Rows[0]["FechaCierre"].ToString()))
                {
                    // "FECHA FIN:" is padded with spaces to 14 characters, the length of "FECHA
                    // INICIO: ", so both dates start in the same column.
                    txt = "FECHA FIN:    " + DateTime.Parse(dtAperturaCierre.Rows[0]["FechaCierre"].ToString()).ToString("dd/MM/yyyy HH:mm");
                }
                else
                {
                    txt = "FECHA FIN:    ";
                }
                txtImprimir.Text = txtImprimir.Text + txt + Environment.NewLine;
                // This rule closes the date block whether or not an end date was printed.
                txtImprimir.Text = txtImprimir.Text + "======".PadRight(39, '=') + Environment.NewLine;

                txt = "MOVIMIENTO DE CAJA";
                txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // The header spans two lines. The first names the register, first and last
                // document, transaction count and sales columns. The second adds the "INICIAL" and
                // "FINAL" captions under the two document columns.
                txtImprimir.Text = txtImprimir.Text + "CAJA".PadRight(6) + "MOV".PadRight(9) + "MOV".PadRight(9) + "# TRANS".PadRight(10) + "VENTAS" + Environment.NewLine;
                // The second header line has no captions for the count and sales columns, so it
                // ends after the padding.
                txtImprimir.Text = txtImprimir.Text + "".PadRight(6) + "INICIAL".PadRight(9) + "FINAL".PadRight(9) + "".PadRight(10) + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;

                // Both totals cover every row of dtaCierreCaja. Credit-note rows, whose TotalCaja
                // is negated, therefore reduce sumMovs, while their Transacciones still add to
                // sumTrans.
                decimal sumTrans = 0;
                decimal sumMovs = 0;
                // Each row prints the register, first and last document, count and sales amount.
                // PadRight never cuts, so a value wider than its column pushes the rest of the
                // line to the right.
                for (int i = 0; i < dtaCierreCaja.Rows.Count; i++)
                {
                    // A SUM over no rows gives NULL, which ToString() turns into "", so an empty
                    // TotalCaja counts as 0. Amounts use the "c0" format, the current culture's
                    // currency with no decimals.
                    txtImprimir.Text = txtImprimir.Text + dtaCierreCaja.Rows[i]["caja"].ToString().PadRight(6) + dtaCierreCaja.Rows[i]["primerafactura"].ToString().PadRight(10) + dtaCierreCaja.Rows[i]["ultimafactura"].ToString().PadRight(10) + dtaCierreCaja.Rows[i]["Transacciones"].ToString().PadRight(4) + decimal.Parse(dtaCierreCaja.Rows[i]["TotalCaja"].ToString() == "" ? "0" : dtaCierreCaja.Rows[i]["TotalCaja"].ToString()).ToString("c0") + Environment.NewLine;
                    // Transacciones comes from COUNT, which returns 0 rather than NULL, so it is
                    // parsed without the empty-string check.
                    sumTrans = sumTrans + decimal.Parse(dtaCierreCaja.Rows[i]["Transacciones"].ToString());
                    sumMovs = sumMovs + decimal.Parse(dtaCierreCaja.Rows[i]["TotalCaja"].ToString()==""?"0":dtaCierreCaja.Rows[i]["TotalCaja"].ToString());
                }
                // The register, serial and closing block follows directly after the sales rows.
                // The sales total line is printed only after that block.
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "CAJA".PadRight(12) + "SERIAL".PadRight(18) + "CIERRE" + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // With no sales or notes in this opening, the register, serial and closing order
                // come from the opening row instead, so the ticket still identifies the register.
                if (dtaCierreCaja.Rows.Count == 0)
                {
                    // When there is no opening row either, nothing is printed under this header.
                    if (dtAperturaCierre.Rows.Count > 0)
                    {
                    // Here cierre is the ROW_NUMBER position from the opening query; for example,
                    // the third opening of a register prints 3. The rows in the other branch print
                    // the stored numcierre, or 0 when none is stored.
                    txtImprimir.Text = txtImprimir.Text + dtAperturaCierre.Rows[0]["caja"].ToString().PadRight(8) + dtAperturaCierre.Rows[0]["serial"].ToString().PadRight(25) + dtAperturaCierre.Rows[0]["cierre"].ToString()+ Environment.NewLine;
                    }
                }
                else
                {
                    // One identification line is printed per register and sequence row, so a
                    // register with both invoices and notes appears twice.
                    for (int i = 0; i < dtaCierreCaja.Rows.Count; i++)
                    {
                        txtImprimir.Text = txtImprimir.Text + dtaCierreCaja.Rows[i]["caja"].ToString().PadRight(8) + dtaCierreCaja.Rows[i]["serial"].ToString().PadRight(25) + dtaCierreCaja.Rows[i]["cierre"].ToString() + Environment.NewLine;
                    }
                }

                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // The count total is formatted with "c0" like the amounts, so it carries the
                // currency symbol and no decimals.
                txtImprimir.Text = txtImprimir.Text + "       TOTAL".PadRight(22) + sumTrans.ToString("c0").PadRight(6) + sumMovs.ToString("c0")  + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "======".PadRight(39, '=') + Environment.NewLine;

                txt = "MOVIMIENTOS POR CATEGORIA" ;
                txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "VR DESC".PadRight(9) + "VR BASE".PadRight(9) + "VR IMPUES".PadRight(11) + "VR TOTAL" + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;

                // dtagruparcategoria starts as an empty table, so the group loop runs zero times
                // when there are no income rows.
                DataTable dtagruparcategoria = new DataTable();
                // Grouping by idgrupo and keeping the first row gives one header row per product
                // group. Without any income rows, the table stays empty and no groups are printed.
                if (dtaIngresos.Rows.Count > 0)
                    dtagruparcategoria = dtaIngresos.AsEnumerable()
                    .GroupBy(r => r.Field<string>("idgrupo"))
                    .Select(g => g.First())
                           .CopyToDataTable();
                // dtt holds only the current group's rows and is replaced on each pass of the
                // group loop.
                DataTable dtt = new DataTable();
                // resultingRows is a deferred LINQ query. It is evaluated each time Any or
                // CopyToDataTable enumerates it.
                EnumerableRowCollection<DataRow> resultingRows = null;
                // These four totals run across every group and both halves, so they end as the net
                // discount, base, tax and total for the opening.
                decimal totalvd = 0;
                decimal totalvb = 0;
                decimal totalvi = 0;
                decimal totalvt = 0;
                // Groups are visited in the order in which their first row appears in dtaIngresos.
                for (int fila = 0; fila < dtagruparcategoria.Rows.Count; fila++)
                {
                    // A NULL group's Grupo prints as an empty string, so its header shows only the
                    // arrow.
                    txtImprimir.Text = txtImprimir.Text + "---->" + dtagruparcategoria.Rows[fila]["Grupo"].ToString() + Environment.NewLine;
                    // The match compares ToString values. DBNull ids, which become empty strings,
                    // therefore match each other, and all ungrouped lines print under one header.
                    resultingRows = from w in dtaIngresos.AsEnumerable()
                                        where w["idgrupo"].ToString() == dtagruparcategoria.Rows[fila]["idgrupo"].ToString()
                                        select w;

                    // CopyToDataTable throws on an empty sequence, so an empty clone with the same
                    // columns stands in when nothing matches.
                    dtt = resultingRows.Any() ? resultingRows.CopyToDataTable() : dtaIngresos.Clone();
                    // A group can have two rows, one for invoices and one for negated credit
                    // notes, and each row is printed on its own line. Running totals add both
                    // rows.
                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        // For example, a group with an invoice row of 24, 180, 34 and 214 and a
                        // credit-note row of −10, −90, −17 and −107 adds 14, 90, 17 and 107 to the
                        // four totals.
                        totalvd = totalvd + decimal.Parse(dtt.Rows[i]["ValorDescuento"].ToString());
                        totalvb = totalvb + decimal.Parse(dtt.Rows[i]["ValorBase"].ToString());
                        totalvi = totalvi + decimal.Parse(dtt.Rows[i]["ValorImpuestos"].ToString());
                        totalvt = totalvt + decimal.Parse(dtt.Rows[i]["ValorTotal"].ToString());
                        // Amounts print in the order discount, base, tax and total, padded to 9,
                        // 11 and 9 characters, with the total unpadded at the end.
                        txtImprimir.Text = txtImprimir.Text + decimal.Parse(dtt.Rows[i]["ValorDescuento"].ToString()).ToString("c0").PadRight(9) + decimal.Parse(dtt.Rows[i]["ValorBase"].ToString()).ToString("c0").PadRight(11) + decimal.Parse(dtt.Rows[i]["ValorImpuestos"].ToString()).ToString("c0").PadRight(9) + decimal.Parse(dtt.Rows[i]["ValorTotal"].ToString()).ToString("c0") + Environment.NewLine;
                    }
                }
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // The totals line uses the same 9, 11 and 9 widths as the group rows.
                txtImprimir.Text = txtImprimir.Text + totalvd.ToString("c0").PadRight(9) + totalvb.ToString("c0").PadRight(11) + totalvi.ToString("c0").PadRight(9) + totalvt.ToString("c0") + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // The grouping query and the temporary tables are no longer read after this point,
                // so they are released here.
                resultingRows = null;
                dtagruparcategoria.Dispose();
                dtt.Dispose();

                txtImprimir.Text = txtImprimir.Text + "======".PadRight(39, '=') + Environment.NewLine;
                txt = "DISCRIMINACION DE IMPUESTOS";
                txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // Rows below put the rate and classification first, then the base and the tax
                // amount.
                txtImprimir.Text = txtImprimir.Text + "PORCENTAJE".PadRight(17) + "VALOR BASE".PadRight(12) + "VALOR IMPUESTO" + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;

                // Both totals net invoice and credit-note amounts across all rates and
                // classifications, bag tax included.
                decimal totalBase = 0;
                decimal totalImp = 0;

                // One line is printed per rate and classification, in the order the grouped query
                // returns them.
                for (int i = 0; i < dtaMovImpuestos.Rows.Count; i++)
                {
                    // The rate is printed with the "c2" format, so it carries the currency symbol
                    // and two decimals before the literal " %".
                    txtImprimir.Text = txtImprimir.Text + decimal.Parse(dtaMovImpuestos.Rows[i]["PorcImpuesto"].ToString()).ToString("c2") + " %  " + dtaMovImpuestos.Rows[i]["clasificacion"].ToString().PadRight(10) + decimal.Parse(dtaMovImpuestos.Rows[i]["Base"].ToString()).ToString("c0").PadRight(13) + decimal.Parse(dtaMovImpuestos.Rows[i]["ValorImpuestos"].ToString()).ToString("c0") + Environment.NewLine;
                    totalBase = totalBase + decimal.Parse(dtaMovImpuestos.Rows[i]["Base"].ToString());
                    totalImp = totalImp + decimal.Parse(dtaMovImpuestos.Rows[i]["ValorImpuestos"].ToString());
                }
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // "     TOTAL" is padded to 14 characters, followed by the base padded to 12 and a
                // single space before the tax total.
                txtImprimir.Text = txtImprimir.Text + "     TOTAL".PadRight(14) + totalBase.ToString("c0").PadRight(12) + " " + totalImp.ToString("c0") + Environment.NewLine;

                txtImprimir.Text = txtImprimir.Text + "======".PadRight(39, '=') + Environment.NewLine;
                // The section title and column header follow the propina/servicio setting read
                // above.
                if (strpropina == "propina") txt = "PROPINAS"; else txt = "SERVICIOS";
                // The title is centered with the same rule as the other section titles.
                txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // Only the column header follows the wording setting. Row descriptions always come
                // from the SQL, which starts them with "PROPINA ".
                if (strpropina == "propina") txtImprimir.Text = txtImprimir.Text + "DESCRIPCION".PadRight(24) + "TOTAL PROPINAS" + Environment.NewLine;
                else txtImprimir.Text = txtImprimir.Text + "DESCRIPCION".PadRight(24) + "TOTAL SERVICIOS" + Environment.NewLine;

                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // numValorPropina adds every remaining row, so a negated credit-note row lowers
                // the total.
                decimal numValorPropina = 0;
                // Only rows with a non-zero tip remain here, so zero-tip payment methods are never
                // listed.
                for (int i = 0; i < dtaPropina.Rows.Count; i++)
                {
                    // Descriptions are padded to 26 characters, and the amount follows with no
                    // padding.
                    txtImprimir.Text = txtImprimir.Text + dtaPropina.Rows[i]["DescPropinas"].ToString().PadRight(26) + decimal.Parse(dtaPropina.Rows[i]["ValorPropina"].ToString()).ToString("c0") + Environment.NewLine;
                    numValorPropina = numValorPropina + decimal.Parse(dtaPropina.Rows[i]["ValorPropina"].ToString());
                }
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "       TOTAL".PadRight(26) + numValorPropina.ToString("c0") + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "======".PadRight(39, '=') + Environment.NewLine;

                txt = "MEDIOS DE PAGO";
                txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "NOMBRE".PadRight(13) + "TRANSACCIONES".PadRight(15) + "VALOR TOTAL" + Environment.NewLine;
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;

                // totalmpg and ntransacciones add the net amount and the count over all payment
                // methods, credit-note deductions included.
                decimal totalmpg = 0;
                decimal ntransacciones = 0;

                for (int i = 0; i < dtaMediospago.Rows.Count; i++)
                {
                    // NumTransacciones is a count, yet it is formatted with "c0" like the amounts.
                    txtImprimir.Text = txtImprimir.Text + dtaMediospago.Rows[i]["Descripcion"].ToString().PadRight(18) + decimal.Parse(dtaMediospago.Rows[i]["NumTransacciones"].ToString()).ToString("c0").PadRight(8) + decimal.Parse(dtaMediospago.Rows[i]["TotalMediosPago"].ToString()).ToString("c0") + Environment.NewLine;
                    totalmpg = totalmpg + decimal.Parse(dtaMediospago.Rows[i]["TotalMediosPago"].ToString());
                    ntransacciones = ntransacciones + decimal.Parse(dtaMediospago.Rows[i]["NumTransacciones"].ToString());
                }
                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // The total line uses the same 18 and 8 widths as the rows above it.
                txtImprimir.Text = txtImprimir.Text + "    TOTAL".PadRight(18) + ntransacciones.ToString("c0").PadRight(8) + totalmpg.ToString("c0") + Environment.NewLine;

                // The voided-invoice section, with its separator, appears only when at least one
                // voided invoice exists.
                if (dtaAnulados.Rows.Count > 0)
                {
                    // This rule opens the voided-invoice section. When nothing was voided, the
                    // payment-method total is followed directly by the closing rule.
                    txtImprimir.Text = txtImprimir.Text + "======".PadRight(39, '=') + Environment.NewLine;

                    txt = "FACTURAS ANULADAS";
                    txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                    txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;

                    decimal valorTotalAnulado;
                    valorTotalAnulado = 0;
                    for (int i = 0; i < dtaAnulados.Rows.Count; i++)
                    {
                        // Each voided invoice prints its number padded to 18 characters and its
                        // total. Only Facturas1 is read, so voided credit notes never appear here.
                        txtImprimir.Text = txtImprimir.Text + dtaAnulados.Rows[i]["numero"].ToString().PadRight(18) + decimal.Parse(dtaAnulados.Rows[i]["total"].ToString()).ToString("c0").PadRight(8) + Environment.NewLine;
                        valorTotalAnulado = valorTotalAnulado + decimal.Parse(dtaAnulados.Rows[i]["total"].ToString());
                    }
                    txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                    // valorTotalAnulado is printed as a positive sum and is never subtracted from
                    // any other section.
                    txtImprimir.Text = txtImprimir.Text + "       TOTAL".PadRight(18) + valorTotalAnulado.ToString("c0") + Environment.NewLine;
                }
                // This rule closes the last section whether or not voided invoices were listed.
                txtImprimir.Text = txtImprimir.Text + "======".PadRight(39, '=') + Environment.NewLine;

                // The footer lines are fixed text, centered with the same rule as the section
                // titles.
                txt = "SOFTWARE SISTEMAS SELRAZO";
                txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;
                txt = "NIT 000.000.000-0";
                txtImprimir.Text = txtImprimir.Text + string.Format("{0,-39}", string.Format("{0," + ((39 + txt.Length) / 2).ToString() + "}", txt)) + Environment.NewLine;

                txtImprimir.Text = txtImprimir.Text + "-----".PadRight(39, '-') + Environment.NewLine;
                // Printer selection order: the printer name passed in, otherwise the printer
                // configured for the logged-in user, otherwise the system default printer, because
                // PrinterName is left unchanged.
                if (strNombreImpresora != "")
                    pc.PrinterSettings.PrinterName = strNombreImpresora;
                else
                {
                    string strNombrePrn = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                    if (strNombrePrn != "")
                    {
                        pc.PrinterSettings.PrinterName = strNombrePrn;
                    }
                }
                // Printing uses 9-point Consolas, larger than the 7-point font on the buffer. Each
                // line stays 39 characters, so the font size alone sets the printed width.
                pc.PrinterFont = new Font("Consolas", 9);
                // The whole buffer is handed over in one piece, after every section has been
                // appended.
                pc.TextToPrint = txtImprimir.Text;

                pc.OriginAtMargins = false;
                // Margins are in hundredths of an inch, so 1 leaves 0.01 inch on each side of the
                // narrow ticket.
                pc.DefaultPageSettings.Margins.Left = 1;
                pc.DefaultPageSettings.Margins.Right = 1;
                pc.DefaultPageSettings.Margins.Top = 1;
                pc.DefaultPageSettings.Margins.Bottom = 1;

                // Print is reached only when every query, parse and date conversion above has
                // succeeded.
                pc.Print();
                // This Dispose runs only on the success path.
                pc.Dispose();

                // The MemoEdit is never shown on screen. It is disposed once its text has been
                // handed over for printing.
                txtImprimir.Dispose();
            }
            catch(Exception ex)
            {
                // Errors are shown in a modal dialog and not rethrown, so the caller returns
                // normally whether or not the ticket printed.
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                // frmErrores receives the caught exception and is shown modally, and Dispose runs
                // after the user closes it.
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                // The finally block runs on both the success and error paths, so the connection is
                // closed and the tables released either way.
                if (SqlConn.State == ConnectionState.Open) SqlConn.Close();
                // The adapter is disposed before the connection that its command used, after the
                // connection has already been closed.
                Adapter.Dispose();
                SqlConn.Dispose();
                dtaEmpresa.Dispose();
                dtaMediospago.Dispose();
                dtaCierreCaja.Dispose();
                dtaIngresos.Dispose();
                dtaMovImpuestos.Dispose();
                dtaEmpresa.Dispose();
                dtaAnulados.Dispose();
                dtAperturaCierre.Dispose();
                dtaConfiguracion.Dispose();
            }
        }
        #endregion
    }
}
