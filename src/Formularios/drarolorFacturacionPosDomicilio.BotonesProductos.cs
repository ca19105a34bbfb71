/*
 * Builds and pages the touch-screen family and product button grids of a point-of-sale billing
 * form, and holds its reset, grid-setup, customer-loading and close routines. Family buttons in
 * pnlFamilias are drawn one page at a time from clsGrupos.SeleccionarActivosPOS. The shared field
 * gposicion_familia marks the row where the next forward page starts, and both paging handlers
 * read and update it. Product buttons in pnlreferencias are built from
 * clsReferencias.SeleccionarSubgruposReferencias rows and wired back to btnreferencia_Click, so
 * one handler both expands a button into product buttons and looks up a clicked product.
 * btnCerrar_Click saves the ticket or releases it before closing and opening the next screen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using SELRAZO.ReglasNegocio;
using System.Linq;
using RawPrint;
using System.IO;
using System.Media;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosDomicilio : Form
    {
        #region Eventos de Controles

        /// <summary>
        /// Handles two kinds of button: one whose Tag is "1", which it expands into a grid of
        /// product buttons, and the product buttons it creates itself, which carry Tag "" and so go
        /// straight to the code lookup at the end. If the expansion query returns no rows, control
        /// also falls through to that lookup, using the clicked button's Name.
        /// </summary>
        private void btnreferencia_Click(object sender, EventArgs e)
        {
            System.Data.DataTable dtbResultado = new System.Data.DataTable();
            Button btn = (Button)sender;

            try
            {
                // Product buttons built below get AccessibleName "Producto agotado" when their row
                // is sold out, so clicking one of them does nothing.
                if (btn.AccessibleName != null)
                {
                    return;
                }
                if (btn.Tag.ToString() == "1")
                {
                    dtbResultado = clsReferencias.SeleccionarSubgruposReferencias(IdGrupo,btn.Name);
                    if (dtbResultado.Rows.Count > 0)
                    {
                        drarolorFacturacionPosBar.LiberarControles(pnlreferencias, null);
                        pnlreferencias.Controls.Clear();
                        // The grid origin is the panel's own Top and Left minus one. Each visual
                        // row restarts at that Left.
                        int top = pnlreferencias.Top - 1;
                        int left = pnlreferencias.Left - 1;
                        int columnas = drarolorLogin.CantidadColumnasPV;
                        // A column count of zero or less would stop the inner loop from ever
                        // consuming a row. Returning here leaves the panel empty, because it has
                        // already been cleared.
                        if (columnas <= 0) return;
                        bool hagosalto = false;
                        string texto = ""; string referencia = "";
                        // Each outer pass lays out one visual row. The inner loop consumes one
                        // data row per column through the i++ at the end of its body, and the i--
                        // after it cancels the outer i++. Example with 7 rows and 3 columns: the
                        // passes start at i = 0, 3 and 6. The third pass places row 6, i becomes
                        // 7, and the bounds check on the next column returns.
                        for (int i = 0; i < dtbResultado.Rows.Count; i++)
                        {
                            // Reset for every visual row. It becomes true if any button in that
                            // row has a name longer than 15 characters, which makes the row
                            // taller.
                            hagosalto = false;
                            for (int c = 0; c < columnas; c++)
                            {
                                // The last data row was consumed partway through a visual row, so
                                // the whole handler ends here rather than at the return after the
                                // loop. The result is the same.
                                if (i >= dtbResultado.Rows.Count)
                                {
                                    return;
                                }
                                Button btntmp = new Button();
                                Label lblTmp = new Label();
                                Label lblTmp2 = new Label();
                                Label lblTmp3 = new Label();
                                // The buttons are 110 by 90 pixels and are placed 110 pixels
                                // apart, so neighbouring buttons touch with no gap.
                                btntmp.Size = new Size(110, 90);
                                btntmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                                btntmp.FlatStyle = FlatStyle.Flat;
                                lblTmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                                lblTmp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                                lblTmp3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular);

                                // Empty colorboton gives a WhiteSmoke fill and border.
                                // "Transparent" keeps the transparent fill but gets a WhiteSmoke
                                // border. Any other name sets both the fill and the border from
                                // ColorDesdeNombre.
                                if (dtbResultado.Rows[i]["colorboton"].ToString() != "")
                                {
                                    btntmp.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbResultado.Rows[i]["colorboton"].ToString());
                                    if (dtbResultado.Rows[i]["colorboton"].ToString() == "Transparent")
                                    {
                                        btntmp.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                                    }
                                    else
                                    {
                                        btntmp.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbResultado.Rows[i]["colorboton"].ToString());
                                    }
                                }
                                else
                                {
                                    btntmp.BackColor = Color.WhiteSmoke;
                                    btntmp.FlatAppearance.BorderColor = Color.WhiteSmoke;
                                }
                                // When colorletra is empty, the button keeps its default text
                                // colour.
                                if (dtbResultado.Rows[i]["colorletra"].ToString() != "")
                                {
                                    btntmp.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbResultado.Rows[i]["colorletra"].ToString());
                                }
                                btntmp.Top = top;
                                btntmp.Left = left;
                                // The button's Name carries IdReferencia. The existence check and
                                // txtCodigoRef read it back when this button is clicked.
                                btntmp.Name = dtbResultado.Rows[i]["IdReferencia"].ToString();
                                referencia = dtbResultado.Rows[i]["Referencia"].ToString().TrimStart().TrimEnd();
                                lblTmp.Height = 13;
                                lblTmp.Width = 108;
                                lblTmp2.Height = 13;
                                lblTmp2.Width = 100;

                                // The name is split across two label lines at 15 characters. For a
                                // 22-character name, lblTmp gets characters 0–14 and lblTmp2 gets
                                // Substring(15, 22 − 15), the remaining 7. Names of 15 characters
                                // or fewer put the full text in both labels. The labels sit 89,
                                // 100 and 111 pixels below the button's top.
                                if (referencia.Length <= 15)
                                {
                                     
                                    lblTmp.Top = btntmp.Top + 89;
                                    lblTmp.Left = left; 
                                    lblTmp2.Top = btntmp.Top + 100;
                                    lblTmp2.Left = left;
                                    lblTmp3.Top = btntmp.Top + 111;
                                    lblTmp3.Left = left;
                                    lblTmp.Name = "lblreferencia" + dtbResultado.Rows[i]["IdReferencia"].ToString();
                                    lblTmp.Text = referencia; 
                                   
                                    lblTmp2.Name = "lblreferencia" + dtbResultado.Rows[i]["IdReferencia"].ToString();
                                    lblTmp2.Text = referencia; 
                                } 
                                else
                                {
                                    lblTmp.Top = btntmp.Top + 89;
                                    lblTmp.Left = left;
                                    lblTmp2.Top = btntmp.Top + 100;
                                    lblTmp2.Left = left;
                                    lblTmp3.Top = btntmp.Top + 111;
                                    lblTmp3.Left = left;
                                    lblTmp.Name = "lblreferencia" + dtbResultado.Rows[i]["IdReferencia"].ToString();
                                    lblTmp.Text = referencia.Substring(0,15);

                                    lblTmp2.Name = "lblreferencia" + dtbResultado.Rows[i]["IdReferencia"].ToString();
                                    // lblTmp.Text is always exactly 15 characters here, so the
                                    // length argument takes the whole rest of the string.
                                    lblTmp2.Text = referencia.Substring(15, referencia.Length - lblTmp.Text.Length);
                                    hagosalto = true;
                                } 

                                lblTmp3.Name = "lblprecioventa" + dtbResultado.Rows[i]["IdReferencia"].ToString();
                                // The price column is chosen by appending IdListaPrecios to
                                // "PrecioVenta". It is shown with "$" plus the "c0" currency
                                // format, which has no decimals. An empty or non-numeric price
                                // makes decimal.Parse throw, which ends the build in the catch
                                // with the buttons added so far still in the panel.
                                lblTmp3.Text = "$" + decimal.Parse(dtbResultado.Rows[i]["PrecioVenta" + this.IdListaPrecios].ToString()).ToString("c0");
                                lblTmp3.Width = 110;
                                lblTmp3.Height = 13;
                                // An empty Tag makes a click on this button skip the expansion
                                // branch and run the product lookup.
                                btntmp.Tag = "";
                                // There are three cases. A sold-out row shows the resource image
                                // and sets AccessibleName, which blocks clicks. An image file that
                                // exists is shown, with the name and price labels below it. With
                                // no image, the name and price go into the button text and all
                                // three labels are hidden.
                                if (dtbResultado.Rows[i]["productoagotado"].ToString() != "1")
                                {
                                    if (System.IO.File.Exists(dtbResultado.Rows[i]["RutaImagen"].ToString()))
                                    {
                                        // Image.FromFile keeps the file open for as long as the
                                        // image object lives.
                                        btntmp.Image = Image.FromFile(dtbResultado.Rows[i]["RutaImagen"].ToString());
                                        btntmp.ImageAlign = ContentAlignment.TopCenter;
                                        btntmp.BackgroundImageLayout = ImageLayout.Stretch;
                                    }
                                    else
                                    {
                                        texto = dtbResultado.Rows[i]["Referencia"].ToString().TrimStart().TrimEnd() + Environment.NewLine;
                                        texto = texto + "$" + decimal.Parse(dtbResultado.Rows[i]["PrecioVenta" + this.IdListaPrecios].ToString()).ToString("c0");
                                        btntmp.Text = texto;
                                        lblTmp3.Visible = false;
                                        lblTmp2.Visible = false;
                                        lblTmp.Visible = false;
                                    }
                                }
                                else
                                {
                                    // Sold-out buttons keep their name and price labels visible
                                    // under the image.
                                    btntmp.Image = Properties.Resources.productoagotado;
                                    btntmp.ImageAlign = ContentAlignment.TopCenter;
                                    btntmp.BackgroundImageLayout = ImageLayout.Stretch;
                                    btntmp.AccessibleName = "Producto agotado";
                                }
                                btntmp.Click += new EventHandler(btnreferencia_Click);

                                left = left + 110;
                                pnlreferencias.Controls.Add(btntmp);
                                pnlreferencias.Controls.Add(lblTmp);
                                pnlreferencias.Controls.Add(lblTmp2);
                                pnlreferencias.Controls.Add(lblTmp3);

                                i++;
                            }
                            // The row height step is 126 pixels when some name wrapped onto a
                            // second label line, and 116 otherwise.
                            if (hagosalto)
                            {
                                top = top + 126;
                            }
                            else
                            {
                                top = top + 116;
                            }
                            left = pnlreferencias.Left - 1;
                            // Cancels the outer loop's increment, so the next pass starts at the
                            // first unconsumed row.
                            i--;

                        }
                        // The grid was built, so the product lookup below is not run for the
                        // expanding button.
                        return;
                    }
                }
                // A code that clclsReferencias.ExisteReferenciaPOS rejects is ignored without any
                // message.
                if (!clsReferencias.ExisteReferenciaPOS(btn.Name))
                {
                    return;
                }
                this.txtCodigoRef.Text = btn.Name;
                CargarInfoReferencia();
            }
            catch (Exception ex)
            {
                // Any exception is shown modally in frmErrores, which is then disposed. The
                // handler does not rethrow. The other methods here handle errors the same way.
                frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
            }
            finally
            {
                dtbResultado.Dispose();
            }
        }
         
        /// <summary>
        /// Shows the next page of family buttons. A page holds NumColumnaFamiliaTPV ×
        /// NumFilasFamiliaTPV buttons, and it starts at gposicion_familia. With 4 columns and 2
        /// rows, and gposicion_familia at 0, rows 0–7 are shown and the field becomes 8. The next
        /// click shows rows 8–15 and sets it to 16.
        /// </summary>
        private void btnfamiliaadelante_Click(object sender, EventArgs e)
        {
            System.Data.DataTable dtbResultado = new System.Data.DataTable();
            try
            {
                dtbResultado = clsGrupos.SeleccionarActivosPOS();
                int top = pnlFamilias.Top + 1;
                int left = pnlFamilias.Left - 1;
                int c = 0;
                int columnas = drarolorLogin.NumColumnaFamiliaTPV;
                int filas = drarolorLogin.NumFilasFamiliaTPV;
                // This check runs before the panel is cleared, so the last page stays on screen
                // when there is nothing further to show.
                if (gposicion_familia >= dtbResultado.Rows.Count)
                {
                    return;
                }
                drarolorFacturacionPosBar.LiberarControles(pnlFamilias, null);
                pnlFamilias.Controls.Clear();
                int posicion_temporal = gposicion_familia;
                // The position advances by a full page even when fewer rows remain. With 10 rows
                // and a page of 8, the second click shows rows 8–9 and sets the field to 16, and a
                // third click stops at the guard.
                gposicion_familia = gposicion_familia + (columnas * filas);
                // The traversal uses the same i++ and i-- scheme as the product grid. c counts the
                // buttons drawn, and the check at the top of the next outer pass stops the loop
                // after exactly one page.
                for (int i = posicion_temporal; i < dtbResultado.Rows.Count; i++)
                {
                    if (c == (columnas * filas))
                    {
                        return;
                    }
                    // Only the first family on the new page has CargarProductos called for it,
                    // with its IdGrupo and trimmed Grupo name.
                    if (i == posicion_temporal)
                    {
                        //Cargar los productos del primero
                        CargarProductos(dtbResultado.Rows[i]["IdGrupo"].ToString(), dtbResultado.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart());
                    }
                    for (int j = 0; j < columnas; j++)
                    {
                        if (i >= dtbResultado.Rows.Count)
                        {
                            return;
                        }
                        c++;
                        #region CREACIÓN DE BOTONES DE FAMILIAS
                        Button btntmp = new Button();
                        // The buttons are 90 by 48 pixels. They step 93 pixels across and 49
                        // pixels down, which leaves gaps of 3 and 1 pixels.
                        btntmp.Size = new Size(90, 48);
                        btntmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                        btntmp.FlatStyle = FlatStyle.Flat;
                        if (dtbResultado.Rows[i]["colorboton"].ToString() != "")
                        {
                            btntmp.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbResultado.Rows[i]["colorboton"].ToString());
                            if (dtbResultado.Rows[i]["colorboton"].ToString() == "Transparent")
                            {
                                btntmp.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                            }
                            else
                            {
                                btntmp.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbResultado.Rows[i]["colorboton"].ToString());
                            }
                        }
                        else
                        {
                            btntmp.BackColor = Color.WhiteSmoke;
                            btntmp.FlatAppearance.BorderColor = Color.WhiteSmoke;
                        }
                        if (dtbResultado.Rows[i]["colorletra"].ToString() != "")
                        {
                            btntmp.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbResultado.Rows[i]["colorletra"].ToString());
                        }
                        btntmp.Top = top;
                        btntmp.Left = left;
                        // The button's Name carries IdGrupo for the btngrupo_Click handler
                        // attached below.
                        btntmp.Name = dtbResultado.Rows[i]["IdGrupo"].ToString();
                        btntmp.Text = dtbResultado.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart();
                        // When an image file exists, the text is cleared so only the image shows.
                        if (System.IO.File.Exists(dtbResultado.Rows[i]["RutaImagen"].ToString()))
                        {
                            btntmp.Image = Image.FromFile(dtbResultado.Rows[i]["RutaImagen"].ToString());
                            btntmp.BackgroundImageLayout = ImageLayout.Stretch;
                            btntmp.ImageAlign = ContentAlignment.TopCenter;
                            btntmp.Text = "";
                        }
                        btntmp.Click += new EventHandler(btngrupo_Click);
                        #endregion
                        pnlFamilias.Controls.Add(btntmp);
                        left = left + 93;
                        i++;
                    }
                    top = top + 49;
                    left = pnlFamilias.Left - 1;
                    i--;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
            }
            finally
            {
                dtbResultado.Dispose();
            }
        }

        /// <summary>
        /// Shows the previous page of family buttons. gposicion_familia points one page past the
        /// page on screen, so drawing starts two pages back from it. Example with 20 rows and a
        /// page of 8: the third page shows rows 16–19 with the field at 24. Going back draws rows
        /// 8–15 and sets it to 16. Going back again draws rows 0–7 and sets it to 8, and at that
        /// point the guard blocks further back clicks.
        /// </summary>
        private void btnfamiliaatras_Click(object sender, EventArgs e)
        {
            System.Data.DataTable dtbResultado = new System.Data.DataTable();
            try
            {
                dtbResultado = clsGrupos.SeleccionarActivosPOS();
                int top = pnlFamilias.Top + 1;
                int left = pnlFamilias.Left - 1;
                int c = 0;
                int columnas = drarolorLogin.NumColumnaFamiliaTPV;
                int filas = drarolorLogin.NumFilasFamiliaTPV;
                // When the field is at or below one page, the first page is already showing, so
                // nothing changes.
                if (gposicion_familia <= (columnas * filas) )
                {
                    return;
                }
                // The controls are counted before Clear empties the panel. The upper bound of the
                // loop subtracts this count from the total rows. In the 20-row example, the bounds
                // are 16 and then 12, and both leave room for a full page.
                int numeroitemspintados = pnlFamilias.Controls.Count;
                drarolorFacturacionPosBar.LiberarControles(pnlFamilias, null);
                pnlFamilias.Controls.Clear();

                int posicion_temporal = gposicion_familia;
                gposicion_familia = gposicion_familia - (columnas * filas);
                
                for (int i = posicion_temporal - ((columnas * filas) * 2); i < (dtbResultado.Rows.Count - numeroitemspintados); i++)
                {
                    if (c == (columnas * filas))
                    {
                        return;
                    }
                    if (i == posicion_temporal - ((columnas * filas) * 2))
                    {
                        //Cargar los productos del primero
                        CargarProductos(dtbResultado.Rows[i]["IdGrupo"].ToString(), dtbResultado.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart());
                    }
                    for (int j = 0; j < columnas; j++)
                    {
                        if (i >= (dtbResultado.Rows.Count - numeroitemspintados))
                        {
                            return;
                        }
                        c++;
                        #region CREACIÓN DE BOTONES DE FAMILIAS
                        Button btntmp = new Button();
                        btntmp.Size = new Size(90, 48);
                        btntmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                        btntmp.FlatStyle = FlatStyle.Flat;
                        if (dtbResultado.Rows[i]["colorboton"].ToString() != "")
                        {
                            btntmp.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbResultado.Rows[i]["colorboton"].ToString());
                            if (dtbResultado.Rows[i]["colorboton"].ToString() == "Transparent")
                            {
                                btntmp.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                            }
                            else
                            {
                                btntmp.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbResultado.Rows[i]["colorboton"].ToString());
                            }
                        }
                        else
                        {
                            btntmp.BackColor = Color.WhiteSmoke;
                            btntmp.FlatAppearance.BorderColor = Color.WhiteSmoke;
                        }
                        if (dtbResultado.Rows[i]["colorletra"].ToString() != "")
                        {
                            btntmp.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbResultado.Rows[i]["colorletra"].ToString());
                        }
                        btntmp.Top = top;
                        btntmp.Left = left;
                        btntmp.Name = dtbResultado.Rows[i]["IdGrupo"].ToString();
                      
                        btntmp.Text = dtbResultado.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart();

                        if (System.IO.File.Exists(dtbResultado.Rows[i]["RutaImagen"].ToString()))
                        {
                            btntmp.Image = Image.FromFile(dtbResultado.Rows[i]["RutaImagen"].ToString());
                            btntmp.BackgroundImageLayout = ImageLayout.Stretch;
                            btntmp.ImageAlign = ContentAlignment.TopCenter;
                            btntmp.Text = "";
                        }

                        btntmp.Click += new EventHandler(btngrupo_Click);
                        #endregion
                        pnlFamilias.Controls.Add(btntmp);
                        left = left + 93;
                        i++;
                    }
                    top = top + 49;
                    left = pnlFamilias.Left - 1;
                    i--;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
            }
            finally
            {
                dtbResultado.Dispose();
            }
        }

        /// <summary>
        /// Scrolls the product panel down by 160 pixels, stopping at Maximum. For example, Value
        /// 400 with Maximum 500 goes to 500 instead of 560. The clamp keeps the assignment inside
        /// the range the scroll property accepts, since a value outside that range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void btnbajarreferencias_Click(object sender, EventArgs e)
        {
            
            
            if (pnlreferencias.VerticalScroll.Value + 160 <= pnlreferencias.VerticalScroll.Maximum)
            {
                int valorBajar = pnlreferencias.VerticalScroll.Value + 160;
                pnlreferencias.VerticalScroll.Value = valorBajar;
                pnlreferencias.VerticalScroll.Value = valorBajar; 
            }
            else
            {
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Maximum;
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Maximum;
            }
            
        }

        /// <summary>
        /// Scrolls up by 160 pixels, stopping at Minimum. For example, Value 100 goes to Minimum
        /// instead of −60, which the property would reject.
        /// </summary>
        private void btnsubirreferencias_Click(object sender, EventArgs e)
        {
            if (pnlreferencias.VerticalScroll.Value - 160 >= pnlreferencias.VerticalScroll.Minimum)
            {
                int valorSubir = pnlreferencias.VerticalScroll.Value - 160;
                pnlreferencias.VerticalScroll.Value = valorSubir;
                pnlreferencias.VerticalScroll.Value = valorSubir;
            }
            else
            {
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Minimum;
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Minimum;
            }
        }

        #endregion

        #region Métodos Generales

        /// <summary>
        /// The bound table supplies the grid's columns. Every column name indexed here without a
        /// Contains check must exist in it. Otherwise the null column access throws, the error
        /// lands in frmErrores, and the settings after that line are not applied.
        /// </summary>
        private void ConfiguraGrid()
        {
            try
            {
                this.grdDetalle.DataSource = clsFacturacion.SeleccionarDetalleTicketConfigurar("**NINGUNO**");
                this.grdDetalle.Columns["ID"].Visible = false;
                this.grdDetalle.Columns["Numero"].Visible = false;
                this.grdDetalle.Columns["IdReferencia"].Visible = false;
                this.grdDetalle.Columns["Descuento"].Visible = false;
                this.grdDetalle.Columns["IVA"].Visible = false;
                this.grdDetalle.Columns["oculto"].Visible = false;
                this.grdDetalle.Columns["impoconsumo"].Visible = false;
                this.grdDetalle.Columns["imprimir"].Visible = false;
                this.grdDetalle.Columns["comandaenviada"].Visible = false;
                this.grdDetalle.Columns["fechaenviocomanda"].Visible = false;
                this.grdDetalle.Columns["costo"].Visible = false;
                this.grdDetalle.Columns["idbodega"].Visible = false;
                this.grdDetalle.Columns["ipc"].Visible = false;
                this.grdDetalle.Columns["icui"].Visible = false;
                this.grdDetalle.Columns["ibua"].Visible = false;
                // When the column is missing, the indexer returns null and Contains(null) is
                // false, so the columns tipo, idregistro and idvendedor are optional.
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["tipo"])) grdDetalle.Columns["tipo"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["idregistro"])) grdDetalle.Columns["idregistro"].Visible = false;



                // IdReferencia, Descuento and IVA are hidden above. Their widths only take effect
                // if they are shown again later.
                this.grdDetalle.Columns["IdReferencia"].Width = 100;
                this.grdDetalle.Columns["Descripcion"].Width = 200;
                this.grdDetalle.Columns["Cantidad"].Width = 55;
                this.grdDetalle.Columns["Descuento"].Width = 60;
                this.grdDetalle.Columns["Valor"].Width = 70;
                this.grdDetalle.Columns["SubTotal"].Width = 75;
                this.grdDetalle.Columns["IVA"].Width = 40;
                this.grdDetalle.Columns["estado"].Width = 35;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["idvendedor"])) grdDetalle.Columns["idvendedor"].Visible = false;
                

                this.grdDetalle.Columns["Descripcion"].HeaderText = "Descripción";
                this.grdDetalle.Columns["IdReferencia"].HeaderText = "Código";
                this.grdDetalle.Columns["Cantidad"].HeaderText = "Cant";
                this.grdDetalle.Columns["Descuento"].HeaderText = "Desc";
                this.grdDetalle.Columns["SubTotal"].HeaderText = "Total";
                this.grdDetalle.Columns["estado"].HeaderText = "Est";
                this.grdDetalle.Columns["Valor"].HeaderText = "Precio";

                this.grdDetalle.Columns["ipc"].HeaderText = "IPC";
                this.grdDetalle.Columns["icui"].HeaderText = "ICUI";
                this.grdDetalle.Columns["ibua"].HeaderText = "IBUA";

                this.grdDetalle.Columns["Valor"].DefaultCellStyle.Format = "c0";
                grdDetalle.Columns["ipc"].DefaultCellStyle.Format = "c0";
                grdDetalle.Columns["ibua"].DefaultCellStyle.Format = "c2";
                // The quantity format is currency with NumDecimalInventario decimals. For example,
                // 2 gives "c2". The same mask is applied to txtCantidad_Modifica_Ref, so the grid
                // and the editor show the same number of decimals.
                this.grdDetalle.Columns["Cantidad"].DefaultCellStyle.Format = "c" + drarolorLogin.NumDecimalInventario;
                this.grdDetalle.Columns["SubTotal"].DefaultCellStyle.Format = "c0";
                grdDetalle.Columns["costo"].DefaultCellStyle.Format = "c2";

                txtCantidad_Modifica_Ref.Properties.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
            }
            catch (Exception ex)
            {
                frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
            }
        }

        /// <summary>
        /// Resets the ticket header fields, flags and dates, with every date set to the current
        /// time. It does not touch the detail grid. The discount percentage and tip percentage are
        /// also zeroed in LimpiarControlesSubtotales. A SelectedIndex of -1 leaves no branch
        /// selected.
        /// </summary>
        private void LimpiarControles()
        {
            this.txtNumero.Text = "";
            this.txtIdMesero.Text = "";
            this.txtVale.Text = "";
            this.txtObservaciones.Text = ""; 
            this.Totales_PorcDescuento = 0;
            Totales_PorcentajePropina = 0;
            gIdMesero = "";
            gIdEstudiante = "";
            dtmFecha = DateTime.Now;
            dtmFechaVencimiento = DateTime.Now;
            dtmFechaCreacion = DateTime.Now;
            chkAnulado.Checked = false;
            chkespera.Checked = false;
            chkTrasmitido.Checked = false;
            this.lblTiempoTrans.Text = "00:00";
            this.cmbSede.SelectedIndex = -1;
            this.cmbFormasPago.EditValue = null;
            mensajemostrado_uvt = false;
            grescatada = false;
        }

        /// <summary>
        /// Clears the line-entry state held between reading a product and adding it. The quantity
        /// field becomes 0 while the quantity editor goes back to 1. Unlike
        /// LimpiarControlesDetalle, it also clears LecturaItems_CodigoRef and
        /// LecturaItems_IdRegistro, and it leaves txtCodigoRef as it is.
        /// </summary>
        private void LimpiarControlesLecturaItems()
        {
            LecturaItems_ID = "";
            LecturaItems_CodigoRef = "";
            LecturaItems_DescripcionRef = "";
            LecturaItems_IdRegistro = "";
            LecturaItems_CantidadRef = 0;
            LecturaItems_Valor = 0;
            LecturaItems_IPC = 0; 
            LecturaItems_IVA = 0;
            LecturaItems_IBUA = 0;
            LecturaItems_ICUI = 0;
            LecturaItems_DescuentoRef = 0;
            LecturaItems_Impoconsumo = 0;
            LecturaItems_Costo = 0;
            LecturaItems_IdBodega = "";
            LecturaItems_EsServicio = false;
            this.txtDescripcion_Modifica_Ref.Text = "";
            this.txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
            this.txtValor_Modifica_Ref.EditValue = decimal.Parse("0");
        }

        /// <summary>
        /// Zeroes every running total so the ticket sums start from nothing.
        /// </summary>
        private void LimpiarControlesSubtotales()
        {
            Totales_TotalUnidades = 0;
            Totales_TotalAntesDescuento = 0;
            Totales_IPC = 0;
            Totales_TotalDescuento = 0;
            Totales_ValorIVA = 0;            
            Totales_IBUA = 0;
            Totales_ICUI = 0;
            Totales_TotalImpoconsumo = 0;
            Totales_PorcentajePropina = 0;
            Totales_TotalPropina = 0;
            Totales_TotalFactura = 0;
            Totales_PorcDescuento = 0; 
        }

        /// <summary>
        /// Does the same line reset as LimpiarControlesLecturaItems, but also empties txtCodigoRef.
        /// It keeps LecturaItems_CodigoRef and LecturaItems_IdRegistro. Any error is shown in
        /// frmErrores instead of propagating.
        /// </summary>
        private void LimpiarControlesDetalle()
        {
            try
            {
                this.LecturaItems_ID = "";
                this.txtCodigoRef.Text = "";
                this.LecturaItems_DescripcionRef = "";
                this.LecturaItems_CantidadRef = decimal.Parse("0");
                this.LecturaItems_Valor = decimal.Parse("0");
                LecturaItems_IPC = decimal.Parse("0");
                this.LecturaItems_DescuentoRef = decimal.Parse("0");
                this.LecturaItems_IVA = decimal.Parse("0");
                this.LecturaItems_ICUI = decimal.Parse("0");
                this.LecturaItems_IBUA = decimal.Parse("0");
                this.LecturaItems_Impoconsumo = decimal.Parse("0");
                this.LecturaItems_Costo = decimal.Parse("0");
                this.LecturaItems_IdBodega = "";
                this.LecturaItems_EsServicio = false;
                this.txtDescripcion_Modifica_Ref.Text = "";
                this.txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
                this.txtValor_Modifica_Ref.EditValue = decimal.Parse("0");
            }
            catch (Exception ex)
            {
                frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
            }
        }

        /// <summary>
        /// Returns true only when an active customer with document Nit is loaded. If no customer is
        /// found, the user may decline, which clears the field and returns false. Otherwise the
        /// customer form opens and the returned document is looked up again. An inactive customer
        /// gives a warning and false. A found customer fills the name, the due date for a new
        /// ticket and the branch list.
        /// </summary>
        public bool CargarCliente(string Nit)
        {
            System.Data.DataTable dtbResultado = new System.Data.DataTable();
            try
            {
                txtIdCliente.Text = Nit;
                // Nit is written to txtIdCliente before the lookup, so the box shows the requested
                // document even when the lookup fails. Only the decline path clears it.
                dtbResultado = clsClientes.Seleccionar(txtIdCliente.Text);
                if (dtbResultado.Rows.Count == 0)
                {
                    this.txtNombreCliente.Text = "";
                    if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", this.txtIdCliente.Text.Trim()),
                        this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.txtIdCliente.Text = "";
                        this.txtIdCliente.Focus();
                        return false;
                    }

                    drarolorMaestroClientesDomicilio frmmaestroclientes = new drarolorMaestroClientesDomicilio(this.txtIdCliente.Text);
                    frmmaestroclientes.StartPosition = FormStartPosition.CenterScreen;
                    frmmaestroclientes.gcrear_desde_documento = true;
                    frmmaestroclientes.ShowDialog();
                    // If the document read back from the customer form still has no customer, the
                    // recursive call asks again.
                    txtIdCliente.Text = frmmaestroclientes.gdocumento;
                    // The customer is reloaded through the same method. The outer call returns
                    // what the reloaded lookup returned.
                    bool creado = CargarCliente(txtIdCliente.Text);
                    frmmaestroclientes.Dispose();
                    return creado;
                }
                else
                {
                    // Estado is parsed from its string form. Text other than a boolean literal
                    // throws, which lands in the catch and returns false.
                    if (!Convert.ToBoolean(dtbResultado.Rows[0]["Estado"].ToString()))
                    {
                        MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dtbResultado.Rows[0]["Nombres"].ToString()), this.Text, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.txtIdCliente.Focus();
                        this.txtIdCliente.SelectAll();
                        return false;
                    }
                    this.txtNombreCliente.Text = dtbResultado.Rows[0]["Nombres"].ToString();

                    // The due date is only computed while the ticket has no number, so an existing
                    // ticket keeps its date. It is set to now plus diascredito days. For example,
                    // "30" gives 30 days ahead. An empty value counts as 0.
                    if (txtNumero.Text == "")
                    {
                        dtmFechaVencimiento = DateTime.Now;
                        dtmFechaVencimiento = dtmFechaVencimiento.AddDays(double.Parse(dtbResultado.Rows[0]["diascredito"].ToString() == "" ? "0" : dtbResultado.Rows[0]["diascredito"].ToString()));
                    }
                    // The branch list is reloaded for each customer and starts with nothing
                    // selected.
                    this.cmbSede.DataSource = clsSucursales.SeleccionarActivos(txtIdCliente.Text);
                    this.cmbSede.ValueMember = "Codigo";
                    this.cmbSede.DisplayMember = "Descripcion";
                    cmbSede.SelectedIndex = -1;
                }
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
                return false;
            }
            finally
            {
                dtbResultado.Dispose();
            }
        }

        #endregion

        #region EVENTOS GENERALES

        /// <summary>
        /// Before closing, a numbered ticket with no lines has its tables released. A ticket with
        /// lines must save through GuardarFactura, and a failed save keeps the form open. A ticket
        /// with no number and no lines just closes. Unless gsepararcuenta is set, either
        /// drarolorMapaMesas or drarolorCargarMesas is opened next, depending on MapaMesasActivo.
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid must be bound to a DataTable. Any other source throws
                // InvalidCastException, which is caught below.
                if ((txtNumero.Text != "") && ((System.Data.DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    //La factura no tiene items
                    SELRAZO.ReglasNegocio.clsFacturacion.LibararMesas(txtNumero.Text);

                }
                else
                {
                    if (((System.Data.DataTable)grdDetalle.DataSource).Rows.Count > 0) if (!GuardarFactura()) return;
                }

                // The handler keeps running after Close, which is how it opens the next form.
                this.Close();
                if (!gsepararcuenta)
                {
                    if (drarolorLogin.MapaMesasActivo == "1" )
                    {
                        // A new form is created by type name from the executing assembly.
                        // ValidaFormAbierto, given that instance, decides whether it is shown
                        // centred or only brought to front.
                        Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (!ReglasNegocio.General.ValidaFormAbierto(frm))
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.Show();
                        }
                        else
                        {
                            frm.BringToFront();
                        }
                    }
                    else
                    {
                        // This branch is used when MapaMesasActivo is not "1". It opens
                        // drarolorCargarMesas with the same create-then-check steps.
                        Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (!ReglasNegocio.General.ValidaFormAbierto(frm))
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.Show();
                        }
                        else
                        {
                            frm.BringToFront();
                        }
                    }
                     
                }

            }
            catch (Exception ex)
            {
                frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog(this);
                frmerrores.Dispose();
            }
        }

        #endregion        
    }
}
