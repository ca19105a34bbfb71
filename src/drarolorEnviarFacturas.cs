/*
 * Lists the non-voided invoices for one day that are not yet marked as transmitted, and sends each
 * one to a web service. It then flags each accepted invoice as transmitted. ConsultarDocumentos
 * fills the grid for the date in dtmfecha. The send handler walks that bound table and gathers
 * each invoice's lines, payment forms, references and client through the Seleccionar helpers. It
 * passes all of that to GuardarFacturas and, on an "OK" reply, calls ActualizarDocumento. Each
 * query opens its own connection from the globalConexion string, progress and errors go to the
 * mmMnesaje memo, and after a send run the grid is requeried so flagged invoices drop out.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ExcelDataReader;
using System.Data.SqlClient;
using SELRAZO.Formularios;

namespace SELRAZO
{
    public partial class drarolorEnviarFacturas : Form
    {
        

        public drarolorEnviarFacturas()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // The date is set before the query because ConsultarDocumentos filters on
                // dtmfecha.DateTime, so the form opens showing today's pending invoices.
                dtmfecha.DateTime = DateTime.Now;
                
                this.ConsultarDocumentos();
               
                
                // These column settings need the grid columns, which exist only after
                // ConsultarDocumentos has bound the table; if no columns were created, the lookups
                // here fail and the catch below reports it.
                vwDetalle.Columns["Numero"].Width = 80;
                vwDetalle.Columns["Fecha"].Width = 120;
                vwDetalle.Columns["IdBodega"].Width = 70;
                vwDetalle.Columns["Nit"].Width = 70;
                // Hidden columns stay in the bound table, and the send handler reads them from the
                // DataTable rows rather than from the grid.
                vwDetalle.Columns["Observaciones"].Visible = false;
                vwDetalle.Columns["FechaVencimiento"].Visible = false;
                vwDetalle.Columns["idimpuesto"].Visible = false;               
                vwDetalle.Columns["Descuento"].Visible = false;
                vwDetalle.Columns["reteiva"].Visible = false;
                vwDetalle.Columns["reteica"].Visible = false;
                vwDetalle.Columns["valoriva"].Visible = false;
                vwDetalle.Columns["subtotal"].Visible = false;
                vwDetalle.Columns["valordescuento"].Visible = false;
                vwDetalle.Columns["porcretefuente"].Visible = false;
                vwDetalle.Columns["retefuente"].Visible = false;                
                vwDetalle.Columns["tipoempresa"].Visible = false;
                vwDetalle.Columns["tipocliente"].Visible = false;
                vwDetalle.Columns["calculareteiva"].Visible = false;
                vwDetalle.Columns["calculareteica"].Visible = false;
                vwDetalle.Columns["vale"].Visible = false;
                vwDetalle.Columns["IdBodega"].Visible = false;
                vwDetalle.Columns["total"].Visible = false;
                vwDetalle.Columns["propina"].Visible = false;
                vwDetalle.Columns["FechaCreacion"].Visible = false;
                vwDetalle.Columns["Vendedor"].Visible = false;
                vwDetalle.Columns["valorpropina"].Visible = false;
                vwDetalle.Columns["totalitems"].Visible = false;
                vwDetalle.Columns["valorimpoconsumo"].Visible = false;                
                vwDetalle.Columns["totalanticipo"].Visible = false;
                vwDetalle.Columns["totalipc"].Visible = false;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";
            }
            catch (Exception ex)
            {
                // Any exception during load is shown in a modal frmErrores window built from the
                // exception, which is disposed once it closes.
                Formularios.frmErrores ofrmErrores = new Formularios.frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }

           
          
        }

        /// <summary>
        /// Binds the result to grdDetalle and also returns it, or null after showing the error
        /// window; the callers in this form ignore the return value.
        /// </summary>
        private DataTable ConsultarDocumentos()
        {
            SqlConnection sqlConn = new SqlConnection();
            SqlDataAdapter myAdapter = new SqlDataAdapter();

            
            DataTable sqldt = new DataTable();            

            try
            {
                // A missing globalConexion entry or a failed Open throws here and is handled by
                // the catch below.
                sqlConn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConn.Open();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = sqlConn;

                // Both sides are converted to date, so a row stamped at any hour of the chosen day
                // matches. ISNULL makes a null transmitido count as pending, and voided rows are
                // excluded. The column list must keep every name that the load and send handlers
                // look up, and totalipc is wrapped in ISNULL so its later decimal.Parse never gets
                // an empty string.
                myAdapter.SelectCommand.CommandText = string.Format(@"select en.Numero, en.Fecha as Fecha, en.IdBodega, en.Nit, en.Vendedor,  en.IdCaja, en.FechaCreacion, en.FechaVencimiento,  en.Observaciones,  en.idimpuesto,  en.retefuente, en.descuento, en.propina, en.valorpropina, totalitems, en.reteiva, en.reteica, en.valoriva, en.valorimpoconsumo, en.subtotal, en.valordescuento, en.total, en.totalanticipo, en.porcretefuente,  en.tipoempresa, en.tipocliente, en.calculareteiva, en.calculareteica, en.vale, ISNULL(en.totalipc,0) as totalipc
                                                                    from Facturas1 en  
                                                                    where en.anulado=0 and CONVERT(date, en.fecha)=CONVERT(date, @fecha)
                                                                    and ISNULL(transmitido,0)=0  order by en.Numero");
                // Only the date part of the editor value matters, because of the CONVERT in the
                // query.
                myAdapter.SelectCommand.Parameters.AddWithValue("fecha", dtmfecha.DateTime);
                myAdapter.Fill(sqldt);
                myAdapter.SelectCommand.Parameters.Clear();
                

                
                // The send handler relies on this binding, since it reads this same table back
                // from grdDetalle.DataSource.
                this.grdDetalle.DataSource = sqldt;

                

                return sqldt;
            }
            catch (Exception ex)
            {
                // On failure the grid keeps whatever it was bound to before this call.
                Formularios.frmErrores ofrmErrores = new Formularios.frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
                
                return null;
            }
            finally
            {
                // Every call opens and closes its own connection, so calls do not depend on each
                // other's connection state.
                myAdapter.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();
                sqldt.Dispose();
            }

        }

        /// <summary>
        /// Each Seleccionar helper follows the same pattern: a new connection and one parameterized
        /// select by Numero. It returns the filled table, or writes the exception message to the
        /// memo and returns null.
        /// </summary>
        private DataTable SeleccionarDetalle(string pnumero)
        {
            SqlConnection sqlConn = new SqlConnection();
            SqlDataAdapter myAdapter = new SqlDataAdapter();


            DataTable sqldt = new DataTable();

            try
            {
                sqlConn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConn.Open();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = sqlConn;

                // Returns all line rows of one invoice, which the send handler passes on unchanged
                // under the name Detalle.
                myAdapter.SelectCommand.CommandText = string.Format(@"select *
                                                                    from Facturas2 
                                                                    where  Numero=@numero");
                myAdapter.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                myAdapter.Fill(sqldt);
                myAdapter.SelectCommand.Parameters.Clear();

                return sqldt;
            }
            catch (Exception ex)
            {
                // A null return makes the caller's TableName assignment throw, so the send
                // handler's outer catch stops the whole run.
                mmMnesaje.Text = ex.Message.ToString();

                return null;
            }
            finally
            {
                myAdapter.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();
                sqldt.Dispose();
            }

        }

        private DataTable SeleccionarReferencias(string pnumero)
        {
            SqlConnection sqlConn = new SqlConnection();
            SqlDataAdapter myAdapter = new SqlDataAdapter();


            DataTable sqldt = new DataTable();

            try
            {
                sqlConn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConn.Open();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = sqlConn;

                // The inner join yields one row per invoice line, so a reference used on two lines
                // of the same invoice appears twice, and lines without a matching reference are
                // left out.
                myAdapter.SelectCommand.CommandText = string.Format(@"select r.*
                                                                    from Facturas2 de   
                                                                    inner join Referencias r on de.IdReferencia=r.IdReferencia
                                                                    where  de.Numero=@numero");
                myAdapter.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                myAdapter.Fill(sqldt);
                myAdapter.SelectCommand.Parameters.Clear();

                return sqldt;
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();

                return null;
            }
            finally
            {
                myAdapter.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();
                sqldt.Dispose();
            }

        }

        private DataTable SeleccionarFormasPago(string pnumero)
        {
            SqlConnection sqlConn = new SqlConnection();
            SqlDataAdapter myAdapter = new SqlDataAdapter();


            DataTable sqldt = new DataTable();

            try
            {
                sqlConn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConn.Open();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = sqlConn;

                // Only payment rows with Tipo 'F' are taken; rows with other Tipo values for the
                // same Numero are not sent.
                myAdapter.SelectCommand.CommandText = string.Format(@"select *
                                                                    from FormasPago 
                                                                    where  Numero=@numero and Tipo='F'");
                myAdapter.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                myAdapter.Fill(sqldt);
                myAdapter.SelectCommand.Parameters.Clear();

                return sqldt;
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();

                return null;
            }
            finally
            {
                myAdapter.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();
                sqldt.Dispose();
            }

        }

        private DataTable SeleccionarCliente(string pnumero)
        {
            SqlConnection sqlConn = new SqlConnection();
            SqlDataAdapter myAdapter = new SqlDataAdapter();


            DataTable sqldt = new DataTable();

            try
            {
                sqlConn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConn.Open();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = sqlConn;

                // The client is found by matching the invoice's Nit to Clientes.IdCliente; a Nit
                // with no client row gives an empty table, not null.
                myAdapter.SelectCommand.CommandText = string.Format(@"select c.*
                                                                    from Facturas1 en   
                                                                    inner join Clientes c on en.Nit=c.IdCliente 
                                                                    where  en.Numero=@numero");
                myAdapter.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                myAdapter.Fill(sqldt);
                myAdapter.SelectCommand.Parameters.Clear();

                return sqldt;
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();

                return null;
            }
            finally
            {
                myAdapter.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();
                sqldt.Dispose();
            }

        }

        private string ActualizarDocumento(string pnumero)
        {
            SqlConnection sqlConn = new SqlConnection();
            SqlDataAdapter myAdapter = new SqlDataAdapter();


            try
            {
                sqlConn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConn.Open();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = sqlConn;

                // Setting Transmitido to true is what removes the invoice from the
                // ConsultarDocumentos query, which only lists rows whose transmitido is null or 0.
                myAdapter.SelectCommand.CommandText = string.Format(@"update Facturas1 
                                                                     set Transmitido=@transmitido
                                                                    where numero=@numero");
                myAdapter.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                myAdapter.SelectCommand.Parameters.AddWithValue("transmitido", true);

                // The adapter only holds the command. ExecuteNonQuery runs the update directly and
                // its affected-row count is not checked, so the method returns OK whenever no
                // exception occurs.
                myAdapter.SelectCommand.ExecuteNonQuery();
                myAdapter.SelectCommand.Parameters.Clear();

                // Callers compare against the literal "OK"; null means the update threw.
                return "OK";
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();

                return null;
            }
            finally
            {
                myAdapter.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();
            }

        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            DataTable sqldt = new DataTable();
            DataTable sqldtDetalle = new DataTable();
            DataTable sqldtFormasPago = new DataTable();
            DataTable sqldtReferencias= new DataTable();
            DataTable sqldtCliente = new DataTable();

            // Holds the last result string so the outer catch can show it next to the exception
            // message.
            string mimportacionOK = "";

            try
            {
                // Without the urlwsexportar setting the handler returns before reading the grid;
                // the finally block still runs and requeries.
                if (String.IsNullOrEmpty(ConfigurationManager.AppSettings["urlwsexportar"]))
                {
                    MessageBox.Show(string.Format("Falta configurar la url del web service para exportar la información, comuníquese con el area de sistemas para mas información"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string murlWS = ConfigurationManager.AppSettings["urlwsexportar"];

                // The WSImportar.SELRAZO object is created once, pointed at the configured URL,
                // and reused for every invoice in the loop.
                WSImportar.SELRAZO miWsexportar = new WSImportar.SELRAZO();

                miWsexportar.Url = murlWS;

                // Every row of the bound table is sent, including rows hidden by the grid's auto
                // filter row.
                sqldt = (DataTable)grdDetalle.DataSource;

                sqldt.DefaultView.Sort = "Numero asc";

                for (int i = 0; i <= sqldt.Rows.Count - 1; i++)
                {
                    // Assigning Text replaces the memo's contents, so it shows only the current
                    // invoice. For example, the second of three rows reads its number followed by
                    // "2 de  3". Refresh repaints the memo because the loop runs on the UI thread
                    // without yielding.
                    mmMnesaje.Text = "Importando documento: " + sqldt.Rows[i]["Numero"].ToString() + System.Environment.NewLine;
                    mmMnesaje.Text = mmMnesaje.Text + (i+1).ToString() + " de  " + sqldt.Rows.Count.ToString() + System.Environment.NewLine;
                    mmMnesaje.Refresh();


                    // Four separate queries gather this invoice's related data. DataTable XML
                    // serialization needs a non-empty TableName, and these names go with the
                    // tables to the service.
                    sqldtDetalle = SeleccionarDetalle(sqldt.Rows[i]["Numero"].ToString());
                    sqldtDetalle.TableName = "Detalle";

                    sqldtFormasPago = SeleccionarFormasPago(sqldt.Rows[i]["Numero"].ToString());
                    sqldtFormasPago.TableName = "FormasPago";

                    sqldtReferencias = SeleccionarReferencias(sqldt.Rows[i]["Numero"].ToString());
                    sqldtReferencias.TableName = "Referencias";

                    sqldtCliente = SeleccionarCliente(sqldt.Rows[i]["Numero"].ToString());
                    sqldtCliente.TableName = "Cliente";


                    // This assignment replaces the progress lines written above.
                    mmMnesaje.Text = "Consuminedo ws  " + System.Environment.NewLine;
                    // Arguments are positional, so their order must match the GuardarFacturas
                    // parameter list. Numeric fields go through ToString and decimal.Parse with
                    // the current culture; a DBNull becomes an empty string, decimal.Parse throws,
                    // and the outer catch ends the run. Lookups such as idcaja and
                    // fechavencimiento match IdCaja and FechaVencimiento because DataRow column
                    // lookup ignores case when the name is unique.
                    mimportacionOK = miWsexportar.GuardarFacturas(                        
                        "",
                        "",
                        sqldt.Rows[i]["Numero"].ToString(),
                        DateTime.Parse(sqldt.Rows[i]["Fecha"].ToString()),
                        sqldt.Rows[i]["Observaciones"].ToString(),
                        sqldt.Rows[i]["IdBodega"].ToString(),
                        sqldt.Rows[i]["Nit"].ToString(),
                        sqldt.Rows[i]["Vendedor"].ToString(),
                        sqldt.Rows[i]["idcaja"].ToString(),
                        decimal.Parse(sqldt.Rows[i]["Descuento"].ToString()),
                        "",
                        DateTime.Parse(sqldt.Rows[i]["fechavencimiento"].ToString()),
                        sqldtDetalle,
                        sqldtFormasPago, 
                        decimal.Parse(sqldt.Rows[i]["totalitems"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["valoriva"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["valorimpoconsumo"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["subtotal"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["valordescuento"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["totalanticipo"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["reteiva"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["reteica"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["total"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["propina"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["valorpropina"].ToString()),
                        decimal.Parse(sqldt.Rows[i]["porcretefuente"].ToString()),
                        sqldt.Rows[i]["idimpuesto"].ToString(),
                        decimal.Parse(sqldt.Rows[i]["retefuente"].ToString()),
                        sqldt.Rows[i]["tipoempresa"].ToString(),
                        sqldt.Rows[i]["tipocliente"].ToString(),
                        bool.Parse(sqldt.Rows[i]["calculareteiva"].ToString()),
                        bool.Parse(sqldt.Rows[i]["calculareteica"].ToString()),
                        sqldt.Rows[i]["vale"].ToString(),
                        drarolorLogin.IdUsuario,
                        sqldtReferencias,
                        sqldtCliente,
                        decimal.Parse(sqldt.Rows[i]["totalipc"].ToString())
                        );

                    

                    // Only an exact OK reply leads to marking the invoice as transmitted. Any
                    // other reply is shown and the loop moves on, leaving that invoice pending for
                    // a later run.
                    if (mimportacionOK == "OK")
                    {
                        mmMnesaje.Text = mmMnesaje.Text + "Actualizando documento: " + sqldt.Rows[i]["Numero"].ToString() + System.Environment.NewLine;
                        mmMnesaje.Refresh();

                        // mimportacionOK is reused for the update result, which is either OK or
                        // null.
                        mimportacionOK = ActualizarDocumento(sqldt.Rows[i]["Numero"].ToString());

                        if (mimportacionOK == "OK")
                        {
                            mmMnesaje.Text = mmMnesaje.Text + "Documento enviado: " + sqldt.Rows[i]["Numero"].ToString() + System.Environment.NewLine;
                            mmMnesaje.Refresh();
                        }
                        else{
                            mmMnesaje.Text = "Error: " + mimportacionOK + System.Environment.NewLine;
                            mmMnesaje.Refresh();
                        }

                    }
                    else
                    {
                            mmMnesaje.Text = "Error: " + mimportacionOK + System.Environment.NewLine;
                            mmMnesaje.Refresh();
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception ends the whole loop. Invoices already marked stay marked, and the
                // remaining rows stay pending.
                mmMnesaje.Text = mimportacionOK + " - " + ex.Message.ToString();

            }
            finally
            {
                if (sqldt != null)
                    sqldt.Dispose();

                // Requerying after every run, successful or not, rebinds the grid so invoices now
                // flagged as transmitted drop out of the list.
                this.ConsultarDocumentos();
            }
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            // Reruns the pending-invoice query for the date currently in dtmfecha.
            this.ConsultarDocumentos();
        }

       

        
    }
}
