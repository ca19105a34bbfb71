/*
 * Builds the closing ticket of a point-of-sale shift as one block of fixed-width text, and records
 * the cash reconciliation on the shift row. The single static method opens one connection and runs
 * a fixed series of parameterized SELECTs into separate DataTables. It then reads those tables in
 * print order, appending padded lines to one string. Totals gathered while printing, such as cash
 * receipts on account and counted versus expected cash, feed later printed lines and also an
 * UPDATE on the same connection, which runs just before the text is returned. Exceptions show an
 * error dialog and yield an empty string, and the finally block closes the connection.
 */
namespace SELRAZO.ReglasNegocio
{
	using System;
	using System.Configuration;
	using System.Data;
	using System.Data.SqlClient;
	using System.Linq;
	using SELRAZO.Formularios;

	public partial class General
	{
		/// <summary>
		/// Builds the closing ticket text for the shift identified by strNumero. It runs every
		/// query first, then composes fixed-width lines about 39-42 characters wide, and also
		/// stores the counted versus expected cash on the shift record. On any exception it shows
		/// the error form and returns an empty string, so callers must treat "" as failure.
		/// incluirproductosvendidos and ocultarproductosvendidosencierre, the latter only the exact
		/// value "1", together control the products section.
		/// </summary>
		public static string GenerarTextoCierreCaja(string strNumero, bool incluirproductosvendidos, string ocultarproductosvendidosencierre)
		{
			// Created outside the try so the finally block can always close and dispose it. The
			// connection string is assigned inside the try, so a missing "globalConexion" entry
			// surfaces as an exception handled by the catch block instead of escaping the method.
			SqlConnection cnx1 = new SqlConnection();
			// One adapter serves every statement. Its SelectCommand is created once, and after
			// that only its CommandText and parameters change. The final UPDATE also runs through
			// this same command object.
			SqlDataAdapter da = new SqlDataAdapter();
			// Company header data. The query has no WHERE, so every row of InformacionEmpresa
			// comes back, but only row 0 is ever read.
			DataTable dtdatoempresa = new DataTable();
			// The shift row for strNumero, holding the invoice range, dates, base, drawer, user
			// and responsible name. Its Base from row 0 is read without a row check when expected
			// cash is computed.
			DataTable dtcierre = new DataTable();
			// Receives the single summed row of document counters printed in the counts block.
			DataTable dtcantidadesdocsgenerados = new DataTable();
			// Raw denomination counts for the detail section. The same columns are multiplied by
			// face value in SQL to fill dttotalcajeropormonedas.
			DataTable dtbilletes = new DataTable();
			// First and last non-voided invoice numbers of the shift, one row when the shift
			// exists.
			DataTable dtnumerodocs = new DataTable();
			// Sales and tip rows per payment method, already sorted in SQL for printing.
			DataTable dtmovimiento = new DataTable();
			DataTable dttotalesdoc = new DataTable();
			// The single summary row of signed cash movements. It feeds the cash lines and both
			// computations of expected cash.
			DataTable dtresumen = new DataTable();
			// Receipts on account per payment method. Its cash rows drive totalcartera.
			DataTable dtcartera = new DataTable();
			// Net sales per seller, one row per seller id.
			DataTable dtventasmesero = new DataTable();
			// Individual cash-box income and outflow entries of the shift, across all payment
			// methods.
			DataTable dtgastosingresos = new DataTable();
			// Counted cash total computed from the denomination counts. It is the "reported by
			// cashier" figure.
			DataTable dttotalcajeropormonedas = new DataTable();
			// Unbilled tickets listed in the open-tables section.
			DataTable dtmesasabiertas = new DataTable();
			// Discount detail per document and percentage, with invoices positive and credit notes
			// negative.
			DataTable dtdescuentosfactura = new DataTable();
			// Products sold, later split into per-family blocks.
			DataTable dtproductosvendidos = new DataTable();
			// Voided invoices of the shift, listed with their stored totals.
			DataTable dtanuladas = new DataTable();
			DataTable dtformaspagos = new DataTable();
			// Net sales per product line. Rows with an empty line name are not printed.
			DataTable dtventasporlineas = new DataTable();

			// Everything that touches the database or builds text sits in this try. Because the
			// catch returns "", a partial ticket never reaches the caller: either the whole text
			// comes back or nothing does.
			try
			{
				// The ticket is built with +=, in exactly the order the sections are appended
				// below. Moving a block of code therefore moves that section on the printed
				// ticket.
				string texto = "";
				// A scratch string reused for every centred heading and label line. Each block
				// assigns it before use, so an earlier value never leaks into a later line.
				string nombre;
				// Declared here and first assigned in the reconciliation block, where it holds the
				// counted and then the expected total in turn.
				decimal valor;

				// Every query shares this one connection and adapter. Parameters are cleared after
				// each fill so the next command starts without stale values.
				cnx1.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
				// The connection is opened explicitly so it stays open across all the fills.
				// DataAdapter.Fill leaves an already-open connection open, and the UPDATE near the
				// end calls ExecuteNonQuery, which needs an open connection.
				cnx1.Open();

				// A fresh SqlCommand is bound to cnx1 on the next line. The same instance serves
				// every statement, so each block sets CommandText first and then adds its own
				// parameters.
				da.SelectCommand = new SqlCommand();
				da.SelectCommand.Connection = cnx1;

				// No parameter is added for this statement, so the Clear that follows has nothing
				// to remove.
				da.SelectCommand.CommandText = $@"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa
                                                                        FROM InformacionEmpresa";
				da.Fill(dtdatoempresa);
				da.SelectCommand.Parameters.Clear();

				// Usuario is upper-cased in SQL and taken from the first matching user. An unknown
				// strNumero returns zero rows, which leaves the header without the seller,
				// responsible, drawer and date lines.
				da.SelectCommand.CommandText = $@"select  ca.FacturaInicial,  ca.FacturaFinal, ca.FechaApertura, ca.FechaCierre, ca.Base, ca.Caja, ca.IdBodega,  (SELECT TOP 1  UPPER(Descripcion) from Usuarios u where u.IdUsuario=ca.IdUsuario) as Usuario, ca.responsable
                                                                            from CajasAperturas ca where numero=@numero";
				// The name is given without the @ prefix, and SqlClient matches it to @numero in
				// the text. AddWithValue infers a string type from the .NET string argument.
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtcierre);
				// Clearing here matters because the next statement adds a parameter with the same
				// name. Two parameters named @numero on one command would make the server reject
				// the batch for declaring the variable twice.
				da.SelectCommand.Parameters.Clear();

				// Each UNION ALL branch fills one counter and zeros the rest, so the outer SUM
				// collapses them into a single row. A count of 0 still yields a row. The product
				// quantity branch is NULL when there are no lines, which is why the readers below
				// treat empty text as "0".
				da.SelectCommand.CommandText = $@"Select sum(cantidadfacturas) cantidadfacturas, sum(cantidadfacturasanuladas) cantidadfacturasanuladas, sum(cantidadrecibosgenerados) cantidadrecibosgenerados, 
		                                                                    sum(cantidadgastosgenerados) cantidadgastosgenerados, sum(cantidadproductosvendidos) cantidadproductosvendidos, sum(notasgeneradas) notasgeneradas from
		                                                                    (
			                                                                    --Obtengo la cantidad de facturas no anuladas correspondientes al cierre
			                                                                    select count(numero) as cantidadfacturas, 0 AS cantidadfacturasanuladas, 0 AS cantidadrecibosgenerados, 0 AS cantidadgastosgenerados, 0 AS cantidadproductosvendidos, 0 as notasgeneradas
			                                                                    from Facturas1 en where en.Anulado=0 and en.espera=0 and en.numerocajaapertura=@numero
			                                                                    UNION ALL
			                                                                    --Obtengo la cantidad de facturas anuladas correspondientes al cierre
			                                                                    select 0 as cantidadfacturas, count(numero) as cantidadfacturasanuladas, 0 AS cantidadrecibosgenerados, 0 AS cantidadgastosgenerados, 0 AS cantidadproductosvendidos, 0 as notasgeneradas 
			                                                                    from Facturas1 en where en.Anulado=1 and en.espera=0 and en.numerocajaapertura=@numero
			                                                                    UNION ALL
			                                                                    ------------Obtengo la cantidad de notas credito generados
			                                                                    select  0 as cantidadfacturas, 0 cantidadfacturasanuladas, 0 cantidadrecibosgenerados, 0 as cantidadgastosgenerados , 0 cantidadproductosvendidos, count(numero) as notasgeneradas
			                                                                    from Notas_CxC1 where Anulado=0 and numerocajaapertura=@numero
			                                                                    UNION ALL
			                                                                    --------------obtengo la cantidad de Recibos generadas
			                                                                    select 0 as cantidadfacturas, 0 cantidadfacturasanuladas, COUNT(*) as cantidadrecibosgenerados , 0 cantidadgastosgenerados, 0 cantidadproductosvendidos, 0 as notasgeneradas
			                                                                    from recibos1 where Anulado=0 and numerocajaapertura=@numero
			                                                                    UNION ALL
			                                                                    ------------Obtengo la cantidad de gastos generados
			                                                                    select  0 as cantidadfacturas, 0 cantidadfacturasanuladas, 0 cantidadrecibosgenerados, COUNT(*) as cantidadgastosgenerados , 0 cantidadproductosvendidos, 0 as notasgeneradas
			                                                                    from Egresos1 where Anulado=0 and numerocajaapertura=@numero
			                                                                    UNION ALL
			                                                                    ---------Obtengo la Cantidad de Items Facturados
			                                                                    select 0 as cantidadfacturas, 0 cantidadfacturasanuladas, 0 cantidadrecibosgenerados, 0 cantidadgastosgenerados, sum(de.cantidad) as cantidadproductosvendidos, 0 as notasgeneradas 
			                                                                    from Facturas1 en inner join Facturas2 de on en.Numero=de.Numero
			                                                                    where en.Anulado=0 and en.espera=0 and en.numerocajaapertura=@numero
		                                                                    ) CantidadDocumentos";
				// One declaration of @numero serves all six UNION ALL branches, since a parameter
				// can be referenced any number of times in the batch.
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtcantidadesdocsgenerados);
				da.SelectCommand.Parameters.Clear();

				// Reads the same CajasAperturas row as dtcierre, but keeps only the twelve
				// denomination counts. NULL counts come back as DBNull, whose ToString is empty,
				// which is why the detail section tests for "".
				da.SelectCommand.CommandText = $@"select Billete100, Billete50, Billete20, Billete10, Billete5, Billete2, Billete1, Moneda1000, Moneda500, Moneda200, Moneda100, Moneda50
	                                                                        from CajasAperturas
	                                                                        where numero=@numero";
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtbilletes);
				da.SelectCommand.Parameters.Clear();

