/*
 * Builds and pages the touch-screen button grids of a point-of-sale form, and resets, configures,
 * loads a client for and closes that form. Group buttons are drawn into pnlFamilias one page at a
 * time, with gposicion_familia carried between the forward and back handlers, and each page change
 * also loads its first group's products through CargarProductos. Reference and subgroup buttons
 * are drawn into pnlreferencias and all route back to btnreferencia_Click, which either redraws
 * the panel for a subgroup or loads a reference into the sale. Grid sizes, decimals and the price
 * list come from drarolorLogin settings and the form's IdGrupo and IdListaPrecios. Every handler
 * that can fail reports the exception in a modal frmErrores dialog.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.IO;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosTextil : Form
    {
        /// <summary>
        /// Handles reference button clicks in two ways. A button whose Tag is "1" is treated as a
        /// subgroup: the rows returned by clsReferencias.SeleccionarSubgruposReferencias for the
        /// form's IdGrupo and the button's Name replace the contents of pnlreferencias as a grid of
        /// new buttons. Any other button, and a subgroup with no rows, has its Name tried as a
        /// reference code, which is loaded into the sale when it exists.
        /// </summary>
        private void btnreferencia_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            Button btnreferencia = (Button)sender;
            try
            {
                // Sold-out buttons built below get an AccessibleName, so this check makes their
                // clicks do nothing; any other button with an AccessibleName is ignored too.
                if (btnreferencia.AccessibleName != null)
                    return;
                
                // A null Tag throws here, and the catch block shows the error dialog.
                if (btnreferencia.Tag.ToString() == "1")
                {
                    dt = clsReferencias.SeleccionarSubgruposReferencias(IdGrupo, btnreferencia.Name);
                    if (dt.Rows.Count > 0)
                    {
                        Button btnsubgrupo = (Button)sender;
                        // The panel is cleared before the column count is checked, so a count of
                        // zero leaves it empty.
                        pnlreferencias.Controls.Clear();
                        int filapanel = pnlreferencias.Top - 1;
                        int columnapanel = pnlreferencias.Left - 1;
                        int cantcolumnas = drarolorLogin.CantidadColumnasPV;
                        // Needed because with zero columns the inner loop never advances row, and
                        // the row-- and row++ pair would then repeat forever.
                        if (cantcolumnas <= 0) return;
                        bool salto = false;
                        string tooltipboton = "";
                        string nombreproducto = "";
                        // Each pass draws one visual row. row advances once per button inside the
                        // inner loop, and the row-- at the end cancels the loop's own increment.
                        // With 4 columns and 10 rows, passes start at rows 0, 4 and 8, and the
                        // third pass returns from the inner check after drawing rows 8 and 9.
                        for (int row = 0; row < dt.Rows.Count; row++)
                        {
                            // salto records whether any name in this visual row needed a second
                            // label line, which picks the row height below.
                            salto = false;
                            for (int column = 0; column < cantcolumnas; column++)
                            {
                                // Running out of rows mid-row ends the whole method; the finally
                                // block still disposes dt.
                                if (row >= dt.Rows.Count)
                                    return;

                                Button btnreferencia_ = new Button();
                                Label lblreferencia = new Label();
                                Label lblreferencia_ = new Label();
                                Label lblprecioventa = new Label();

                                // Each cell is a 110x90 button with three 13-pixel labels stacked
                                // beneath it at offsets 89, 100 and 111. Columns advance by 110,
                                // so the buttons sit edge to edge.
                                btnreferencia_.Size = new Size(110, 90);
                                btnreferencia_.Font = new Font("Microsoft Sans Serif", 7f);
                                btnreferencia_.FlatStyle = FlatStyle.Flat;
                                lblreferencia.Font = new Font("Microsoft Sans Serif", 7f);
                                lblreferencia_.Font = new Font("Microsoft Sans Serif", 7f);
                                lblprecioventa.Font = new Font("Microsoft Sans Serif", 7f);
                                // An empty colorboton keeps the WhiteSmoke defaults. A known color
                                // name or the hex value stored for a custom colour is read back;
                                // unknown names produce an empty color rather than an exception.
                                if (dt.Rows[row]["colorboton"].ToString() != "")
                                {
                                    btnreferencia_.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[row]["colorboton"].ToString());
                                    if (dt.Rows[row]["colorboton"].ToString() == "Transparent")
                                        btnreferencia_.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                                    else
                                        btnreferencia_.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[row]["colorboton"].ToString());
                                }
                                else
                                {
                                    btnreferencia_.BackColor = Color.WhiteSmoke;
                                    btnreferencia_.FlatAppearance.BorderColor = Color.WhiteSmoke;
                                }
                                if (dt.Rows[row]["colorletra"].ToString() != "")
                                    btnreferencia_.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[row]["colorletra"].ToString());

                                btnreferencia_.Top = filapanel;
                                btnreferencia_.Left = columnapanel;
                                // The button's Name carries the IdReferencia, which the lookup
                                // path at the end of this handler uses when the new button is
                                // clicked.
                                btnreferencia_.Name = dt.Rows[row]["IdReferencia"].ToString();
                                nombreproducto = dt.Rows[row]["Referencia"].ToString().TrimStart().TrimEnd();
                                lblreferencia.Height = 13;
                                lblreferencia.Width = 108;
                                lblreferencia_.Height = 13;
                                lblreferencia_.Width = 100;
                                // Both branches place the labels the same way and differ only in
                                // text. A name of up to 15 characters appears whole in both
                                // labels. A 22-character name puts characters 0 to 14 in
                                // lblreferencia and the remaining 7 in lblreferencia_, and marks
                                // the row as taller.
                                if (nombreproducto.Length <= 15)
                                {
                                    lblreferencia.Top = btnreferencia_.Top + 89;
                                    lblreferencia.Left = columnapanel;
                                    lblreferencia_.Top = btnreferencia_.Top + 100;
                                    lblreferencia_.Left = columnapanel;
                                    lblprecioventa.Top = btnreferencia_.Top + 111;
                                    lblprecioventa.Left = columnapanel;

                                    lblreferencia.Name = "lblreferencia" + dt.Rows[row]["IdReferencia"].ToString();
                                    lblreferencia.Text = nombreproducto;
                                    lblreferencia_.Name = "lblreferencia" + dt.Rows[row]["IdReferencia"].ToString();
                                    lblreferencia_.Text = nombreproducto;
                                }
                                else
                                {
                                    lblreferencia.Top = btnreferencia_.Top + 89;
                                    lblreferencia.Left = columnapanel;
                                    lblreferencia_.Top = btnreferencia_.Top + 100;
                                    lblreferencia_.Left = columnapanel;
                                    lblprecioventa.Top = btnreferencia_.Top + 111;
                                    lblprecioventa.Left = columnapanel;

                                    lblreferencia.Name = "lblreferencia" + dt.Rows[row]["IdReferencia"].ToString();
                                    lblreferencia.Text = nombreproducto.Substring(0, 15);
                                    lblreferencia_.Name = "lblreferencia" + dt.Rows[row]["IdReferencia"].ToString();
                                    // The length argument is Length minus 15, which is exactly the
                                    // rest of the string after the first label's part.
                                    lblreferencia_.Text = nombreproducto.Substring(15, (nombreproducto.Length - lblreferencia.Text.Length));
                                    salto = true;
                                }

                                lblprecioventa.Name = "lblprecioventa" + dt.Rows[row]["IdReferencia"].ToString();
                                // The price column is chosen by appending IdListaPrecios to
                                // "PrecioVenta", so list "2" reads PrecioVenta2. An empty or
                                // non-numeric cell makes decimal.Parse throw into the catch block.
                                // The value is shown as "$" followed by the current culture's
                                // currency format with no decimals.
                                lblprecioventa.Text = "$" + decimal.Parse(dt.Rows[row]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                lblprecioventa.Width = 110;
                                lblprecioventa.Height = 13;

                                // An empty Tag makes a later click on this button skip the
                                // subgroup branch and go straight to the reference lookup.
                                btnreferencia_.Tag = "";
                                // An available product shows its image when the RutaImagen file
                                // exists. Otherwise its name and price are written on the button
                                // itself, and all three labels are hidden.
                                if (dt.Rows[row]["productoagotado"].ToString() != "1")
                                {
                                    if (File.Exists(dt.Rows[row]["RutaImagen"].ToString()))
                                    {
                                        btnreferencia_.Image = Image.FromFile(dt.Rows[row]["RutaImagen"].ToString());
                                        btnreferencia_.ImageAlign = ContentAlignment.TopCenter;
                                        btnreferencia_.BackgroundImageLayout = ImageLayout.Stretch;
                                    }
                                    else
                                    {
                                        tooltipboton = dt.Rows[row]["Referencia"].ToString().TrimStart().TrimEnd() + Environment.NewLine;
                                        tooltipboton += "$" + decimal.Parse(dt.Rows[row]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                        btnreferencia_.Text = tooltipboton;
                                        lblprecioventa.Visible = false;
                                        lblreferencia_.Visible = false;
                                        lblreferencia.Visible = false;
                                    }
                                }
                                else
                                {
                                    // A sold-out product shows the productoagotado resource image,
                                    // and the AccessibleName set here makes the first check of
                                    // this handler ignore its clicks.
                                    btnreferencia_.Image = Properties.Resources.productoagotado;
                                    btnreferencia_.ImageAlign = ContentAlignment.TopCenter;
                                    btnreferencia_.BackgroundImageLayout = ImageLayout.Stretch;
                                    btnreferencia_.AccessibleName = "Producto agotado";
                                }

                                // New buttons reuse this handler, so clicking one runs the
                                // reference lookup below with its IdReferencia.
                                btnreferencia_.Click += new EventHandler(btnreferencia_Click);
                                columnapanel += 110;

                                pnlreferencias.Controls.Add(btnreferencia_);
                                pnlreferencias.Controls.Add(lblreferencia);
                                pnlreferencias.Controls.Add(lblreferencia_);
                                pnlreferencias.Controls.Add(lblprecioventa);
                                row++;
                            }
                            // A row with a split name takes 126 pixels instead of 116 so the extra
                            // label line fits.
                            if (salto)
                                filapanel += 126;
                            else
                                filapanel += 116;

                            columnapanel = pnlreferencias.Left - 1;
                            row--;
                        }
                        // Returning here keeps a subgroup that has rows from also being tried as a
                        // reference code.
                        return;
                    }
                }

                // Reached when the Tag is not "1" or the subgroup has no rows. A Name that is not
                // a known reference is ignored without any message; a known one is put in
                // txtCodigoRef and loaded by CargarInfoReferencia.
                if (!clsReferencias.ExisteReferenciaPOS(btnreferencia.Name))
                    return;

                txtCodigoRef.Text = btnreferencia.Name;
                CargarInfoReferencia();
            }
            catch (Exception ex)
            {
                // Any exception is shown modally in frmErrores, which is disposed after it closes;
                // the other handlers in this file use the same pattern.
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
            finally
            {
                // Runs whether the method returned early, finished or failed, so the table is
                // always disposed.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Shows the next page of active groups. gposicion_familia holds the index where the next
        /// page starts. With 3 columns and 2 rows (page size 6), 14 groups and gposicion_familia at
        /// 6, a click draws groups 6 to 11 and sets it to 12. The next click draws 12 and 13 and
        /// sets it to 18. A further click returns at once because 18 is at least 14.
        /// </summary>
        private void btnfamiliaadelante_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsGrupos.SeleccionarActivosPOS();
                int filapanel = pnlFamilias.Top + 1;
                int columnapanel = pnlFamilias.Left - 1;
                int registrocolumna = 0;
                int totalcolumnastpv = drarolorLogin.NumColumnaFamiliaTPV;
                int totalfilastpv = drarolorLogin.NumFilasFamiliaTPV;
                // Returning before Controls.Clear leaves the current page on screen when there is
                // nothing further.
                if (gposicion_familia >= dt.Rows.Count)
                    return;

                pnlFamilias.Controls.Clear();
                int gposicion_familia_old = gposicion_familia;
                // The position moves by a whole page even when the last page is partial;
                // btnfamiliaatras_Click subtracts the same page size.
                gposicion_familia = gposicion_familia + (totalcolumnastpv * totalfilastpv);
                // Stepping works as in btnreferencia_Click: i advances once per button in the
                // inner loop, and the i-- at the end offsets the outer increment.
                for (int i = gposicion_familia_old; i < dt.Rows.Count; i++)
                {
                    if (registrocolumna == (totalcolumnastpv * totalfilastpv))
                        break;

                    // The first group of the new page is loaded through CargarProductos, so a page
                    // change also changes the products shown.
                    if (i == gposicion_familia_old)
                        CargarProductos(dt.Rows[i]["IdGrupo"].ToString(), dt.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart());

                    for (int j = 0; j < totalcolumnastpv; j++)
                    {
                        // A partial last row ends the method after the last group.
                        if (i >= dt.Rows.Count)
                            return;

                        registrocolumna++;
                        Button btnfamilia = new Button();
                        // Buttons are 90x48, placed 93 pixels apart across and 49 pixels apart
                        // down. Name holds the IdGrupo, and clicks go to btngrupo_Click.
                        btnfamilia.Size = new Size(90, 48);
                        btnfamilia.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular);
                        btnfamilia.FlatStyle = FlatStyle.Flat;
                        if (dt.Rows[i]["colorboton"].ToString() != "")
                        {
                            btnfamilia.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[i]["colorboton"].ToString());
                            if (dt.Rows[i]["colorboton"].ToString() == "Transparent")
                                btnfamilia.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                            else
                                btnfamilia.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[i]["colorboton"].ToString());
                        }
                        else
                        {
                            btnfamilia.BackColor = Color.WhiteSmoke;
                            btnfamilia.FlatAppearance.BorderColor = Color.WhiteSmoke;
                        }
                        if (dt.Rows[i]["colorletra"].ToString() != "")
                            btnfamilia.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[i]["colorletra"].ToString());
                        btnfamilia.Top = filapanel;
                        btnfamilia.Left = columnapanel;
                        btnfamilia.Name = dt.Rows[i]["IdGrupo"].ToString();
                        btnfamilia.Text = dt.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart();
                        // When the group image exists, the text is cleared so only the image
                        // shows.
                        if (File.Exists(dt.Rows[i]["RutaImagen"].ToString()))
                        {
                            btnfamilia.Image = Image.FromFile(dt.Rows[i]["RutaImagen"].ToString());
                            btnfamilia.BackgroundImageLayout = ImageLayout.Stretch;
                            btnfamilia.ImageAlign = ContentAlignment.TopCenter;
                            btnfamilia.Text = "";
                        }
                        btnfamilia.Click += new EventHandler(btngrupo_Click);
                        pnlFamilias.Controls.Add(btnfamilia);

                        columnapanel += 93;
                        i++;
                    }
                    filapanel += 49;
                    columnapanel = pnlFamilias.Left - 1;
                    i--;
                }
            }
            catch (Exception ex)
            {
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Shows the previous page of groups. gposicion_familia points one page past the page on
        /// screen, so drawing starts two page sizes back.
        /// </summary>
        private void btnfamiliaatras_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsGrupos.SeleccionarActivosPOS();
                int filapanel = pnlFamilias.Top + 1;
                int columnapanel = pnlFamilias.Left - 1;
                int registrocolumna = 0;
                // Counted before Clear: the number of buttons on the page being left. It lowers
                // the loop's upper limit.
                int cantcontrolesanteriores = pnlFamilias.Controls.Count;
                int totalcolumnastpv = drarolorLogin.NumColumnaFamiliaTPV;
                int totalfilastpv = drarolorLogin.NumFilasFamiliaTPV;
                // On the first page gposicion_familia is at most one page size, so the click does
                // nothing.
                if (gposicion_familia <= (totalcolumnastpv * totalfilastpv))
                    return;

                pnlFamilias.Controls.Clear();
                int gposicion_familia_old = gposicion_familia;
                gposicion_familia = gposicion_familia - (totalcolumnastpv * totalfilastpv);
                // Example with page size 6 and 14 groups, with groups 12 and 13 on screen and
                // gposicion_familia at 18. The count is 2 and gposicion_familia becomes 12.
                // Drawing starts at 18 - 12 = 6, the limit is 14 - 2 = 12, and groups 6 to 11 are
                // drawn.
                for (int i = gposicion_familia_old - ((totalcolumnastpv * totalfilastpv) * 2); i < dt.Rows.Count - cantcontrolesanteriores; i++)
                {
                    if (registrocolumna == (totalcolumnastpv * totalfilastpv))
                        break;

                    if (i == gposicion_familia_old - ((totalcolumnastpv * totalfilastpv) * 2))
                        CargarProductos(dt.Rows[i]["IdGrupo"].ToString(), dt.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart());

                    for (int j = 0; j < totalcolumnastpv; j++)
                    {
                        // Reaching the limit ends the method, as the end of the data does in the
                        // forward handler.
                        if (i >= dt.Rows.Count - cantcontrolesanteriores)
                            return;

                        registrocolumna += 1;
                        Button btnfamilia = new Button();
                        btnfamilia.Size = new Size(90, 48);
                        btnfamilia.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular);
                        btnfamilia.FlatStyle = FlatStyle.Flat;
                        if (dt.Rows[i]["colorboton"].ToString() != "")
                        {
                            btnfamilia.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[i]["colorboton"].ToString());
                            if (dt.Rows[i]["colorboton"].ToString() == "Transparent")
                                btnfamilia.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                            else
                                btnfamilia.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[i]["colorboton"].ToString());
                        }
                        else
                        {
                            btnfamilia.BackColor = Color.WhiteSmoke;
                            btnfamilia.FlatAppearance.BorderColor = Color.WhiteSmoke;
                        }
                        if (dt.Rows[i]["colorletra"].ToString() != "")
                            btnfamilia.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dt.Rows[i]["colorletra"].ToString());
                        btnfamilia.Top = filapanel;
                        btnfamilia.Left = columnapanel;
                        btnfamilia.Name = dt.Rows[i]["IdGrupo"].ToString();
                        btnfamilia.Text = dt.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart();
                        if (File.Exists(dt.Rows[i]["RutaImagen"].ToString()))
                        {
                            btnfamilia.Image = Image.FromFile(dt.Rows[i]["RutaImagen"].ToString());
                            btnfamilia.BackgroundImageLayout = ImageLayout.Stretch;
                            btnfamilia.ImageAlign = ContentAlignment.TopCenter;
                            btnfamilia.Text = "";
                        }
                        btnfamilia.Click += new EventHandler(btngrupo_Click);

                        pnlFamilias.Controls.Add(btnfamilia);

                        columnapanel += 93;
                        i++;
                    }
                    filapanel += 49;
                    columnapanel = pnlFamilias.Left - 1;
                    i--;
                }
            }
            catch (Exception ex)
            {
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Scrolls the reference panel down by 160 pixels, stopping at Maximum. For example, value
        /// 400 with maximum 500 goes to 500, not 560.
        /// </summary>
        private void btnbajarreferencias_Click(object sender, EventArgs e)
        {
            if ((pnlreferencias.VerticalScroll.Value + 160) <= pnlreferencias.VerticalScroll.Maximum)
            {
                int valor = pnlreferencias.VerticalScroll.Value + 160;
                pnlreferencias.VerticalScroll.Value = valor;
                pnlreferencias.VerticalScroll.Value = valor;
            }
            else
            {
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Maximum;
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Maximum;
            }
        }

        /// <summary>
        /// Scrolls up by 160 pixels, stopping at Minimum. For example, value 100 goes to the
        /// minimum rather than -60.
        /// </summary>
        private void btnsubirreferencias_Click(object sender, EventArgs e)
        {
            if ((pnlreferencias.VerticalScroll.Value - 160) >= pnlreferencias.VerticalScroll.Minimum)
            {
                int valor = pnlreferencias.VerticalScroll.Value - 160;
                pnlreferencias.VerticalScroll.Value = valor;
                pnlreferencias.VerticalScroll.Value = valor;
            }
            else
            {
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Minimum;
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Minimum;
            }
        }

        /// <summary>
        /// Binds grdDetalle to the table SeleccionarDetalleTicketConfigurar returns for the literal
        /// key "**NINGUNO**", then hides, sizes, retitles and formats its columns by name. Columns
        /// used without a check must exist in that result. For a missing one the name indexer gives
        /// null, the next member access throws, and the remaining settings are skipped after the
        /// error dialog.
        /// </summary>
        private void ConfiguraGrid()
        {
            try
            {
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetalleTicketConfigurar("**NINGUNO**");
                grdDetalle.Columns["ID"].Visible = false;
                grdDetalle.Columns["Numero"].Visible = false;
                grdDetalle.Columns["IdReferencia"].Visible = false;
                grdDetalle.Columns["Descuento"].Visible = false;
                grdDetalle.Columns["IVA"].Visible = false;
                grdDetalle.Columns["oculto"].Visible = false;
                grdDetalle.Columns["impoconsumo"].Visible = false;
                grdDetalle.Columns["imprimir"].Visible = false;
                grdDetalle.Columns["comandaenviada"].Visible = false;
                grdDetalle.Columns["fechaenviocomanda"].Visible = false;
                grdDetalle.Columns["costo"].Visible = false;
                grdDetalle.Columns["idbodega"].Visible = false;
                grdDetalle.Columns["estado"].Visible = false;
                grdDetalle.Columns["ipc"].Visible = false;
                grdDetalle.Columns["icui"].Visible = false;
                grdDetalle.Columns["ibua"].Visible = false;
                // These four columns are hidden only when the grid reports it contains them.
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["tipo"])) grdDetalle.Columns["tipo"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["ipc"])) grdDetalle.Columns["ipc"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["idregistro"])) grdDetalle.Columns["idregistro"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["idvendedor"])) grdDetalle.Columns["idvendedor"].Visible = false;

                grdDetalle.Columns["IdReferencia"].Width = 100;
                grdDetalle.Columns["Descripcion"].Width = 200;
                grdDetalle.Columns["Cantidad"].Width = 55;
                grdDetalle.Columns["Descuento"].Width = 60;
                grdDetalle.Columns["Valor"].Width = 70;
                grdDetalle.Columns["SubTotal"].Width = 75;
                grdDetalle.Columns["IVA"].Width = 40;

                grdDetalle.Columns["Descripcion"].HeaderText = "Descripción";
                grdDetalle.Columns["IdReferencia"].HeaderText = "Código";
                grdDetalle.Columns["Cantidad"].HeaderText = "Cant";
                grdDetalle.Columns["Descuento"].HeaderText = "Desc";
                grdDetalle.Columns["SubTotal"].HeaderText = "Total";
                grdDetalle.Columns["estado"].HeaderText = "Est";
                grdDetalle.Columns["Valor"].HeaderText = "Precio";
                grdDetalle.Columns["ipc"].HeaderText = "IPC";
                grdDetalle.Columns["icui"].HeaderText = "ICUI";
                grdDetalle.Columns["ibua"].HeaderText = "IBUA";

                grdDetalle.Columns["Valor"].DefaultCellStyle.Format = "c0";
                grdDetalle.Columns["ipc"].DefaultCellStyle.Format = "c0";
                grdDetalle.Columns["ibua"].DefaultCellStyle.Format = "c2";
                // The quantity column and the quantity editor's mask both use "c" plus
                // NumDecimalInventario. For example, 3 gives "c3", a currency format with three
                // decimals.
                grdDetalle.Columns["Cantidad"].DefaultCellStyle.Format = "c" + drarolorLogin.NumDecimalInventario;
                grdDetalle.Columns["SubTotal"].DefaultCellStyle.Format = "c0";
                grdDetalle.Columns["costo"].DefaultCellStyle.Format = "c2";

                txtCantidad_Modifica_Ref.Properties.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
            }
            catch (Exception ex)
            {
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
        }

        /// <summary>
        /// Resets the header fields and form flags for a new document. The three dates go to the
        /// current time, both combos to no selection, and the discount and tip percentages to zero.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtObservaciones.Text = "";
            txtVale.Text = "";
            Totales_PorcDescuento = 0;
            Totales_PorcentajePropina = 0;
            cmbVendedor.SelectedIndex = -1;
            gIdMesero = "";
            gIdEstudiante = "";
            txtNombreEstudiante.Text = "";
            dtmFecha = DateTime.Now;
            dtmFechaVencimiento = DateTime.Now;
            dtmFechaCreacion = DateTime.Now;
            chkAnulado.Checked = false;
            chkespera.Checked = false;
            chkTrasmitido.Checked = false;
            lblTiempoTrans.Text = "00:00";
            cmbSede.SelectedIndex = -1;
            mensajemostrado_uvt = false;
            grescatada = false;            
        }

        /// <summary>
        /// Clears the pending item's fields, including its code and registro id. The quantity
        /// editor goes back to 1 and the price editor to 0, while LecturaItems_CantidadRef itself
        /// becomes 0.
        /// </summary>
        private void LimpiarControlesLecturaItems()
        {
            LecturaItems_ID = "";
            LecturaItems_CodigoRef = "";
            LecturaItems_DescripcionRef = "";
            LecturaItems_IdRegistro = "";
            LecturaItems_CantidadRef = 0;
            LecturaItems_Valor = 0;
            LecturaItems_IVA = 0;
            LecturaItems_IPC = 0;
            LecturaItems_IBUA = 0;
            LecturaItems_ICUI = 0;
            LecturaItems_DescuentoRef = 0;
            LecturaItems_Impoconsumo = 0;
            LecturaItems_Costo = 0;
            LecturaItems_IdBodega = "";
            LecturaItems_EsServicio = false;

            txtDescripcion_Modifica_Ref.Text = "";
            txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
            txtValor_Modifica_Ref.EditValue = decimal.Parse("0");
        }

        /// <summary>
        /// Zeroes every running total. The discount and tip percentages are also zeroed by
        /// LimpiarControles.
        /// </summary>
        private void LimpiarControlesSubtotales()
        {
            Totales_TotalUnidades = 0;
            Totales_TotalAntesDescuento = 0;
            Totales_TotalDescuento = 0;
            Totales_ValorIVA = 0;
            Totales_IPC = 0;
            Totales_IBUA = 0;
            Totales_ICUI = 0;
            Totales_TotalImpoconsumo = 0;
            Totales_PorcentajePropina = 0;
            Totales_TotalPropina = 0;
            Totales_TotalFactura = 0;
            Totales_PorcDescuento = 0;
        }

        /// <summary>
        /// Works like LimpiarControlesLecturaItems but also empties txtCodigoRef, leaves
        /// LecturaItems_CodigoRef and LecturaItems_IdRegistro as they are, and reports errors
        /// through frmErrores.
        /// </summary>
        private void LimpiarControlesDetalle()
        {
            try
            {
                LecturaItems_ID = "";
                txtCodigoRef.Text = "";
                LecturaItems_DescripcionRef = "";
                LecturaItems_CantidadRef = decimal.Parse("0");
                LecturaItems_Valor = decimal.Parse("0");
                LecturaItems_DescuentoRef = decimal.Parse("0");
                LecturaItems_IVA = decimal.Parse("0");
                LecturaItems_IPC = decimal.Parse("0");
                LecturaItems_ICUI = decimal.Parse("0");
                LecturaItems_IBUA = decimal.Parse("0");
                LecturaItems_Impoconsumo = decimal.Parse("0");
                LecturaItems_Costo = decimal.Parse("0");
                LecturaItems_IdBodega = "";
                LecturaItems_EsServicio = false;

                txtDescripcion_Modifica_Ref.Text = "";
                txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
                txtValor_Modifica_Ref.EditValue = decimal.Parse("0");
            }
            catch (Exception ex)
            {
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
        }

        /// <summary>
        /// Loads the client with the given document number into the form and returns true only when
        /// the client exists and is active. An unknown number leads to an offer to create the
        /// client. An inactive client and any exception both return false.
        /// </summary>
        public bool CargarCliente(string Nit)
        {
            DataTable dt = new DataTable();
            try
            {
                txtIdCliente.Text = Nit;
                dt = clsClientes.Seleccionar(txtIdCliente.Text);
                if (dt.Rows.Count == 0)
                {
                    txtNombreCliente.Text = "";
                    if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", txtIdCliente.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        txtIdCliente.Text = "";
                        txtIdCliente.Focus();
                        return false;
                    }
                    else
                    {
                        // Opens the client form modally with the number prefilled and then reads
                        // back its gdocumento. The recursive call checks the result again: if the
                        // client still does not exist, the same question is asked. This repeats
                        // until a client loads or the user answers No.
                        Formularios.drarolorMaestroClientesPos frmMaestroClientesPos = new Formularios.drarolorMaestroClientesPos(txtIdCliente.Text);
                        frmMaestroClientesPos.StartPosition = FormStartPosition.CenterScreen;
                        frmMaestroClientesPos.gcrear_desde_documento = true;
                        frmMaestroClientesPos.ShowDialog();
                        txtIdCliente.Text = frmMaestroClientesPos.gdocumento;
                        bool creado = CargarCliente(txtIdCliente.Text);
                        frmMaestroClientesPos.Dispose();
                        return creado;
                    }
                }
                else
                {
                    // Estado is converted from its string form, so "True" and "False" are
                    // accepted. Any other text throws and ends in the catch block, which returns
                    // false.
                    if (!Convert.ToBoolean(dt.Rows[0]["Estado"].ToString()))
                    {
                        MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dt.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtIdCliente.Focus();
                        txtIdCliente.SelectAll();
                        return false;
                    }
                    txtNombreCliente.Text = dt.Rows[0]["Nombres"].ToString();
                    // The due date is set only while txtNumero is empty. An empty diascredito
                    // counts as 0 days, and "30" gives now plus 30 days.
                    if (txtNumero.Text == "")
                    {
                        dtmFechaVencimiento = DateTime.Now;
                        dtmFechaVencimiento = dtmFechaVencimiento.AddDays(double.Parse(dt.Rows[0]["diascredito"].ToString() == "" ? "0" : dt.Rows[0]["diascredito"].ToString()));
                    }
                    // The branch combo is rebound to the client's active branches, with no
                    // selection made.
                    cmbSede.DataSource = clsSucursales.SeleccionarActivos(txtIdCliente.Text);
                    cmbSede.ValueMember = "Codigo";
                    cmbSede.DisplayMember = "Descripcion";
                    cmbSede.SelectedIndex = -1;
                }
                return true;
            }
            catch (Exception ex)
            {
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
                return false;
            }
            finally
            {
                // Each recursive call disposes its own table.
                dt.Dispose();
            }
        }


        /// <summary>
        /// Closes the form. A numbered document with no lines is passed to
        /// clsFacturacion.LibararMesas. A document with lines must save through GuardarFactura, or
        /// the form stays open. With no number and no lines, the form just closes.
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            try
            {
                // Both checks cast the grid's DataSource to DataTable; any other source throws and
                // ends in the error dialog.
                if (txtNumero.Text != "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    clsFacturacion.LibararMesas(txtNumero.Text);
                }
                else
                {
                    if (((DataTable)grdDetalle.DataSource).Rows.Count > 0)
                        if (!GuardarFactura())
                            return;
                }
                // Close does not end this handler, so the code below still runs after it.
                this.Close();

                // When gsepararcuenta is set, no table form is opened.
                if (!gsepararcuenta)
                {
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        // MapaMesasActivo "1" selects drarolorMapaMesas, and any other value
                        // selects drarolorCargarMesas. The form is created by type name; a null
                        // assembly name makes Activator look the type up in the executing
                        // assembly. It is shown centered only when General.ValidaFormAbierto
                        // returns false.
                        Form frmMapaMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (!General.ValidaFormAbierto(frmMapaMesas))
                        {
                            frmMapaMesas.StartPosition = FormStartPosition.CenterScreen;
                            frmMapaMesas.BringToFront();
                            frmMapaMesas.Show();
                        }
                        else
                            frmMapaMesas.BringToFront();
                    }
                    else
                    {
                        Form frmCargarMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (!General.ValidaFormAbierto(frmCargarMesas))
                        {
                            frmCargarMesas.StartPosition = FormStartPosition.CenterScreen;
                            frmCargarMesas.BringToFront();
                            frmCargarMesas.Show();
                        }
                        else
                            frmCargarMesas.BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
        }
    }
}
