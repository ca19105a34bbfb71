/*
 * Builds a fixed-width "comprobante de consumo" ticket, marked as not valid as an invoice, for one
 * invoice number and sends it to a printer. A single open connection and one reused SqlDataAdapter
 * command run a series of queries into DataTables: company data, the invoice header, detail lines,
 * totals, payments, resolution and configuration flags. Those tables are then formatted line by
 * line into a DevExpress MemoEdit whose width, 32 to 48 columns, comes from the chosen printer and
 * drives every padding offset. The text goes out as copies, either through PCPrint or raw with a
 * cut command. Any exception is shown in an frmErrores dialog, and the finally block closes and
 * disposes everything.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using RawPrint;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        public static string ImprimirComprobanteConsumoFactura(string strNumero)
        {
            // These objects are created before the try so the finally block can dispose them
            // whether or not a query or the printing fails.
            SqlConnection MySqlConnection = new SqlConnection();
            SqlDataAdapter MySqlDataAdapter = new SqlDataAdapter();
            DataTable DtbDatos = new DataTable();//Empresa
            DataTable DtbDatos1 = new DataTable();//informacion de la factura
            DataTable DtbDatos2 = new DataTable();//detalle de la factura
            DataTable DtbDatos5 = new DataTable();//Formas de pago medios de pago
            DataTable DtbDatos6 = new DataTable();//Totales del detalle de la factura
            DataTable dtbCambio = new DataTable();//Cambio de la factura
            DataTable DtbDatos8 = new DataTable();//cantidad de articulos de la factura
            DataTable dtbConsecurivos = new DataTable(); //aca almacenamos la info de la resolucion
            DataTable dtbImpuestos = new DataTable();//aca almacenamos los impuestos segun la base gravable
            DataTable dtbDescuentos = new DataTable();//aca almacenamos los descuentos del detalle
            DataTable dtbTotalVenta = new DataTable();
            DataTable dtbPropina = new DataTable();
            DataTable dtbMensajeFactura = new DataTable();
            DataTable dtbPropinaoServicio = new DataTable();
            DataTable dtbTelefonoPartner = new DataTable();
            DataTable dtbCantidadImpresiones = new DataTable();
            DataTable dtbconfiguracion = new DataTable();

            // The printer object is created up front because its PrinterName is both the print
            // target and the key used below to look up the ticket width and the extra feed-line
            // count.
            PC.PCPrint pcp = new PC.PCPrint();
            try
            {

                // Uses the "globalConexion" entry. A missing entry makes this line throw, and the
                // exception ends in the catch dialog.
                MySqlConnection.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                MySqlConnection.Open();
                // One SqlCommand is reused for every query that follows, each on the same open
                // connection.
                MySqlDataAdapter.SelectCommand = new SqlCommand();
                MySqlDataAdapter.SelectCommand.Connection = MySqlConnection;
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa, te.autoretenedor
                                                                        FROM InformacionEmpresa te");
                MySqlDataAdapter.Fill(DtbDatos);
                // Parameters are cleared after each Fill because most following queries add
                // "numero" again. Without the clear, the reused command would carry a duplicate
                // parameter name.
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // Inner joins to Clientes and Vendedores mean an invoice with no matching client
                // or seller returns no row, and then the whole header-and-client block below is
                // skipped. Mesa is the modelo of the first Vehiculos row with the invoice's placa.
                // Responsable comes from the cash-opening record.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select UPPER(v.Nombres) as Vendedor, f.IdUsuario, f.placa, (SELECT TOP 1 modelo from Vehiculos where placa=f.placa) as Mesa, UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,
		                                                                        C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion,c.Telefono, f.Anulado, f.vale, 
                                                                                (SELECT TOP 1 s.descripcion from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit ) as NombreSede, 
                                                                                (SELECT TOP 1 s.telefono from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as TelefonoSede, 
                                                                                (SELECT TOP 1 s.direccion from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as DireccionSede, f.Observaciones,
                                                                                 (SELECT TOP 1 responsable from CajasAperturas  ca where ca.numero=f.numerocajaapertura) as Responsable
                                                                        from Facturas1 f
	                                                                        INNER JOIN Clientes c on f.Nit=c.IdCliente 
	                                                                        left JOIN Usuarios u on u.IdUsuario=f.IdUsuario 
	                                                                        INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor 
                                                                        where f.Numero=@numero");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(DtbDatos1);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // Counts the rows in facturasreimpresion for this number. COUNT always returns one
                // row, so this table always has exactly one row, and that count is printed as
                // IMPRESION.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select ISNULL(count(numero),0) as cantidadimpresion from facturasreimpresion where numero=@numero");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(dtbCantidadImpresiones);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // Reads the flag that decides whether detail lines are grouped. If there is no
                // such row, the ungrouped query further down is used.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where Definicion='agrupaimpresionentirilla'");
                MySqlDataAdapter.Fill(dtbconfiguracion);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // Only the exact string "1" selects grouping. Any other value, or no configuration
                // row at all, prints one ticket line per Facturas2 row in ID order.
                if (dtbconfiguracion.Rows.Count > 0)
                {
                    if (dtbconfiguracion.Rows[0]["valor"].ToString() == "1")
                    {
                        // The grouped form merges rows that share reference, description, unit,
                        // price and hidden flag, summing quantities. For example, qty 1 and qty 2
                        // at 5000 become one line with qty 3 and subtotal 15000. Lines keep the
                        // order of their first ID. The join compares references case-insensitively
                        // through UPPER.
                        MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"Select de.IdReferencia, de.Descripcion, sum(de.Cantidad) as Cantidad, de.Valor as Valor, 
                                                                                   sum(de.Cantidad) * de.Valor as SubTotal, r.IdUnidad, de.oculto, min(de.ID) as ID
                                                                            from Facturas2 de
                                                                            inner join Referencias r on UPPER(de.IdReferencia) = UPPER(r.IdReferencia)
                                                                            where de.Numero = @numero 
                                                                            group by de.IdReferencia, de.Descripcion, r.IdUnidad, de.Valor, de.oculto
                                                                            order by min(de.ID)");
                        MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        MySqlDataAdapter.Fill(DtbDatos2);
                        MySqlDataAdapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Ungrouped form: each Facturas2 row becomes its own line, with SubTotal
                        // computed as Cantidad × Valor.
                        MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"Select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
		                                                                from Facturas2 de
                                                                        inner join Referencias r on de.IdReferencia=r.IdReferencia 
		                                                                where de.Numero=@numero 
		                                                                order by de.ID");
                        MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        MySqlDataAdapter.Fill(DtbDatos2);
                        MySqlDataAdapter.SelectCommand.Parameters.Clear();

                    }
                }
                else
                {
                    // Same ungrouped query, used when the grouping configuration row does not
                    // exist.
                    MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor,  (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
		                                                                from Facturas2 de
                                                                        inner join Referencias r on de.IdReferencia=r.IdReferencia 
		                                                                where de.Numero=@numero 
		                                                                order by de.ID");
                    MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                    MySqlDataAdapter.Fill(DtbDatos2);
                    MySqlDataAdapter.SelectCommand.Parameters.Clear();
                }


                // Header totals of the invoice. valorpropina falls back to 0 when NULL, and
                // impuesto adds IVA and impoconsumo, each NULL counted as 0. The TOTAL line below
                // is taken from this row, not recomputed from the printed detail lines.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select  ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, f.total, f.valoriva, f.valorimpoconsumo, ISNULL(f.valoriva,0)+  ISNULL(f.valorimpoconsumo,0)  as impuesto
                                                                            from Facturas1 f	
                                                                            where f.Numero=@numero");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(dtbTotalVenta);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // Payment means with a positive amount, joined to their descriptions.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select mp.Descripcion, fp.Valor
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (valor)>0");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(DtbDatos5);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();


                // Change rows: a literal 'CAMBIO' label plus each positive Devuelta amount.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select 'CAMBIO' as Cambio, fp.Devuelta
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (Devuelta)>0");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(dtbCambio);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // Sums quantities of priced lines only (Valor > 0), so zero-priced lines add
                // nothing to the item count.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select ISNULL(sum(cantidad),0) items from Facturas2 where numero=@numero and Valor > 0 ");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(DtbDatos8);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();


                // Resolution data for the invoice's consecutive. Each ISNULL prefers the value
                // stored on the invoice itself and falls back to the Consecutivos row, with 'HAB'
                // as the default resolution type. Dates are formatted yyyy-mm-dd by CONVERT style
                // 120. This ticket only reads cajaunica and serial from it.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                    ISNULL(en.resolucion, c.resolucion) AS resolucion, 
                                                                    ISNULL(c.tiporesolucion, 'HAB') + ' DESDE ' + ISNULL(en.prefijo, C.Prefijo) + 
                                                                    CAST(ISNULL(en.desde, C.Desde) AS VARCHAR(20)) + ' HASTA ' + ISNULL(en.prefijo, C.Prefijo) + 
                                                                    CAST(ISNULL(en.hasta, C.Hasta) AS VARCHAR(20)) AS DesdeHasta,
                                                                    'FECHA DE FORMALIZACION: ' + CONVERT(VARCHAR(10), ISNULL(en.fecharesolucion, c.FechaResolucion), 120) AS fecha, 
                                                                    'FECHA FIN: ' + CONVERT(VARCHAR(10), ISNULL(en.fechafinresolucion, c.fechafinresolucion), 120) AS fechafin, 
                                                                    c.cajaunica, 
                                                                    c.tipodocumentofact, 
                                                                    c.Consecutivo, 
                                                                    c.ObservacionesResolucion, 
                                                                    (SELECT TOP 1 serial FROM Cajas c WHERE c.idcaja = en.idcaja) AS serial,
                                                                    C.transmitefe
                                                                FROM Consecutivos C 
                                                                INNER JOIN Facturas1 en ON C.IdConsecutivo = en.IdConsecutivo 
                                                                WHERE en.Numero = @numero");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(dtbConsecurivos);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // Groups lines by combined tax rate and classification. The base removes the tax
                // from the tax-inclusive price, then subtracts the line discount, then multiplies
                // by quantity. Example: Valor 11900, IVA 19, impoconsumo 0, descuento 0, qty 2
                // gives 11900/1.19 = 10000, so base 20000 and tax 3800. A NULL, "N" or "NINGUNO"
                // classification is labelled GRAVADO.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select de.iva+de.impoconsumo  as porcentaje,  case when (upper(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR upper(ISNULL(r.clasificacionimpuesto,'N'))='N') THEN 'GRAVADO' WHEN r.clasificacionimpuesto='impuestobolsa' THEN 'IMPUESTO A LA BOLSA' ELSE upper(r.clasificacionimpuesto) END clasificacion,
                                                                                ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                                                ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto
                                                                                from Facturas2 de
                                                                                inner join Referencias r on r.idreferencia=de.idreferencia 
                                                                                where de.Numero=@numero 
                                                                                group by de.iva+de.impoconsumo, r.clasificacionimpuesto");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(dtbImpuestos);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // Discounts grouped by percentage, for lines with a non-zero discount only.
                // Example: 10% on lines worth 20000 gives BaseDescuento 20000 and ValorDescuento
                // 2000.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, sum((de.valor*de.cantidad)*(de.descuento/100)) ValorDescuento
                                                                        from Facturas2 de
                                                                        where de.descuento<>0 and de.Numero=@numero  
                                                                        group by de.descuento");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(dtbDescuentos);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // An aggregate without GROUP BY, so it returns one row. Only valordescuento is
                // read below. With no detail rows the sum is NULL, its text is empty, and
                // decimal.Parse in the discount loop throws into the catch.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select  sum(valor) as subtotal, sum((valor*cantidad) *(descuento/100)) as valordescuento
                                                                        from Facturas2 f	
                                                                        where f.Numero=@numero");
                MySqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                MySqlDataAdapter.Fill(DtbDatos6);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();


                // Only whether a textopropina row exists matters below: its presence turns on the
                // tip/service line.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='textopropina'  ");
                MySqlDataAdapter.Fill(dtbPropina);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // Active invoice texts: estado '1' or 'True', and facturagrande NULL or 0.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select texto from textoenfactura where (estado='1' or estado='True') and (ISNULL(facturagrande,'0')=0)");
                MySqlDataAdapter.Fill(dtbMensajeFactura);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                // The label defaults to "propina". It becomes "servicio" when the configured
                // value, trimmed and lower-cased, is "servicio" or "servicios"; any other value
                // keeps the default.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where definicion='propinaoservicio' ");
                MySqlDataAdapter.Fill(dtbPropinaoServicio);
                String strPropinaoServicio = "propina";

                if (dtbPropinaoServicio.Rows.Count > 0)
                {
                    switch (dtbPropinaoServicio.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio": strPropinaoServicio = "servicio"; break;
                        case "servicios": strPropinaoServicio = "servicio"; break;
                    }
                }

                // The user's own printer is applied first, and a non-empty
                // "nombreimpresorafacturas" app setting then overrides it. That order makes the
                // app setting win. If neither is set, the default printer name stays in place.
                String obtenerimpre = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (obtenerimpre != "")
                {
                    pcp.PrinterSettings.PrinterName = obtenerimpre;
                }

                String strimpresoraconfig = ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!String.IsNullOrEmpty(strimpresoraconfig))
                {
                    pcp.PrinterSettings.PrinterName = strimpresoraconfig;
                }

                DevExpress.XtraEditors.MemoEdit mmTicket = new DevExpress.XtraEditors.MemoEdit();
                String strCadena = "";
                decimal decImporte = 0;
                decimal decDescuento = 0;
                decimal decEfectivo = 0;
                int intcantidaddigitos = 39;
                // The width comes from the final printer name, so it must be read after both
                // overrides above. It is clamped to 32..48; for example 56 becomes 48 and 30
                // becomes 32. Many offsets below use (48 − width), which is 0 at 48 and 16 at 32.
                intcantidaddigitos = (clsImpresoras.margeimpresora(pcp.PrinterSettings.PrinterName));
                if (intcantidaddigitos > 48) intcantidaddigitos = 48;
                if (intcantidaddigitos < 32) intcantidaddigitos = 32;

                //HACEMOS LOS CALCULOS DE LOS VALORES DEL DESCUENTO
                for (int i = 0; i < DtbDatos6.Rows.Count; i++)
                {
                    // DtbDatos6 has a single aggregate row, so this ends with its discount rounded
                    // to whole units. That value is what the DESCUENTO line prints.
                    decDescuento = decimal.Round(decimal.Parse(DtbDatos6.Rows[i]["valordescuento"].ToString()), 0);
                }



                //ENCABEZADO DE LA FACTURA                                                       
                if (DtbDatos.Rows.Count > 0)
                {

                    // A non-empty "nombrecomercial" app setting replaces the company's
                    // NombreComercial column on the first header line. If InformacionEmpresa
                    // returns no row, the whole company header is skipped.
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["nombrecomercial"]))
                        strCadena = ConfigurationManager.AppSettings["nombrecomercial"].ToString();
                    else
                        strCadena = DtbDatos.Rows[0]["NombreComercial"].ToString();

                    // Centres text. The inner format right-aligns it in (width + length)/2
                    // columns, and the outer one pads the result to the full width. Example: width
                    // 40, 8-character text gives 24 columns (16 spaces plus the text), then 16
                    // trailing spaces. Text longer than the width is not cut.
                    mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;

                    strCadena = "NIT: " + DtbDatos.Rows[0]["Nit"].ToString();

                    mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;

                    strCadena = DtbDatos.Rows[0]["RazonSocial"].ToString();

                    mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;

                    strCadena = DtbDatos.Rows[0]["Direccion"].ToString();

                    mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;

                    // Phone, cell and email lines appear only when the column text is non-empty. A
                    // DBNull value also gives an empty string.
                    if (DtbDatos.Rows[0]["Telefono"].ToString() != "")
                    {
                        strCadena = "TELEFONO: " + DtbDatos.Rows[0]["Telefono"].ToString();

                        mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;
                    }

                    if (DtbDatos.Rows[0]["Celular"].ToString() != "")
                    {
                        strCadena = "CELULAR: " + DtbDatos.Rows[0]["Celular"].ToString();

                        mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;
                    }

                    if (DtbDatos.Rows[0]["email"].ToString() != "")
                    {
                        strCadena = "EMAIL: " + DtbDatos.Rows[0]["email"].ToString();

                        mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;
                    }

                }



                // This separator and the "PC" title are printed even when the invoice header query
                // found nothing.
                mmTicket.Text = mmTicket.Text + "===".PadRight(intcantidaddigitos, '=') + Environment.NewLine;
                strCadena = "COMPROBANTE DE CONSUMO: PC" + strNumero;
                mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                strCadena = "NO VALIDO COMO FACTURA";
                mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;



                // Everything from the date down to the branch address depends on the invoice row
                // existing; with no row the ticket goes straight to the detail section.
                if (DtbDatos1.Rows.Count > 0)
                {
                    strCadena = "FECHA:  " + DtbDatos1.Rows[0]["Fecha"].ToString();

                    mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;

                    // The venue label depends on the terminal type: PELQ and CARN print PUESTO,
                    // TEXT, ALMA, INMO and FPOS print nothing, and every other type prints MESA.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "PELQ":
                        case "CARN":
                            strCadena = "PUESTO:   " + DtbDatos1.Rows[0]["Mesa"].ToString();
                            mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                            break;
                        case "TEXT":
                        case "ALMA":
                        case "INMO":
                        case "FPOS":
                            break;
                        default:
                            strCadena = "MESA:   " + DtbDatos1.Rows[0]["Mesa"].ToString();
                            mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                            break;
                    }



                    // Shows the cash-opening responsible person when there is one, otherwise the
                    // invoice user's description.
                    strCadena = "CAJA:  " + DtbDatos1.Rows[0]["IdCaja"].ToString() + "  CAJERO:" + (DtbDatos1.Rows[0]["Responsable"].ToString() == "" ? DtbDatos1.Rows[0]["Usuario"].ToString() : DtbDatos1.Rows[0]["Responsable"].ToString());
                    mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;

                    // An empty cajaunica is treated as false. Any other text goes through
                    // bool.Parse, which accepts only "True" or "False" in any case and throws
                    // otherwise. This line reads the first resolution row without checking that
                    // one was returned.
                    if ((dtbConsecurivos.Rows[0]["cajaunica"].ToString().Trim() != "" ? bool.Parse(dtbConsecurivos.Rows[0]["cajaunica"].ToString()) : false))
                    {
                        strCadena = "CAJA UNICA ";
                        mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                    }

                    // The VALE line is only for TEXT and ALMA terminals, and only when the invoice
                    // has a vale value.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "TEXT":
                        case "ALMA":

                            if (!String.IsNullOrEmpty(DtbDatos1.Rows[0]["vale"].ToString()))
                            {
                                strCadena = "VALE:  " + DtbDatos1.Rows[0]["vale"].ToString();
                                mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                            }
                            break;
                    }


                    strCadena = "VENDEDOR: " + DtbDatos1.Rows[0]["Vendedor"].ToString();
                    mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;


                    //DOCUMENTO ANULADO
                    if (bool.Parse(DtbDatos1.Rows[0]["Anulado"].ToString()))
                    {
                        // Cancelled documents get a centred banner before the client section.
                        strCadena = "===DOCUMENTO ANULADO===";
                        mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;
                    }

                    mmTicket.Text = mmTicket.Text + "---".PadRight(intcantidaddigitos, '-') + Environment.NewLine;


                    //INFORMACION DEL CLIENTE
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        // INMO terminals label the client as INQUILINO; all others use CLIENTE.
                        case "INMO":
                            strCadena = "INQUILINO:    " + DtbDatos1.Rows[0]["NombreCliente"].ToString();

                            mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                            break;

                        default:
                            strCadena = "CLIENTE:    " + DtbDatos1.Rows[0]["NombreCliente"].ToString();

                            mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                            break;

                    }


                    // When there is a check digit it is appended with a hyphen; for example id
                    // 900123456 with dv 7 prints "900123456-7".
                    if (string.IsNullOrEmpty(DtbDatos1.Rows[0]["dv"].ToString()))
                        strCadena = "CEDULA/NIT: " + DtbDatos1.Rows[0]["IdCliente"].ToString();
                    else
                        strCadena = "CEDULA/NIT: " + DtbDatos1.Rows[0]["IdCliente"].ToString() + "-" + DtbDatos1.Rows[0]["dv"].ToString();

                    mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;


                    // For the client id "222222222222" the phone, address and branch lines are
                    // left out. Every other client gets them.
                    if (DtbDatos1.Rows[0]["IdCliente"].ToString() != "222222222222")
                    {
                        strCadena = "TELEFONO:   " + DtbDatos1.Rows[0]["Telefono"].ToString();
                        mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;

                        strCadena = "DIRECCION:  " + DtbDatos1.Rows[0]["Direccion"].ToString();
                        mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;

                        // Each branch line appears only when the matching subquery found a
                        // Sucursales row for the invoice's sede and client.
                        if (DtbDatos1.Rows[0]["NombreSede"].ToString() != "")
                        {
                            strCadena = "SEDE: " + DtbDatos1.Rows[0]["NombreSede"].ToString();

                            mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                        }




                        if (DtbDatos1.Rows[0]["TelefonoSede"].ToString() != "")
                        {
                            strCadena = "TElEFONO SEDE: " + DtbDatos1.Rows[0]["TelefonoSede"].ToString();

                            mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                        }

                        if (DtbDatos1.Rows[0]["DireccionSede"].ToString() != "")
                        {
                            strCadena = "DIRECCION SEDE: " + DtbDatos1.Rows[0]["DireccionSede"].ToString();

                            mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                        }
                    }

                }

                // Detail section. Widths above 32 use a two-line layout per item with code, unit,
                // quantity, price and total. Exactly 32 uses a compact layout with quantity,
                // description and subtotal.
                mmTicket.Text = mmTicket.Text + "==".PadRight(intcantidaddigitos, '=') + Environment.NewLine;


                //IMPRIMIR LINEA DE TITULOS DE INFORMACION DETALLE FACTURA
                if (intcantidaddigitos > 32)
                {
                    // The description column shrinks by (48 − width); at width 48 "|DESCR" is
                    // padded to 17, at 36 to 5. PadRight never cuts, so the heading stays complete
                    // when the target is shorter than the text.
                    mmTicket.Text = mmTicket.Text + "CODIGO".PadRight(7) + "|DESCR".PadRight(17 - (48 - intcantidaddigitos)) + "|UND".PadRight(6)
                                                        + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6) + Environment.NewLine;
                    mmTicket.Text = mmTicket.Text + "-----".PadRight(intcantidaddigitos, '-') + Environment.NewLine;
                }
                else
                {
                    // Compact heading for 32-column printers.
                    mmTicket.Text = mmTicket.Text + "CANT".PadRight(5) + "|DESCRIPCION".PadRight(26) + "|VALOR".PadRight(10) + Environment.NewLine;
                    mmTicket.Text = mmTicket.Text + "-----".PadRight(intcantidaddigitos, '-') + Environment.NewLine;
                }


                //ASIGNAMOS LA CANTIDAD DE DECIMALES PARA LA CANTIDAD
                int intCantidadDecimales = 0;

                // Quantity decimals are set only in the wide layout: 3 for CARN,
                // NumDecimalInventario for DOMI/TEXT/ALMA/FPOS, 0 otherwise. In the 32-column
                // layout the value stays 0, and that 0 is also used by the CANT. ART line further
                // down.
                if (intcantidaddigitos > 32)
                {
                    //si la factura es la normal... permitimos que se calculen los decimales del inventario
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "CARN":
                            intCantidadDecimales = 3;
                            break;
                        case "DOMI":
                        case "TEXT":
                        case "ALMA":
                        case "FPOS":
                            intCantidadDecimales = int.Parse(drarolorLogin.NumDecimalInventario);
                            break;
                        default:
                            intCantidadDecimales = 0;
                            break;
                    }


                    // Builds the wide item lines and adds each printed line's rounded subtotal to
                    // the running SUBTOTAL.
                    for (int i = 0; i < DtbDatos2.Rows.Count; i++)
                    {
                        // A line is left out only when it is hidden and its price is zero or
                        // negative; an empty oculto counts as not hidden. A hidden line with a
                        // positive price is still printed and counted.
                        if (bool.Parse((DtbDatos2.Rows[i]["oculto"].ToString() == "" ? "False" : DtbDatos2.Rows[i]["oculto"].ToString())) && decimal.Parse(DtbDatos2.Rows[i]["Valor"].ToString()) <= 0)
                        {
                        }
                        else
                        {
                            // The first line is the trimmed code padded to 8, then the
                            // description. It is cut to 40 − (48 − width) characters, for example
                            // 40 at width 48 and 32 at width 40, so code plus description fits the
                            // paper.
                            if (DtbDatos2.Rows[i]["Descripcion"].ToString().Length > (40 - (48 - intcantidaddigitos)))
                                mmTicket.Text = mmTicket.Text + DtbDatos2.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + DtbDatos2.Rows[i]["Descripcion"].ToString().Substring(0, 40 - (48 - intcantidaddigitos)).PadRight(30 - (48 - intcantidaddigitos)) + Environment.NewLine;
                            else
                                mmTicket.Text = mmTicket.Text + DtbDatos2.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + DtbDatos2.Rows[i]["Descripcion"].ToString().Trim() + Environment.NewLine;

                            // The second line holds the unit padded to 8, then quantity, price and
                            // subtotal, each formatted with the current culture's currency format.
                            mmTicket.Text = mmTicket.Text + DtbDatos2.Rows[i]["IdUnidad"].ToString().Trim().PadRight(8) + decimal.Parse(DtbDatos2.Rows[i]["Cantidad"].ToString()).ToString("c" + intCantidadDecimales).PadRight(7)
                                                                + "$" + decimal.Parse(DtbDatos2.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(10) + "$" + decimal.Parse(DtbDatos2.Rows[i]["Subtotal"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;

                            // Each subtotal is rounded before adding. Example: 1500.4 and 2000.6
                            // add up to 1500 + 2001 = 3501.
                            decImporte = decImporte + decimal.Round(decimal.Parse(DtbDatos2.Rows[i]["SubTotal"].ToString()), 0);
                        }
                    }
                    
                }
                else
                {
                    // Compact layout. It uses the same hide rule and the same rounding into the
                    // running subtotal as the wide layout.
                    for (int i = 0; i < DtbDatos2.Rows.Count; i++)
                    {
                        if ((bool.Parse((DtbDatos2.Rows[i]["oculto"].ToString() == "" ? "False" : DtbDatos2.Rows[i]["oculto"].ToString())) && (decimal.Parse(DtbDatos2.Rows[i]["Valor"].ToString()) <= 0)))
                        {
                        }
                        else
                        {
                            // Descriptions of 28 characters or fewer are printed whole after the
                            // quantity; longer ones are cut to 28. The subtotal follows on its own
                            // line, indented by 20 spaces.
                            if (DtbDatos2.Rows[i]["Descripcion"].ToString().Length <= 28)
                            {
                                mmTicket.Text = mmTicket.Text + decimal.Parse(DtbDatos2.Rows[i]["Cantidad"].ToString()).ToString("c0").PadRight(4) + DtbDatos2.Rows[i]["Descripcion"].ToString().PadRight(28) + Environment.NewLine;
                                mmTicket.Text = mmTicket.Text + "".PadRight(20) + "$ " + decimal.Parse(DtbDatos2.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;

                            }
                            else
                            {

                                mmTicket.Text = mmTicket.Text + string.Format("{0:c}", decimal.Parse(DtbDatos2.Rows[i]["Cantidad"].ToString()).ToString("c0")).PadRight(4) + DtbDatos2.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + Environment.NewLine;
                                mmTicket.Text = mmTicket.Text + "".PadRight(20) + "$ " + decimal.Parse(DtbDatos2.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;

                            }
                            // The rounded subtotal is added here, so SUBTOTAL matches the sum of
                            // the printed lines in both layouts.
                            decImporte = decImporte + decimal.Round(decimal.Parse(DtbDatos2.Rows[i]["SubTotal"].ToString()), 0);

                        }
                    }
                }



                mmTicket.Text = mmTicket.Text + "---".PadRight(intcantidaddigitos, '-') + Environment.NewLine;

                // Total labels are padded to 34 − (48 − width), which is 34 at width 48 and 18 at
                // width 32, so amounts line up in one column.
                strCadena = "SUBTOTAL: ".PadRight(34 - (48 - intcantidaddigitos)) + "$ " + decImporte.ToString("c0");
                mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;

                strCadena = "DESCUENTO: ".PadRight(34 - (48 - intcantidaddigitos)) + "$ " + decDescuento.ToString("c0");
                mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;

                // Shown as the running line subtotal minus the header-discount aggregate. It is
                // not the stored invoice subtotal.
                strCadena = "SUBT - DESCUENTO: ".PadRight(34 - (48 - intcantidaddigitos)) + "$ " + (decImporte - decDescuento).ToString("c0");
                mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;

                // FPOS, ALMA and INMO never print a tip/service line. Other terminals print it
                // only when the textopropina configuration row exists.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "FPOS":
                    case "ALMA":
                    case "INMO":
                        break;
                    default:

                        // The amount comes from the invoice header's valorpropina, or a formatted
                        // 0 when the totals row is missing. The label follows the propina/servicio
                        // setting read earlier.
                        if (dtbPropina.Rows.Count > 0)
                        {
                            if (dtbTotalVenta.Rows.Count > 0)
                            {
                                if (strPropinaoServicio == "propina")
                                    strCadena = "PROPINA: ".PadRight(34 - (48 - intcantidaddigitos)) + "$ " + decimal.Parse(dtbTotalVenta.Rows[0]["valorpropina"].ToString()).ToString("c0");
                                else
                                    strCadena = "SERVICIO: ".PadRight(34 - (48 - intcantidaddigitos)) + "$ " + decimal.Parse(dtbTotalVenta.Rows[0]["valorpropina"].ToString()).ToString("c0");
                            }
                            else
                            {
                                if (strPropinaoServicio == "propina")
                                    strCadena = "PROPINA: ".PadRight(34 - (48 - intcantidaddigitos)) + "$ " + string.Format("{0:c}", 0);
                                else
                                    strCadena = "SERVICIO: ".PadRight(34 - (48 - intcantidaddigitos)) + "$ " + string.Format("{0:c}", 0);
                            }

                            mmTicket.Text = mmTicket.Text + strCadena + Environment.NewLine;
                        }

                        break;
                }


                decimal decpropina = 0;

                // TOTAL is the stored invoice total. If the totals query returned nothing, a
                // formatted zero is printed instead.
                if (dtbTotalVenta.Rows.Count > 0)
                {
                    decpropina = decimal.Parse(dtbTotalVenta.Rows[0]["total"].ToString());
                    strCadena = "TOTAL: ".PadRight(34 - (48 - intcantidaddigitos)) + "$ " + decimal.Parse(dtbTotalVenta.Rows[0]["total"].ToString()).ToString("c0");
                }
                else
                    strCadena = "TOTAL: ".PadRight(34 - (48 - intcantidaddigitos)) + "$ " + string.Format("{0:c}", 0);

                // Padded to the full width so the line fills the ticket row like the separators
                // around it.
                mmTicket.Text = mmTicket.Text + strCadena.PadRight(intcantidaddigitos) + Environment.NewLine;


                mmTicket.Text = mmTicket.Text + "---".PadRight(intcantidaddigitos, '-') + Environment.NewLine;


                mmTicket.Text = mmTicket.Text + "==".PadRight(intcantidaddigitos, '=') + Environment.NewLine;


                //VALOR TOTAL DE LA CANTIDAD DE ARTICULOS E IMPRESIONES
                if (DtbDatos8.Rows.Count > 0)
                {
                    // decEfectivo holds the reprint count here. If the count row were missing it
                    // would keep its initial 0.
                    if (dtbCantidadImpresiones.Rows.Count > 0)
                        decEfectivo = decimal.Parse(dtbCantidadImpresiones.Rows[0]["cantidadimpresion"].ToString());

                    // If every row has a zero or negative value, the item count prints as zero.
                    mmTicket.Text = mmTicket.Text + "CANT. ART: " + decimal.Parse(DtbDatos8.Rows[0]["items"].ToString()).ToString("c" + intCantidadDecimales).PadRight(18 - (48 - intcantidaddigitos)) + " IMPRESION: " + decEfectivo.ToString().PadRight(7) + Environment.NewLine;
                }

                mmTicket.Text = mmTicket.Text + "==".PadRight(intcantidaddigitos, '=') + Environment.NewLine;

                // Reads the box serial from the first resolution row; the centred SERIAL line is
                // printed only when it is non-empty.
                if (!string.IsNullOrEmpty(dtbConsecurivos.Rows[0]["serial"].ToString()))
                {
                    strCadena = "SERIAL: " + dtbConsecurivos.Rows[0]["serial"].ToString();

                    mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;
                }



                // This query runs after the ticket body is built, on the same still-open
                // connection. A non-empty telefonopartner value is centred near the foot of the
                // ticket.
                MySqlDataAdapter.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='telefonopartner'  ");
                MySqlDataAdapter.Fill(dtbTelefonoPartner);
                MySqlDataAdapter.SelectCommand.Parameters.Clear();

                if (dtbTelefonoPartner.Rows.Count > 0)
                {
                    if (!String.IsNullOrEmpty(dtbTelefonoPartner.Rows[0]["Valor"].ToString()))
                    {
                        strCadena = dtbTelefonoPartner.Rows[0]["Valor"].ToString(); ;

                        mmTicket.Text = mmTicket.Text + string.Format("{0,-" + intcantidaddigitos.ToString() + "}", string.Format("{0," + ((intcantidaddigitos + strCadena.Length) / 2).ToString() + "}", strCadena)) + Environment.NewLine;
                    }
                }

                // Closing separator, printed before the trailing feed lines.
                mmTicket.Text = mmTicket.Text + "-----".PadRight(intcantidaddigitos, '-') + Environment.NewLine;


                //Corte y corta papel depende la impresora
                mmTicket.Text = mmTicket.Text + Convert.ToString((char)29) + Environment.NewLine;
                // These GS characters each sit on their own line and are sent inside the ticket
                // text, which is separate from the reset-and-cut sequence built below.
                mmTicket.Text = mmTicket.Text + Convert.ToString((char)29) + Environment.NewLine;
                mmTicket.Text = mmTicket.Text + Convert.ToString((char)29) + Environment.NewLine;
                mmTicket.Text = mmTicket.Text + Convert.ToString((char)29) + Environment.NewLine;
                mmTicket.Text = mmTicket.Text + Convert.ToString((char)29) + Environment.NewLine;
                mmTicket.Text = mmTicket.Text + Convert.ToString((char)29) + Environment.NewLine;
                mmTicket.Text = mmTicket.Text + Convert.ToString((char)29) + Environment.NewLine;

                string salir = "";

                // Adds a per-printer number of extra feed lines, each containing a GS character
                // between spaces. A count of zero or less adds none.
                int intCantidadLineas = clsImpresoras.cantidadlineas(pcp.PrinterSettings.PrinterName);
                for (int i = 1; i <= intCantidadLineas; i++)
                {
                    mmTicket.Text = mmTicket.Text + "  " + Convert.ToString((char)29) + " " + Environment.NewLine;
                }

                // GS and ESC are the control bytes used to build the reset-and-cut sequence.
                string GS = Convert.ToString((char)29);
                string ESC = Convert.ToString((char)27);
                string comandoCortar = "";

                //Reset de la impresora y corte de papel
                comandoCortar = comandoCortar + ESC + "@";
                // The ticket text and this command are sent as two separate raw writes for each
                // copy, so every copy is cut on its own.
                comandoCortar = comandoCortar + GS + "V" + Convert.ToString((char)1);

                // Copy count: a positive "numerocopiasfacturas" app setting takes priority. If it
                // is empty, zero or negative, the user's NumeroCopiasFactura is used. A
                // non-numeric value makes int.Parse throw into the catch.
                String strcopias = System.Configuration.ConfigurationManager.AppSettings["numerocopiasfacturas"];
                // TipoImpresion "2" prints through the PCPrint document with a monospace font.
                // Every other value sends raw text plus the cut command straight to the printer.
                if (drarolorLogin.TipoImpresion == "2")
                {
                    // A fixed-pitch font keeps the padded columns aligned when printing through
                    // PCPrint; margins are set to 1 so the text starts close to the paper edge.
                    pcp.PrinterFont = new System.Drawing.Font("Consolas", 9);
                    pcp.TextToPrint = mmTicket.Text;
                    pcp.OriginAtMargins = false;
                    pcp.DefaultPageSettings.Margins.Left = 1;
                    pcp.DefaultPageSettings.Margins.Right = 1;
                    pcp.DefaultPageSettings.Margins.Top = 1;
                    pcp.DefaultPageSettings.Margins.Bottom = 1;

                    // This path uses the same copy-count rule as the raw path; only the output
                    // mechanism differs.
                    if (!String.IsNullOrEmpty(strcopias))
                    {
                        if (int.Parse(strcopias.Trim()) > 0)
                        {
                            // The string is parsed again on every pass through the loop.
                            for (int i = 1; i <= int.Parse(strcopias.Trim()); i++)
                            {
                                pcp.Print();
                            }
                        }
                        else
                        {
                            // Reached when the app setting parses to zero or less; the loop runs
                            // NumeroCopiasFactura times.
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                pcp.Print();
                            }
                        }
                    }
                    else
                    {
                        for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                        {
                            pcp.Print();
                        }
                    }
                }
                else
                {
                    // Raw output goes by printer name, so the name chosen earlier must be a valid
                    // installed printer.
                    if (!String.IsNullOrEmpty(strcopias))
                    {
                        if (int.Parse(strcopias.Trim()) > 0)
                        {
                            for (int i = 1; i <= int.Parse(strcopias.Trim()); i++)
                            {
                                // One copy is the full ticket text followed by the reset-and-cut
                                // sequence.
                                RawPrinterHelper.SendStringToPrinter(pcp.PrinterSettings.PrinterName, mmTicket.Text.ToString());
                                RawPrinterHelper.SendStringToPrinter(pcp.PrinterSettings.PrinterName, comandoCortar);
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                RawPrinterHelper.SendStringToPrinter(pcp.PrinterSettings.PrinterName, mmTicket.Text.ToString());
                                RawPrinterHelper.SendStringToPrinter(pcp.PrinterSettings.PrinterName, comandoCortar);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                        {
                            RawPrinterHelper.SendStringToPrinter(pcp.PrinterSettings.PrinterName, mmTicket.Text.ToString());
                            RawPrinterHelper.SendStringToPrinter(pcp.PrinterSettings.PrinterName, comandoCortar);
                        }
                    }
                }


                // The MemoEdit only serves as a text buffer, so it is disposed right after
                // printing.
                mmTicket.Dispose();
                // salir is never changed after it is set, so success returns an empty string.
                return salir;
            }
            catch (Exception ex)
            {
                // The error form is shown modally, which blocks the caller until the user closes
                // it, and then the method returns an empty string.
                SELRAZO.Formularios.frmErrores myError = new SELRAZO.Formularios.frmErrores(ex);
                myError.BringToFront(); myError.ShowDialog(); myError.Dispose();
                return "";
            }
            finally
            {
                // Runs on both the success and the error path. The connection is closed only if it
                // actually opened, and then the adapter, connection, tables and printer object are
                // disposed.
                if (MySqlConnection.State == ConnectionState.Open) MySqlConnection.Close();
                MySqlDataAdapter.Dispose();
                MySqlConnection.Dispose();
                dtbCantidadImpresiones.Dispose();
                DtbDatos.Dispose();
                DtbDatos1.Dispose();
                DtbDatos2.Dispose();
                DtbDatos5.Dispose();
                DtbDatos6.Dispose();
                dtbCambio.Dispose();
                DtbDatos8.Dispose();
                dtbConsecurivos.Dispose();
                dtbImpuestos.Dispose();
                dtbTotalVenta.Dispose();
                dtbPropina.Dispose();
                dtbconfiguracion.Dispose();
                dtbTelefonoPartner.Dispose();
                dtbPropinaoServicio.Dispose();
                pcp.Dispose();
            }
        }

    }
}
