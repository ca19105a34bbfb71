/*
 * Builds a plain-text receipt for a cash movement, either money in or money out, and sends it to
 * the user's printer. One open connection fills three tables in order: company details, the
 * movement row whose id matches Numero, and a partner phone from Configuration. Each line is
 * appended to a MemoEdit's Text at a width from 39 to 48 characters. The printer choice is then
 * settled, filler lines are added, and the text is printed through PCPrint or sent raw with a cut
 * command. Any exception is shown in a modal error form, and the finally block closes the
 * connection and disposes the adapter and tables.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;
using PC;
using System.Data;
using SELRAZO.Formularios;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using System.Configuration;
using RawPrint;


namespace SELRAZO.ReglasNegocio
{
   public partial class General
    {


        public static void ImprimirMovimientoCaja(string Numero,string TipoMovimiento)
        {

            SqlConnection Conexion = new SqlConnection();
            // One adapter is reused for all three queries by swapping CommandText, so parameters
            // are cleared after each fill to keep the next query from carrying stale ones.
            SqlDataAdapter dt = new SqlDataAdapter();

            PCPrint pd = new PCPrint();


            System.Data.DataTable dtemp = new System.Data.DataTable();
            System.Data.DataTable dtfac = new System.Data.DataTable();
            System.Data.DataTable dtempre = new System.Data.DataTable();


            try
            {

                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
               
                


                dt.SelectCommand = new SqlCommand();
                dt.SelectCommand.Connection = Conexion;
                dt.SelectCommand.CommandText = string.Format("SELECT   Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM  InformacionEmpresa");
                dt.Fill(dtemp);
                dt.SelectCommand.Parameters.Clear();


                // Subqueries with TOP 1 turn user, supplier and payment-method codes into
                // descriptions; a code with no match yields DBNull, which later prints as an empty
                // string.
                dt.SelectCommand.CommandText = string.Format(@"select concepto, caja,  fecha, IdUsuario, ingreso, salida, numeroapertura, (SELECT TOP 1 u.Descripcion from Usuarios u where u.IdUsuario=c.idusuario) as Usuario, (SELECT TOP 1 razonsocial from Proveedores  where nit=c.idproveedor) as Proveedor, (SELECT TOP 1 Descripcion from MediosPago m  where m.Codigo=c.formapago) as formapago
                                                                        from cajasingresos 	c
                                                                        where id=@numero");



                // The id is bound as a parameter instead of being formatted into the SQL text.
                dt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                dt.Fill(dtfac);
                dt.SelectCommand.Parameters.Clear();


            


                // The user's configured printer replaces the PrintDocument default only when it is
                // non-empty; otherwise the system default printer stays selected.
                string nombreimpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);



                if (nombreimpresora != "")
                    pd.PrinterSettings.PrinterName = nombreimpresora;

                MemoEdit reporteimp = new MemoEdit();

                string empresa="";
               int mar = 39 ;
               // The line width comes from the printer chosen at this point and is clamped to
               // 39..48, so a lookup of 32 becomes 39 and 60 becomes 48. The later app-setting
               // printer override does not recompute it.
               mar = clsImpresoras.margeimpresora(pd.PrinterSettings.PrinterName);
          
                if (mar > 48)
                    mar = 48;
                if (mar<39)
                    mar = 39;

               if(dtemp.Rows.Count>0)
                {
                empresa = dtemp.Rows[0]["NombreComercial"].ToString();
                // Centering trick: the inner format right-aligns the text in (mar + length) / 2
                // columns, and the outer one left-pads the result to mar. With mar 40 and a
                // 17-character text, the inner width is 28, giving 11 leading spaces and 12
                // trailing, for a total of 40. Text longer than mar is not cut and overflows the
                // line.
                reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;

                }
               if (dtemp.Rows.Count > 0)
               {
                   empresa = "NIT: " + dtemp.Rows[0]["Nit"].ToString();
                   reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;

               }
                if (dtemp.Rows.Count>0)
                {
           
                  empresa = dtemp.Rows[0]["RazonSocial"].ToString();
                    reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;

                }
               
                if (dtemp.Rows.Count>0)
                {
          
                   empresa =  dtemp.Rows[0]["Direccion"].ToString();
                   reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;

                }
                if (dtemp.Rows.Count > 0)
                {
                   // Telefono and Celular lines are skipped when the value is empty; a DBNull also
                   // converts to "" and is skipped.
                   if(dtemp.Rows[0]["Telefono"].ToString()!="")
                   {

                   empresa ="TELEFONO: " + dtemp.Rows[0]["Telefono"].ToString();
                   reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;
                   }
                    
                }
                if (dtemp.Rows.Count > 0)
                {
                   if (dtemp.Rows[0]["Celular"].ToString()!="")
                   {

                   empresa = "CELULAR: " + dtemp.Rows[0]["Celular"].ToString();
                   reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;

                   }
                    
                }
               

                // PadRight on the three-character seed yields exactly mar '=' characters, which is
                // the full receipt width.
                reporteimp.Text = reporteimp.Text + "===".PadRight(mar, '=') + Environment.NewLine;

                // The comparison is exact and case-sensitive, so any value other than "entrada"
                // prints the money-out title and later reads the salida column.
                if (TipoMovimiento=="entrada")
                {
                    empresa = "ENTRADA DE DINERO";
                    reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;
                }
                else
                {
                    empresa = "SALIDA DE DINERO";
                    reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;
                }

                if (dtfac.Rows.Count>0)
                {

                    // The query returns "fecha", but DataRow lookup ignores case. ToString formats
                    // the date with the current culture.
                    empresa = "FECHA:  " + dtfac.Rows[0]["Fecha"].ToString();
                    reporteimp.Text = reporteimp.Text + empresa + Environment.NewLine;
                }

                if (dtfac.Rows.Count > 0)
                {

                    empresa = "CAJA:   " + dtfac.Rows[0]["caja"].ToString()+ "  CAJERO:"+ dtfac.Rows[0]["Usuario"].ToString();
                    reporteimp.Text = reporteimp.Text + empresa + Environment.NewLine;
                }

                reporteimp.Text = reporteimp.Text + "==".PadRight(mar, '=') + Environment.NewLine;

                if (dtfac.Rows.Count > 0)
                { 

                        // The supplier line appears only when the movement has a supplier that
                        // matched a row in Proveedores.
                        if (dtfac.Rows[0]["proveedor"].ToString()!="")
                        {
                            reporteimp.Text = reporteimp.Text + "PROVEEDOR: " + dtfac.Rows[0]["proveedor"].ToString() + Environment.NewLine;
                        }

                        reporteimp.Text = reporteimp.Text + "CONCEPTO: " + dtfac.Rows[0]["concepto"].ToString() + Environment.NewLine;

                        

                        

                        empresa = "FORMA PAGO:   " + dtfac.Rows[0]["formapago"].ToString();
                        reporteimp.Text = reporteimp.Text + empresa + Environment.NewLine;


                        reporteimp.Text = reporteimp.Text + "-----".PadRight(mar, '-') + Environment.NewLine;
                    if (TipoMovimiento == "entrada")
                    {
                        // The amount is parsed back from its string form under the current culture
                        // and printed with "c0", which adds the culture's currency symbol with no
                        // decimals. A DBNull value makes Parse throw, so the catch shows the error
                        // and nothing is printed.
                        reporteimp.Text = reporteimp.Text + "VALOR: $ "+decimal.Parse(dtfac.Rows[0]["ingreso"].ToString()).ToString("c0") + Environment.NewLine;
                    }
                    else
                        reporteimp.Text = reporteimp.Text + "VALOR: $ " + decimal.Parse(dtfac.Rows[0]["salida"].ToString()).ToString("c0") + Environment.NewLine;
                    


                   
                }

                // PadRight(120) only appends trailing spaces, because the separator is already at
                // most 48 characters wide.
                reporteimp.Text = reporteimp.Text + "===".PadRight(mar, '=').PadRight(120) + Environment.NewLine;

                reporteimp.Text = reporteimp.Text + "Firma   ____________________________ ".PadRight(120) + Environment.NewLine;

               

                empresa = "SOFTWARE DISTRIBUIDO POR";
                reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;

                empresa = "SISTEMAS SELRAZO SAS";
                reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;


                empresa = "NIT: 900.000.000-0";
                reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;


                // The partner phone comes from Configuration. When no row exists, or its Valor is
                // empty, a fixed fallback number is printed instead, so the footer always has a
                // phone line.
                dt.SelectCommand.CommandText = string.Format("select Valor from Configuracion where Definicion='telefonopartner'  ");
                dt.Fill(dtempre);
                dt.SelectCommand.Parameters.Clear();

                if (dtempre.Rows.Count > 0)
                {

                    if (!string.IsNullOrEmpty(dtempre.Rows[0]["Valor"].ToString()))
                    {

                        empresa = dtempre.Rows[0]["Valor"].ToString();
                        reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;
                    }

                    else
                    {
                        empresa = "3000000000";
                        reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;
                    }
                }
                else
                {
                    empresa = "3000000000";
                    reporteimp.Text = reporteimp.Text + string.Format("{0,-" + mar + "}", (string.Format("{0," + ((mar + empresa.Length) / 2).ToString() + "}", empresa))) + Environment.NewLine;
                }

                reporteimp.Text = reporteimp.Text + "-----".PadRight(mar, '-') + Environment.NewLine;

                 // Four lines made of the GS control character (29) are appended as trailing
                 // content after the last separator.
                 reporteimp.Text = reporteimp.Text + Convert.ToString('\x001D') + Environment.NewLine;
                 reporteimp.Text = reporteimp.Text + Convert.ToString('\x001D') + Environment.NewLine;
                 reporteimp.Text = reporteimp.Text + Convert.ToString('\x001D') + Environment.NewLine;
                 reporteimp.Text = reporteimp.Text + Convert.ToString('\x001D') + Environment.NewLine;
                

                string GS = Convert.ToString((char)29);

                string ESC = Convert.ToString((char)27);
                string comandoCortar = "";
                 // The cut command is ESC @ followed by GS V and the byte 1. It is kept apart from
                 // the receipt text and only sent on the raw printing path.
                 comandoCortar = ESC + "@" + GS + "V"+ Convert.ToChar(1);
                 
                 // The printer name is read again. If the app setting "nombreimpresorafacturas" is
                 // set, it takes precedence over the user's printer, which in turn takes
                 // precedence over the system default.
                 string nombreimpresora2 = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);



                 if (nombreimpresora2 != "")
                 {
                     pd.PrinterSettings.PrinterName = nombreimpresora2;

                 }

                 string nombreimp = System.Configuration.ConfigurationManager.AppSettings["nombreimpresorafacturas"];

                 if (!string.IsNullOrEmpty(nombreimp))
                 {
                     pd.PrinterSettings.PrinterName = nombreimp;

                 }


                 // The per-printer line count sets how many filler lines are added; zero or a
                 // negative count adds none.
                 int lineasimpresionfacturas = clsImpresoras.cantidadlineas(pd.PrinterSettings.PrinterName);

                 for (int i = 1; i <= lineasimpresionfacturas; i++)
                 {
                     reporteimp.Text = reporteimp.Text + "  " + Convert.ToString('\x001D') + " " + Environment.NewLine;
                 }

                 // Print type "2" renders the text through PCPrint with a monospaced Consolas
                 // font, so the space padding lines up. Margins are set to 1 in PageSettings
                 // units, which are hundredths of an inch.
                 if(drarolorLogin.TipoImpresion=="2")
                 {
                        pd.PrinterFont = new System.Drawing.Font("Consolas", 9);

                        pd.TextToPrint = reporteimp.Text;
                        pd.OriginAtMargins = false;
                        pd.DefaultPageSettings.Margins.Left = 1;
                        pd.DefaultPageSettings.Margins.Right = 1;
                        pd.DefaultPageSettings.Margins.Top = 1;
                        pd.DefaultPageSettings.Margins.Bottom = 1;

                        pd.Print();
                 }

                 else
                 {

                        // Any other print type sends the text and then the cut command as two
                        // separate raw jobs to the same printer name.
                        RawPrinterHelper.SendStringToPrinter(pd.PrinterSettings.PrinterName,
                                        reporteimp.Text);
                 RawPrinterHelper.SendStringToPrinter(pd.PrinterSettings.PrinterName,
                            comandoCortar);
                 }


                
                    pd.Dispose();
                   
               
                reporteimp.Dispose();
            }
            catch (Exception ex)
            {
                // The exception is shown in a modal error form and the method then returns
                // normally, so the caller gets no signal that printing failed.
                SELRAZO.Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();


            }
            finally
            {
                // Runs on both success and failure. It closes the connection only if the open
                // succeeded, then disposes the adapter, the connection and all three tables.
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();

                dt.Dispose();
                Conexion.Dispose();
                dtfac.Dispose();
                dtemp.Dispose();
                dtempre.Dispose();



            }
        }
    }
}
