/*
 * Builds a plain-text credit-note receipt for note number strNumero and sends it to a printer. One
 * SqlDataAdapter on one open connection runs ten queries in sequence and fills a separate
 * DataTable for each: company data, the note header, its lines, its stored totals, the item count,
 * the tax and discount breakdowns, and two tip settings. Seven of these queries bind @numero, and
 * the parameters are cleared before each new query. The receipt is then built line by line in a
 * MemoEdit's Text, at a column width taken from the chosen printer and clamped to 32–48. Depending
 * on drarolorLogin.TipoImpresion, the text is either drawn through PCPrint or sent raw, followed
 * by ESC/POS initialize and cut commands; any exception is shown in an frmErrores dialog.
 */
using DevExpress.XtraEditors;
using SELRAZO.Formularios;
using PC;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using RawPrint;


namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
         public static string ImprimirNotaClientesTexto(string strNumero, string bd_Admin)
        {
            // Returned on success; nothing in the method assigns it after this line, so the caller
            // gets an empty string on both the success and the error path.
            string imprimir = "";
            // All these objects are created outside the try so that the finally block can close
            // and dispose each of them on every path, including when an exception is thrown.
            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable NotaEncabezado = new DataTable();
            DataTable NotaDetalle = new DataTable();
            DataTable Notas_CxC1 = new DataTable();
            DataTable Notas_CxC2 = new DataTable();
            DataTable ItemsNota = new DataTable();
            DataTable Impuestos = new DataTable();
            DataTable Discriminacion = new DataTable();
            DataTable Descuentos = new DataTable();
            DataTable TextoPropina = new DataTable();
            DataTable TipoPropina = new DataTable();
            PCPrint pp = new PCPrint();


            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // A non-empty bd_Admin is the path of a .config file whose "globalConexion"
                    // connection string is used. Otherwise the program's own "globalConexion"
                    // connection string is used.
                    Conexion.ConnectionString = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, System.Configuration.ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }

                // The connection stays open for all ten queries and is closed only in finally;
                // da.Fill does not have to open and close it for each query.
                Conexion.Open();

                // One SqlCommand is reused for every query below, so each step replaces
                // CommandText and must call Parameters.Clear first; otherwise a second "numero"
                // parameter would be added to the same command.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = Conexion;
                da.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa
                                                                        FROM InformacionEmpresa te");

                // Company data for the receipt header; only Rows[0] is read later, so any further
                // rows are ignored.
                da.Fill(NotaEncabezado);

                da.SelectCommand.Parameters.Clear();
                // Note header joined to the client; Usuarios is left-joined so a missing user
                // still returns the row, and Responsable is the responsible person from the
                // register opening linked to the note.
                da.SelectCommand.CommandText = string.Format(@"  select  f.Factura, f.IdUsuario,   UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,
		                                                                    C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion,c.Telefono, f.Anulado,  
			                                                                    f.Observaciones,
			                                                                     (SELECT TOP 1 responsable from CajasAperturas  ca where ca.numero=f.numerocajaapertura) as Responsable
	                                                                    from Notas_CxC1 f
		                                                                    INNER JOIN Clientes c on f.Nit=c.IdCliente 
		                                                                    left JOIN Usuarios u on u.IdUsuario=f.IdUsuario  
	                                                                    where f.Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(NotaDetalle);

                da.SelectCommand.Parameters.Clear();
                // Note lines, despite the table name Notas_CxC1, in insertion order by ID;
                // SubTotal is Cantidad times Valor before any discount, and IdUnidad comes from
                // the product reference.
                da.SelectCommand.CommandText = string.Format(@"select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor,  (de.Cantidad * de.Valor) as SubTotal, (SELECT idunidad from Referencias r where de.idreferencia=r.idreferencia  ) as IdUnidad 
		                                                                  from Notas_CxC2 de 
		                                                                where de.Numero=@numero
		                                                                order by de.ID");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(Notas_CxC1);

                da.SelectCommand.Parameters.Clear();
                // Stored totals of the note; the tip is ISNULL'd to 0, so the later decimal.Parse
                // on valorpropina gets a number even when no tip was recorded.
                da.SelectCommand.CommandText = string.Format(@"select  ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, f.total, f.totaliva as valoriva, f.totalimpoconsumo as valorimpoconsumo, 
                                                                        ISNULL(f.totaliva,0)+  ISNULL(f.totalimpoconsumo,0)  as impuesto
	                                                                        from Notas_CxC1 f	
	                                                                        where f.Numero=@numero");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(Notas_CxC2);

                da.SelectCommand.Parameters.Clear();
                // Item count for the footer: it adds up quantities only for lines with a positive
                // Valor, so zero-priced lines do not count.
                da.SelectCommand.CommandText = string.Format(@"select sum(cantidad) items from Notas_CxC2 where numero=@numero and Valor > 0 ");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(ItemsNota);

                da.SelectCommand.Parameters.Clear();
                // Tax breakdown per combined rate (iva plus impoconsumo) and classification. Each
                // price is taken out of the tax-inclusive value, reduced by its discount and
                // multiplied by quantity; e.g. Valor 1190 at 19% with no discount and quantity 2
                // gives base 2000 and tax 380. Classification NINGUNO, N or null is reported as
                // GRAVADO.
                da.SelectCommand.CommandText = string.Format(@"select de.iva+de.impoconsumo  as porcentaje,  case when (upper(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR upper(ISNULL(r.clasificacionimpuesto,'N'))='N') THEN 'GRAVADO' WHEN r.clasificacionimpuesto='impuestobolsa' THEN 'IMPUESTO A LA BOLSA' ELSE upper(r.clasificacionimpuesto) END clasificacion,
                                                                                ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                                                ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto
                                                                                from Notas_CxC2 de
                                                                                left join Referencias r on r.idreferencia=de.idreferencia 
                                                                                where de.Numero=@numero 
                                                                                group by de.iva+de.impoconsumo, r.clasificacionimpuesto");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(Impuestos);

                da.SelectCommand.Parameters.Clear();
                // Discount breakdown by percentage, only for lines with a non-zero discount; e.g.
                // Valor 5000, quantity 2 at 10% gives base 10000 and discount 1000. The 100.00
                // literal keeps the division from being an integer division.
                da.SelectCommand.CommandText = string.Format(@"select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, sum((de.valor*de.cantidad)*(de.descuento/100.00)) ValorDescuento
                                                                        from Notas_CxC2 de
                                                                        where de.descuento<>0 and de.Numero=@numero
                                                                        group by de.descuento
	                                                                        ");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(Discriminacion);

                da.SelectCommand.Parameters.Clear();
                // An aggregate with no GROUP BY, so it returns exactly one row; its valordescuento
                // is the receipt's DESCUENTO amount.
                da.SelectCommand.CommandText = string.Format(@"select  sum(valor) as subtotal, sum((valor*cantidad) *(descuento/100)) as valordescuento
                                                                        from Notas_CxC2 f	
                                                                        where f.Numero=@numero");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(Descuentos);

                da.SelectCommand.Parameters.Clear();
                // Only the presence of a textopropina row matters later: it decides whether a tip
                // line is printed at all.
                da.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='textopropina'  ");
                da.Fill(TextoPropina);

                da.SelectCommand.Parameters.Clear();
                da.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where definicion='propinaoservicio' ");
                da.Fill(TipoPropina);

                // The tip line's label: "servicio" or "servicios" in Configuracion, ignoring case
                // and surrounding spaces, switches it to SERVICIO; any other value or a missing
                // row keeps PROPINA.
                string propina = "propina";
                if (TipoPropina.Rows.Count > 0)
                {
                    switch (TipoPropina.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                            {
                                propina = "servicio";
                                break;
                            }
                        case "servicios":
                            {
                                propina = "servicio";
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                }

                // Printer choice has two steps: the user's printer is set first, and a non-empty
                // nombreimpresorafacturas app setting then overrides it. The column width below is
                // read only after both steps, so it matches the printer actually used.
                string impresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (impresora != "")
                {
                    pp.PrinterSettings.PrinterName = impresora;

                }

                string nombreimpresorafacturapos = System.Configuration.ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(nombreimpresorafacturapos))
                {
                    pp.PrinterSettings.PrinterName = nombreimpresorafacturapos;
                }

                MemoEdit Texto = new MemoEdit();
                string strValor = "";
                decimal totalSubtotal = 0, totaldescuento = 0, totaltotal = 0;

                // The initial 39 is replaced right away by the printer's value, and the result is
                // clamped to 32–48 columns; every width computed as X-(48-marge) below depends on
                // this range.
                int marge = 39;
                marge = clsImpresoras.margeimpresora(pp.PrinterSettings.PrinterName);
                if (marge > 48) { marge = 48; };
                if (marge < 32) { marge = 32; };

                // Descuentos has a single aggregate row, so this ends up holding that row's
                // discount rounded to whole units.
                for (int i = 0; i < Descuentos.Rows.Count; i++)
                {
                    totaldescuento = Math.Round(decimal.Parse(Descuentos.Rows[i]["valordescuento"].ToString()), 0);
                }

                #region Encabezado  Empresa
                if (NotaEncabezado.Rows.Count > 0)
                {

                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"]))
                        strValor = System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"].ToString();
                    else
                        strValor = NotaEncabezado.Rows[0]["NombreComercial"].ToString();

                    // Centering pattern used throughout: the text is right-aligned to
                    // (marge+length)/2 and then left-padded out to marge. E.g. marge 40 and a
                    // 10-character value give width 25, so 15 spaces before and 15 after. Text
                    // longer than marge gets no padding and is printed as is.
                    Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;

                    strValor = "NIT: " + NotaEncabezado.Rows[0]["Nit"].ToString();
                    Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;

                    strValor = NotaEncabezado.Rows[0]["RazonSocial"].ToString();
                    Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;

                    strValor = NotaEncabezado.Rows[0]["Direccion"].ToString();
                    Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;

                    if (NotaEncabezado.Rows[0]["Telefono"].ToString() != "")
                    {
                        strValor = "TELEFONO: " + NotaEncabezado.Rows[0]["Telefono"].ToString();
                        Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;
                    }

                    if (NotaEncabezado.Rows[0]["Celular"].ToString() != "")
                    {
                        strValor = "CELULAR: " + NotaEncabezado.Rows[0]["Celular"].ToString();
                        Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;
                    }
                    if (NotaEncabezado.Rows[0]["email"].ToString() != "")
                    {
                        strValor = "EMAIL: " + NotaEncabezado.Rows[0]["email"].ToString();
                        Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;
                    }

                }
                // Every separator line is padded with its own character to exactly marge columns,
                // so separators match the paper width.
                Texto.Text = Texto.Text + "===".PadRight(marge, '=') + Environment.NewLine;
                #endregion
                #region Encabezado
                // The document number is always printed, even when the header query found no row;
                // the date, register and client lines depend on NotaDetalle having a row.
                strValor = "NOTA CREDITO: " + strNumero;
                Texto.Text = Texto.Text + strValor + Environment.NewLine;

                if (NotaDetalle.Rows.Count > 0)
                {

                    strValor = "FECHA:  " + NotaDetalle.Rows[0]["Fecha"].ToString();
                    Texto.Text = Texto.Text + strValor + Environment.NewLine;

                    // The cashier shown is the register-opening Responsable when that is
                    // non-empty; otherwise it is the user's uppercased description from Usuarios.
                    strValor = "CAJA:  " + NotaDetalle.Rows[0]["IdCaja"].ToString() + "  CAJERO:" + (NotaDetalle.Rows[0]["Responsable"].ToString() == "" ? NotaDetalle.Rows[0]["Usuario"].ToString() : NotaDetalle.Rows[0]["Responsable"].ToString());
                    Texto.Text = Texto.Text + strValor + Environment.NewLine;

                    // A cancelled note still prints in full; it only gains a centered banner under
                    // the register line.
                    if (bool.Parse(NotaDetalle.Rows[0]["Anulado"].ToString()))
                    {
                        strValor = "===DOCUMENTO ANULADO===";
                        Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;
                    }
                    Texto.Text = Texto.Text + "---".PadRight(marge, '-') + Environment.NewLine;

                    // Only the label changes with the TPV type: INMO prints INQUILINO, and every
                    // other type prints CLIENTE.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "INMO":
                            {
                                strValor = "INQUILINO:    " + NotaDetalle.Rows[0]["NombreCliente"].ToString();
                                Texto.Text = Texto.Text + strValor + Environment.NewLine;
                                break;
                            }
                        default:
                            {
                                strValor = "CLIENTE:    " + NotaDetalle.Rows[0]["NombreCliente"].ToString();
                                Texto.Text = Texto.Text + strValor + Environment.NewLine;

                                break;
                            }
                    }



                    //cedula nit cliente

                    if (string.IsNullOrEmpty(NotaDetalle.Rows[0]["dv"].ToString()))
                        strValor = "CEDULA/NIT: " + NotaDetalle.Rows[0]["IdCliente"].ToString();
                    else
                        strValor = "CEDULA/NIT: " + NotaDetalle.Rows[0]["IdCliente"].ToString() + "-" + NotaDetalle.Rows[0]["dv"].ToString();

                    // The line built above adds dv after a hyphen only when dv is non-empty; e.g.
                    // IdCliente 900123 with dv 4 prints CEDULA/NIT: 900123-4.
                    Texto.Text = Texto.Text + strValor + Environment.NewLine;

                    // Telephone and address lines are left out for this one literal client id and
                    // printed for all others.
                    if (NotaDetalle.Rows[0]["IdCliente"].ToString() != "222222222222")
                    {
                        strValor = "TELEFONO:   " + NotaDetalle.Rows[0]["Telefono"].ToString();
                        Texto.Text = Texto.Text + strValor + Environment.NewLine;
                        strValor = "DIRECCION:  " + NotaDetalle.Rows[0]["Direccion"].ToString();
                        Texto.Text = Texto.Text + strValor + Environment.NewLine;
                    }

                }
                Texto.Text = Texto.Text + "==".PadRight(marge, '=') + Environment.NewLine;
                #endregion

                #region Detalle Items


                // Two line layouts: widths above 32 use a
                // code/description/unit/quantity/price/total layout, and width 32 uses a compact
                // quantity/description/value layout.
                if (marge > 32)
                {
                    // At marge 40 the header is 7 + 9 + 4×6 = 40 columns, and at 48 it is 7+17+24.
                    // Below 37 the description column cannot shrink under the length of "|DESCR",
                    // so the header grows wider than marge.
                    Texto.Text = Texto.Text +"CODIGO".PadRight(7) + "|DESCR".PadRight(17-(48-marge)) + "|UND".PadRight(6) + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6) + Environment.NewLine;
                    Texto.Text = Texto.Text + "-----".PadRight(marge, '-') + Environment.NewLine;

                }
                else
                {
                    Texto.Text = Texto.Text +"CANT".PadRight(5) + "|DESCRIPCION".PadRight(26) + "|VALOR".PadRight(10) + Environment.NewLine;
                    Texto.Text = Texto.Text + "-----".PadRight(marge, '-') + Environment.NewLine;
                }


                // Set only in the wide layout; in the compact layout it stays 0, which also
                // controls the decimals of the CANT. ART footer line.
                int NumeroDecimalesCantidad = 0;


                if (marge > 32)
                {
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "CARN":
                            {
                                NumeroDecimalesCantidad = 3;
                                break;
                            }
                        case "DOMI":
                        case "TEXT":
                        case "ALMA":
                        case "FPOS":
                            {
                                // The number of decimals for these TPV types comes from the
                                // login's NumDecimalInventario, which must parse as an integer or
                                // the whole print falls into the error dialog.
                                NumeroDecimalesCantidad = int.Parse(drarolorLogin.NumDecimalInventario);
                                break;
                            }
                        default:
                            {
                                NumeroDecimalesCantidad = 0;
                                break;
                            }
                    }


                    for (int i = 0; i < Notas_CxC1.Rows.Count; i++)
                    {
                        // Descriptions are cut to 40-(48-marge) characters, e.g. 40 at marge 48
                        // and 32 at marge 40; shorter ones are trimmed and printed after the code
                        // padded to 8.
                        if (Notas_CxC1.Rows[i]["Descripcion"].ToString().Length > 40-(48-marge))
                            Texto.Text = Texto.Text + Notas_CxC1.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + Notas_CxC1.Rows[i]["Descripcion"].ToString().Substring(0, 40-(48-marge)).PadRight(30-(48-marge)) + Environment.NewLine;
                        else
                            Texto.Text = Texto.Text + Notas_CxC1.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + Notas_CxC1.Rows[i]["Descripcion"].ToString().Trim() + Environment.NewLine;


                        // Second line of each item: the unit padded to 8, then the quantity, unit
                        // price and subtotal in currency format of the current culture, with "$"
                        // separators between them.
                        Texto.Text = Texto.Text + Notas_CxC1.Rows[i]["IdUnidad"].ToString().Trim().PadRight(8) + decimal.Parse(Notas_CxC1.Rows[i]["Cantidad"].ToString()).ToString("c" + NumeroDecimalesCantidad).PadRight(7) + "$" +
                            decimal.Parse(Notas_CxC1.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(10) + "$" + decimal.Parse(Notas_CxC1.Rows[i]["Subtotal"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                        // Each line subtotal is rounded before it is added, using Math.Round's
                        // default round-half-to-even; e.g. 1234.5 and 100.4 become 1234 and 100,
                        // giving 1334.
                        totalSubtotal = totalSubtotal + Math.Round(decimal.Parse(Notas_CxC1.Rows[i]["SubTotal"].ToString()), 0);
                    }
                }
                else
                {
                    for (int i = 0; i < Notas_CxC1.Rows.Count; i++)
                    {
                        // Compact layout: the description is cut at 28 characters, and the
                        // subtotal goes on its own line after 20 spaces.
                        if (Notas_CxC1.Rows[i]["Descripcion"].ToString().Length <= 28)
                        {
                            Texto.Text = Texto.Text + decimal.Parse(Notas_CxC1.Rows[i]["Cantidad"].ToString()).ToString("c0").PadRight(4) + Notas_CxC1.Rows[i]["Descripcion"].ToString().PadRight(28) + Environment.NewLine;
                            Texto.Text = Texto.Text + " ".PadRight(20) + "$ " + decimal.Parse(Notas_CxC1.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                        }
                        else
                        {
                            Texto.Text = Texto.Text + string.Format("{0:c}", decimal.Parse(Notas_CxC1.Rows[i]["Cantidad"].ToString()).ToString("c0")).PadRight(4) + Notas_CxC1.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + Environment.NewLine;
                            Texto.Text = Texto.Text + " ".PadRight(20) + "$ " + decimal.Parse(Notas_CxC1.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;

                        }
                        totalSubtotal = totalSubtotal + Math.Round(decimal.Parse(Notas_CxC1.Rows[i]["SubTotal"].ToString()), 0);

                    }
                }
               
                #endregion
                Texto.Text = Texto.Text + "---".PadRight(marge, '-') + Environment.NewLine;

                    // Labels are padded to 34-(48-marge) so all amounts start in the same column;
                    // e.g. 26 at marge 40 and 34 at marge 48.
                    strValor = "SUBTOTAL: ".PadRight(34 - (48-marge)) + "$ " + totalSubtotal.ToString("c0");
                    Texto.Text = Texto.Text + strValor + Environment.NewLine;

                    strValor = "DESCUENTO: ".PadRight(34 - (48 - marge)) + "$ " + totaldescuento.ToString("c0");
                    Texto.Text = Texto.Text + strValor + Environment.NewLine;

                    // SUBTOTAL and DESCUENTO are built from the printed lines and the Descuentos
                    // query; the TOTAL line below instead reads the total stored on the note.
                    strValor = "SUBT - DESCUENTO: ".PadRight(34 - (48 - marge)) + "$ " + (totalSubtotal - totaldescuento).ToString("c0");
                    Texto.Text = Texto.Text + strValor + Environment.NewLine;


                
                // The tip or service line is printed only when textopropina exists and the TPV
                // type is not FPOS, ALMA or INMO; without a totals row it shows zero in currency
                // format.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "FPOS":
                    case "ALMA":
                    case "INMO":
                        {
                            //no valida propinas
                            break;
                        }
                    default:
                        {
                            if (TextoPropina.Rows.Count > 0)
                            {
                                if (Notas_CxC2.Rows.Count > 0)
                                {
                                    if (propina == "propina")
                                        strValor = "PROPINA: ".PadRight(34 - (48-marge)) + "$ " + decimal.Parse(Notas_CxC2.Rows[0]["valorpropina"].ToString()).ToString("c0");
                                    else
                                        strValor = "SERVICIO: ".PadRight(34 - (48 - marge)) + "$ " + decimal.Parse(Notas_CxC2.Rows[0]["valorpropina"].ToString()).ToString("c0");

                                    Texto.Text = Texto.Text + strValor + Environment.NewLine;
                                }
                                else
                                {
                                    if (propina == "propina")
                                        strValor = "PROPINA: ".PadRight(34 - (48 - marge)) + "$ " + string.Format("{0:c}", 0);
                                    else
                                        strValor = "SERVICIO: ".PadRight(34 - (48 - marge)) + "$ " + string.Format("{0:c}", 0);

                                    Texto.Text = Texto.Text + strValor + Environment.NewLine;
                                }
                            }
                            break;
                        }
                }

                // With no totals row, a zero in currency format is printed rather than failing on
                // a missing row.
                if (Notas_CxC2.Rows.Count > 0)
                    strValor = "TOTAL: ".PadRight(34 - (48-marge)) + "$ " + decimal.Parse(Notas_CxC2.Rows[0]["total"].ToString()).ToString("c0");
                else
                    strValor = "TOTAL: ".PadRight(34 - (48 - marge)) + "$ " + string.Format("{0:c}", 0);

                Texto.Text = Texto.Text + strValor.PadRight(marge) + Environment.NewLine;

                Texto.Text = Texto.Text + "==".PadRight(marge, '=') + Environment.NewLine;

                // The discount breakdown is printed only when at least one line has a non-zero
                // discount.
                if (Discriminacion.Rows.Count > 0)
                {
                    strValor = "DISCRIMINACION DE DESCUENTOS";
                    Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;
                    Texto.Text = Texto.Text +"% DESCTO".PadRight(10) + "BASE".PadRight(22-(48-marge)) + "VLR DSCTO".PadRight(10) + Environment.NewLine;
                    Texto.Text = Texto.Text + "-----".PadRight(marge, '-') + Environment.NewLine;

                    for (int i = 0; i < Discriminacion.Rows.Count; i++)
                    {
                        // Each row shows the discount percentage padded to 6, followed by its base
                        // and value formatted as whole-unit currency.
                        Texto.Text = Texto.Text + decimal.Parse(Discriminacion.Rows[i]["Descuento"].ToString()).ToString().PadRight(6) + "$ " +
                            string.Format("{0:c}", decimal.Parse(Discriminacion.Rows[i]["BaseDescuento"].ToString()).ToString("c0")).PadRight(20-(48-marge)) + " $ " +
                            string.Format("{0:c}", decimal.Parse(Discriminacion.Rows[i]["ValorDescuento"].ToString()).ToString("c0")).PadRight(8) + Environment.NewLine;
                    }
                    Texto.Text = Texto.Text + "==".PadRight(marge, '=') + Environment.NewLine;
                }

            // The tax breakdown is printed only for the listed company type codes; any other
            // TipoEmpresa skips the whole section. This reads Rows[0] without checking the row
            // count.
            switch (NotaEncabezado.Rows[0]["tipoempresa"].ToString())
                {
                case "RC":
                case "GC":
                case "RESPIMP":
                case "RESPIVAIMP":
                case "REGSIM":
                case "RESPIVA":
                    {

                        strValor = "DISCRIMINACION DE IMPUESTOS";
                        Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;

                        // The breakdown lists each combined rate with its base and tax; the
                        // classification column from the query is not printed.
                        Texto.Text = Texto.Text + "% IMPUEST".PadRight(15) + "BASE".PadRight(22-(48-marge)) + "VLR IMPTO".PadRight(10) + Environment.NewLine;
                        Texto.Text = Texto.Text + "-----".PadRight(marge, '-') + Environment.NewLine;

                        for (int i = 0; i < Impuestos.Rows.Count; i++)
                        {
                            Texto.Text = Texto.Text + decimal.Parse(Impuestos.Rows[i]["porcentaje"].ToString()).ToString() + " %".PadRight(12) + " $ " + string.Format("{0:c}", decimal.Parse(Impuestos.Rows[i]["base"].ToString()).ToString("c0")).PadRight(20-(48-marge)) +
                                "$ " + string.Format("{0:c}", decimal.Parse(Impuestos.Rows[i]["valorimpuesto"].ToString()).ToString("c0")).PadRight(8) + Environment.NewLine;
                        }
                        Texto.Text = Texto.Text + "==".PadRight(marge, '=') + Environment.NewLine;
                        break;
                    }
                default:
                    break;
            }

                if (NotaEncabezado.Rows.Count > 0)
                {
                    // The company-type description is uppercased, and the spelling RESPOSABLE is
                    // replaced with RESPONSABLE before it is centered.
                    strValor = NotaEncabezado.Rows[0]["descriptipoempresa"].ToString().ToUpper().Replace("RESPOSABLE", "RESPONSABLE");
                    Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;
                }        
                Texto.Text = Texto.Text + "==".PadRight(marge, '=') + Environment.NewLine;

                if (ItemsNota.Rows.Count > 0)
                {
                    // The quantity sum uses the same currency format and decimal count as the item
                    // lines.
                    Texto.Text = Texto.Text + "CANT. ART: " + decimal.Parse(ItemsNota.Rows[0]["items"].ToString()).ToString("c" + NumeroDecimalesCantidad).PadRight(18-(48-marge)) + Environment.NewLine;
                }                       
                
                Texto.Text = Texto.Text + "==".PadRight(marge, '=') + Environment.NewLine;


                // Observations are printed on one padded line with no wrapping or truncation,
                // followed by a line holding the GS control character.
                if (!string.IsNullOrWhiteSpace(NotaDetalle.Rows[0]["Observaciones"].ToString()))
                {
                    Texto.Text = Texto.Text + "==".PadRight(marge, '=') + Environment.NewLine;

                    Texto.Text = Texto.Text + NotaDetalle.Rows[0]["Observaciones"].ToString().PadRight(marge) + Environment.NewLine;
                    Texto.Text = Texto.Text + System.Convert.ToString((char)29) + Environment.NewLine; 
                }

                Texto.Text = Texto.Text + "==".PadRight(marge, '=') + Environment.NewLine;
                // The closing credit lines are fixed text, centered with the same pattern as the
                // header.
                strValor = "Software de facturacion SISTEMAS POS";
                Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;
            
                strValor = "Distribuido por SOLUCIONES DEMO S.A.S";
                Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;

                strValor = "NIT. 900.000.000-0";
                Texto.Text = Texto.Text + string.Format("{0,-" + marge + "}", string.Format("{0," + ((marge + strValor.Length) / 2).ToString() + "}", strValor)) + Environment.NewLine;
                Texto.Text = Texto.Text + "-----".PadRight(marge, '-') + Environment.NewLine;
                // Seven lines holding the GS control character are appended after the footer, then
                // as many more lines as clsImpresoras.cantidadlineas returns for the selected
                // printer, each wrapped in spaces.
                Texto.Text = Texto.Text + System.Convert.ToString((char)29) + Environment.NewLine;
                Texto.Text = Texto.Text + System.Convert.ToString((char)29) + Environment.NewLine;
                Texto.Text = Texto.Text + System.Convert.ToString((char)29) + Environment.NewLine;
                Texto.Text = Texto.Text + System.Convert.ToString((char)29) + Environment.NewLine;
                Texto.Text = Texto.Text + System.Convert.ToString((char)29) + Environment.NewLine;
                Texto.Text = Texto.Text + System.Convert.ToString((char)29) + Environment.NewLine;
                Texto.Text = Texto.Text + System.Convert.ToString((char)29) + Environment.NewLine;
            int CantidaEspaciosCorte = 0;
            CantidaEspaciosCorte = clsImpresoras.cantidadlineas(pp.PrinterSettings.PrinterName);
    
                for (int i = 1; i <= CantidaEspaciosCorte; i++)
                {
                    Texto.Text = Texto.Text + "  " + System.Convert.ToString((char)29) + " " + Environment.NewLine;
                }

            // GS and ESC are the ASCII control characters 29 and 27, used to build the raw printer
            // command.
            string GS = System.Convert.ToString((char)29);
            string ESC = System.Convert.ToString((char)27);



            string Comando = "";

                // ESC @ resets the printer and GS V 1 is the ESC/POS paper-cut command; this
                // command string is sent only on the raw path.
                Comando = ESC + "@";//ESC+@
                Comando += GS + "V" + System.Convert.ToChar(1);

                string copiasimpresion = System.Configuration.ConfigurationManager.AppSettings["numerocopiasfacturas"];
                // TipoImpresion "2" draws the text through PCPrint in monospaced Consolas 9, so
                // the padded columns stay aligned, with 1-unit margins on all sides; any other
                // value sends the text raw.
                if (drarolorLogin.TipoImpresion == "2")
                {
                    pp.PrinterFont = new Font("Consolas", 9);

                    pp.TextToPrint = Texto.Text;
                    pp.OriginAtMargins = false;
                    pp.DefaultPageSettings.Margins.Left = 1;
                    pp.DefaultPageSettings.Margins.Right = 1;
                    pp.DefaultPageSettings.Margins.Top = 1;
                    pp.DefaultPageSettings.Margins.Bottom = 1;

                        pp.Print();

                }
                else
                {
                    // The receipt text is sent first and the reset-and-cut command after it, as
                    // two separate raw sends to the same printer name.
                    RawPrinterHelper.SendStringToPrinter(pp.PrinterSettings.PrinterName, Texto.Text);
                    RawPrinterHelper.SendStringToPrinter(pp.PrinterSettings.PrinterName, Comando);
              }
                Texto.Dispose();
                return imprimir;
            }
            catch (Exception ex)
            {
                // Any failure, whether in configuration, SQL, parsing or printing, is shown in a
                // modal error form, and the method returns an empty string instead of throwing.
                SELRAZO.Formularios.frmErrores error = new SELRAZO.Formularios.frmErrores(ex);
                error.BringToFront();
                error.ShowDialog();
                error.Dispose();
                return "";
            }
            finally
            {
                // The close runs only if the open succeeded, and the disposals run on both paths;
                // Texto is disposed inside the try, not here.
                if (Conexion.State == ConnectionState.Open) Conexion.Close();

                da.Dispose();
                Conexion.Dispose();
                ItemsNota.Dispose();
                Notas_CxC1.Dispose();
                NotaEncabezado.Dispose();
                NotaDetalle.Dispose();
                Notas_CxC2.Dispose();
                Impuestos.Dispose();
                Descuentos.Dispose();
                TextoPropina.Dispose();
                TipoPropina.Dispose();
                pp.Dispose();
            }
        }
    }
}
