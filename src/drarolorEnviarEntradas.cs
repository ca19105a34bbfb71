/*
 * Lists one day's entries that are neither voided nor transmitted and sends them one by one to the
 * web service named in the urlwsexportar setting. ConsultarDocumentos fills the grid, and
 * btnEnviar_Click walks that bound table. For each entry it builds the line and item tables with
 * SeleccionarDetalle, calls GuardarEntradas and, on an OK answer, marks the entry with
 * ActualizarDocumento. Every query opens its own connection from globalConexion and closes it in
 * finally, and after a send the grid is queried again so only unsent entries remain.
 */
using SELRAZO.Formularios;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SELRAZO
{
    /// <summary>
    /// Sends the day's entries that were not sent yet to the central server (web service
    /// urlwsexportar) and marks each one the server accepts as transmitted.
    /// </summary>
    public partial class drarolorEnviarEntradas : Form
    {
        public drarolorEnviarEntradas()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // The date must be set before ConsultarDocumentos, because the query reads
                // dtmfecha.DateTime.
                dtmfecha.DateTime = DateTime.Now;
                ConsultarDocumentos();
                // Column sizing has to follow the query, because the grid builds its columns from
                // the bound table and these lookups by name only find them once DataSource is set.
                vwDetalle.Columns["Numero"].Width = 110;
                vwDetalle.Columns["Fecha"].Width = 120;
                vwDetalle.Columns["IdBodega"].Width = 70;
                vwDetalle.Columns["Observaciones"].Width = 150;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";
            }
            catch (Exception ex)
            {
                // Load errors, including any from the column setup, are shown in the shared error
                // dialog, modal to this form and disposed once closed.
                frmErrores formError = new frmErrores(ex);
                formError.BringToFront();
                formError.ShowDialog(this);
                formError.Dispose();
            }
        }

        /// <summary>
        /// Entries of the chosen day, not voided and not transmitted, bound to the grid. On error
        /// it shows the error dialog and returns null.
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
                // Both sides are cast to date, so any time of day matches: an entry stamped 15:40
                // is found while the picker holds that day at 09:00. ISNULL makes a never-set
                // transmitido count as not sent.
                sqldaConsultar.SelectCommand.CommandText = @"select en.Numero, en.Fecha as Fecha, en.IdBodega, en.Observaciones
                                                                    from Entradas1 en
                                                                    where en.anulado=0 and cast(en.fecha as date)=cast(@fecha as date)
                                                                    and ISNULL(transmitido,0)=0  order by en.Numero";
                sqldaConsultar.SelectCommand.Parameters.AddWithValue("fecha", dtmfecha.DateTime);
                sqldaConsultar.Fill(dt);
                sqldaConsultar.SelectCommand.Parameters.Clear();
                // btnEnviar_Click later reads this bound table back as its list of entries, so
                // this binding decides what gets sent.
                grdDetalle.DataSource = dt;
                return dt;
            }
            catch (Exception ex)
            {
                frmErrores formError = new frmErrores(ex);
                formError.BringToFront();
                formError.ShowDialog(this);
                formError.Dispose();
                // Null tells the caller the query failed, after the error has already been shown
                // here.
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
        /// The lines of the entry (detalle) or the items they carry (referencias), as the web
        /// service receives them.
        /// </summary>
        DataTable SeleccionarDetalle(string pnumero, bool referencias)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqldaConsultar = new SqlDataAdapter();
            // The table gets a name because a DataTable passed to a web service is serialized as
            // XML, and that serialization needs a TableName.
            DataTable dt = new DataTable(referencias ? "Referencias" : "Detalle");
            try
            {
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                sqldaConsultar.SelectCommand = new SqlCommand();
                sqldaConsultar.SelectCommand.Connection = sqlConexion;
                // The referencias variant joins each line to its item, so it yields one row per
                // line, and an item on two lines of the entry appears twice.
                sqldaConsultar.SelectCommand.CommandText = referencias
                    ? @"select r.* from Entradas2 de inner join Referencias r on de.IdReferencia=r.IdReferencia where de.Numero=@numero"
                    : @"select * from Entradas2 where Numero=@numero";
                sqldaConsultar.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                sqldaConsultar.Fill(dt);
                sqldaConsultar.SelectCommand.Parameters.Clear();
                // There is no catch here, so a failing query goes up to btnEnviar_Click, whose
                // catch ends the whole send loop.
                return dt;
            }
            finally
            {
                sqldaConsultar.Dispose();
                sqlConexion.Close();
                sqlConexion.Dispose();
                dt.Dispose();
            }
        }

        void ActualizarDocumento(string pnumero)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlCommand sqlComando = new SqlCommand();
            try
            {
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                sqlComando.Connection = sqlConexion;
                // Once Transmitido is true the entry no longer meets ConsultarDocumentos's filter
                // and is not offered again; errors propagate to btnEnviar_Click.
                sqlComando.CommandText = @"update Entradas1 set Transmitido=@transmitido where numero=@numero";
                sqlComando.Parameters.AddWithValue("numero", pnumero);
                sqlComando.Parameters.AddWithValue("transmitido", true);
                sqlComando.ExecuteNonQuery();
            }
            finally
            {
                sqlComando.Dispose();
                sqlConexion.Close();
                sqlConexion.Dispose();
            }
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            DataTable dtencabezado = null;
            string wsg = "";
            try
            {
                // Without the url there is nowhere to send, so the click ends here before any
                // entry is read.
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["urlwsexportar"]))
                {
                    MessageBox.Show(string.Format("Falta configurar la url del web service para exportar la información, comuníquese con el area de sistemas para mas información"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                WSImportar.SELRAZO dm = new WSImportar.SELRAZO();
                dm.Url = ConfigurationManager.AppSettings["urlwsexportar"];

                // The entries sent are the rows of the last query still bound to the grid, not a
                // fresh read.
                dtencabezado = (DataTable)grdDetalle.DataSource;
                for (int i = 0; i < dtencabezado.Rows.Count; i++)
                {
                    string numero = dtencabezado.Rows[i]["Numero"].ToString();
                    // Plain assignment clears the memo for each entry, so it shows only the
                    // current progress, such as "3 de 10" for the third of ten rows.
                    mmMnesaje.Text = "Enviando entrada: " + numero + Environment.NewLine;
                    mmMnesaje.Text += (i + 1) + " de  " + dtencabezado.Rows.Count + Environment.NewLine;
                    mmMnesaje.Refresh();

                    // Fecha makes a round trip through ToString and DateTime.Parse in the current
                    // culture. The user comes from drarolorLogin.IdUsuario, and each call runs two
                    // more queries for the line and item tables.
                    wsg = dm.GuardarEntradas("", DateTime.Parse(dtencabezado.Rows[i]["Fecha"].ToString()), dtencabezado.Rows[i]["Observaciones"].ToString(),
                        dtencabezado.Rows[i]["IdBodega"].ToString(), drarolorLogin.IdUsuario, SeleccionarDetalle(numero, false), SeleccionarDetalle(numero, true));
                    // Only an accepted entry is marked; any other answer leaves it pending for
                    // the next run.
                    if (wsg == "OK")
                    {
                        ActualizarDocumento(numero);
                        mmMnesaje.Text += "Documento enviado: " + numero + Environment.NewLine;
                    }
                    else
                        mmMnesaje.Text = "Error: " + wsg + Environment.NewLine;
                    mmMnesaje.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining entries, and the memo shows the last web
                // service answer ahead of the message, empty if the failure came before the first
                // call.
                mmMnesaje.Text = wsg + " - " + ex.Message;
            }
            finally
            {
                if (dtencabezado != null)
                    dtencabezado.Dispose();
                // The requery in finally runs after success, a rejected entry or an exception
                // alike, so the grid shows what is still pending.
                ConsultarDocumentos();
            }
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            // This requeries for the date now in dtmfecha; changing the picker has no handler and
            // does not reload the grid by itself.
            ConsultarDocumentos();
        }
    }
}
