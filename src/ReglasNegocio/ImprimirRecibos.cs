/*
 * Prints one payment receipt, found by its number, on a narrow page of custom size. Building the
 * object does all the work. The constructor sets up the page and the printer, hooks pd_PrintPage
 * and calls Print. Print raises the page event, which reads the company, receipt, detail, total
 * and open-balance data from the database and draws them from top to bottom. Both methods share
 * pd, whose paper width gives the centre line, and g, the drawing surface taken from the print
 * event. A failure in either stage shows an error dialog instead of reaching the caller.
 */
using System;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio {

    public class ImprimirRecibos {

        private string strNumero;
        private System.Drawing.Printing.PrintDocument pd;
        /// <summary>
        /// Assigned from the print event's arguments in pd_PrintPage and released in the
        /// constructor's finally block.
        /// </summary>
        private System.Drawing.Graphics g;
        /// <summary>
        /// Page height passed to PaperSize, which counts in hundredths of an inch, so 1400 makes a
        /// 14-inch page that the whole receipt must fit on.
        /// </summary>
        private int largopapel = 1400;

        /// <summary>
        /// Printing starts as soon as the object is built. Nothing reports success back to the
        /// caller, and the instance cannot print again because pd is disposed on the way out.
        /// </summary>
        public ImprimirRecibos(string numero) {
            try {
                try {
                    strNumero = numero;
                    pd = new System.Drawing.Printing.PrintDocument();
                    System.Drawing.Printing.PageSettings ps = new System.Drawing.Printing.PageSettings();
                    // Width 260 is 2.6 inches. Half of it, 130, is the x position later used for
                    // every centred line.
                    ps.PaperSize = new System.Drawing.Printing.PaperSize("Custom", 260, largopapel);
                    pd.DefaultPageSettings = ps;
                    pd.DefaultPageSettings.Margins.Left = 5;
                    pd.DefaultPageSettings.Margins.Right = 0;
                    pd.DefaultPageSettings.Margins.Bottom = 0;

                    // The printer is picked in two steps, and the later step wins. With a user
                    // printer "A" and the app setting "B", the receipt goes to "B". With neither
                    // set, the system default printer stays selected.
                    string nomimpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                    if (!string.IsNullOrEmpty(nomimpresora)) {
                        pd.PrinterSettings.PrinterName = nomimpresora;
                    }
                    string nomimpresorafacturas = System.Configuration.ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                    if (!string.IsNullOrEmpty(nomimpresorafacturas)) {
                        pd.PrinterSettings.PrinterName = nomimpresorafacturas;
                    }
                    // The handler must be attached before Print. Otherwise the page would come out
                    // blank.
                    pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
                    // Print raises PrintPage while it runs. The handler never sets HasMorePages,
                    // so exactly one page is produced.
                    pd.Print();
                } catch (Exception ex) {
                    // Any setup or printing failure is shown in a modal dialog and then swallowed,
                    // so the constructor returns normally.
                    SELRAZO.Formularios.frmErrores frmerrores = new SELRAZO.Formularios.frmErrores(ex);
                    frmerrores.BringToFront();
                    frmerrores.ShowDialog();
                    frmerrores.Dispose();
                }
            } finally {
                // This runs after Print has finished, so disposing here cannot cut the page short.
                if (g != null)
                    g.Dispose();
                if (pd != null)
                    pd.Dispose();
            }
        }

        /// <summary>
        /// Runs once per printed page. It first fills every table it needs, then draws line by
        /// line, adding to posicionY before each line so that a skipped block leaves no gap. If
        /// anything fails, the remaining lines are not drawn.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            System.Data.SqlClient.SqlConnection conexion = null;
            System.Data.SqlClient.SqlDataAdapter adaptador = null;
            System.Data.DataTable dtemp = null;
            System.Data.DataTable dtfacturas = null;
            System.Data.DataTable dtmovimientos = null;
            System.Data.DataTable dtAux = null;
            System.Data.DataTable dtcarteranueva = null;
            System.Data.DataTable dthija = null;
            try {
                // All tables exist before the first query so that the finally block can dispose
                // whichever ones were created.
                conexion = new System.Data.SqlClient.SqlConnection();
                adaptador = new System.Data.SqlClient.SqlDataAdapter();
                dtemp = new System.Data.DataTable();
                dtfacturas = new System.Data.DataTable();
                dtmovimientos = new System.Data.DataTable();
                dtAux = new System.Data.DataTable();
                dtcarteranueva = new System.Data.DataTable();
                dthija = new System.Data.DataTable();

                //Hago la conexion
                conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // A missing "globalConexion" entry or a failed open throws here, and the catch
                // below then shows it.
                conexion.Open();

                //empresa
                adaptador.SelectCommand = new System.Data.SqlClient.SqlCommand();
                adaptador.SelectCommand.Connection = conexion;
                // Only the first row of this company table is ever read.
                adaptador.SelectCommand.CommandText = @"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa
                                                     FROM InformacionEmpresa";
                adaptador.Fill(dtemp);
                // Limpio
                adaptador.SelectCommand.Parameters.Clear();

                //encabezado recibos
                adaptador.SelectCommand.CommandText = @"SELECT UPPER(u.Descripcion) as Usuario, EN.IdCaja, EN.Fecha, EN.observaciones,
                                                            C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion, c.Telefono, EN.Anulado
                                                     FROM Recibos1 EN
                                                     INNER JOIN Clientes c on EN.Nit=c.IdCliente
                                                     LEFT JOIN Usuarios u on u.IdUsuario=EN.IdUsuario
                                                     WHERE EN.Numero=@numero";
                // One command object is reused for every query. Its parameters are cleared after
                // each Fill so that each query carries only the @numero or @nit it declares. The
                // inner join to Clientes returns no row when the receipt's Nit matches no client,
                // and the left join leaves the cashier name empty when the user is missing.
                adaptador.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                adaptador.Fill(dtfacturas);
                // Limpio
                adaptador.SelectCommand.Parameters.Clear();

                //detalle recibos
                adaptador.SelectCommand.CommandText = @"SELECT DE.Factura, 
                                                            ISNULL(SaldoInicial+Debitos-Creditos+DE.valor,0) AS Deuda, 
                                                            ISNULL(DE.Valor,0) as Valor
                                                     FROM Recibos1 EN
                                                     INNER JOIN Recibos2 DE on EN.numero = DE.numero
                                                     INNER JOIN CxC on cxc.Numero = DE.Factura
                                                     WHERE EN.numero = @numero";
                // Deuda adds this receipt's payment back onto the invoice's current balance, which
                // gives the debt as it stood before the payment. For example, a balance of 50,000
                // after a payment of 20,000 prints a debt of 70,000. Only lines whose invoice
                // exists in CxC are returned.
                adaptador.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                adaptador.Fill(dtmovimientos);
                // Limpio
                adaptador.SelectCommand.Parameters.Clear();

                //sumatoria
                adaptador.SelectCommand.CommandText = @"SELECT 
                                                        (
                                                            SELECT ISNULL(SUM(R2.Valor), 0)
                                                            FROM Recibos2 R2
                                                            INNER JOIN CxC ON CxC.Numero = R2.Factura
                                                            WHERE R2.Numero = @numero 
                                                            AND (CxC.tipodocumento IS NULL OR CxC.tipodocumento <> 'NC')
                                                        ) - 
                                                        (
                                                            SELECT ISNULL(SUM(R2.Valor), 0)
                                                            FROM Recibos2 R2
                                                            INNER JOIN CxC ON CxC.Numero = R2.Factura
                                                            WHERE R2.Numero = @numero 
                                                            AND CxC.tipodocumento = 'NC'
                                                        ) as Valor";
                // The total nets credit notes against the rest. Payments of 100,000 on invoices
                // and 10,000 on a document typed 'NC' print 90,000. A null tipodocumento counts
                // with the invoices.
                adaptador.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                adaptador.Fill(dtAux);
                // Limpio
                adaptador.SelectCommand.Parameters.Clear();

                //CARTERA
                if (dtfacturas.Rows.Count > 0) {
                    // Lists every document of the client whose balance is not zero. This includes
                    // negative balances, which lower the pending total. It runs only when the
                    // receipt header was found, because the client id comes from that row.
                    adaptador.SelectCommand.CommandText = @"SELECT numero, ISNULL(SaldoInicial+Debitos-Creditos,0) as saldo 
                                                         FROM CxC 
                                                         WHERE nit=@nit AND (SaldoInicial+Debitos-Creditos)<>0";
                    adaptador.SelectCommand.Parameters.AddWithValue("@nit", dtfacturas.Rows[0]["IdCliente"].ToString());
                    adaptador.Fill(dtcarteranueva);
                    // Limpio
                    adaptador.SelectCommand.Parameters.Clear();
                }

                g = e.Graphics;

                System.Drawing.Font fuenteTexto = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);
                System.Drawing.Font fuenteParrafo = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                System.Drawing.Color colorimpresion = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Black);
                System.Drawing.SolidBrush colorPincel = new System.Drawing.SolidBrush(colorimpresion);
                // Horizontal centre of the paper, 260 / 2 = 130. It is used together with
                // formatocentrar for the centred lines.
                int posicionPapel = pd.DefaultPageSettings.PaperSize.Width / 2; //centrar
                System.Drawing.StringFormat formatocentrar = new System.Drawing.StringFormat();
                formatocentrar.Alignment = System.Drawing.StringAlignment.Center;
                int limitePosicionX = 70;
                float posicionY = 0;
                // Left margin for left-aligned lines.
                float posicionX = 5;

                // la informacion de la empresa
                if (dtemp.Rows.Count > 0) {
                    // The company block prints only when the company row exists. Address, phone
                    // and mobile lines are skipped when their text is blank.
                    posicionY += 30;
                    g.DrawString(dtemp.Rows[0]["NombreComercial"].ToString().Trim(), fuenteTexto, colorPincel, posicionPapel, posicionY, formatocentrar);

                    posicionY += 20;
                    g.DrawString("NIT: " + dtemp.Rows[0]["Nit"].ToString().Trim(), fuenteTexto, colorPincel, posicionPapel, posicionY, formatocentrar);

                    posicionY += 20;
                    g.DrawString(dtemp.Rows[0]["RazonSocial"].ToString().Trim(), fuenteTexto, colorPincel, posicionPapel, posicionY, formatocentrar);
                    if (!string.IsNullOrEmpty(dtemp.Rows[0]["Direccion"].ToString().Trim())) {
                        posicionY += 20;
                        g.DrawString(dtemp.Rows[0]["Direccion"].ToString().Trim(), fuenteParrafo, colorPincel, posicionPapel, posicionY, formatocentrar);
                    }
                    if (!string.IsNullOrEmpty(dtemp.Rows[0]["Telefono"].ToString().Trim())) {
                        posicionY += 20;
                        g.DrawString("TELEFONO: " + dtemp.Rows[0]["Telefono"].ToString().Trim(), fuenteParrafo, colorPincel, posicionPapel, posicionY, formatocentrar);
                    }
                    if (!string.IsNullOrEmpty(dtemp.Rows[0]["Celular"].ToString().Trim())) {
                        posicionY += 20;
                        g.DrawString("CELULAR: " + dtemp.Rows[0]["Celular"].ToString().Trim(), fuenteParrafo, colorPincel, posicionPapel, posicionY, formatocentrar);
                    }
                }

                // aqui la información de la factura
                posicionY += 20;
                // The 39-character rule lines stand in for the page width in the separators.
                g.DrawString("====".PadRight(39, '='), fuenteParrafo, colorPincel, posicionX, posicionY);
                posicionY += 20;
                g.DrawString("RECIBO N°: " + strNumero, fuenteParrafo, colorPincel, posicionX, posicionY);
                // When the receipt number matches no header row, only the number is printed here,
                // and the client and status lines are left out.
                if (dtfacturas.Rows.Count > 0) {
                    posicionY += 20;
                    g.DrawString("FECHA: " + dtfacturas.Rows[0]["Fecha"].ToString(), fuenteParrafo, colorPincel, posicionX, posicionY);
                    posicionY += 20;
                    g.DrawString("CAJA: " + dtfacturas.Rows[0]["IdCaja"].ToString() + "  CAJERO: " + dtfacturas.Rows[0]["Usuario"].ToString(), fuenteParrafo, colorPincel, posicionX, posicionY);

                    // Anulado is read as text and parsed. "True" or "False" work. Any other text
                    // throws, and the catch below stops the drawing at this point.
                    if (bool.Parse(dtfacturas.Rows[0]["Anulado"].ToString())) {
                        posicionY += 20;
                        g.DrawString("===DOCUMENTO ANULADO===", fuenteTexto, colorPincel, posicionPapel, posicionY, formatocentrar);
                    }

                    // The client block is left out when the client id is exactly "01".
                    if (dtfacturas.Rows[0]["IdCliente"].ToString() != "01") {
                        posicionY += 20;
                        g.DrawString("---".PadRight(39, '-'), fuenteParrafo, colorPincel, posicionX, posicionY);
                        posicionY += 20;
                        g.DrawString("CLIENTE: " + dtfacturas.Rows[0]["NombreCliente"].ToString(), fuenteParrafo, colorPincel, posicionX, posicionY);
                        posicionY += 20;
                        string documento = dtfacturas.Rows[0]["IdCliente"].ToString();
                        // The check digit, when present, is appended to the id. Id "12345" with dv
                        // "6" prints "CEDULA/NIT: 12345-6".
                        if (!string.IsNullOrEmpty(dtfacturas.Rows[0]["dv"].ToString())) {
                            documento = documento + "-" + dtfacturas.Rows[0]["dv"].ToString();
                        }
                        g.DrawString("CEDULA/NIT: " + documento, fuenteParrafo, colorPincel, posicionX, posicionY);
                        posicionY += 20;
                        g.DrawString("TELEFONO: " + dtfacturas.Rows[0]["Telefono"].ToString(), fuenteParrafo, colorPincel, posicionX, posicionY);
                        posicionY += 20;
                        g.DrawString("DIRECCION: " + dtfacturas.Rows[0]["Direccion"].ToString(), fuenteParrafo, colorPincel, posicionX, posicionY);
                    }
                }

                posicionY += 20;
                g.DrawString("====".PadRight(39, '='), fuenteParrafo, colorPincel, posicionX, posicionY);

                //aqui el detalle del recibo
                posicionY += 20;
                // The header pads to the same widths as the detail rows, 9 and 20 characters, so
                // the titles sit over their columns.
                g.DrawString("FACTURA".PadRight(9) + "DEUDA".PadRight(20) + "ABONO", fuenteParrafo, colorPincel, posicionX, posicionY);

                posicionY += 20;
                g.DrawString("---".PadRight(39, '-'), fuenteParrafo, colorPincel, posicionX, posicionY);

                // detalle
                if (dtmovimientos.Rows.Count > 0) {
                    foreach (System.Data.DataRow fila in dtmovimientos.Rows) {
                        posicionY += 20;
                        string col1 = fila["Factura"].ToString().PadRight(9);
                        // Amounts go through text and back with the current culture, and "c0"
                        // formats them as currency with no decimals.
                        string col2 = ("$ " + decimal.Parse(fila["Deuda"].ToString()).ToString("c0")).PadRight(20);
                        string col3 = "$ " + decimal.Parse(fila["Valor"].ToString()).ToString("c0");
                        g.DrawString(col1 + col2 + col3, fuenteParrafo, colorPincel, posicionX, posicionY);
                    }
                }

                posicionY += 20;
                g.DrawString("---".PadRight(39, '-'), fuenteParrafo, colorPincel, posicionX, posicionY);

                // Total
                posicionY += 20;
                // The total query yields a single row. The guard only keeps the line empty if no
                // row is returned.
                if (dtAux.Rows.Count > 0) {
                    g.DrawString("TOTAL ABONADO: $ " + decimal.Parse(dtAux.Rows[0]["Valor"].ToString()).ToString("c0"), fuenteTexto, colorPincel, posicionX, posicionY);
                }

                posicionY += 20;
                g.DrawString("====".PadRight(39, '='), fuenteParrafo, colorPincel, posicionX, posicionY);

                posicionY += 20;
                g.DrawString("CARTERA PENDIENTE", fuenteTexto, colorPincel, posicionPapel, posicionY, formatocentrar);

                posicionY += 20;
                g.DrawString("---".PadRight(39, '-'), fuenteParrafo, colorPincel, posicionX, posicionY);

                posicionY += 20;
                g.DrawString("FACTURA".PadRight(12) + "DEUDA", fuenteParrafo, colorPincel, posicionX, posicionY);

                posicionY += 20;
                g.DrawString("---".PadRight(39, '-'), fuenteParrafo, colorPincel, posicionX, posicionY);

                // Running sum of the pending balances, signed. Balances of 30,000 and -5,000 give
                // a total of 25,000. With no rows, the total prints as zero.
                decimal totalcartera = 0;
                if (dtcarteranueva.Rows.Count > 0) {
                    foreach (System.Data.DataRow fila in dtcarteranueva.Rows) {

                        posicionY += 20;
                        string col1 = fila["numero"].ToString().PadRight(12);
                        string col3 = "$ " + decimal.Parse(fila["Saldo"].ToString()).ToString("c0");
                        g.DrawString(col1 + col3, fuenteParrafo, colorPincel, posicionX, posicionY);
                        // calculo
                        totalcartera += decimal.Parse(fila["Saldo"].ToString());
                    }//termina el foreach
                }

                posicionY += 20;
                g.DrawString("---".PadRight(39, '-'), fuenteParrafo, colorPincel, posicionX, posicionY);

                posicionY += 20;
                g.DrawString("TOTAL CARTERA PENDIENTE: $ " + totalcartera.ToString("c0"), fuenteTexto, colorPincel, posicionX, posicionY);

                // Observations print only when the header exists and its text is not empty.
                if (dtfacturas.Rows.Count > 0 && !string.IsNullOrEmpty(dtfacturas.Rows[0]["observaciones"].ToString())) {
                    posicionY += 20;
                    g.DrawString("====".PadRight(39, '='), fuenteParrafo, colorPincel, posicionX, posicionY);
                    posicionY += 20;
                    g.DrawString("OBSERV: " + dtfacturas.Rows[0]["observaciones"].ToString(), fuenteParrafo, colorPincel, posicionX, posicionY);
                }

                posicionY += 20;
                g.DrawString("====".PadRight(39, '='), fuenteParrafo, colorPincel, posicionX, posicionY);

                posicionY += 20;
                g.DrawString("Firma   ____________________________ ", fuenteParrafo, colorPincel, posicionX, posicionY);

                // A double step leaves blank space under the signature line.
                posicionY += 40;
                // Letrero del distribuidor del software
                g.DrawString("SOFTWARE DISTRIBUIDO POR", fuenteParrafo, colorPincel, posicionPapel, posicionY, formatocentrar);
                posicionY += 20;
                g.DrawString("SISTEMAS SELRAZO SAS", fuenteParrafo, colorPincel, posicionPapel, posicionY, formatocentrar);
                posicionY += 20;
                g.DrawString("NIT: 900.000.000-0", fuenteParrafo, colorPincel, posicionPapel, posicionY, formatocentrar);
                // This query needs no parameters. The collection was already cleared after the
                // previous query.
                adaptador.SelectCommand.CommandText = "SELECT Valor FROM Configuracion WHERE Definicion='telefonopartner'";
                adaptador.Fill(dthija);
                posicionY += 20;
                // This literal is printed unless the Configuracion row holds a non-empty value.
                string telefonopartner = "3001234567";
                if (dthija.Rows.Count > 0 && !string.IsNullOrEmpty(dthija.Rows[0]["Valor"].ToString())) {
                    telefonopartner = dthija.Rows[0]["Valor"].ToString();
                }
                g.DrawString(telefonopartner, fuenteParrafo, colorPincel, posicionPapel, posicionY, formatocentrar);
                posicionY += 20;
                g.DrawString("** Gracias por su compra **", fuenteParrafo, colorPincel, posicionPapel, posicionY, formatocentrar);
                posicionY += 20;
                g.DrawString("---".PadRight(39, '-'), fuenteParrafo, colorPincel, posicionX, posicionY);
                // Four further lines, each holding only the same control character, are drawn
                // below the closing rule.
                for (int i = 0; i < 4; i++) {
                    posicionY += 20;
                    g.DrawString(Convert.ToString((char)0x1D), fuenteParrafo, colorPincel, posicionX, posicionY);
                }

                // The number of extra padding lines is looked up per printer name. A count of zero
                // or less adds none.
                int lineas = clsImpresoras.cantidadlineas(pd.PrinterSettings.PrinterName);
                for (int fila = 1; fila <= lineas; fila++) {
                    posicionY += 20;
                    g.DrawString("  " + Convert.ToString((char)0x1D) + " ", fuenteParrafo, colorPincel, posicionX, posicionY);
                }
            } catch (Exception ex) {
                // Whatever was drawn before the failure stays on the page. The dialog shows the
                // error, and the page is still sent.
                SELRAZO.Formularios.frmErrores frmerrores = new SELRAZO.Formularios.frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog();
                frmerrores.Dispose();
            } finally {// para asegurarme de que se cumple o no se cumple se cierra la conexion
                // The connection is closed whether the drawing finished or failed, and only if it
                // actually reached the Open state.
                if (conexion != null && conexion.State == System.Data.ConnectionState.Open) {
                    conexion.Close();
                }
                if (adaptador != null)
                    adaptador.Dispose();
                if (conexion != null)
                    conexion.Dispose();
                // Each table is disposed only if it was created before a failure.
                if (dthija != null)
                    dthija.Dispose();
                if (dtemp != null)
                    dtemp.Dispose();
                if (dtfacturas != null)
                    dtfacturas.Dispose();
                if (dtAux != null)
                    dtAux.Dispose();
                if (dtcarteranueva != null)
                    dtcarteranueva.Dispose();
                if (dtmovimientos != null)
                    dtmovimientos.Dispose();
            }
        }
    }
}
