/*
 * Pushes the chosen day's untransmitted stock entries, purchases, stock exits and invoices from
 * the local SQL Server database to a remote service, and flags each one the service accepts as
 * transmitted. Each Enviar method reads the header rows for the date in dtmfecha. For each
 * document it then fetches the lines, the referenced items and, where used, the client or supplier
 * rows, calls the matching Guardar method on a WSImportar.SELRAZO client, and on an "OK" reply
 * runs the matching Actualizar update. Form load and the button both run the four senders in the
 * same order. Progress and errors go to the mmMnesaje memo, which all methods share along with the
 * date picker.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Configuration;
using DevExpress.XtraGrid;
using SELRAZO.Formularios;

namespace SELRAZO
{
    public partial class drarolorEnviarDocumentos : Form
    {
        /// <summary>
        /// Only builds the controls from the designer part; the first send starts in the Load
        /// handler, not here.
        /// </summary>
        public drarolorEnviarDocumentos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs a full send as soon as the form opens, using today's date, so opening the form is
        /// enough to transmit the day's pending documents.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Each sender wraps its work in its own try/catch, so a failure in one does not stop
            // the next from running; this handler's dialog only covers what escapes them.
            try
            {
                // Must come before the senders, because every Consultar query reads
                // dtmfecha.DateTime as its @fecha parameter.
                dtmfecha.DateTime = DateTime.Now;
                // Order is entries, purchases, exits, then invoices; btnImportar_Click repeats the
                // same order.
                EnviarEntradas();
                EnviarCompras();
                EnviarSalidas();

                EnviarFacturas();
                // Assignment replaces the memo text instead of appending, so any error line a
                // sender left there is no longer shown once all four have returned.
                this.mmMnesaje.Text = "Documentos enviados exitosamente" + Environment.NewLine;
                this.mmMnesaje.Refresh();
            }
            catch (Exception ex)
            {
                // The exception goes to the frmErrores dialog, shown modally over this form.
                frmErrores rbErro = new frmErrores(ex);
                rbErro.BringToFront();
                rbErro.ShowDialog(this);
                // A form shown with ShowDialog is hidden rather than disposed when it closes, so
                // it is disposed explicitly here.
                rbErro.Dispose();
            }
        }

        #region Facturas

        /// <summary>
        /// Reads the invoice headers to send: not voided (anulado = 0), not yet transmitted
        /// (transmitido 0 or NULL) and dated on the picker's calendar day, ordered by Numero. It
        /// returns null after showing frmErrores if the connection or the query fails.
        /// </summary>
        private System.Data.DataTable ConsultarFacturas()
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // Every query in this form opens its own connection from the globalConexion
                // connection string and closes it in finally, so no connection stays open between
                // calls.
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                // String.Format has no placeholders here, so the text passes through unchanged and
                // the date arrives only through @fecha. Casting both sides to DATE drops the time:
                // a header stamped at 18:30 still matches a picker value of 09:00 on the same day.
                // ISNULL turns a NULL totalipc into 0 so the later decimal.Parse gets a number; no
                // other column has such a default.
                Adaptador.SelectCommand.CommandText = String.Format(@"SELECT 
                                                                en.Numero, 
                                                                en.Fecha AS Fecha, 
                                                                en.IdBodega, 
                                                                en.Nit, 
                                                                en.Vendedor, 
                                                                en.IdCaja, 
                                                                en.FechaCreacion, 
                                                                en.FechaVencimiento,  
                                                                en.Observaciones,  
                                                                en.idimpuesto,  
                                                                en.retefuente, 
                                                                en.descuento, 
                                                                en.propina, 
                                                                en.valorpropina, 
                                                                en.totalitems, 
                                                                en.reteiva, 
                                                                en.reteica, 
                                                                en.valoriva, 
                                                                en.valorimpoconsumo, 
                                                                en.subtotal, 
                                                                en.valordescuento, 
                                                                en.total, 
                                                                en.totalanticipo, 
                                                                en.porcretefuente,  
                                                                en.tipoempresa, 
                                                                en.tipocliente, 
                                                                en.calculareteiva, 
                                                                en.calculareteica, 
                                                                en.vale, 
                                                                ISNULL(en.totalipc, 0) AS totalipc
                                                            FROM Facturas1 en  
                                                            WHERE en.anulado = 0 
                                                              AND CAST(en.fecha AS DATE) = CAST(@fecha AS DATE)
                                                              AND ISNULL(en.transmitido, 0) = 0  
                                                            ORDER BY en.Numero");

                // AddWithValue takes its SQL type from the .NET DateTime value, and the DATE cast
                // in the query then discards the time part.
                Adaptador.SelectCommand.Parameters.AddWithValue("fecha", dtmfecha.DateTime);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                // The header readers show a modal dialog, while the per-document readers only
                // write to the memo. The null returned here makes the caller's TableName
                // assignment throw, and the caller's catch then reports that failure.
                frmErrores rbErro = new frmErrores(ex);
                rbErro.BringToFront();
                rbErro.ShowDialog(this);
                rbErro.Dispose();
                return null;
            }
            finally
            {
                // Runs on success and on failure alike, so the connection is closed even when Open
                // or Fill throws.
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns every Facturas2 line row, with all columns, whose Numero equals the given
        /// invoice number; EnviarFacturas sends it as the Detalle table.
        /// </summary>
        private System.Data.DataTable SeleccionarDetalleFactura(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select *
                                                                    from Facturas2 
                                                                    where  Numero=@numero");

                // The number is passed as the string that EnviarFacturas built from the header's
                // Numero with ToString.
                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                // On failure only the memo shows the message. The null return then makes the
                // caller's TableName line throw, and the caller's catch replaces this text with
                // its own.
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Referencias row for each Facturas2 line of the invoice. The inner join
        /// yields one row per line, so an item on two lines appears twice, and a line whose
        /// IdReferencia has no match in Referencias is left out.
        /// </summary>
        private System.Data.DataTable SeleccionarReferenciasFactura(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select r.*
                                                                    from Facturas2 de   
                                                                    inner join Referencias r on de.IdReferencia=r.IdReferencia
                                                                    where  de.Numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the FormasPago rows for this number with Tipo 'F'; rows with another Tipo but
        /// the same Numero are excluded. An invoice with no such rows yields an empty table, not
        /// null.
        /// </summary>
        private System.Data.DataTable SeleccionarFormasPago(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select *
                                                                    from FormasPago 
                                                                    where  Numero=@numero and Tipo='F'");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Clientes row whose IdCliente equals the invoice header's Nit. An invoice
        /// whose Nit has no client row yields an empty table rather than null.
        /// </summary>
        private System.Data.DataTable SeleccionarClienteFactura(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select c.*
                                                                    from Facturas1 en   
                                                                    inner join Clientes c on en.Nit=c.IdCliente 
                                                                    where  en.Numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Marks an invoice as sent by setting Transmitido to true, which keeps ConsultarFacturas
        /// from selecting it again. Returns "OK" on success, or null after writing the exception
        /// message to the memo.
        /// </summary>
        private string ActualizarFactura(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                // The adapter only carries the command here: the UPDATE runs through
                // ExecuteNonQuery and Fill is never called.
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                // The update matches on numero alone, so every Facturas1 row with that number is
                // flagged, whatever its anulado value.
                Adaptador.SelectCommand.CommandText = String.Format(@"update Facturas1 
                                                                     set Transmitido=@transmitido
                                                                    where numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.SelectCommand.Parameters.AddWithValue("transmitido", true);
                // The count of affected rows is not checked, so a number that matches no row still
                // returns "OK".
                Adaptador.SelectCommand.ExecuteNonQuery();

                Adaptador.SelectCommand.Parameters.Clear();

                return "OK";
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Repeats the load-time send for whatever date the user has picked, in the same order. It
        /// has no try/catch of its own, unlike Form1_Load, so anything that escapes the senders
        /// propagates out of this click handler.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            EnviarEntradas();
            EnviarCompras();
            EnviarSalidas();
            EnviarFacturas();
            this.mmMnesaje.Text = "Documentos enviados exitosamente" + Environment.NewLine;
            this.mmMnesaje.Refresh();
        }

        /// <summary>
        /// Sends each pending invoice of the picked day. It reads the headers, then for each
        /// invoice its lines, payment rows, referenced items and client, calls GuardarFacturas, and
        /// on "OK" flags the invoice with ActualizarFactura. Unlike the other three senders, the
        /// first error reply or failed flag update stops the loop, so later invoices wait for the
        /// next run.
        /// </summary>
        private void EnviarFacturas()
        {
            System.Data.DataTable myFacturas = new System.Data.DataTable();
            System.Data.DataTable myDetalle = new System.Data.DataTable();
            System.Data.DataTable myFormasPago = new System.Data.DataTable();
            System.Data.DataTable myReferencias = new System.Data.DataTable();
            System.Data.DataTable myCliente = new System.Data.DataTable();
            // Holds the last reply from the service or the update. The catch puts it before the
            // exception message, so an exception on the first invoice before any reply shows as "
            // - " followed by the message.
            string strCodigoError = "";

            try
            {
                // A missing or empty urlwsexportar setting stops this sender with a message box
                // before any query runs. Each of the four senders repeats this check, so one run
                // can show the box four times.
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["urlwsexportar"]))
                {
                    MessageBox.Show(String.Format("Falta configurar la url del web service para exportar la información, comuníquese con el area de sistemas para mas información"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                string strURLWsImportarExportar = ConfigurationManager.AppSettings["urlwsexportar"];
                // One client is created per sender and reused for every document in its loop.
                WSImportar.SELRAZO wsExportar = new WSImportar.SELRAZO();
                wsExportar.Url = strURLWsImportarExportar;

                myFacturas = ConsultarFacturas();
                myFacturas.TableName = "Facturas";
                // The loop indexes Rows, which keep the query's ORDER BY Numero order; setting the
                // view sort does not change how Rows are indexed.
                myFacturas.DefaultView.Sort = "Numero asc";
                for (int i = 0; i < myFacturas.Rows.Count; i++)
                {
                    // Assignment rather than append, so the memo shows only the current invoice:
                    // for the third of twelve rows it reads "Enviando factura: " with the number,
                    // then "3 de  12".
                    this.mmMnesaje.Text = "Enviando factura: " + myFacturas.Rows[i]["Numero"].ToString() + Environment.NewLine;
                    this.mmMnesaje.Text = this.mmMnesaje.Text + (i + 1) + " de  " + myFacturas.Rows.Count + Environment.NewLine;
                    this.mmMnesaje.Refresh();

                    // Each per-invoice reader returns null on failure. The TableName line after it
                    // then throws, and the catch below ends the whole invoice batch at this
                    // invoice.
                    myDetalle = SeleccionarDetalleFactura(myFacturas.Rows[i]["Numero"].ToString());
                    // These names are the ones the tables carry when they are handed to the
                    // service.
                    myDetalle.TableName = "Detalle";

                    myFormasPago = SeleccionarFormasPago(myFacturas.Rows[i]["Numero"].ToString());
                    myFormasPago.TableName = "FormasPago";

                    myReferencias = SeleccionarReferenciasFactura(myFacturas.Rows[i]["Numero"].ToString());
                    myReferencias.TableName = "Referencias";

                    myCliente = SeleccionarClienteFactura(myFacturas.Rows[i]["Numero"].ToString());
                    myCliente.TableName = "Cliente";

                    // This also replaces the progress lines just written, so while the service
                    // call runs the memo holds only this line.
                    this.mmMnesaje.Text = "Consuminedo ws  " + Environment.NewLine;

                    // Arguments are positional and must follow GuardarFacturas's parameter order.
                    // DataRow lookups by name ignore case by default, so "idcaja" finds IdCaja and
                    // "Descuento" finds descuento. Each decimal.Parse reads the culture-formatted
                    // text of a column, so a NULL gives "" and a FormatException that the catch
                    // below turns into the end of the batch. bool.Parse accepts the "True"/"False"
                    // text a boolean column's ToString produces.
                    strCodigoError = wsExportar.GuardarFacturas("", "", myFacturas.Rows[i]["Numero"].ToString(),
                        DateTime.Parse(myFacturas.Rows[i]["Fecha"].ToString()), myFacturas.Rows[i]["Observaciones"].ToString(),
                        myFacturas.Rows[i]["IdBodega"].ToString(), myFacturas.Rows[i]["Nit"].ToString(), myFacturas.Rows[i]["Vendedor"].ToString(),
                        myFacturas.Rows[i]["idcaja"].ToString(), decimal.Parse(myFacturas.Rows[i]["Descuento"].ToString()), "",
                        DateTime.Parse(myFacturas.Rows[i]["fechavencimiento"].ToString()), myDetalle, myFormasPago,
                        decimal.Parse(myFacturas.Rows[i]["totalitems"].ToString()), decimal.Parse(myFacturas.Rows[i]["valoriva"].ToString()),
                        decimal.Parse(myFacturas.Rows[i]["valorimpoconsumo"].ToString()), decimal.Parse(myFacturas.Rows[i]["subtotal"].ToString()),
                        decimal.Parse(myFacturas.Rows[i]["valordescuento"].ToString()), decimal.Parse(myFacturas.Rows[i]["totalanticipo"].ToString()),
                        decimal.Parse(myFacturas.Rows[i]["reteiva"].ToString()), decimal.Parse(myFacturas.Rows[i]["reteica"].ToString()),
                        decimal.Parse(myFacturas.Rows[i]["total"].ToString()), decimal.Parse(myFacturas.Rows[i]["propina"].ToString()),
                        decimal.Parse(myFacturas.Rows[i]["valorpropina"].ToString()), decimal.Parse(myFacturas.Rows[i]["porcretefuente"].ToString()),
                        myFacturas.Rows[i]["idimpuesto"].ToString(), decimal.Parse(myFacturas.Rows[i]["retefuente"].ToString()),
                        myFacturas.Rows[i]["tipoempresa"].ToString(), myFacturas.Rows[i]["tipocliente"].ToString(),
                        bool.Parse(myFacturas.Rows[i]["calculareteiva"].ToString()), bool.Parse(myFacturas.Rows[i]["calculareteica"].ToString()),
                        myFacturas.Rows[i]["vale"].ToString(), drarolorLogin.IdUsuario, myReferencias, myCliente,
                        decimal.Parse(myFacturas.Rows[i]["totalipc"].ToString()));

                    // Only the exact string "OK" counts as success; any other reply, including
                    // null, is shown as the error.
                    if (strCodigoError == "OK")
                    {
                        this.mmMnesaje.Text = this.mmMnesaje.Text + "Actualizando documento: " + myFacturas.Rows[i]["Numero"].ToString() + Environment.NewLine;
                        this.mmMnesaje.Refresh();
                        // The flag is set only after the service has accepted the invoice. If this
                        // update fails, the invoice stays untransmitted and will be selected and
                        // sent again on the next run.
                        strCodigoError = ActualizarFactura(myFacturas.Rows[i]["Numero"].ToString());
                        if (strCodigoError == "OK")
                        {
                            this.mmMnesaje.Text = this.mmMnesaje.Text + "Documento enviado: " + myFacturas.Rows[i]["Numero"].ToString() + Environment.NewLine;
                            this.mmMnesaje.Refresh();
                        }
                        else
                        {
                            // A null return prints as "Error: " with nothing after it, and it
                            // replaces the database message that ActualizarFactura wrote to the
                            // memo.
                            this.mmMnesaje.Text = "Error: " + strCodigoError + Environment.NewLine;
                            this.mmMnesaje.Refresh();
                            // Returning here skips the remaining invoices; the finally block still
                            // disposes the header table.
                            return;
                        }
                    }
                    else
                    {
                        // The service's reply text is shown as the error, and the return below
                        // leaves the remaining invoices unsent.
                        this.mmMnesaje.Text = "Error: " + strCodigoError + Environment.NewLine;
                        this.mmMnesaje.Refresh();
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                // Reports the last reply code together with the exception message; any exception
                // inside the loop ends the batch at that invoice.
                this.mmMnesaje.Text = strCodigoError + " - " + ex.Message.ToString();
            }
            finally
            {
                // The null check covers a ConsultarFacturas failure, where myFacturas holds the
                // null it returned.
                if (myFacturas != null) myFacturas.Dispose();
            }
        }
        #endregion

        #region Entradas

        /// <summary>
        /// Sends each pending stock entry of the picked day, with its lines and referenced items,
        /// through GuardarEntradas, then flags it with ActualizarEntrada. An error reply or a
        /// failed update is written to the memo and the loop goes on to the next entry, unlike
        /// EnviarFacturas.
        /// </summary>
        private void EnviarEntradas()
        {
            System.Data.DataTable myEntradas = new System.Data.DataTable();
            System.Data.DataTable myDetalle = new System.Data.DataTable();
            System.Data.DataTable myReferencias = new System.Data.DataTable();
            string strCodigoError = "";

            try
            {
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["urlwsexportar"]))
                {
                    MessageBox.Show(String.Format("Falta configurar la url del web service para exportar la información, comuníquese con el area de sistemas para mas información"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                string strURLWsImportarExportar = ConfigurationManager.AppSettings["urlwsexportar"];
                WSImportar.SELRAZO wsExportar = new WSImportar.SELRAZO();
                wsExportar.Url = strURLWsImportarExportar;

                // A null from ConsultarEntradas makes the next line throw; the catch then reports
                // it and no entry is sent.
                myEntradas = ConsultarEntradas();
                myEntradas.TableName = "Entradas";
                myEntradas.DefaultView.Sort = "Numero asc";
                for (int i = 0; i < myEntradas.Rows.Count; i++)
                {
                    // The same two-line progress text as the invoice loop, for example "1 de  4"
                    // for the first of four entries.
                    this.mmMnesaje.Text = "Enviando entrada: " + myEntradas.Rows[i]["Numero"].ToString() + Environment.NewLine;
                    this.mmMnesaje.Text = this.mmMnesaje.Text + (i + 1) + " de  " + myEntradas.Rows.Count + Environment.NewLine;
                    this.mmMnesaje.Refresh();

                    // A null from this reader makes the TableName line throw, which ends the entry
                    // batch through the catch below instead of skipping just this entry.
                    myDetalle = SeleccionarDetalleEntrada(myEntradas.Rows[i]["Numero"].ToString());
                    myDetalle.TableName = "Detalle";

                    myReferencias = SeleccionarReferenciasEntrada(myEntradas.Rows[i]["Numero"].ToString());
                    myReferencias.TableName = "Referencias";

                    this.mmMnesaje.Text = "Consuminedo ws  " + Environment.NewLine;

                    // The header's Numero is not among the arguments. The service receives an
                    // empty string, the parsed Fecha, Observaciones, IdBodega,
                    // drarolorLogin.IdUsuario and the two tables. DateTime.Parse reads the
                    // culture-formatted text of Fecha, so ToString and Parse must run under the
                    // same culture.
                    strCodigoError = wsExportar.GuardarEntradas("", DateTime.Parse(myEntradas.Rows[i]["Fecha"].ToString()), myEntradas.Rows[i]["Observaciones"].ToString(),
                        myEntradas.Rows[i]["IdBodega"].ToString(), drarolorLogin.IdUsuario, myDetalle, myReferencias);
                    // Success is the exact reply "OK"; anything else falls through to the error
                    // branch without flagging the entry.
                    if (strCodigoError == "OK")
                    {
                        this.mmMnesaje.Text = this.mmMnesaje.Text + "Actualizando documento: " + myEntradas.Rows[i]["Numero"].ToString() + Environment.NewLine;
                        this.mmMnesaje.Refresh();
                        // Flagging happens only after an "OK" reply, so an entry the service
                        // rejected is picked up again on the next run.
                        strCodigoError = ActualizarEntrada(myEntradas.Rows[i]["Numero"].ToString());
                        if (strCodigoError == "OK")
                        {
                            this.mmMnesaje.Text = this.mmMnesaje.Text + "Documento enviado: " + myEntradas.Rows[i]["Numero"].ToString() + Environment.NewLine;
                            this.mmMnesaje.Refresh();
                        }
                        else
                        {
                            // The error replaces the memo text and the loop goes on; the next
                            // entry's progress line then replaces the error in turn.
                            this.mmMnesaje.Text = "Error: " + strCodigoError + Environment.NewLine;
                            this.mmMnesaje.Refresh();
                        }
                    }
                    else
                    {
                        // A rejected entry stays untransmitted and the loop moves to the next one.
                        this.mmMnesaje.Text = "Error: " + strCodigoError + Environment.NewLine;
                        this.mmMnesaje.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                // Ends only the entry batch; the caller still runs purchases, exits and invoices
                // afterwards.
                this.mmMnesaje.Text = strCodigoError + " - " + ex.Message.ToString();
            }
            finally
            {
                // Disposes the header table; the null check covers a failed ConsultarEntradas.
                if (myEntradas != null) myEntradas.Dispose();
            }
        }

        /// <summary>
        /// Reads the entry headers to send: not voided, not yet transmitted (NULL counts as not
        /// transmitted) and on the picker's calendar day, ordered by Numero. Only the four columns
        /// that EnviarEntradas reads are selected.
        /// </summary>
        private System.Data.DataTable ConsultarEntradas()
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                // As in the invoice query, both sides are cast to DATE so that only the calendar
                // day of the picker value matters.
                Adaptador.SelectCommand.CommandText = String.Format(@"SELECT en.Numero, en.Fecha AS Fecha, en.IdBodega, en.Observaciones
                                                                    FROM Entradas1 en  
                                                                    WHERE en.anulado = 0 
                                                                      AND CAST(en.fecha AS DATE) = CAST(@fecha AS DATE)
                                                                      AND ISNULL(en.transmitido, 0) = 0  
                                                                    ORDER BY en.Numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("fecha", dtmfecha.DateTime);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                // The same dialog-then-null handling as ConsultarFacturas, so the caller ends its
                // batch on the next line.
                frmErrores rbErro = new frmErrores(ex);
                rbErro.BringToFront();
                rbErro.ShowDialog(this);
                rbErro.Dispose();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns every Entradas2 line row for one entry number, with all columns, to be sent as
        /// the Detalle table.
        /// </summary>
        private System.Data.DataTable SeleccionarDetalleEntrada(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select *
                                                                    from Entradas2 
                                                                    where  Numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                // Writes only to the memo; the caller's catch replaces this text once the null
                // return makes its next line throw.
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Referencias row for each Entradas2 line of the entry. It gives one row per
        /// line, so an item that appears on several lines repeats here.
        /// </summary>
        private System.Data.DataTable SeleccionarReferenciasEntrada(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select r.*
                                                                    from Entradas2 de   
                                                                    inner join Referencias r on de.IdReferencia=r.IdReferencia
                                                                    where  de.Numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Sets Transmitido on every Entradas1 row with this number and returns "OK", or writes the
        /// exception message to the memo and returns null.
        /// </summary>
        private string ActualizarEntrada(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"update Entradas1 
                                                                     set Transmitido=@transmitido
                                                                    where numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.SelectCommand.Parameters.AddWithValue("transmitido", true);
                // As in ActualizarFactura, the number of rows updated is not checked.
                Adaptador.SelectCommand.ExecuteNonQuery();

                Adaptador.SelectCommand.Parameters.Clear();

                return "OK";
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }
        #endregion

        #region Salidas

        /// <summary>
        /// The same flow as EnviarEntradas, applied to stock exits: headers from ConsultarSalidas,
        /// lines and referenced items per exit, GuardarSalidas, then ActualizarSalida. A rejected
        /// or unflagged exit is reported and the loop continues.
        /// </summary>
        private void EnviarSalidas()
        {
            System.Data.DataTable mySalidas = new System.Data.DataTable();
            System.Data.DataTable myDetalle = new System.Data.DataTable();
            System.Data.DataTable myReferencias = new System.Data.DataTable();
            string strCodigoError = "";

            try
            {
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["urlwsexportar"]))
                {
                    MessageBox.Show(String.Format("Falta configurar la url del web service para exportar la información, comuníquese con el area de sistemas para mas información"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                string strURLWsImportarExportar = ConfigurationManager.AppSettings["urlwsexportar"];
                WSImportar.SELRAZO wsExportar = new WSImportar.SELRAZO();
                wsExportar.Url = strURLWsImportarExportar;

                // A null here, after the dialog from ConsultarSalidas, makes the next line throw
                // and the exit batch ends in the catch.
                mySalidas = ConsultarSalidas();
                mySalidas.TableName = "Salidas";
                mySalidas.DefaultView.Sort = "Numero asc";
                for (int i = 0; i < mySalidas.Rows.Count; i++)
                {
                    this.mmMnesaje.Text = "Enviando salida: " + mySalidas.Rows[i]["Numero"].ToString() + Environment.NewLine;
                    this.mmMnesaje.Text = this.mmMnesaje.Text + (i + 1) + " de  " + mySalidas.Rows.Count + Environment.NewLine;
                    this.mmMnesaje.Refresh();

                    // A failed line read returns null, and the TableName line then ends the exit
                    // batch through the catch.
                    myDetalle = SeleccionarDetalleSalida(mySalidas.Rows[i]["Numero"].ToString());
                    myDetalle.TableName = "Detalle";

                    myReferencias = SeleccionarReferenciasSalida(mySalidas.Rows[i]["Numero"].ToString());
                    myReferencias.TableName = "Referencias";

                    this.mmMnesaje.Text = "Consuminedo ws  " + Environment.NewLine;

                    // Rows[i]["recibe"] reads the Recibe column that ConsultarSalidas selects.
                    // Dropping that column from the query would make this lookup throw
                    // ArgumentException and end the batch.
                    strCodigoError = wsExportar.GuardarSalidas("", DateTime.Parse(mySalidas.Rows[i]["Fecha"].ToString()), mySalidas.Rows[i]["Observaciones"].ToString(),
                        mySalidas.Rows[i]["IdBodega"].ToString(), mySalidas.Rows[i]["recibe"].ToString(), drarolorLogin.IdUsuario, myDetalle, myReferencias);
                    if (strCodigoError == "OK")
                    {
                        this.mmMnesaje.Text = this.mmMnesaje.Text + "Actualizando documento: " + mySalidas.Rows[i]["Numero"].ToString() + Environment.NewLine;
                        this.mmMnesaje.Refresh();
                        // The exit is flagged only after the service accepted it; if the flag
                        // update fails, the same exit is sent again on the next run.
                        strCodigoError = ActualizarSalida(mySalidas.Rows[i]["Numero"].ToString());
                        if (strCodigoError == "OK")
                        {
                            this.mmMnesaje.Text = this.mmMnesaje.Text + "Documento enviado: " + mySalidas.Rows[i]["Numero"].ToString() + Environment.NewLine;
                            this.mmMnesaje.Refresh();
                        }
                        else
                        {
                            this.mmMnesaje.Text = "Error: " + strCodigoError + Environment.NewLine;
                            this.mmMnesaje.Refresh();
                        }
                    }
                    else
                    {
                        // The service's reply replaces the memo text, and the loop goes on to the
                        // next exit.
                        this.mmMnesaje.Text = "Error: " + strCodigoError + Environment.NewLine;
                        this.mmMnesaje.Refresh();
                    }
                }

            }
            catch (Exception ex)
            {
                // Ends only the exit batch; invoices still run afterwards from the caller.
                this.mmMnesaje.Text = strCodigoError + " - " + ex.Message.ToString();
            }
            finally
            {
                if (mySalidas != null) mySalidas.Dispose();
            }
        }

        /// <summary>
        /// Like ConsultarEntradas but on Salidas1, with Recibe added for GuardarSalidas. The filter
        /// is again: not voided, not transmitted and on the picker's calendar day.
        /// </summary>
        private System.Data.DataTable ConsultarSalidas()
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"SELECT en.Numero, en.Fecha AS Fecha, en.IdBodega, en.Observaciones, en.Recibe
                                                                    FROM Salidas1 en  
                                                                    WHERE en.anulado = 0 
                                                                      AND CAST(en.fecha AS DATE) = CAST(@fecha AS DATE)
                                                                      AND ISNULL(en.transmitido, 0) = 0  
                                                                    ORDER BY en.Numero");

                // The picker value is read at query time, so with the button handler the date the
                // user chose decides which exits are selected.
                Adaptador.SelectCommand.Parameters.AddWithValue("fecha", dtmfecha.DateTime);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                frmErrores rbErro = new frmErrores(ex);
                rbErro.BringToFront();
                rbErro.ShowDialog(this);
                rbErro.Dispose();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns every Salidas2 line row for one exit number, with all columns.
        /// </summary>
        private System.Data.DataTable SeleccionarDetalleSalida(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select *
                                                                    from Salidas2 
                                                                    where  Numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Referencias row for each Salidas2 line of one exit; an item on several lines
        /// repeats.
        /// </summary>
        private System.Data.DataTable SeleccionarReferenciasSalida(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select r.*
                                                                    from Salidas2 de   
                                                                    inner join Referencias r on de.IdReferencia=r.IdReferencia
                                                                    where  de.Numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Sets Transmitido on all Salidas1 rows with this number. It returns "OK", or null after
        /// writing the message to the memo, and unlike the entry and invoice updaters it creates no
        /// DataTable.
        /// </summary>
        private string ActualizarSalida(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"update Salidas1 
                                                                     set Transmitido=@transmitido
                                                                    where numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.SelectCommand.Parameters.AddWithValue("transmitido", true);
                // The affected-row count is ignored here as well, so "OK" does not prove that a
                // row changed.
                Adaptador.SelectCommand.ExecuteNonQuery();

                Adaptador.SelectCommand.Parameters.Clear();

                return "OK";
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
            }
        }
        #endregion

        #region Compras

        /// <summary>
        /// Sends each pending purchase, with its lines, referenced items and supplier row, through
        /// GuardarCompras and flags it with ActualizarCompra. Failures are reported per purchase
        /// and the loop goes on.
        /// </summary>
        private void EnviarCompras()
        {
            System.Data.DataTable myCompras = new System.Data.DataTable();
            System.Data.DataTable myDetalle = new System.Data.DataTable();
            System.Data.DataTable myReferencias = new System.Data.DataTable();
            System.Data.DataTable myProveedor = new System.Data.DataTable();
            string strCodigoError = "";

            try
            {
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["urlwsexportar"]))
                {
                    MessageBox.Show(String.Format("Falta configurar la url del web service para exportar la información, comuníquese con el area de sistemas para mas información"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                string strURLWsImportarExportar = ConfigurationManager.AppSettings["urlwsexportar"];
                WSImportar.SELRAZO wsExportar = new WSImportar.SELRAZO();
                wsExportar.Url = strURLWsImportarExportar;

                // A null from ConsultarCompras makes the DefaultView line below throw, ending this
                // batch before any purchase is sent.
                myCompras = ConsultarCompras();
                myDetalle.TableName = "Compras";
                myCompras.DefaultView.Sort = "Numero asc";
                for (int i = 0; i < myCompras.Rows.Count; i++)
                {
                    this.mmMnesaje.Text = "Enviando compra: " + myCompras.Rows[i]["Numero"].ToString() + Environment.NewLine;
                    this.mmMnesaje.Text = this.mmMnesaje.Text + (i + 1) + " de  " + myCompras.Rows.Count + Environment.NewLine;
                    this.mmMnesaje.Refresh();

                    myDetalle = SeleccionarDetalleCompra(myCompras.Rows[i]["Numero"].ToString());
                    myDetalle.TableName = "Detalle";

                    // A null from either per-purchase reader makes its TableName line throw, which
                    // ends the purchase batch at this row.
                    myReferencias = SeleccionarReferenciasCompra(myCompras.Rows[i]["Numero"].ToString());
                    myReferencias.TableName = "Referencias";

                    // An empty supplier table, when the purchase's Nit matches no Proveedores row,
                    // is still sent; only null stops the batch.
                    myProveedor = SeleccionarProveedorCompra(myCompras.Rows[i]["Numero"].ToString());
                    myProveedor.TableName = "Proveedor";

                    this.mmMnesaje.Text = "Consuminedo ws  " + Environment.NewLine;

                    // A positional call that must match GuardarCompras's order. "numfactura",
                    // "nit" and "vencimiento" resolve case-insensitively to NumFactura, Nit and
                    // Vencimiento. A NULL in any decimal, date or boolean column other than
                    // totalipc gives empty text and a parse exception, which ends the purchase
                    // batch at that row.
                    strCodigoError = wsExportar.GuardarCompras("", DateTime.Parse(myCompras.Rows[i]["Fecha"].ToString()), myCompras.Rows[i]["Observaciones"].ToString(),
                        myCompras.Rows[i]["IdBodega"].ToString(), myCompras.Rows[i]["numfactura"].ToString(), myCompras.Rows[i]["nit"].ToString(),
                        DateTime.Parse(myCompras.Rows[i]["vencimiento"].ToString()), myDetalle, "",
                        myCompras.Rows[i]["idimpuesto"].ToString(), decimal.Parse(myCompras.Rows[i]["descuento"].ToString()),
                        decimal.Parse(myCompras.Rows[i]["reteiva"].ToString()), decimal.Parse(myCompras.Rows[i]["reteica"].ToString()),
                        decimal.Parse(myCompras.Rows[i]["porcretefuente"].ToString()), decimal.Parse(myCompras.Rows[i]["retefuente"].ToString()),
                        decimal.Parse(myCompras.Rows[i]["totaliva"].ToString()), decimal.Parse(myCompras.Rows[i]["total"].ToString()),
                        myCompras.Rows[i]["tipoempresa"].ToString(), myCompras.Rows[i]["tipoproveedor"].ToString(),
                        bool.Parse(myCompras.Rows[i]["calculareteiva"].ToString()), bool.Parse(myCompras.Rows[i]["calculareteica"].ToString()),
                        decimal.Parse(myCompras.Rows[i]["subtotal"].ToString()), decimal.Parse(myCompras.Rows[i]["totaldescuento"].ToString()),
                        decimal.Parse(myCompras.Rows[i]["valorindustriacomercio"].ToString()), drarolorLogin.IdUsuario, myReferencias, myProveedor,
                        decimal.Parse(myCompras.Rows[i]["totalipc"].ToString()));

                    // Only the exact reply "OK" leads to the flag update; other replies are shown
                    // and the purchase stays pending.
                    if (strCodigoError == "OK")
                    {
                        this.mmMnesaje.Text = this.mmMnesaje.Text + "Actualizando documento: " + myCompras.Rows[i]["Numero"].ToString() + Environment.NewLine;
                        this.mmMnesaje.Refresh();
                        // Flagging comes after acceptance, so a purchase whose update fails here
                        // is sent again on the next run.
                        strCodigoError = ActualizarCompra(myCompras.Rows[i]["Numero"].ToString());
                        if (strCodigoError == "OK")
                        {
                            this.mmMnesaje.Text = this.mmMnesaje.Text + "Documento enviado: " + myCompras.Rows[i]["Numero"].ToString() + Environment.NewLine;
                            this.mmMnesaje.Refresh();
                        }
                        else
                        {
                            this.mmMnesaje.Text = "Error: " + strCodigoError + Environment.NewLine;
                            this.mmMnesaje.Refresh();
                        }
                    }
                    else
                    {
                        this.mmMnesaje.Text = "Error: " + strCodigoError + Environment.NewLine;
                        this.mmMnesaje.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                // Ends only the purchase batch; exits and invoices still run afterwards from the
                // caller.
                this.mmMnesaje.Text = strCodigoError + " - " + ex.Message.ToString();
            }
            finally
            {
                // Disposes the header table; the null check covers a failed ConsultarCompras.
                if (myCompras != null) myCompras.Dispose();
            }
        }

        /// <summary>
        /// Reads the purchase headers to send, with the same filter as the other Consultar methods.
        /// ISNULL(totalipc, 0) is the only NULL default, so the other numeric, date and flag
        /// columns must hold values for the parses in EnviarCompras to succeed.
        /// </summary>
        private System.Data.DataTable ConsultarCompras()
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"SELECT 
                                                                en.Numero, 
                                                                en.Fecha AS Fecha, 
                                                                en.IdBodega, 
                                                                en.Nit, 
                                                                en.NumFactura, 
                                                                en.Vencimiento, 
                                                                en.idimpuesto, 
                                                                en.descuento, 
                                                                en.reteiva, 
                                                                en.reteica, 
                                                                en.totaliva, 
                                                                en.subtotal, 
                                                                en.totaldescuento, 
                                                                en.total, 
                                                                en.porcretefuente, 
                                                                en.retefuente, 
                                                                en.tipoempresa, 
                                                                en.tipoproveedor, 
                                                                en.calculareteiva, 
                                                                en.calculareteica,  
                                                                en.Observaciones, 
                                                                en.valorindustriacomercio, 
                                                                ISNULL(en.totalipc, 0) AS totalipc
                                                            FROM Compras1 en  
                                                            WHERE en.anulado = 0 
                                                              AND CAST(en.fecha AS DATE) = CAST(@fecha AS DATE)
                                                              AND ISNULL(en.transmitido, 0) = 0  
                                                            ORDER BY en.Numero");

                // Bound from the picker at call time, and the DATE casts in the query compare
                // calendar days only.
                Adaptador.SelectCommand.Parameters.AddWithValue("fecha", dtmfecha.DateTime);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                // Shows the failure modally and returns null; EnviarCompras then ends its batch
                // when it touches the null table.
                frmErrores rbErro = new frmErrores(ex);
                rbErro.BringToFront();
                rbErro.ShowDialog(this);
                rbErro.Dispose();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns every Compras2 line row for one purchase number, with all columns, sent as the
        /// Detalle table.
        /// </summary>
        private System.Data.DataTable SeleccionarDetalleCompra(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select *
                                                                    from Compras2 
                                                                    where  Numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Referencias row for each Compras2 line of the purchase; lines with no
        /// matching IdReferencia are dropped by the inner join.
        /// </summary>
        private System.Data.DataTable SeleccionarReferenciasCompra(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select r.*
                                                                    from Compras2 de   
                                                                    inner join Referencias r on de.IdReferencia=r.IdReferencia
                                                                    where  de.Numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Proveedores rows whose Nit equals the purchase header's Nit; with no match
        /// the table is empty, not null.
        /// </summary>
        private System.Data.DataTable SeleccionarProveedorCompra(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"select p.*
                                                                    from Compras1 en   
                                                                    inner join Proveedores p on en.Nit=p.Nit  
                                                                    where  en.Numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.Fill(dt);

                Adaptador.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Flags all Compras1 rows with this number as transmitted. It returns "OK" on success, or
        /// null with the exception message written to the memo.
        /// </summary>
        private string ActualizarCompra(string pnumero)
        {
            SqlConnection dbConexion = new SqlConnection();
            SqlDataAdapter Adaptador = new SqlDataAdapter();
            try
            {
                dbConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                dbConexion.Open();
                Adaptador.SelectCommand = new SqlCommand();
                Adaptador.SelectCommand.Connection = dbConexion;

                Adaptador.SelectCommand.CommandText = String.Format(@"update Compras1 
                                                                     set Transmitido=@transmitido
                                                                    where numero=@numero");

                Adaptador.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                Adaptador.SelectCommand.Parameters.AddWithValue("transmitido", true);
                // The update runs on the command held by the adapter; the adapter's own Fill is
                // not used, and the updated-row count is discarded.
                Adaptador.SelectCommand.ExecuteNonQuery();

                Adaptador.SelectCommand.Parameters.Clear();

                return "OK";
            }
            catch (Exception ex)
            {
                this.mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                Adaptador.Dispose();
                dbConexion.Close();
                dbConexion.Dispose();
            }
        }

        #endregion
        
    }
}
