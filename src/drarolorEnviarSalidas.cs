/*
 * Lists the outgoing documents (Salidas1) for one date that are neither annulled nor yet
 * transmitted, and sends them one by one to a SOAP web service. ConsultarDocumentos loads that
 * list into the grid, and the grid's bound table is what the send button then walks. For each
 * header row, the send loop fetches the document's detail lines (Salidas2) and the Referencias
 * rows they point to, then passes all of it to GuardarSalidas. Only after the service answers "OK"
 * does ActualizarDocumento flag the row as transmitted. Progress and errors go to the memo box,
 * and the list is reloaded after every run.
 */
using DevExpress.XtraEditors;
using SELRAZO.Formularios;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SELRAZO
{
    public partial class drarolorEnviarSalidas : Form
    {
        public drarolorEnviarSalidas()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                
                // Seeds the picker with today's date before the first query, because
                // ConsultarDocumentos filters by the picker's value.
                dtmfecha.DateTime = DateTime.Now;
                ConsultarDocumentos();
                // These column lookups only work after ConsultarDocumentos has bound a table,
                // since the grid builds its columns from that table's columns.
                vwDetalle.Columns["Numero"].Width = 110;
                vwDetalle.Columns["Fecha"].Width = 120;
                vwDetalle.Columns["IdBodega"].Width = 70;
                vwDetalle.Columns["Observaciones"].Width = 150;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";
            }
            catch (Exception ex)
            {
                Formularios.frmErrores formError = new frmErrores(ex);
                formError.BringToFront();
                formError.ShowDialog(this);
                formError.Dispose();
            }
        }
        /// <summary>
        /// Fills a new table with the headers for the picker's date, binds it to the grid and
        /// returns it; on failure it shows the modal error form and returns null, leaving the
        /// grid's previous source in place.
        /// </summary>
        DataTable ConsultarDocumentos()
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqldaConsultar = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                sqldaConsultar.SelectCommand = new SqlCommand();
                sqldaConsultar.SelectCommand.Connection = sqlConexion;
                // Casting both sides to date matches every row on that calendar day, whatever its
                // time part; ISNULL makes a null transmitido count as not yet sent.
                sqldaConsultar.SelectCommand.CommandText = string.Format(@"select en.Numero, en.Fecha as Fecha, en.IdBodega, en.Observaciones, en.Recibe
                                                                    from Salidas1 en  
                                                                    where en.anulado=0 and cast(en.fecha as date)=cast(@fecha as date)
                                                                    and ISNULL(transmitido,0)=0  order by en.Numero");
                sqldaConsultar.SelectCommand.Parameters.AddWithValue("fecha", dtmfecha.DateTime);
                sqldaConsultar.Fill(dt);
                sqldaConsultar.SelectCommand.Parameters.Clear();
                grdDetalle.DataSource = dt;
                return dt;
            }
            catch (Exception ex)
            {
                Formularios.frmErrores formError = new frmErrores(ex);
                formError.BringToFront();
                formError.ShowDialog(this);
                formError.Dispose();
                return null;
            }
            finally
            {
                sqldaConsultar.Dispose();
                sqlConexion.Close();
                sqlConexion.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Returns all Salidas2 rows for one document number, or null after writing the error text
        /// into the memo box.
        /// </summary>
        DataTable SeleccionarDetalle(string pnumero)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqldaConsultar = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                sqldaConsultar.SelectCommand = new SqlCommand();
                sqldaConsultar.SelectCommand.Connection = sqlConexion;
                sqldaConsultar.SelectCommand.CommandText = string.Format(@"select *
                                                                    from Salidas2 
                                                                    where  Numero=@numero");
                sqldaConsultar.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                sqldaConsultar.Fill(dt);
                sqldaConsultar.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                sqldaConsultar.Dispose();
                sqlConexion.Close();
                sqlConexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Referencias rows joined through the document's Salidas2 lines, one per
        /// detail line, so a reference used on two lines appears twice; returns null on error.
        /// </summary>
        DataTable SeleccionarReferencias(string pnumero)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqldaConsultar = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                sqldaConsultar.SelectCommand = new SqlCommand();
                sqldaConsultar.SelectCommand.Connection = sqlConexion;
                sqldaConsultar.SelectCommand.CommandText = string.Format(@"select r.*
                                                                    from Salidas2 de   
                                                                    inner join Referencias r on de.IdReferencia=r.IdReferencia
                                                                    where  de.Numero=@numero");
                sqldaConsultar.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                sqldaConsultar.Fill(dt);
                sqldaConsultar.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                sqldaConsultar.Dispose();
                sqlConexion.Close();
                sqlConexion.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Sets Transmitido to true for the given number and returns "OK", or null after putting
        /// the error in the memo box.
        /// </summary>
        string ActualizarDocumento(string pnumero)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqldaConsultar = new SqlDataAdapter();
            try
            {
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                // The adapter's SelectCommand is only a holder here: the UPDATE runs directly
                // through ExecuteNonQuery, not through the adapter.
                sqldaConsultar.SelectCommand = new SqlCommand();
                sqldaConsultar.SelectCommand.Connection = sqlConexion;
                sqldaConsultar.SelectCommand.CommandText = string.Format(@"update Salidas1 
                                                                     set Transmitido=@transmitido
                                                                    where numero=@numero");
                sqldaConsultar.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                sqldaConsultar.SelectCommand.Parameters.AddWithValue("transmitido", true);

                sqldaConsultar.SelectCommand.ExecuteNonQuery();
                sqldaConsultar.SelectCommand.Parameters.Clear();
                return "OK";
            }
            catch (Exception ex)
            {
                mmMnesaje.Text = ex.Message.ToString();
                return null;
            }
            finally
            {
                sqldaConsultar.Dispose();
                sqlConexion.Close();
                sqlConexion.Dispose();
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Sends every listed document and marks each one that the service accepts; a failure on
        /// one document is reported and the loop moves on to the next.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            DataTable dtencabezado = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable dtreferencias = new DataTable();            
            string wsg = "";
            try
            {
                // A missing or empty setting stops the send before any service call is made.
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["urlwsexportar"]))
                {
                    MessageBox.Show(string.Format("Falta configurar la url del web service para exportar la información, comuníquese con el area de sistemas para mas información"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string vUrlWebService = ConfigurationManager.AppSettings["urlwsexportar"];

                WSImportar.SELRAZO dm = new WSImportar.SELRAZO();
                dm.Url = vUrlWebService;

                // Uses the grid's bound table, so only documents shown by the last query are sent;
                // a table dated differently in the picker is not re-queried here.
                dtencabezado = (DataTable)grdDetalle.DataSource;
                // This sort affects only DefaultView; the loop reads Rows, whose order already
                // comes from the query's order by Numero.
                dtencabezado.DefaultView.Sort = "Numero asc";

                for (int i = 0; i < dtencabezado.Rows.Count; i++)
                {
                    // Assigning rather than appending clears the previous document's messages, so
                    // the memo shows only the current document's progress.
                    mmMnesaje.Text = "Importando documento: " + dtencabezado.Rows[i]["Numero"].ToString() + Environment.NewLine;
                    mmMnesaje.Text += (i + 1) + " de  " + dtencabezado.Rows.Count + Environment.NewLine;
                    mmMnesaje.Refresh();

                    // If this returns null, the next line throws, and the outer catch ends the
                    // whole loop, replacing the memo text.
                    dtdetalle = SeleccionarDetalle(dtencabezado.Rows[i]["Numero"].ToString());
                    // The tables are named because a DataTable without a TableName cannot be
                    // serialized for the web service call.
                    dtdetalle.TableName = "Detalle";

                    dtreferencias = SeleccionarReferencias(dtencabezado.Rows[i]["Numero"].ToString());
                    dtreferencias.TableName = "Referencias";                    

                    mmMnesaje.Text = "Consuminedo ws  " + Environment.NewLine;

                    // The header fields are read from the grid row; "recibe" still resolves to the
                    // Recibe column because DataRow name lookup falls back to a case-insensitive
                    // match. The date is rebuilt by a ToString and Parse round trip in the current
                    // culture.
                    wsg = dm.GuardarSalidas("", DateTime.Parse(dtencabezado.Rows[i]["Fecha"].ToString()) , dtencabezado.Rows[i]["Observaciones"].ToString(), dtencabezado.Rows[i]["IdBodega"].ToString(), dtencabezado.Rows[i]["recibe"].ToString(), drarolorLogin.IdUsuario, dtdetalle, dtreferencias);
                    // The document is marked transmitted only after the service confirms it, so a
                    // rejected document stays untransmitted and is listed again on the next query.
                    if (wsg == "OK")
                    {
                        mmMnesaje.Text += "Actualizando documento: " + dtencabezado.Rows[i]["Numero"].ToString() + Environment.NewLine;
                        mmMnesaje.Refresh();

                        // If this update fails after the service has accepted the document, the
                        // row stays untransmitted and would be sent again on a later run.
                        wsg = ActualizarDocumento(dtencabezado.Rows[i]["Numero"].ToString());
                        if (wsg == "OK")
                        {
                            mmMnesaje.Text += "Documento enviado: " + dtencabezado.Rows[i]["Numero"].ToString() + Environment.NewLine;
                            mmMnesaje.Refresh();
                        }
                        else
                        {
                            // Replaces the memo text with the error, and the loop then continues
                            // with the next row.
                            mmMnesaje.Text = "Error: " + wsg + Environment.NewLine;
                            mmMnesaje.Refresh();
                        }
                    }
                    else
                    {
                            mmMnesaje.Text = "Error: " + wsg + Environment.NewLine;                            
                            mmMnesaje.Refresh();                        
                    }
                }
            }
            catch (Exception ex)
            {
                // Prefixes the last service or update result to the exception text, so a failure
                // right after a call shows what that call returned.
                mmMnesaje.Text = wsg + " - " + ex.Message.ToString();
            }
            finally
            {
                // The grid's old table is disposed here and then replaced by the fresh query
                // below, which drops the documents that are now marked transmitted.
                if (dtencabezado != null)
                    dtencabezado.Dispose();

                ConsultarDocumentos();
            }
        }

        /// <summary>
        /// Reloads the list for whatever date is currently in the picker.
        /// </summary>
        private void btnActualizar_Click(object sender, EventArgs e)
        {
            ConsultarDocumentos();
        }


    }
}