				// First and last invoice numbers come from invoice date order, not from the
				// FacturaInicial and FacturaFinal stored on the shift. Only non-voided,
				// non-pending invoices count. With no invoices, both subqueries give NULL and
				// print as empty text.
				da.SelectCommand.CommandText = $@"select (SELECT TOP 1 ISNULL(numero,'') from facturas1 where anulado=0 and espera=0 and numerocajaapertura=@numero order by fecha) FacturaInicial, 
                                                                    (SELECT TOP 1 ISNULL(numero,'') from facturas1 where anulado=0 and espera=0 and numerocajaapertura=@numero order by fecha desc) FacturaFinal from CajasAperturas where numero=@numero";
				// The outer FROM on CajasAperturas returns one row only when the shift exists.
				// With an unknown number, neither the initial nor the final invoice line is
				// printed.
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtnumerodocs);
				da.SelectCommand.Parameters.Clear();

				// Sales by payment method, built as four UNION ALL blocks. Order 1-2 holds invoice
				// sales net of tips, order 3-4 holds invoice tips, and order 5-6 holds tips tied
				// to credit notes. Credit notes also come back as 'VENTA' rows. Their codes carry
				// an 'NC' suffix and their amounts are negative, and their Orden comes from the
				// LIKE '10%' test. In every block the cash code '10' sorts first. The report loop
				// tells sales from tips only by TipoIngreso, so these literals must match the C#
				// checks exactly.
				da.SelectCommand.CommandText = $@"-- Select de las facturas repartidas por medios de pago 
                                                                    SELECT TOP 100 PERCENT 'VENTA' AS TipoIngreso, 
                                                                          Ing.codigo, 
                                                                          Ing.DescVentas, 
                                                                          Total - ISNULL(ValorPropina, 0) AS TotalVentas,
                                                                          CASE 
                                                                             WHEN Ing.codigo = '10' THEN 1  -- Efectivo primero
                                                                             ELSE 2  -- Otros métodos de pago
                                                                          END AS Orden
                                                                    FROM
                                                                    (
                                                                        SELECT mp.codigo, mp.descripcion AS DescVentas, SUM(fp.valor - fp.devuelta) AS Total
                                                                        FROM FormasPago fp
                                                                        INNER JOIN MediosPago mp ON mp.codigo = fp.mediopago 
                                                                        WHERE fp.numerocajaapertura = @numero AND fp.Tipo = 'F' 
                                                                        AND (fp.anulado = '0' OR fp.anulado = 'False') 
                                                                        AND NOT (fp.valor = 0 AND fp.devuelta = 0) 
                                                                        GROUP BY mp.codigo, mp.descripcion
                                                                    ) Ing
                                                                    LEFT OUTER JOIN 
                                                                    (
                                                                        SELECT Propinas.mediopago, 'PROPINA ' + mp.descripcion AS DescPropinas, 
                                                                               ISNULL(SUM(ValorPropina), 0) AS ValorPropina 
                                                                        FROM 
                                                                        (
                                                                            SELECT P1.mediopago, SUM(P1.Propina) AS ValorPropina 
                                                                            FROM
                                                                            (
                                                                                SELECT MedioPago, numerocajaapertura, numero, 
                                                                                       CASE WHEN propinamediopago > 0 THEN propinamediopago ELSE 0 END AS Propina 
                                                                                FROM (
                                                                                    SELECT MedioPago, numerocajaapertura, numero, pagado, propinaTotal,
                                                                                        CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END AS pagable,
                                                                                        CASE 
                                                                                            WHEN SUM(SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)) 
                                                                                                 OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero) > propinaTotal
                                                                                            THEN propinaTotal - (SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                               OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero) -
                                                                                                               CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)
                                                                                            ELSE SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                        END AS propinamediopago
                                                                                    FROM (
                                                                                        SELECT fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, 
                                                                                               SUM(fp1.valor - fp1.devuelta) AS pagado, 
                                                                                               MAX(en.valorpropina) AS propinaTotal
                                                                                        FROM FormasPago fp1
                                                                                        INNER JOIN Facturas1 en ON fp1.numero = en.numero 
                                                                                        WHERE fp1.numerocajaapertura = @numero 
                                                                                        AND (fp1.anulado = '0' OR fp1.anulado = 'False') 
                                                                                        AND NOT (fp1.valor = 0 AND fp1.devuelta = 0)  
                                                                                        GROUP BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero
                                                                                    ) A
                                                                                    GROUP BY MedioPago, numerocajaapertura, numero, pagado, propinaTotal
                                                                                ) B 
                                                                            ) P1 
                                                                            WHERE P1.Propina <> 0
                                                                            GROUP BY P1.mediopago
                                                                        ) Propinas 
                                                                        INNER JOIN MediosPago mp ON mp.codigo = Propinas.mediopago
                                                                        GROUP BY Propinas.mediopago, mp.descripcion
                                                                    ) Prop ON Prop.mediopago = Ing.codigo

                                                                    UNION ALL

                                                                    -- Select de las notas credito repartidas por medios de pago
                                                                    SELECT TOP 100 PERCENT 'VENTA' AS TipoIngreso, 
                                                                           Ing.codigo, 
                                                                           Ing.DescVentas, 
                                                                           Total + ISNULL(ValorPropina,0) AS TotalVentas,
                                                                           CASE 
                                                                               WHEN Ing.codigo LIKE '10%' THEN 1  -- Efectivo notas crédito primero
                                                                               ELSE 2  -- Otros métodos de pago de notas
                                                                           END AS Orden
                                                                    FROM (
                                                                        SELECT codigo, DescVentas, sum(Total) Total FROM (
                                                                            SELECT ISNULL(fp.mediopago,'10') + 'NC' AS codigo, 
                                                                                   ISNULL(mp.descripcion,'EFECTIVO') + ' NOTAS CR.' AS DescVentas, 
                                                                                   ISNULL(SUM(fp.valor-fp.devuelta),0) * -1 AS Total
                                                                            FROM Notas_CxC1 en
                                                                            LEFT JOIN FormasPago fp ON fp.Tipo = 'F' AND en.Factura = fp.Numero
                                                                            LEFT JOIN MediosPago mp ON mp.codigo = fp.MedioPago
                                                                            WHERE en.numerocajaapertura = @numero 
                                                                            AND (en.anulado = '0' OR en.anulado = 'False')
                                                                            GROUP BY ISNULL(fp.mediopago,'10'), ISNULL(mp.descripcion,'EFECTIVO')
                                                                        ) A GROUP BY codigo, DescVentas
                                                                    ) Ing
                                                                    LEFT OUTER JOIN (
                                                                        SELECT Propinas.mediopago + 'NC' AS mediopago, 
                                                                               'PROPINA ' + mp.descripcion AS DescPropinas, 
                                                                               ISNULL(Sum(ValorPropina),0) AS ValorPropina 
                                                                        FROM (
                                                                            SELECT P1.mediopago, sum(Propina) AS ValorPropina 
                                                                            FROM (
                                                                                SELECT MedioPago, numerocajaapertura, numero, 
                                                                                       CASE WHEN propinamediopago > 0 THEN propinamediopago ELSE 0 END AS Propina 
                                                                                FROM (
                                                                                    SELECT *, 
                                                                                           CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END AS pagable,
                                                                                           CASE WHEN sum(sum(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)) 
                                                                                                over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero) > propinaTotal
                                                                                                THEN propinaTotal - (sum(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                                   over (partition by numerocajaapertura, numero order by MedioPago, numerocajaapertura, numero) -
                                                                                                                   CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)
                                                                                                ELSE sum(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                           END AS propinamediopago
                                                                                    FROM (
                                                                                        SELECT fp1.MedioPago, fp1.numerocajaapertura, en.factura AS numero, 
                                                                                               SUM(valor-devuelta) AS pagado, 
                                                                                               MAX(en.valorpropina) AS propinaTotal
                                                                                        FROM FormasPago fp1
                                                                                        INNER JOIN Notas_CxC1 en ON fp1.tipo = 'F' AND fp1.numero = en.factura
                                                                                        WHERE en.numerocajaapertura = @numero 
                                                                                        AND (fp1.anulado = '0' OR fp1.anulado = 'False') 
                                                                                        AND NOT (fp1.valor = 0 AND fp1.devuelta = 0)
                                                                                        GROUP BY fp1.MedioPago, fp1.numerocajaapertura, en.factura
                                                                                    ) A
                                                                                    GROUP BY MedioPago, numerocajaapertura, numero, pagado, propinaTotal
                                                                                ) B
                                                                            ) P1
                                                                            WHERE P1.Propina <> 0
                                                                            GROUP BY P1.mediopago
                                                                        ) Propinas 
                                                                        INNER JOIN MediosPago mp ON mp.codigo = Propinas.mediopago
                                                                        GROUP BY Propinas.mediopago, mp.descripcion
                                                                    ) Prop ON Prop.mediopago = Ing.codigo

                                                                    UNION ALL

                                                                    -- Propinas de facturas
                                                                    SELECT TOP 100 PERCENT 'PROPINA' AS TipoIngreso, 
                                                                           Propinas.mediopago, 
                                                                           'PROPINA ' + mp.descripcion AS DescPropinas, 
                                                                           ISNULL(SUM(ValorPropina), 0) AS ValorPropina,
                                                                           CASE 
                                                                               WHEN Propinas.mediopago = '10' THEN 3  -- Propinas de efectivo primero
                                                                               ELSE 4  -- Otras propinas
                                                                           END AS Orden 
                                                                    FROM 
                                                                    (
                                                                        SELECT P1.mediopago, SUM(P1.Propina) AS ValorPropina 
                                                                        FROM
                                                                        (
                                                                            SELECT MedioPago, numerocajaapertura, numero, 
                                                                                   CASE WHEN propinamediopago > 0 THEN propinamediopago ELSE 0 END AS Propina 
                                                                            FROM (
                                                                                SELECT MedioPago, numerocajaapertura, numero, pagado, propinaTotal,
                                                                                    CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END AS pagable,
                                                                                    CASE 
                                                                                        WHEN SUM(SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)) 
                                                                                             OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero) > propinaTotal
                                                                                        THEN propinaTotal - (SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                           OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero) -
                                                                                                           CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)
                                                                                        ELSE SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                    END AS propinamediopago
                                                                                FROM (
                                                                                    SELECT fp1.MedioPago, fp1.numerocajaapertura, fp1.numero, 
                                                                                           SUM(fp1.valor - fp1.devuelta) AS pagado, 
                                                                                           MAX(en.valorpropina) AS propinaTotal
                                                                                    FROM FormasPago fp1
                                                                                    INNER JOIN Facturas1 en ON fp1.numero = en.numero 
                                                                                    WHERE fp1.numerocajaapertura = @numero 
                                                                                    AND (fp1.anulado = '0' OR fp1.anulado = 'False') 
                                                                                    AND NOT (fp1.valor = 0 AND fp1.devuelta = 0)  
                                                                                    GROUP BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero
                                                                                ) A
                                                                                GROUP BY MedioPago, numerocajaapertura, numero, pagado, propinaTotal
                                                                            ) B 
                                                                        ) P1 
                                                                        WHERE P1.Propina <> 0
                                                                        GROUP BY P1.mediopago
                                                                    ) Propinas 
                                                                    INNER JOIN MediosPago mp ON mp.codigo = Propinas.mediopago
                                                                    GROUP BY Propinas.mediopago, mp.descripcion

                                                                    UNION ALL

                                                                    -- Propinas de notas crédito
                                                                    SELECT TOP 100 PERCENT 'PROPINA' AS TipoIngreso, 
                                                                           Propinas.mediopago, 
                                                                           'PROPINA ' + mp.descripcion AS DescPropinas, 
                                                                           ISNULL(SUM(ValorPropina), 0) AS ValorPropina,
                                                                           CASE 
                                                                               WHEN Propinas.mediopago LIKE '10%' THEN 5  -- Propinas notas de efectivo primero
                                                                               ELSE 6  -- Otras propinas de notas
                                                                           END AS Orden 
                                                                    FROM 
                                                                    (
                                                                        SELECT P1.mediopago, SUM(P1.Propina) * -1 AS ValorPropina 
                                                                        FROM
                                                                        (
                                                                            SELECT MedioPago, numerocajaapertura, numero, 
                                                                                   CASE WHEN propinamediopago > 0 THEN propinamediopago ELSE 0 END AS Propina 
                                                                            FROM (
                                                                                SELECT MedioPago, numerocajaapertura, numero, pagado, propinaTotal,
                                                                                    CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END AS pagable,
                                                                                    CASE 
                                                                                        WHEN SUM(SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)) 
                                                                                             OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero) > propinaTotal
                                                                                        THEN propinaTotal - (SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                                           OVER (PARTITION BY numerocajaapertura, numero ORDER BY MedioPago, numerocajaapertura, numero) -
                                                                                                           CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END)
                                                                                        ELSE SUM(CASE WHEN propinaTotal > pagado THEN pagado ELSE propinaTotal END) 
                                                                                    END AS propinamediopago
                                                                                FROM (
                                                                                    SELECT fp1.MedioPago + 'NC' AS MedioPago, fp1.numerocajaapertura, fp1.numero, 
                                                                                           SUM(fp1.valor - fp1.devuelta) AS pagado, 
                                                                                           MAX(nc1.valorpropina) AS propinaTotal
                                                                                    FROM FormasPago fp1
                                                                                    INNER JOIN Facturas1 en ON fp1.numero = en.numero 
                                                                                    INNER JOIN Notas_CxC1 nc1 ON nc1.factura = en.numero
                                                                                    WHERE nc1.numerocajaapertura = @numero 
                                                                                    AND (fp1.anulado = '0' OR fp1.anulado = 'False') 
                                                                                    AND (nc1.anulado = '0' OR nc1.anulado = 'False') 
                                                                                    AND NOT (fp1.valor = 0 AND fp1.devuelta = 0)  
                                                                                    GROUP BY fp1.MedioPago, fp1.numerocajaapertura, fp1.numero
                                                                                ) A
                                                                                GROUP BY MedioPago, numerocajaapertura, numero, pagado, propinaTotal
                                                                            ) B 
                                                                        ) P1 
                                                                        WHERE P1.Propina <> 0
                                                                        GROUP BY P1.mediopago
                                                                    ) Propinas 
                                                                    INNER JOIN MediosPago mp ON mp.codigo + 'NC' = Propinas.mediopago
                                                                    GROUP BY Propinas.mediopago, mp.descripcion
                                                                    ORDER BY Orden, codigo";
				// Tips are split across payment methods per invoice. Each method's share starts as
				// pagable, the smaller of the tip and what that method paid. Methods are taken in
				// MedioPago text order with a running sum, and once that sum exceeds the tip the
				// method gets only what remains. Negative leftovers become 0. For a 10,000 tip
				// paid 6,000 in '10' and 20,000 in '20', '10' gets 6,000 and '20' gets 10,000 −
				// (16,000 − 10,000) = 4,000. Sales rows then subtract each method's share.
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				// The column names of a UNION come from its first SELECT. Tip rows therefore
				// arrive with their description under DescVentas, their amount under TotalVentas
				// and their method under codigo. The print loop reads every row through those
				// names only.
				da.Fill(dtmovimiento);
				// The closing ORDER BY Orden, codigo sorts the combined result. The loop prints
				// invoice sales, then credit-note sales, then invoice tips, then credit-note tips,
				// with cash first in each group.
				da.SelectCommand.Parameters.Clear();

				// This is per-method totals with transaction counts, and it is filled but not
				// printed here. Credit notes are all counted under cash code '10' with their total
				// negated, whatever method the original invoice used. Only payment lines with a
				// positive net amount are counted.
				da.SelectCommand.CommandText = $@"--Medios de pago
                                                                    SELECT Codigo, Descripcion, SUM(TotalMediosPago) as TotalMediosPago, SUM(NumTransacciones) as NumTransacciones 
                                                                    FROM (
                                                                        SELECT mp.Codigo, mp.Descripcion, 
                                                                               SUM(fp.valor - fp.devuelta) as TotalMediosPago, 
                                                                               COUNT(fp.numero) as NumTransacciones
                                                                        FROM Facturas1 en 
                                                                        INNER JOIN FormasPago fp ON fp.tipo = 'F' AND fp.numero = en.numero
                                                                        INNER JOIN MediosPago mp ON mp.Codigo = fp.MedioPago
                                                                        WHERE en.anulado = 0 AND en.espera = 0 
                                                                          AND en.numerocajaapertura = @numeroapertura
                                                                          AND fp.valor - fp.devuelta > 0 
                                                                        GROUP BY mp.Codigo, mp.Descripcion

                                                                        UNION ALL

                                                                        SELECT '10' AS Codigo, 'EFECTIVO' AS Descripcion, 
                                                                               ISNULL(SUM(en.total), 0) * -1 as TotalMediosPago, 
                                                                               COUNT(en.numero) as NumTransacciones
                                                                        FROM Notas_CxC1 en 
                                                                        WHERE en.anulado = 0 
                                                                          AND en.numerocajaapertura = @numeroapertura
                                                                    ) AS A
                                                                    GROUP BY A.Codigo, A.Descripcion";
				// This statement names its parameter @numeroapertura, so the name added here must
				// match that text and not the @numero used elsewhere.
				da.SelectCommand.Parameters.AddWithValue("numeroapertura", strNumero);
				da.Fill(dtformaspagos);
				da.SelectCommand.Parameters.Clear();

				// Every column is produced by exactly one UNION ALL branch and is zero in the
				// others, so the outer SUM merges everything into one row. IngresoCartera is 0 in
				// every branch, so it adds nothing to the cash totals. Cash receipts on account
				// come from dtcartera instead.
				da.SelectCommand.CommandText = $@"Select sum(PagoAProveedores) PagoAProveedores, 
                                                                       sum(IngresoCartera) IngresoCartera, 
                                                                       sum(TotalGastosCaja) TotalGastosCaja, 
                                                                       sum(TotalIngresosCaja) TotalIngresosCaja, 
                                                                       sum(IngresosEfectivo) IngresosEfectivo, 
                                                                       sum(ValorDescuento) ValorDescuento,
                                                                       sum(NotasCredito) NotasCredito 
                                                                from (
                                                                    -- Obtengo el total de los gastos que se han generados en la caja
                                                                    select ISNULL(SUM(case when Egresos2.Naturaleza='D' then Egresos2.Valor else Egresos2.Valor*-1 end),0)*-1 PagoAProveedores, 
                                                                           0 IngresoCartera, 
                                                                           0 TotalGastosCaja, 
                                                                           0 TotalIngresosCaja,
                                                                           0 IngresosEfectivo, 
                                                                           0 ValorDescuento, 
                                                                           0 NotasCredito
                                                                    from Egresos1
                                                                    inner join Egresos2 on Egresos1.Numero=Egresos2.Numero
                                                                    where Egresos1.Anulado=0 and Egresos1.numerocajaapertura=@numero

                                                                    UNION ALL

                                                                    -- Notas crédito (modificado para usar el medio de pago original)
                                                                    select 0 PagoAProveedores, 
                                                                       0 as IngresoCartera,
                                                                       0 TotalGastosCaja, 
                                                                       0 TotalIngresosCaja,
                                                                       0 IngresosEfectivo, 
                                                                       0 ValorDescuento, 
                                                                       ISNULL(SUM((fp.valor-fp.devuelta)*-1), 0) as NotasCredito
                                                                from Notas_cxc1 en 
                                                                inner join FormasPago fp on fp.tipo='F' and fp.numero=en.factura
                                                                where en.Anulado=0 
                                                                and en.numerocajaapertura=@numero 
                                                                AND fp.mediopago='10'  -- Asumiendo que '10' es el código de efectivo en SQL Server

                                                                    UNION ALL

                                                                    -- Obtengo el valor de otros gastos
                                                                    select 0 PagoAProveedores, 
                                                                           0 IngresoCartera, 
                                                                           ISNULL(sum(salida),0)*-1 TotalGastosCaja, 
                                                                           0 TotalIngresosCaja, 
                                                                           0 IngresosEfectivo, 
                                                                           0 ValorDescuento, 
                                                                           0 NotasCredito
                                                                    from cajasingresos 
                                                                    where numeroapertura=@numero 
                                                                    and ISNULL(formapago,'10') ='10'

                                                                    UNION ALL

                                                                    -- Obtengo el valor de otros ingresos
                                                                    select 0 PagoAProveedores, 
                                                                           0 IngresoCartera, 
                                                                           0 TotalGastosCaja, 
                                                                           ISNULL(sum(ingreso),0) TotalIngresosCaja, 
                                                                           0 IngresosEfectivo, 
                                                                           0 ValorDescuento, 
                                                                           0 NotasCredito
                                                                    from cajasingresos 
                                                                    where numeroapertura=@numero 
                                                                    and ISNULL(formapago,'10') ='10'

                                                                    UNION ALL

                                                                    -- Ingresos en efectivo
                                                                    select 0 PagoAProveedores, 
                                                                           0 IngresoCartera, 
                                                                           0 TotalGastosCaja, 
                                                                           0 TotalIngresosCaja, 
                                                                           ISNULL(sum(valor-devuelta),0) IngresosEfectivo, 
                                                                           0 ValorDescuento, 
                                                                           0 NotasCredito
                                                                    from FormasPago fp
                                                                    where numerocajaapertura=@numero 
                                                                    and fp.Tipo='F' 
                                                                    and fp.mediopago='10' 
                                                                    and (fp.anulado='0' or fp.anulado='False')

                                                                    UNION ALL

                                                                    -- Valor Descuento sobre valor final de la factura
                                                                    select 0 PagoAProveedores, 
                                                                           0 IngresoCartera, 
                                                                           0 TotalGastosCaja, 
                                                                           0 TotalIngresosCaja, 
                                                                           0 IngresosEfectivo, 
                                                                           sum((de.valor*de.cantidad)*(de.descuento/100)) as ValorDescuento, 
                                                                           0 NotasCredito
                                                                    from Facturas1 en
                                                                    inner join Facturas2 de on en.Numero=de.Numero
                                                                    where en.Anulado=0 
                                                                    and en.espera=0 
                                                                    and en.numerocajaapertura=@numero 

                                                                    UNION ALL 

                                                                    -- Valor Descuento sobre valor final de la Nota credito
                                                                    select 0 PagoAProveedores, 
                                                                           0 IngresoCartera, 
                                                                           0 TotalGastosCaja, 
                                                                           0 TotalIngresosCaja, 
                                                                           0 IngresosEfectivo,
                                                                           sum(ROUND((f2.valor*(f2.Descuento/100.00))*f2.Cantidad,0)) * -1 as ValorDescuento, 
                                                                           0 NotasCredito
                                                                    from Notas_CxC1 f1
                                                                    inner join Notas_CxC2 f2 on f1.Numero=f2.Numero
                                                                    where f1.numerocajaapertura=@numero 
                                                                    and f1.anulado=0  
                                                                    and f1.valordescuento > 0 
                                                                    and f2.descuento > 0
                                                                    group by f1.numero, f2.descuento
                                                                ) IngresosGastos";
				// Outflows are stored as negative values so the summary columns can simply be
				// added. Supplier payments count D lines as positive and other lines as negative,
				// then negate the result. For example, D lines of 80,000 and one other line of
				// 5,000 give (80,000 − 5,000) × −1 = −75,000. Cash-box entries with a NULL
				// formapago count as cash. Credit notes count only when the original invoice was
				// paid with '10', and their net payment is negated.
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				// The outer SELECT aggregates without GROUP BY, so dtresumen always holds exactly
				// one row whatever the shift contains. The row-count guards on it further down
				// therefore always pass.
				da.Fill(dtresumen);
				da.SelectCommand.Parameters.Clear();

				// Returns one row per payment method used on non-voided receipts of the shift,
				// holding the net amount received with that method.
				da.SelectCommand.CommandText = $@"select fp.MedioPago, mp.descripcion descripcion, ISNULL(SUM(fp.valor-devuelta), 0) IngresoCartera
                                                                            from recibos1                                                                            
                                                                            inner join FormasPago fp on fp.numero=recibos1.numero
                                                                            inner join MediosPago mp on mp.Codigo=fp.mediopago
                                                                            where recibos1.Anulado=0 and recibos1.numerocajaapertura=@numero
                                                                            group by fp.MedioPago, mp.descripcion";
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtcartera);
				da.SelectCommand.Parameters.Clear();

				// Sales per product line. Amounts are recomputed from unit price: remove IVA plus
				// consumption tax, apply the line discount, multiply by quantity, add the taxes
				// back, and round to whole units. For example, a price of 11,900 with 19% tax, 10%
				// discount and quantity 2 gives 10,000 → 9,000 → 18,000 → 21,420. Credit-note
				// lines subtract. Products whose net quantity is not positive are dropped before
				// lines are summed.
				da.SelectCommand.CommandText = $@" SELECT linea, SUM(TOTAL) AS ValorTotal 
                                                                    FROM (
                                                                        SELECT 
                                                                            (SELECT TOP 1 linea FROM Lineas l WHERE l.idlinea = Vent.idlinea) AS Linea,
                                                                            Familia, cod_producto, Nombre_producto, 
                                                                            SUM(Cantidad) AS Cantidad, SUM(TOTAL) AS TOTAL
                                                                        FROM (
                                                                            SELECT r.idlinea, G.Grupo AS Familia, R.IdReferencia AS cod_producto, R.Referencia AS Nombre_producto,
                                                                                   DE.Cantidad AS Cantidad,
                                                                                   ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)), 0) AS TOTAL
                                                                            FROM Facturas1 EN 
                                                                            INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero  
                                                                            INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia
                                                                            INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo
                                                                            WHERE EN.Anulado = '0' AND EN.espera = 0 AND en.numerocajaapertura = @numero

                                                                            UNION ALL

                                                                            SELECT r.idlinea, G.Grupo AS Familia, R.IdReferencia AS cod_producto, R.Referencia AS Nombre_producto,
                                                                                   DE.Cantidad * -1.0 AS Cantidad,
                                                                                   ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)), 0) * -1 AS TOTAL
                                                                            FROM Notas_CxC1 EN 
                                                                            INNER JOIN Notas_CxC2 DE ON EN.Numero = DE.Numero  
                                                                            INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia
                                                                            INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo
                                                                            WHERE EN.Anulado = '0' AND en.numerocajaapertura = @numero
                                                                        ) AS Vent
                                                                        GROUP BY idlinea, Familia, cod_producto, Nombre_producto 
                                                                        HAVING SUM(Cantidad) > 0
                                                                    ) AS SubQuery
                                                                    GROUP BY linea";
				// Linea comes from a TOP 1 subquery and is NULL when a product's idlinea has no
				// Lineas row. All such products fall into one NULL group, whose name prints as
				// empty text.
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtventasporlineas);
				da.SelectCommand.Parameters.Clear();
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

				da.Fill(dttotalesdoc);
				da.SelectCommand.Parameters.Clear();

				// Sales per seller exclude tips and cover only non-voided, non-pending invoices.
				// Rows are grouped by seller id and the name comes from a subquery, so an id with
				// no vendedores row prints with an empty name.
				da.SelectCommand.CommandText = $@"select (select Nombres from vendedores where IdVendedor=vendedor) as Mesero, SUM(TOTAL-valorpropina) VentasMesero
                                                                            from facturas1 where numerocajaapertura=@numero and anulado=0 and espera=0
                                                                            GROUP BY Vendedor";
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtventasmesero);
				da.SelectCommand.Parameters.Clear();

				// Each cash-box entry becomes one signed amount: the income when it is positive,
				// otherwise the outflow negated. For example, ingreso 0 and salida 15,000 gives
				// −15,000. The method name is looked up by code and is empty when the code is NULL
				// or unknown. Unlike the summary query, this list keeps entries of every payment
				// method.
				da.SelectCommand.CommandText = $@"select concepto, case when ingreso > 0 then ingreso else salida*-1 end IngresoSalidaDinero,  (SELECT TOP 1 Descripcion from MediosPago m  where m.Codigo=formapago) as formapago
	                                                                from cajasingresos where numeroapertura=@numero ";
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtgastosingresos);
				da.SelectCommand.Parameters.Clear();

				// This is the counted cash total from the denomination counts, with each count
				// multiplied by its face value. For example, 3 × 100,000 + 4 × 50 = 300,200. A
				// NULL count is taken as 0.
				da.SelectCommand.CommandText = $@"select  ISNULL((ISNULL(Billete100,0)*100000)+(ISNULL(Billete50,0)*50000)+(ISNULL(Billete20,0)*20000)+(ISNULL(Billete10,0)*10000)+(ISNULL(Billete5,0)*5000)+(ISNULL(Billete2,0)*2000)+(ISNULL(Billete1,0)*1000)+(ISNULL(Moneda1000,0)*1000)+(ISNULL(Moneda500,0)*500)+(ISNULL(Moneda200,0)*200)+(ISNULL(Moneda100,0)*100)+(ISNULL(Moneda50,0)*50),0) as TotalReportadoCajero
	                                                                        from CajasAperturas
	                                                                        where numero=@numero";
				// The sum is wrapped in ISNULL, so an existing shift row always yields a number.
				// Only a missing shift row leaves the table empty, and then the counted total
				// stays 0.
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dttotalcajeropormonedas);
				da.SelectCommand.Parameters.Clear();

				// Table number and seller are read straight from Ticket1, so the seller column
				// prints whatever value Ticket1 stores rather than a looked-up name.
				da.SelectCommand.CommandText = $@"select placa as MesaAbierta, vendedor as Mesero, total as TotalAbiertas
                                                                            from Ticket1 
                                                                            where anulado=0 and facturado=0";
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtmesasabiertas);
				da.SelectCommand.Parameters.Clear();

				// Products sold, limited to groups flagged menupos = 1, net of credit-note
				// returns. The inner joins to Clientes drop documents whose Nit has no client row.
				// Rows come back ordered by Familia so the grouping loop below prints families in
				// that order.
				da.SelectCommand.CommandText = $@"select cod_producto, Nombre_producto, Familia, sum(Cantidad) as Cantidad from (select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, G.Grupo as Familia, DE.Cantidad as Cantidad
		                                                        FROM Facturas1 EN 
		                                                        INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero 
		                                                        INNER JOIN Clientes C on C.IdCliente = EN.Nit 
		                                                        INNER JOIN Referencias R on  R.idreferencia = DE.idreferencia  
		                                                        INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo 
		                                                        WHERE EN.Anulado='0' AND EN.espera=0 and ISNULL(G.menupos,0)=1  and EN.numerocajaapertura=@numero
	                                                        --	group by G.Grupo , R.IdReferencia,  R.Referencia
	                                                        --	order by G.Grupo, R.IdReferencia
		
		                                                        union all
		
		                                                        select  R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, G.Grupo as Familia, DE.Cantidad * -1 as Cantidad
		                                                        FROM Notas_CxC1 EN 
		                                                        INNER JOIN Notas_CxC2 DE ON EN.Numero=DE.Numero 
		                                                        INNER JOIN Clientes C on C.IdCliente = EN.Nit 
		                                                        INNER JOIN Referencias R on R.idreferencia = DE.idreferencia   
		                                                        INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo 
		                                                        WHERE EN.Anulado='0' and ISNULL(G.menupos,0)=1  and EN.numerocajaapertura=@numero
	                                                        --	group by G.Grupo , R.IdReferencia,  R.Referencia
		                                                        --order by G.Grupo, R.IdReferencia
		                                                        ) as ventas
		                                                        group by cod_producto , Nombre_producto, Familia
		                                                        order by Familia, cod_producto
		                                                        ";
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				// Quantities are netted per product but not filtered afterwards, so a product
				// returned in full can print with a zero or negative quantity.
				da.Fill(dtproductosvendidos);
				da.SelectCommand.Parameters.Clear();

				// Lists voided invoices only. Pending invoices, where espera is not 0, stay out
				// even when voided, and totals print as stored.
				da.SelectCommand.CommandText = $@"select numero, total 
	                                                                from facturas1 
                                                                    where numerocajaapertura=@numero and anulado=1 and espera=0";
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtanuladas);
				da.SelectCommand.Parameters.Clear();

				// Discount detail per document and percentage. The name is the first discount
				// whose percentage matches, or empty. Credit-note amounts are negated so the
				// printed total is net of returns.
				da.SelectCommand.CommandText = $@"select f1.numero,  f2.descuento,  ISNULL((SELECT TOP 1 d.descripcion from descuentos d where d.porcentaje=f2.Descuento),'') as nombredescuento,
		                                                                 sum(ROUND((f2.valor*(f2.Descuento/100.00))*f2.Cantidad,0)) as valordescuento
		                                                                from facturas1 f1
		                                                                inner join facturas2 f2 on f1.Numero=f2.Numero
		                                                                where f1.numerocajaapertura=@numero and  f1.anulado=0 and f1.espera=0 and f1.valordescuento > 0 and f2.descuento > 0
		                                                                group by f1.numero,  f2.descuento 
		
		                                                                union ALL
		
		                                                                select f1.numero,  f2.descuento*1.00,  ISNULL((SELECT TOP 1 d.descripcion from descuentos d where d.porcentaje=f2.Descuento),'') as nombredescuento,
		                                                                 sum(ROUND((f2.valor*(f2.Descuento/100.00))*f2.Cantidad,0)) * -1 as valordescuento
		                                                                from Notas_CxC1 f1
		                                                                inner join Notas_CxC2 f2 on f1.Numero=f2.Numero
		                                                                where f1.numerocajaapertura=@numero and  f1.anulado=0  and f1.valordescuento > 0 and f2.descuento > 0
		                                                                group by f1.numero,  f2.descuento 
		                                                                ";
				// The column names come from the first branch, so the credit-note percentage,
				// computed as descuento*1.00, lands in the descuento column. A credit note needs a
				// positive valordescuento on its header as well as a discounted line to appear
				// here.
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.Fill(dtdescuentosfactura);
				da.SelectCommand.Parameters.Clear();

				#region Asigno el Texto

				nombre = "";

				// All five header lines test the same row count. With an empty InformacionEmpresa,
				// the ticket begins directly at the first separator.
				if (dtdatoempresa.Rows.Count > 0)
				{
					// A non-empty nombrecomercial application setting replaces the stored trade
					// name, but only on the first header line. The NIT, legal name, address and
					// phone still come from the table.
					if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["nombrecomercial"]))
						nombre = ConfigurationManager.AppSettings["nombrecomercial"].ToString();
					else
						nombre = dtdatoempresa.Rows[0]["NombreComercial"].ToString();

					// Centres text on a 39-column line. It right-aligns in (39 + length) / 2
					// columns, then pads right to 39. For example, a name of 11 characters gives a
					// width of 25, that is 14 leading spaces. Names longer than 39 are not cut.
					texto +=
						$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
						Environment.NewLine;
				}

				if (dtdatoempresa.Rows.Count > 0)
				{
					// The prefix is included before centring, so the width uses the full line
					// length. For example, a 15-character line gives (39 + 15) / 2 = 27, which is
					// 12 leading spaces.
					nombre = "NIT: " + dtdatoempresa.Rows[0]["Nit"].ToString();
					texto +=
						$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
						Environment.NewLine;
				}

				if (dtdatoempresa.Rows.Count > 0)
				{
					// The legal name is centred the same way. A name longer than 39 characters
					// runs past the ticket width instead of wrapping.
					nombre = dtdatoempresa.Rows[0]["RazonSocial"].ToString();
					texto +=
						$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
						Environment.NewLine;
				}

				if (dtdatoempresa.Rows.Count > 0)
				{
					// The address is centred like the lines above and printed exactly as stored.
					nombre = dtdatoempresa.Rows[0]["Direccion"].ToString();
					texto +=
						$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
						Environment.NewLine;
				}

				if (dtdatoempresa.Rows.Count > 0)
				{
					// Only the fixed phone number is printed in the header.
					nombre = "TELEFONO: " + dtdatoempresa.Rows[0]["Telefono"].ToString();
					texto +=
						$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
						Environment.NewLine;
				}

				// "======".PadRight(39, '=') yields exactly 39 '=' characters. The seed string
				// only has to be no longer than the target width. Separators further down use 39,
				// 40 or 42 characters depending on the section.
				texto += "======".PadRight(39, '=') + Environment.NewLine;

				// strNumero is printed exactly as passed in, even when no shift row matched it.
				nombre = "NUMERO DE CIERRE: " + strNumero;
				texto += nombre + Environment.NewLine;

				if (dtcierre.Rows.Count > 0)
				{
					// Usuario is empty when the shift's user id has no Usuarios row, and then the
					// line shows only its label.
					nombre = "VENDEDOR: " + dtcierre.Rows[0]["Usuario"].ToString();
					texto += nombre + Environment.NewLine;

					// The responsible person falls back to the shift user when empty. Only the
					// explicit responsible name is upper-cased here, because the user name is
					// already upper-cased in SQL.
					nombre = "RESPONSABLE: " +
						(string.IsNullOrEmpty(dtcierre.Rows[0]["responsable"].ToString()) ? dtcierre.Rows[0]["Usuario"].ToString() : dtcierre.Rows[0]["responsable"].ToString().ToUpper());
					texto += nombre + Environment.NewLine;

					// The drawer identifier is printed as stored, with no lookup.
					nombre = "CAJA: " + dtcierre.Rows[0]["Caja"].ToString();
					texto += nombre + Environment.NewLine;

					// Empty dates print the label alone. DateTime.Parse uses the current culture
					// to read back the text form of the date.
					if (!string.IsNullOrEmpty(dtcierre.Rows[0]["FechaApertura"].ToString()))
						nombre = "FECHA INICIO: " + DateTime.Parse(dtcierre.Rows[0]["FechaApertura"].ToString()).ToString("dd/MM/yyyy HH:mm:ss");
					else
						nombre = "FECHA INICIO: ";
					texto += nombre + Environment.NewLine;
					// FechaCierre is NULL while the shift has no closing date, and then "FECHA
					// FIN: " prints with nothing after it.
					if (!string.IsNullOrEmpty(dtcierre.Rows[0]["FechaCierre"].ToString()))
						nombre = "FECHA FIN: " + DateTime.Parse(dtcierre.Rows[0]["FechaCierre"].ToString()).ToString("dd/MM/yyyy HH:mm:ss");
					else
						nombre = "FECHA FIN: ";
					texto += nombre + Environment.NewLine;
				}

				if (dtnumerodocs.Rows.Count > 0)
				{
					nombre = "FACTURA INICIAL: " + dtnumerodocs.Rows[0]["FacturaInicial"].ToString();
					texto += nombre + Environment.NewLine;
				}

				if (dtnumerodocs.Rows.Count > 0)
				{
					nombre = "FACTURA FINAL: " + dtnumerodocs.Rows[0]["FacturaFinal"].ToString();
					texto += nombre + Environment.NewLine;
				}

				// Closes the shift header. The document counters follow.
				texto += "======".PadRight(39, '=') + Environment.NewLine;

				// Each counter line checks the same single row. Labels are padded with spaces to
				// 20 characters so the values start in the same column.
				if (dtcantidadesdocsgenerados.Rows.Count > 0)
				{
					// The "c0" currency format also applies to the document counts, so they print
					// with the current culture's currency symbol.
					nombre = "FACTURAS GENERADAS: " + decimal.Parse((dtcantidadesdocsgenerados.Rows[0]["cantidadfacturas"].ToString() == "") ? "0" : dtcantidadesdocsgenerados.Rows[0]["cantidadfacturas"].ToString()).ToString("c0");
					texto += nombre + Environment.NewLine;
				}

				if (dtcantidadesdocsgenerados.Rows.Count > 0)
				{
					nombre = "FACTURAS ANULADAS:  " + decimal.Parse((dtcantidadesdocsgenerados.Rows[0]["cantidadfacturasanuladas"].ToString() == "") ? "0" : dtcantidadesdocsgenerados.Rows[0]["cantidadfacturasanuladas"].ToString()).ToString("c0");
					texto += nombre + Environment.NewLine;
				}

				if (dtcantidadesdocsgenerados.Rows.Count > 0)
				{
					nombre = "RECIBOS GENERADOS:  " + decimal.Parse((dtcantidadesdocsgenerados.Rows[0]["cantidadrecibosgenerados"].ToString() == "") ? "0" : dtcantidadesdocsgenerados.Rows[0]["cantidadrecibosgenerados"].ToString()).ToString("c0");
					texto += nombre + Environment.NewLine;
				}

				if (dtcantidadesdocsgenerados.Rows.Count > 0)
				{
					nombre = "GASTOS GENERADOS:   " + decimal.Parse((dtcantidadesdocsgenerados.Rows[0]["cantidadgastosgenerados"].ToString() == "") ? "0" : dtcantidadesdocsgenerados.Rows[0]["cantidadgastosgenerados"].ToString()).ToString("c0");
					texto += nombre + Environment.NewLine;
				}

				if (dtcantidadesdocsgenerados.Rows.Count > 0)
				{
					// This label is 27 characters long, so its value starts seven columns to the
					// right of the other counters.
					nombre = "NOTAS CREDITO GENERADAS:   " + decimal.Parse((dtcantidadesdocsgenerados.Rows[0]["notasgeneradas"].ToString() == "") ? "0" : dtcantidadesdocsgenerados.Rows[0]["notasgeneradas"].ToString()).ToString("c0");
					texto += nombre + Environment.NewLine;
				}

				if (dtcantidadesdocsgenerados.Rows.Count > 0)
				{
					// Quantities use as many decimals as drarolorLogin.NumDecimalInventario, again in
					// currency format.
					nombre = "TOTAL PRODUCTOS:    " + decimal.Parse((dtcantidadesdocsgenerados.Rows[0]["cantidadproductosvendidos"].ToString() == "") ? "0" : dtcantidadesdocsgenerados.Rows[0]["cantidadproductosvendidos"].ToString()).ToString("c" + drarolorLogin.NumDecimalInventario);
					// cantidadproductosvendidos sums raw quantities from invoice lines only.
					// Credit-note returns are not subtracted here, unlike in the products-sold
					// section.
					texto += nombre + Environment.NewLine;
				}

				texto += "======".PadRight(39, '=') + Environment.NewLine;

				nombre = "MOVIMIENTO DE VENTAS";
				// The same centring on a 40-column line. "MOVIMIENTO DE VENTAS" (20 characters) is
				// right-aligned in 30 columns, giving 10 leading spaces.
				texto +=
					$"{string.Format(@"{0,-40}", string.Format("{0," + ((40 + nombre.Length) / 2).ToString() + "}", nombre))}" +
					Environment.NewLine;

				// This dash rule is 42 characters, two wider than the 40-column heading above it.
				texto += "-----".PadRight(42, '-') + Environment.NewLine;

				// Sums only VENTA rows. Credit-note sales rows are included, with their negative
				// amounts.
				decimal totalformasdeventa = 0;
				// Sums only PROPINA rows. Invoice tips add, and credit-note tips, already negated
				// in SQL, subtract.
				decimal totalpropinas = 0;
				// Takes every row, so it equals the sales total plus the tip total whenever all
				// rows carry one of the two literals.
				decimal totalformasmasprpinas = 0;

				// The outer string.Format("{0:c}", ...) receives text already produced by
				// ToString("c0"). A format item has no effect on a string argument, so only the c0
				// formatting and PadRight(10) shape the amount. The literal "$ " is printed in
				// addition to whatever currency symbol c0 adds.
				for (int fila = 0; fila < dtmovimiento.Rows.Count; fila++)
				{
					// Descriptions are cut to 25 characters and padded to 26 so amounts line up at
					// the same column.
					if (dtmovimiento.Rows[fila]["DescVentas"].ToString().Length <= 25)
						texto += dtmovimiento.Rows[fila]["DescVentas"].ToString().PadRight(26) + "$ " +
							$"{string.Format("{0:c}", decimal.Parse(dtmovimiento.Rows[fila]["TotalVentas"].ToString()).ToString("c0")).PadRight(10)}" + Environment.NewLine;
					else
						texto += dtmovimiento.Rows[fila]["DescVentas"].ToString().Substring(0, 25).PadRight(26) + "$ " +
							$"{string.Format("{0:c}", decimal.Parse(dtmovimiento.Rows[fila]["TotalVentas"].ToString()).ToString("c0")).PadRight(10)}" + Environment.NewLine;

					// Only the exact texts "VENTA" and "PROPINA" feed the split totals. The grand
					// total takes every row, so credit-note rows reduce all three.
					if (dtmovimiento.Rows[fila]["TipoIngreso"].ToString() == "VENTA")
						totalformasdeventa += decimal.Parse(dtmovimiento.Rows[fila]["TotalVentas"].ToString());

					// A TipoIngreso other than these two literals would count only toward
					// totalformasmasprpinas.
					if (dtmovimiento.Rows[fila]["TipoIngreso"].ToString() == "PROPINA")
						totalpropinas += decimal.Parse(dtmovimiento.Rows[fila]["TotalVentas"].ToString());

					// For rows of cash sales 500,000, card sales 300,000, a credit-note refund of
					// −20,000 and cash tips of 15,000, the three totals end as 780,000, 15,000 and
					// 795,000.
					totalformasmasprpinas += decimal.Parse(dtmovimiento.Rows[fila]["TotalVentas"].ToString());
				}

				texto += "----".PadRight(40, '-') + Environment.NewLine;
				// The label is padded so "$ " falls in the same column as on the rows above, after
				// a 26-column description. The amount itself is not padded.
				texto += "TOTAL VENTAS:             $ " + totalformasdeventa.ToString("c0") + Environment.NewLine;

				// These terminal types print a single sales figure including tips. All others show
				// tips and the combined total separately.
				switch (drarolorLogin.Tipo_TPV)
				{
					case "FPOS":
					case "ALMA":
					case "INMO":
						// VENTAS here is totalformasmasprpinas, so on these terminal types the
						// tips are folded into the printed figure, even though TOTAL VENTAS above
						// excludes them.
						texto += "VENTAS:                   $ " + totalformasmasprpinas.ToString("c0") + Environment.NewLine;
						break;

					default:
						// Every Tipo_TPV value not listed, including an empty one, takes this
						// branch and prints the tips on their own line.
						texto += "TOTAL PROPINAS:           $ " + totalpropinas.ToString("c0") + Environment.NewLine;
						texto += "VENTAS + PROPINAS:        $ " + totalformasmasprpinas.ToString("c0") + Environment.NewLine;
						break;
				}

				texto += "======".PadRight(40, '=') + Environment.NewLine;

				// Starts at 0 and changes only inside the receipts loop. A shift without receipts
				// adds nothing to expected cash, and the on-account section is left off.
				decimal totalcartera = 0;

				if (dtcartera.Rows.Count > 0)
				{

					nombre = "MOVIMIENTO CARTERA";
					texto +=
					$"{string.Format(@"{0,-40}", string.Format("{0," + ((40 + nombre.Length) / 2).ToString() + "}", nombre))}" +
					Environment.NewLine;

					texto += "----".PadRight(40, '-') + Environment.NewLine;

					// One line per payment method, in the order the grouped query returned.
					for (int fila = 0; fila < dtcartera.Rows.Count; fila++)
					{
						// The description is not padded, so amounts in this section start right
						// after each method name rather than in a fixed column.
						texto += dtcartera.Rows[fila]["descripcion"].ToString() + " $ " + $"{string.Format("{0:c}", decimal.Parse(dtcartera.Rows[fila]["IngresoCartera"].ToString()).ToString("c0")).PadRight(10)}" +
							Environment.NewLine;

						// Only receipts paid with cash code '10' are added to the expected drawer
						// cash. Other methods are printed but not added.
						if (dtcartera.Rows[fila]["MedioPago"].ToString() == "10")
							totalcartera += decimal.Parse(dtcartera.Rows[fila]["IngresoCartera"].ToString());

					}

					texto += "======".PadRight(40, '=') + Environment.NewLine;

				}

				nombre = "INGRESOS Y GASTOS DE CAJA";
				texto +=
					$"{string.Format(@"{0,-40}", string.Format("{0," + ((40 + nombre.Length) / 2).ToString() + "}", nombre))}" +
					Environment.NewLine;

				texto += "-----".PadRight(42, '-') + Environment.NewLine;

				// The base is read from dtcierre, so this line needs a shift row as well as the
				// summary row.
				if (dtresumen.Rows.Count > 0)
					texto += "VALOR BASE:               $ " + $"{string.Format("{0:c}", decimal.Parse(dtcierre.Rows[0]["Base"].ToString()).ToString("c0")).PadRight(10)}" +
						Environment.NewLine;

				// PagoAProveedores is already negative when suppliers were paid, as are the next
				// two lines when money left the drawer, so those amounts print with the culture's
				// negative sign.
				if (dtresumen.Rows.Count > 0)
					texto += "PAGO A PROVEEDORES:       $ " + $"{string.Format("{0:c}", decimal.Parse(dtresumen.Rows[0]["PagoAProveedores"].ToString()).ToString("c0")).PadRight(10)}" +
						Environment.NewLine;

				// Covers only cash-box outflows recorded as cash or with no payment method.
				if (dtresumen.Rows.Count > 0)
					texto += "TOTAL GASTOS CAJA:        $ " + $"{string.Format("{0:c}", decimal.Parse(dtresumen.Rows[0]["TotalGastosCaja"].ToString()).ToString("c0")).PadRight(10)}" +
						Environment.NewLine;

				// Includes only credit notes whose original invoice was paid with the cash code.
				if (dtresumen.Rows.Count > 0)
					texto += "TOTAL NOTAS CREDITO:      $ " + $"{string.Format("{0:c}", decimal.Parse(dtresumen.Rows[0]["NotasCredito"].ToString()).ToString("c0")).PadRight(10)}" +
						Environment.NewLine;

				// Cash-box income, filtered to cash like the outflows above.
				if (dtresumen.Rows.Count > 0)
					texto += "TOTAL INGRESOS CAJA:      $ " + $"{string.Format("{0:c}", decimal.Parse(dtresumen.Rows[0]["TotalIngresosCaja"].ToString()).ToString("c0")).PadRight(10)}" +
						Environment.NewLine;

				// The net of cash payments minus change given. Cash refunds from credit notes are
				// kept in NotasCredito, not here.
				if (dtresumen.Rows.Count > 0)
					texto += "INGRESO VENTAS EFECTIVO:  $ " + $"{string.Format("{0:c}", decimal.Parse(dtresumen.Rows[0]["IngresosEfectivo"].ToString()).ToString("c0")).PadRight(10)}" +
						Environment.NewLine;

				// Unlike the lines above, totalcartera is formatted with "{0:c}", which keeps the
				// culture's default decimals.
				texto += "INGRESO CxC EFECTIVO:  $ " + $"{string.Format("{0:c}", totalcartera).PadRight(10)}" + Environment.NewLine;

				// Expected drawer cash is the opening base plus all signed cash movements plus
				// cash receipts on account. For example, base 100,000, cash sales 500,000,
				// expenses -50,000, credit notes -20,000 and receipts 30,000 give 560,000. This
				// sum is repeated below as "EFECTIVO EN EL SOFTWARE", and both copies must stay
				// identical or the printed total and the stored difference will disagree.
				decimal valorenCaja = 0;

				// This reads row 0 of dtresumen and dtcierre unconditionally. The aggregate query
				// always returns one row, but dtcierre is empty when the closing number does not
				// exist, and then an exception reaches the catch block.
				valorenCaja += decimal.Parse(dtresumen.Rows[0]["PagoAProveedores"].ToString()) + decimal.Parse(dtresumen.Rows[0]["IngresoCartera"].ToString()) + decimal.Parse(dtresumen.Rows[0]["TotalGastosCaja"].ToString()) +
					decimal.Parse(dtresumen.Rows[0]["TotalIngresosCaja"].ToString()) + decimal.Parse(dtresumen.Rows[0]["IngresosEfectivo"].ToString()) + decimal.Parse(dtcierre.Rows[0]["Base"].ToString()) + totalcartera +
					decimal.Parse(dtresumen.Rows[0]["NotasCredito"].ToString());

				texto += "----".PadRight(40, '-') + Environment.NewLine;
				// This figure is only printed. The reconciliation block recomputes the same amount
				// as valor, and that copy is what gets stored.
				texto += "   TOTAL EN CAJA:         $ " + $"{string.Format("{0:c}", valorenCaja.ToString("c0")).PadRight(10)}" +
					Environment.NewLine;

				texto += "----".PadRight(40, '-') + Environment.NewLine;

				// Opens a block that is printed for reference only and does not enter any cash
				// sum.
				nombre = "***INFORMATIVO***";
				texto +=
					$"{string.Format(@"{0,-40}", string.Format("{0," + ((40 + nombre.Length) / 2).ToString() + "}", nombre))}" +
					Environment.NewLine;

				// ValorDescuento nets credit-note discounts against invoice discounts, so returns
				// reduce the printed figure.
				if (dtresumen.Rows.Count > 0)
					texto += "TOTAL DESCUENTOS:         $ " + $"{string.Format("{0:c}", decimal.Parse(dtresumen.Rows[0]["ValorDescuento"].ToString()).ToString("c0")).PadRight(10)}" +
						Environment.NewLine;

				texto += "======".PadRight(40, '=') + Environment.NewLine;

				texto += "VENTAS POR VENDEDOR".PadRight(25) + "VALOR".PadRight(10) + Environment.NewLine;

				texto += "-----".PadRight(42, '-') + Environment.NewLine;

				// One line per seller. The query has no ORDER BY, so the sequence is whatever the
				// server returns.
				for (int fila = 0; fila < dtventasmesero.Rows.Count; fila++)
				{
					// Names are padded but not cut, so a name of 26 characters or more pushes its
					// amount to the right.
					texto += dtventasmesero.Rows[fila]["Mesero"].ToString().PadRight(26) + "$ " + decimal.Parse(dtventasmesero.Rows[fila]["VentasMesero"].ToString()).ToString("c0").PadRight(10) + Environment.NewLine;
				}


				// Tracks whether the lines heading has been printed. When every line name is empty
				// it stays false, and the whole section, separator included, is left off.
				bool yaimpresotitulolinea = false;
				// Sums only the named lines that were printed.
				decimal totalvalorenlineas = 0;

				for (int fila = 0; fila < dtventasporlineas.Rows.Count; fila++)
				{
					// Lines whose name is empty are skipped. The section header is printed only
					// once, before the first named line.
					if (string.IsNullOrEmpty(dtventasporlineas.Rows[fila]["linea"].ToString()))
						continue;

					if (yaimpresotitulolinea == false)
					{
						texto += "======".PadRight(40, '=') + Environment.NewLine;
						texto += "VENTAS POR LINEAS".PadRight(25) + "VALOR".PadRight(10) + Environment.NewLine;

						texto += "-----".PadRight(42, '-') + Environment.NewLine;
						yaimpresotitulolinea = true;
					}

					texto += dtventasporlineas.Rows[fila]["linea"].ToString().PadRight(26) + "$ " + decimal.Parse(dtventasporlineas.Rows[fila]["ValorTotal"].ToString()).ToString("c0").PadRight(10) + Environment.NewLine;
					// Adds the same value that was just printed, so the total matches the visible
					// rows.
					totalvalorenlineas += decimal.Parse(dtventasporlineas.Rows[fila]["ValorTotal"].ToString());

				}

				// The total line is printed only when the sum is positive.
				if (totalvalorenlineas > 0)
				{
					// A zero or negative sum leaves out the closing rule and total, even when
					// named lines were printed.
					texto += "-----".PadRight(42, '-') + Environment.NewLine;

					texto += "TOTAL VENTAS POR LINEAS $ " + totalvalorenlineas.ToString("c0").PadRight(10) + Environment.NewLine;
				}



				// A missing or blank setting counts as "1", so the discount detail prints by
				// default.
				string imprimedescuentosencierre = clsConfiguracion.SeleccionarValor("imprimedescuentosencierres").Trim();

				if (string.IsNullOrEmpty(imprimedescuentosencierre))
					imprimedescuentosencierre = "1";

				// Any trimmed value other than "1", such as "0", suppresses the discount detail
				// section.
				if (imprimedescuentosencierre == "1")
				{
					// Local to this block. It sums the printed rows, including the negative
					// credit-note rows.
					decimal totaldescuentos = 0;

					// The heading is printed only when at least one discount row exists.
					if (dtdescuentosfactura.Rows.Count > 0)
					{
						texto += "======".PadRight(40, '=') + Environment.NewLine;

						// Centred on 39 columns, unlike the 40-column headings around it.
						nombre = "FACTURAS DESCUENTOS";
						texto +=
							$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
							Environment.NewLine;

						// The headings are 12, 10 and 15 wide, while the rows below pad to 11, 8
						// and 17, so values do not sit exactly under their headings.
						texto += "FACTURA".PadRight(12) + "%".PadRight(10) + "DESCRIP".PadRight(15) + "VALOR" + Environment.NewLine;

						texto += "-----".PadRight(42, '-') + Environment.NewLine;

						for (int fila = 0; fila < dtdescuentosfactura.Rows.Count; fila++)
						{
							// The percentage also goes through "c0", so it prints as a
							// whole-number currency value without a percent sign. A fractional
							// percentage is rounded to a whole number in the process.
							texto += dtdescuentosfactura.Rows[fila]["numero"].ToString().PadRight(11) + decimal.Parse(dtdescuentosfactura.Rows[fila]["descuento"].ToString()).ToString("c0").PadRight(8) +
								dtdescuentosfactura.Rows[fila]["nombredescuento"].ToString().PadRight(17) + " $ " +
								decimal.Parse(dtdescuentosfactura.Rows[fila]["valordescuento"].ToString()).ToString("c0") +
								Environment.NewLine;

							totaldescuentos += decimal.Parse(dtdescuentosfactura.Rows[fila]["valordescuento"].ToString());
						}

						texto += "-----".PadRight(42, '-') + Environment.NewLine;

						// The label is not padded, so this total is not aligned with the row
						// amounts.
						texto += "TOTAL DESCUENTOS $ " + totaldescuentos.ToString("c0") + Environment.NewLine;
					}
				}

				// Printed whether or not the discount section appeared, so it always separates the
				// preceding section from the cash-box list.
				texto += "======".PadRight(40, '=') + Environment.NewLine;

				// Printed only when the shift has cash-box entries. The list covers every payment
				// method, so it can show entries that the cash totals above left out.
				if (dtgastosingresos.Rows.Count > 0)
				{
					nombre = "ENTRADAS Y SALIDAS DE DINERO";
					texto +=
						$"{string.Format(@"{0,-40}", string.Format("{0," + ((40 + nombre.Length) / 2).ToString() + "}", nombre))}" +
						Environment.NewLine;

					texto += "-----".PadRight(42, '-') + Environment.NewLine;

					// Only DESCRIPCION is padded to the concept width. MONTO and FORMA PAGO are
					// approximate headings, because the row amounts are not padded to a fixed
					// width.
					texto += "DESCRIPCION".PadRight(26) + "MONTO".PadRight(8) + " FORMA PAGO" + Environment.NewLine;

					texto += "-----".PadRight(42, '-') + Environment.NewLine;

					// The amount is padded to only 2 characters, so the method name follows the
					// amount directly rather than starting in a fixed column.
					for (int fila = 0; fila < dtgastosingresos.Rows.Count; fila++)
					{
						// Concepts are cut to 26 characters. The payment method name is appended
						// only when the concept fits without cutting.
						if (dtgastosingresos.Rows[fila]["concepto"].ToString().Trim().Length <= 26)
							texto += dtgastosingresos.Rows[fila]["concepto"].ToString().Trim().PadRight(26) + "$ " +
								$"{string.Format("{0:c}", decimal.Parse(dtgastosingresos.Rows[fila]["IngresoSalidaDinero"].ToString()).ToString("c0")).PadRight(2)}" + dtgastosingresos.Rows[fila]["formapago"].ToString() +
								Environment.NewLine;
						else
							texto += dtgastosingresos.Rows[fila]["concepto"].ToString().Trim().Substring(0, 26).PadRight(26) + "$ " +
								$"{string.Format("{0:c}", decimal.Parse(dtgastosingresos.Rows[fila]["IngresoSalidaDinero"].ToString()).ToString("c0")).PadRight(2)}" +
								Environment.NewLine;
					}

					texto += "======".PadRight(40, '=') + Environment.NewLine;
				}

				nombre = "DESGLOSE DE MONEDAS (DETALLE)";
				texto +=
					$"{string.Format(@"{0,-40}", string.Format("{0," + ((40 + nombre.Length) / 2).ToString() + "}", nombre))}" +
					Environment.NewLine;

				// Each denomination line shows count × face value. Empty counts are read as 0.
				if (dtbilletes.Rows.Count > 0)
					texto += "CIEN MIL X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Billete100"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete100"].ToString()).ToString("c0").PadRight(10) +
						(decimal.Parse((dtbilletes.Rows[0]["Billete100"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete100"].ToString()) * 100000).ToString("c0") +
						Environment.NewLine;

				// Fifty-thousand notes. A count of 3 prints 3 in the count column and 150,000 as
				// the value.
				if (dtbilletes.Rows.Count > 0)
					texto += "CINCUENTA MIL X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Billete50"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete50"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Billete50"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete50"].ToString()) * 50000).ToString("c0") + Environment.NewLine;

				// Uses the same face value as the counted-total query, so this detail line matches
				// what that query adds for Billete20.
				if (dtbilletes.Rows.Count > 0)
					texto += "VEINTE MIL X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Billete20"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete20"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Billete20"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete20"].ToString()) * 20000).ToString("c0") + Environment.NewLine;

				// Ten-thousand notes. For example, a count of 12 gives 120,000.
				if (dtbilletes.Rows.Count > 0)
					texto += "DIEZ MIL X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Billete10"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete10"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Billete10"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete10"].ToString()) * 10000).ToString("c0") + Environment.NewLine;

				// Five-thousand notes, multiplied the same way as the lines above.
				if (dtbilletes.Rows.Count > 0)
					texto += "CINCO MIL X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Billete5"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete5"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Billete5"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete5"].ToString()) * 5000).ToString("c0") + Environment.NewLine;

				// Two-thousand notes, multiplied the same way as the lines above.
				if (dtbilletes.Rows.Count > 0)
					texto += "DOS MIL X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Billete2"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete2"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Billete2"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete2"].ToString()) * 2000).ToString("c0") + Environment.NewLine;

				// Billete1 and Moneda1000 share the label "MIL X: " and the face value 1,000. The
				// two lines can be told apart only by position: this note line comes first, then
				// the coin line.
				if (dtbilletes.Rows.Count > 0)
					texto += "MIL X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Billete1"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete1"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Billete1"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Billete1"].ToString()) * 1000).ToString("c0") + Environment.NewLine;

				// The coin counterpart of the line above, also valued at 1,000 each.
				if (dtbilletes.Rows.Count > 0)
					texto += "MIL X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Moneda1000"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda1000"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Moneda1000"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda1000"].ToString()) * 1000).ToString("c0") + Environment.NewLine;

				// Five-hundred coins. For example, a count of 7 gives 3,500.
				if (dtbilletes.Rows.Count > 0)
					texto += "QUINIENTOS X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Moneda500"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda500"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Moneda500"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda500"].ToString()) * 500).ToString("c0") + Environment.NewLine;

				// Two-hundred coins, multiplied the same way as the lines above.
				if (dtbilletes.Rows.Count > 0)
					texto += "DOCIENTOS X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Moneda200"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda200"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Moneda200"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda200"].ToString()) * 200).ToString("c0") + Environment.NewLine;

				// One-hundred coins, multiplied the same way as the lines above.
				if (dtbilletes.Rows.Count > 0)
					texto += "CIEN X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Moneda100"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda100"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Moneda100"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda100"].ToString()) * 100).ToString("c0") + Environment.NewLine;

				// Fifty coins, the smallest denomination counted here and in the counted-total
				// query.
				if (dtbilletes.Rows.Count > 0)
					texto += "CINCUENTA X: ".PadLeft(18) + decimal.Parse((dtbilletes.Rows[0]["Moneda50"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda50"].ToString()).ToString("c0").PadRight(10) +
					(decimal.Parse((dtbilletes.Rows[0]["Moneda50"].ToString() == "") ? "0" : dtbilletes.Rows[0]["Moneda50"].ToString()) * 50).ToString("c0") + Environment.NewLine;

				texto += "======".PadRight(40, '=') + Environment.NewLine;

				nombre = "RESUMEN CUADRE DE CAJA";
				texto +=
					$"{string.Format(@"{0,-40}", string.Format("{0," + ((40 + nombre.Length) / 2).ToString() + "}", nombre))}" +
					Environment.NewLine;

				texto += "--".PadRight(40, '-') + Environment.NewLine;

				// Starts at 0 so that a missing counted-total row prints 0 as the reported amount.
				valor = 0;

				// valor is reused three times: the counted total, then the expected total, then as
				// input to the stored difference. valorcajero keeps the counted figure before it
				// is overwritten.
				if (dttotalcajeropormonedas.Rows.Count > 0)
					valor = decimal.Parse((dttotalcajeropormonedas.Rows[0]["TotalReportadoCajero"].ToString() == "") ? "0" : dttotalcajeropormonedas.Rows[0]["TotalReportadoCajero"].ToString());

				// The counted total printed as the cashier's figure, with the same string
				// formatting as the other amounts.
				texto += "REPORTADO POR CAJERO      $ " + $"{string.Format("{0:c}", valor.ToString("c0")).PadRight(10)}" + Environment.NewLine;

				// Keeps the counted cash before valor is reset to hold the expected figure.
				decimal valorcajero = valor;

				// Reset so that, without the summary row, expected cash would consist of
				// totalcartera alone.
				valor = 0;
				// The same expected-cash formula as valorenCaja. totalcartera is added afterwards,
				// outside the row-count check.
				if (dtresumen.Rows.Count > 0)
					valor = decimal.Parse(dtresumen.Rows[0]["PagoAProveedores"].ToString()) + decimal.Parse(dtresumen.Rows[0]["IngresoCartera"].ToString()) + decimal.Parse(dtresumen.Rows[0]["TotalGastosCaja"].ToString()) +
					decimal.Parse(dtresumen.Rows[0]["TotalIngresosCaja"].ToString()) + decimal.Parse(dtresumen.Rows[0]["IngresosEfectivo"].ToString()) + decimal.Parse(dtcierre.Rows[0]["Base"].ToString()) +
					decimal.Parse(dtresumen.Rows[0]["NotasCredito"].ToString());

				// totalcartera is added even when the summary guard fails, which keeps this figure
				// equal to valorenCaja.
				valor += totalcartera;

				// Only the printed line is guarded. The difference below and the UPDATE use valor
				// whether or not this line was printed.
				if (dtresumen.Rows.Count > 0)
					texto += "EFECTIVO EN EL SOFTWARE   $ " + $"{string.Format("{0:c}", valor.ToString("c0")).PadRight(10)}" + Environment.NewLine;


				// The difference is counted cash minus expected cash. A negative value means the
				// drawer holds less than the software expects. For example, a counted 480,000
				// against an expected 500,000 prints -20,000.
				texto += "DIFERENCIA                $ " + $"{string.Format("{0:c}", (valorcajero - valor).ToString("c0")).PadRight(10)}" + Environment.NewLine;


				// Generating the report also writes the counted, expected and difference values
				// back to the shift record. Every call overwrites them, so reprinting the closing
				// report refreshes the stored figures from the current data. This UPDATE reuses
				// the adapter's SelectCommand and its open connection. It has to run before the
				// finally block closes the connection.
				da.SelectCommand.CommandText = $@"update CajasAperturas
                                                                        set vrcajero=@vrcajero, vrsoftware=@vrsoftware, vrdiferencia=@vrdiferencia
	                                                                where numero=@numero";
				// Parameters bind by name, so the order of these four calls does not matter. The
				// decimal values go to the server as decimal parameters.
				da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
				da.SelectCommand.Parameters.AddWithValue("vrcajero", valorcajero);
				da.SelectCommand.Parameters.AddWithValue("vrsoftware", valor);
				da.SelectCommand.Parameters.AddWithValue("vrdiferencia", valorcajero - valor);
				// SelectCommand is a plain SqlCommand, so ExecuteNonQuery runs the UPDATE directly
				// on the open connection without going through the adapter. The affected-row count
				// is ignored, and when no shift matches, nothing is written.
				da.SelectCommand.ExecuteNonQuery();
				// Cleared like every other statement, leaving the command without parameters.
				da.SelectCommand.Parameters.Clear();

				// Stays 0 when the open-tables section is skipped.
				decimal totalmesaabiertas = 0;
				// Open tables are listed only for terminal types not named here. The query reads
				// every unbilled ticket, not just those of this shift.
				switch (drarolorLogin.Tipo_TPV)
				{
					// This set (TEXT, ALMA, DOMI, FPOS) differs from the one in the sales-totals
					// switch. INMO lists open tables here, and TEXT and DOMI still print the
					// separate tip lines above.
					case "TEXT":
					case "ALMA":
					case "DOMI":
					case "FPOS":
						break;

					default:

						// Open tables are listed only when unbilled tickets exist. Otherwise
						// nothing at all is added for this section.
						if (dtmesasabiertas.Rows.Count > 0)
						{
							texto += "======".PadRight(40, '=') + Environment.NewLine;

							// Centred on 39 columns like the discount heading.
							nombre = "MESAS ABIERTAS";
							texto +=
								$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
								Environment.NewLine;

							// The table column is padded to 10 here but to 12 in the rows, so the
							// seller values start two columns right of their heading.
							texto += "MESAS".PadRight(10) + "MESERO".PadRight(18) + "VALOR".PadRight(10) + Environment.NewLine;

							texto += "-----".PadRight(42, '-') + Environment.NewLine;

							// One line per unbilled ticket, in the order the server returned them.
							for (int fila = 0; fila < dtmesasabiertas.Rows.Count; fila++)
							{

								// DataRow column lookup by name ignores case, so "MESERo" resolves
								// to the Mesero column.
								texto += dtmesasabiertas.Rows[fila]["MesaAbierta"].ToString().PadRight(12) + dtmesasabiertas.Rows[fila]["MESERo"].ToString().PadRight(18) + "$ " +
									decimal.Parse(dtmesasabiertas.Rows[fila]["TotalAbiertas"].ToString()).ToString("c0") + Environment.NewLine;

								// Adds the same amount that was just printed.
								totalmesaabiertas += decimal.Parse(dtmesasabiertas.Rows[fila]["TotalAbiertas"].ToString());

							}


							texto += "-----".PadRight(42, '-') + Environment.NewLine;

							// The label is not padded, so the total follows "$ " directly.
							texto += "TOTAL MESAS ABIERTAS $ " + totalmesaabiertas.ToString("c0") + Environment.NewLine;
						}

						break;
				}

				decimal totalanuladas = 0;

				// Printed only when the shift has voided invoices. The count in the counters
				// section comes from a separate query with the same filter.
				if (dtanuladas.Rows.Count > 0)
				{
					texto += "======".PadRight(40, '=') + Environment.NewLine;

					// Centred on 39 columns.
					nombre = "FACTURAS ANULADAS";
					texto +=
						$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
						Environment.NewLine;

					texto += "NUMERO".PadRight(15) + "VALOR" + Environment.NewLine;

					texto += "-----".PadRight(42, '-') + Environment.NewLine;

					for (int fila = 0; fila < dtanuladas.Rows.Count; fila++)
					{
						// The number is padded to 15, which matches the NUMERO heading.
						texto += dtanuladas.Rows[fila]["numero"].ToString().PadRight(15) + "$ " + decimal.Parse(dtanuladas.Rows[fila]["total"].ToString()).ToString("c0") + Environment.NewLine;

						// Sums stored totals, so the printed total equals the sum of the listed
						// amounts.
						totalanuladas += decimal.Parse(dtanuladas.Rows[fila]["total"].ToString());
					}

					texto += "-----".PadRight(42, '-') + Environment.NewLine;

					texto += "TOTAL ANULADAS $ " + totalanuladas.ToString("c0") + Environment.NewLine;
				}

				// Both conditions must allow the section: the caller's flag, then the hide
				// setting. Any value other than exactly "1", including null, shows the section.
				if (incluirproductosvendidos)
				{
					if (ocultarproductosvendidosencierre != "1")
					{
						// Skipped when the query returned no rows, which also keeps the grouping
						// below from running on an empty table.
						if (dtproductosvendidos.Rows.Count > 0)
						{
							texto += "======".PadRight(39, '=') + Environment.NewLine;

							// Centred on 39 columns, matching the 39-character rules around this
							// section.
							nombre = "PRODUCTOS VENDIDOS";
							texto +=
								$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
								Environment.NewLine;

							texto += "------".PadRight(39, '-') + Environment.NewLine;

							// Takes one row per family, in first-seen order, and then each
							// family's rows are filtered from the full table. This relies on
							// Familia being non-null, since Field<string> is compared as text.
							var dtagruparcategoria = (from r in dtproductosvendidos.AsEnumerable()
													  group r by r.Field<string>("Familia") into g
													  select g.First()).CopyToDataTable();

							// Holds one family's rows at a time and is reassigned for every family
							// in the loop.
							DataTable dttabla;

							// One pass per distinct family. Each pass prints an arrow-prefixed
							// heading and then that family's products.
							for (int fila = 0; fila < dtagruparcategoria.Rows.Count; fila++)
							{
								texto += "---------->" + dtagruparcategoria.Rows[fila]["Familia"].ToString() + Environment.NewLine;

								// Filters the full product table by the family text. The query
								// runs only when Any and CopyToDataTable enumerate it, and each
								// time it scans every row.
								EnumerableRowCollection<DataRow> dtWhere = from w in dtproductosvendidos.AsEnumerable() where w.Field<string>("Familia") == dtagruparcategoria.Rows[fila]["Familia"].ToString() select w;

								// An empty filter would make CopyToDataTable throw, so an empty
								// clone with the same columns stands in.
								dttabla = (dtWhere.Any()) ? dtWhere.CopyToDataTable() : dtproductosvendidos.Clone();

								// Rows keep the SQL order by cod_producto within the family.
								for (int filatabla = 0; filatabla < dttabla.Rows.Count; filatabla++)
								{
									// Names longer than 28 characters are cut to 28 and padded to
									// 33, which keeps quantities in one column.
									if (dttabla.Rows[filatabla]["Nombre_producto"].ToString().Length <= 28)
										texto += dttabla.Rows[filatabla]["Nombre_producto"].ToString().PadRight(33) + decimal.Parse(dttabla.Rows[filatabla]["Cantidad"].ToString()).ToString("c" + drarolorLogin.NumDecimalInventario) + Environment.NewLine;
									else
										texto += dttabla.Rows[filatabla]["Nombre_producto"].ToString().Substring(0, 28).PadRight(33) + decimal.Parse(dttabla.Rows[filatabla]["Cantidad"].ToString()).ToString("c" + drarolorLogin.NumDecimalInventario) + Environment.NewLine;

								}

							}
							// Disposes the family list once all families are printed.
							dtagruparcategoria.Dispose();
						}
					}
				}

				// A 39-character rule that opens the footer.
				texto += "--".PadRight(39, '-') + Environment.NewLine;

				// The footer text, centred on 39 columns like the header lines.
				nombre = "SOFTWARE SISTEMAS SELRAZO";
				texto +=
					$"{string.Format(@"{0,-39}", string.Format("{0," + ((39 + nombre.Length) / 2).ToString() + "}", nombre))}" +
					Environment.NewLine;

				texto += "-----".PadRight(39, '-') + Environment.NewLine;

				// Four trailing lines of this control character end the printed ticket.
				texto += ((char)29) + Environment.NewLine;
				texto += ((char)29) + Environment.NewLine;
				texto += ((char)29) + Environment.NewLine;
				texto += ((char)29) + Environment.NewLine;
				#endregion

				// The text ends with the control lines and a newline. The caller receives it only
				// after the finally block has closed the connection.
				return texto;
			}

			catch (Exception ex)
			{
				// The error is shown modally to the user, and "" is returned in place of the
				// report. The UPDATE may or may not have run by then.
				frmErrores frmExcepcion = new frmErrores(ex);
				// The form is brought to the front before ShowDialog blocks until the user closes
				// it. The connection is still open during that time, because finally runs only
				// after the catch block finishes.
				frmExcepcion.BringToFront();
				frmExcepcion.ShowDialog();
				frmExcepcion.Dispose();

				// Every exception ends here with the same empty result, so a caller cannot tell
				// which step failed.
				return "";
			}

			finally
			{
				// The connection is closed and everything is disposed on both the success path and
				// the error path.
				if (cnx1.State == ConnectionState.Open) cnx1.Close();
				// Close runs only for an open connection, and the adapter and connection are then
				// disposed. This happens whether the try returned the text or the catch returned
				// "".
				da.Dispose();
				cnx1.Dispose();

				// These tables are local and never returned, so nothing outside the method uses
				// them after this point.
				dtdatoempresa.Dispose();
				dtcierre.Dispose();
				dtcantidadesdocsgenerados.Dispose();
				dtbilletes.Dispose();
				dtnumerodocs.Dispose();
				dtmovimiento.Dispose();
				dtresumen.Dispose();
				dtcartera.Dispose();

				dtventasmesero.Dispose();
				dtgastosingresos.Dispose();
				dttotalcajeropormonedas.Dispose();
				dtmesasabiertas.Dispose();
				dtanuladas.Dispose();
			}
		}
	}
}
