/*
 * Builds the product and group button panels of the point-of-sale billing form and handles clicks,
 * paging and scrolling on them, along with grid setup, field clearing, customer loading and
 * closing the ticket. Group buttons are drawn one page at a time into pnlFamilias. The shared
 * field gposicion_familia holds the index just past the page on screen, so the forward and back
 * handlers move it only in whole pages, and the first group of each new page has its products
 * loaded through CargarProductos. Product buttons are built in pnlreferencias by
 * btnreferencia_Click, which is also their own click handler. Before either panel is rebuilt,
 * LiberarControles disposes the old buttons together with their images and fonts. Exceptions in
 * the handlers are shown modally in frmErrores and do not propagate.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.OleDb;

using System.IO;
using SELRAZO.ReglasNegocio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DevExpress.XtraBars;


namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosBar : System.Windows.Forms.Form
    {
        #region EventosFormulario

        /// <summary>
        /// Handles two kinds of button. A button tagged "1" replaces the contents of pnlreferencias
        /// with one button per row that SeleccionarSubgruposReferencias returns, NumColumnas to a
        /// row. Any other button, or a tagged one whose query returns no rows, has its Name tried
        /// as a reference code; if ExisteReferenciaPOS accepts it, the code goes into txtCodigoRef
        /// and CargarInfoReferencia runs. The buttons built here use this same handler with an
        /// empty Tag, so clicking them takes the second path.
        /// </summary>
        private void btnreferencia_Click(object sender, System.EventArgs e)
        {
            DataTable tbl = new DataTable();

            System.Windows.Forms.Button btngroup = (Button)sender;
            try
            {
                // Sold-out product buttons receive an AccessibleName further down, so clicks on
                // them stop here and add nothing to the ticket. Any other button that has an
                // AccessibleName is ignored in the same way.
                if (btngroup.AccessibleName != null)
                {
                    return;
                }

                if (btngroup.Tag.ToString() == "1")
                {

                    // The query receives the current IdGrupo and the clicked button's Name. Its
                    // rows must carry every column read below: colorboton, colorletra,
                    // IdReferencia, Referencia, productoagotado, RutaImagen and the PrecioVenta
                    // column of the active price list.
                    tbl = clsReferencias.SeleccionarSubgruposReferencias(IdGrupo, btngroup.Name);


                    if (tbl.Rows.Count > 0)
                    {
                        System.Windows.Forms.Button btn;
                        btn = (Button)sender;
                        // The clicked button is passed as the control to keep, so it is not
                        // disposed while its own Click handler is still running. Clear then only
                        // detaches it from the panel.
                        LiberarControles(pnlreferencias, sender);
                        pnlreferencias.Controls.Clear();

                        // The panel's own Top and Left, each less one, serve as the first cell's
                        // coordinates inside the panel. The grid is therefore offset within the
                        // panel by the panel's position on the form.
                        int inicio_fil = pnlreferencias.Top - 1;
                        int inicio_col = pnlreferencias.Left - 1;

                        int NumColumnas = drarolorLogin.CantidadColumnasPV;
                        // With no columns the inner loop never advances i, and the outer loop
                        // would repeat the same row without end. By this point the panel has
                        // already been emptied, so it stays blank.
                        if (NumColumnas <= 0) return;

                        // Records whether any name in the current row was split over two labels.
                        // That decides how far down the next row starts.
                        bool mayorquince = false;
                        string Nombre = "";
                        string NombreProducto = "";
                        // The inner loop advances i once per button, and the step back at the end
                        // of each row cancels the outer increment. Example with 7 rows and 3
                        // columns: rows 0-2 and 3-5 fill two lines, row 6 starts a third, and the
                        // check inside the inner loop returns once i reaches 7.
                        for (int i = 0; i < tbl.Rows.Count; i++)
                        {
                            mayorquince = false;

                            for (int j = 0; j < NumColumnas; j++)
                            {
                                // Reached when the rows run out partway through a line of buttons.
                                // The method ends here, skipping the row-height step because no
                                // further row follows.
                                if (i == tbl.Rows.Count)
                                {
                                    return;
                                }

                                System.Windows.Forms.Button btn_referencia = new Button();
                                System.Windows.Forms.Label lblNombreReferencia = new Label();
                                System.Windows.Forms.Label lblNombreReferencia2 = new Label();
                                System.Windows.Forms.Label lblPrecioVenta = new Label();

                                // Each cell is a 110x90 flat button with three 13-pixel labels
                                // beneath it, placed 89, 100 and 111 pixels below the button's
                                // top.
                                btn_referencia.Size = new Size(110, 90);
                                btn_referencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 7);
                                btn_referencia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                                lblNombreReferencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 7);
                                lblNombreReferencia2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7);
                                lblPrecioVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 7);

                                // Colours are stored as known colour names, or as the hex value of a
                                // custom colour, and read with ColorDesdeNombre. A Transparent button
                                // gets a WhiteSmoke border so its outline still shows. Empty means
                                // WhiteSmoke for both.
                                if (tbl.Rows[i]["colorboton"].ToString() != "")
                                {
                                    btn_referencia.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tbl.Rows[i]["colorboton"].ToString());
                                    if (tbl.Rows[i]["colorboton"].ToString() == "Transparent")
                                        btn_referencia.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                                    else
                                        btn_referencia.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tbl.Rows[i]["colorboton"].ToString());

                                }
                                else
                                {
                                    btn_referencia.BackColor = Color.WhiteSmoke;
                                    btn_referencia.FlatAppearance.BorderColor = Color.WhiteSmoke;
                                }

                                // Without colorletra the button keeps its default text colour.
                                if (tbl.Rows[i]["colorletra"].ToString() != "")
                                    btn_referencia.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tbl.Rows[i]["colorletra"].ToString());

                                btn_referencia.Top = inicio_fil;
                                btn_referencia.Left = inicio_col;

                                // The button's Name carries IdReferencia; when the button is
                                // clicked, this handler checks it as a reference code.
                                btn_referencia.Name = tbl.Rows[i]["IdReferencia"].ToString();
                                NombreProducto = tbl.Rows[i]["Referencia"].ToString().TrimStart().TrimEnd();
                                lblNombreReferencia.Height = 13;
                                lblNombreReferencia.Width = 108;
                                lblNombreReferencia2.Height = 13;
                                lblNombreReferencia2.Width = 100;
                                // Names of up to 15 characters are written whole into both name
                                // labels. Longer names are split: the first 15 characters go on
                                // the first label and the remainder on the second. Example: a
                                // 22-character name gives Substring(0, 15), then Substring(15, 22
                                // - 15), which is the last 7 characters. Both branches place the
                                // labels at the same offsets.
                                if (NombreProducto.Length <= 15)
                                {
                                    lblNombreReferencia.Top = btn_referencia.Top + 89;
                                    lblNombreReferencia.Left = inicio_col;
                                    lblNombreReferencia2.Top = btn_referencia.Top + 100;
                                    lblNombreReferencia2.Left = inicio_col;
                                    lblPrecioVenta.Top = btn_referencia.Top + 111;
                                    lblPrecioVenta.Left = inicio_col;
                                    lblNombreReferencia.Name = "lblreferencia" + tbl.Rows[i]["IdReferencia"].ToString();
                                    lblNombreReferencia.Text = NombreProducto;
                                    lblNombreReferencia2.Name = "lblreferencia" + tbl.Rows[i]["IdReferencia"].ToString();
                                    lblNombreReferencia2.Text = NombreProducto;
                                }
                                else
                                {
                                    lblNombreReferencia.Top = btn_referencia.Top + 89;
                                    lblNombreReferencia.Left = inicio_col;
                                    lblNombreReferencia2.Top = btn_referencia.Top + 100;
                                    lblNombreReferencia2.Left = inicio_col;
                                    lblPrecioVenta.Top = btn_referencia.Top + 111;
                                    lblPrecioVenta.Left = inicio_col;
                                    lblNombreReferencia.Name = "lblreferencia" + tbl.Rows[i]["IdReferencia"].ToString();
                                    lblNombreReferencia.Text = NombreProducto.Substring(0, 15);
                                    lblNombreReferencia2.Name = "lblreferencia" + tbl.Rows[i]["IdReferencia"].ToString();
                                    lblNombreReferencia2.Text = NombreProducto.Substring(15, NombreProducto.Length - lblNombreReferencia.Text.Length);
                                    mayorquince = true;
                                }
                                lblPrecioVenta.Name = "lblprecioventa" + tbl.Rows[i]["IdReferencia"].ToString();
                                // The price column is chosen by the active price list; with
                                // IdListaPrecios "2" it reads PrecioVenta2. The value is parsed by
                                // Decimal.Parse under the current culture and formatted with "c0",
                                // so no decimals are shown.
                                lblPrecioVenta.Text = "$" + Decimal.Parse(tbl.Rows[i]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                lblPrecioVenta.Width = 110;
                                lblPrecioVenta.Height = 13;

                                // An empty Tag marks this as a product button, so its clicks skip
                                // the group branch and reach ExisteReferenciaPOS.
                                btn_referencia.Tag = "";
                                if (tbl.Rows[i]["productoagotado"].ToString() != "1")
                                {
                                    // When the image file exists, the button shows the picture and
                                    // the labels carry the name and price. Image.FromFile keeps
                                    // the file open until the image is disposed, which
                                    // LiberarControles does on the next rebuild of the panel.
                                    if (System.IO.File.Exists(tbl.Rows[i]["RutaImagen"].ToString()))
                                    {

                                        btn_referencia.Image = Image.FromFile(tbl.Rows[i]["RutaImagen"].ToString());
                                        btn_referencia.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                        btn_referencia.BackgroundImageLayout = ImageLayout.Stretch;

                                    }
                                    else
                                    {
                                        // With no image on disk, the trimmed name and the price
                                        // are written on two lines of the button itself, and all
                                        // three labels are hidden.
                                        Nombre = tbl.Rows[i]["Referencia"].ToString().TrimStart().TrimEnd() + Environment.NewLine;
                                        Nombre += "$" + Decimal.Parse(tbl.Rows[i]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                        btn_referencia.Text = Nombre;
                                        lblPrecioVenta.Visible = false;
                                        lblNombreReferencia2.Visible = false;
                                        lblNombreReferencia.Visible = false;
                                    }
                                }
                                else
                                {
                                    // A sold-out product gets the productoagotado resource image
                                    // and keeps its labels visible. The AccessibleName set here is
                                    // what makes the check at the top of this handler ignore its
                                    // clicks.
                                    btn_referencia.Image = global::SELRAZO.Properties.Resources.productoagotado;
                                    btn_referencia.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                    btn_referencia.BackgroundImageLayout = ImageLayout.Stretch;
                                    btn_referencia.AccessibleName = "Producto agotado";
                                }
                                btn_referencia.Click += new System.EventHandler(btnreferencia_Click);

                                // Columns step by 110 pixels, the button width, so neighbouring
                                // buttons touch.
                                inicio_col += 110;
                                pnlreferencias.Controls.Add(btn_referencia);
                                pnlreferencias.Controls.Add(lblNombreReferencia);
                                pnlreferencias.Controls.Add(lblNombreReferencia2);
                                pnlreferencias.Controls.Add(lblPrecioVenta);

                                i++;

                            }
                            // Rows that hold a split name move the next row down 126 pixels, and
                            // other rows move it 116, even though the labels sit at the same
                            // offsets in both cases.
                            if (mayorquince)
                                inicio_fil += 126;
                            else
                                inicio_fil += 116;

                            inicio_col = pnlreferencias.Left - 1;

                            i--;
                        }
                        return;
                    }
                }

                // Reached by product buttons, and by a tagged button whose query returned no rows;
                // either way the button's Name is tried as a reference code.
                if (clsReferencias.ExisteReferenciaPOS(btngroup.Name))
                {
                    txtCodigoRef.Text = btngroup.Name;
                    CargarInfoReferencia();
                }
            }
            catch (Exception ex)
            {
                // The error form is shown modally over this form and then disposed, and the
                // handler ends without rethrowing.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);

                frm.Dispose();
            }
            finally
            {
                tbl.Dispose();
            }
        }

        /// <summary>
        /// Shows the next page of active POS groups in pnlFamilias. The page starts at
        /// gposicion_familia, and the field then moves on by one page size. Example with 4 columns
        /// x 3 rows = 12 and 30 groups, field at 12: this call shows groups 12-23 and sets the
        /// field to 24; the next shows 24-29 and sets 36; after that 36 &gt;= 30, so the call
        /// returns without changes.
        /// </summary>
        private void btnfamiliaadelante_Click(object sender, EventArgs e)
        {
            DataTable tblgrupo = new DataTable();
            try
            {
                // The group list is reloaded on every click, so the page indices are always taken
                // against the current set of active groups.
                tblgrupo = clsGrupos.SeleccionarActivosPOS();

                int limitesup_fil = pnlFamilias.Top + 1;
                int limitesup_col = pnlFamilias.Left - 1;


                int col = 0;

                // Page size is NumColumnas x NumFilas from the login settings.
                int NumColumnas = drarolorLogin.NumColumnaFamiliaTPV;

                int NumFilas = drarolorLogin.NumFilasFamiliaTPV;

                // No groups remain past the page on screen, so the panel is left as it is.
                if (gposicion_familia >= tblgrupo.Rows.Count)
                {
                    return;
                }
                else
                {
                    // Passing null keeps nothing, so every control in the group panel is disposed
                    // before the new page is drawn.
                    LiberarControles(pnlFamilias, null);
                    this.pnlFamilias.Controls.Clear();
                    int posicion_inicio = gposicion_familia;
                    // The field advances by a full page even when fewer groups remain, because the
                    // back handler's arithmetic subtracts whole pages from it.
                    gposicion_familia += (NumColumnas * NumFilas);

                    // The inner loop advances x once per button and the step back after each row
                    // cancels the outer increment, the same scheme as the product grid. col counts
                    // the buttons drawn and ends the page once it reaches the page size.
                    for (int x = posicion_inicio; x < tblgrupo.Rows.Count; x++)
                    {
                        if (col == (NumColumnas * NumFilas))
                        {
                            break;
                        }
                        else
                        {
                            // The first group on the new page also has its products loaded, so the
                            // product panel follows the page change.
                            if (x == posicion_inicio)
                                CargarProductos(tblgrupo.Rows[x]["IdGrupo"].ToString(), tblgrupo.Rows[x]["Grupo"].ToString().TrimEnd().TrimStart());


                            for (int j = 0; j < NumColumnas; j++)
                            {
                                // Ends the method when the groups run out partway through a row.
                                if (x >= tblgrupo.Rows.Count)
                                {
                                    return;
                                }

                                col++;

                                System.Windows.Forms.Button btngroup = new Button();
                                // Group buttons are 90x48, placed every 93 pixels across and 49
                                // pixels down.
                                btngroup.Size = new Size(90, 48);
                                btngroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 7, System.Drawing.FontStyle.Regular);
                                btngroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                                // Same colour rules as the product buttons: known names or hex
                                // values through ColorDesdeNombre, a WhiteSmoke border on
                                // Transparent, and WhiteSmoke when no colour is set.
                                if (tblgrupo.Rows[x]["colorboton"].ToString() != "")
                                {
                                    btngroup.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tblgrupo.Rows[x]["colorboton"].ToString());
                                    if (tblgrupo.Rows[x]["colorboton"].ToString() == "Transparent")
                                        btngroup.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                                    else
                                        btngroup.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tblgrupo.Rows[x]["colorboton"].ToString());
                                }
                                else
                                {
                                    btngroup.BackColor = Color.WhiteSmoke;
                                    btngroup.FlatAppearance.BorderColor = Color.WhiteSmoke;
                                }

                                if (tblgrupo.Rows[x]["colorletra"].ToString() != "")
                                    btngroup.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tblgrupo.Rows[x]["colorletra"].ToString());

                                btngroup.Top = limitesup_fil;
                                btngroup.Left = limitesup_col;
                                btngroup.Name = tblgrupo.Rows[x]["IdGrupo"].ToString();
                                btngroup.Text = tblgrupo.Rows[x]["Grupo"].ToString().TrimEnd().TrimStart();

                                // When the image file exists, the group name is removed and only
                                // the picture shows.
                                if (System.IO.File.Exists(tblgrupo.Rows[x]["RutaImagen"].ToString()))
                                {

                                    btngroup.Image = Image.FromFile(tblgrupo.Rows[x]["RutaImagen"].ToString());
                                    btngroup.BackgroundImageLayout = ImageLayout.Stretch;
                                    btngroup.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                    btngroup.Text = "";

                                }
                                // These buttons are handled by btngrupo_Click, and their Name
                                // holds IdGrupo.
                                btngroup.Click += new System.EventHandler(btngrupo_Click);
                                pnlFamilias.Controls.Add(btngroup);
                                limitesup_col += 93;
                                x++;
                            }
                            limitesup_fil += 49;
                            limitesup_col = this.pnlFamilias.Left - 1;
                            x--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);

                frm.Dispose();
            }
            finally
            {
                tblgrupo.Dispose();
            }
        }


        /// <summary>
        /// Shows the previous page of groups. Because gposicion_familia points just past the page
        /// on screen, the previous page starts two page sizes before it, and the field moves back
        /// one page. Example with 12 per page and 30 groups, field at 36 showing groups 24-29: the
        /// start is 36 - 24 = 12, the field becomes 24, and groups 12-23 are drawn.
        /// </summary>
        private void btnfamiliaatras_Click(object sender, EventArgs e)
        {
            DataTable tblgrupo = new DataTable();
            try
            {
                tblgrupo = clsGrupos.SeleccionarActivosPOS();

                int limitesup_fil = pnlFamilias.Top + 1;
                int limitesup_col = pnlFamilias.Left - 1;


                int col = 0;

                int NumColumnas = drarolorLogin.NumColumnaFamiliaTPV;

                int NumFilas = drarolorLogin.NumFilasFamiliaTPV;

                // A field at or below one page size means the first page is on screen, so nothing
                // changes.
                if (gposicion_familia <= (NumColumnas * NumFilas))
                {
                    return;
                }
                else
                {
                    // Counted before the panel is emptied, this is the number of buttons on the
                    // page being left.
                    int numcontroles = pnlFamilias.Controls.Count;
                    LiberarControles(pnlFamilias, null);
                    this.pnlFamilias.Controls.Clear();
                    int posicion_inicio = gposicion_familia;
                    gposicion_familia -= (NumColumnas * NumFilas);

                    // The upper bound subtracts the buttons of the page being left. In the
                    // example, 30 - 6 = 24, exactly where the previous page ends; from a full page
                    // the bound lies beyond that end, and col stops the loop at the page size.
                    for (int x = (posicion_inicio - (NumColumnas * NumFilas) * 2); x < tblgrupo.Rows.Count - numcontroles; x++)
                    {
                        if (col == (NumColumnas * NumFilas))
                        {
                            break;
                        }
                        else
                        {
                            // As in the forward handler, the first group of the page shown has its
                            // products loaded.
                            if (x == (posicion_inicio - (NumColumnas * NumFilas) * 2))
                                CargarProductos(tblgrupo.Rows[x]["IdGrupo"].ToString(), tblgrupo.Rows[x]["Grupo"].ToString().TrimEnd().TrimStart());


                            // Rows are filled column by column with the same x advance and
                            // step-back scheme; the method ends when x reaches the bound partway
                            // through a row.
                            for (int j = 0; j < NumColumnas; j++)
                            {
                                if (x >= tblgrupo.Rows.Count - numcontroles)
                                {
                                    return;
                                }

                                col++;

                                System.Windows.Forms.Button btngroup = new Button();
                                btngroup.Size = new Size(90, 48);
                                btngroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 7, System.Drawing.FontStyle.Regular);
                                btngroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                                if (tblgrupo.Rows[x]["colorboton"].ToString() != "")
                                {
                                    btngroup.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tblgrupo.Rows[x]["colorboton"].ToString());
                                    if (tblgrupo.Rows[x]["colorboton"].ToString() == "Transparent")
                                        btngroup.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                                    else
                                        btngroup.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tblgrupo.Rows[x]["colorboton"].ToString());
                                }
                                else
                                {
                                    btngroup.BackColor = Color.WhiteSmoke;
                                    btngroup.FlatAppearance.BorderColor = Color.WhiteSmoke;
                                }

                                if (tblgrupo.Rows[x]["colorletra"].ToString() != "")
                                    btngroup.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tblgrupo.Rows[x]["colorletra"].ToString());

                                btngroup.Top = limitesup_fil;
                                btngroup.Left = limitesup_col;
                                btngroup.Name = tblgrupo.Rows[x]["IdGrupo"].ToString();
                                btngroup.Text = tblgrupo.Rows[x]["Grupo"].ToString().TrimEnd().TrimStart();

                                if (System.IO.File.Exists(tblgrupo.Rows[x]["RutaImagen"].ToString()))
                                {

                                    btngroup.Image = Image.FromFile(tblgrupo.Rows[x]["RutaImagen"].ToString());
                                    btngroup.BackgroundImageLayout = ImageLayout.Stretch;
                                    btngroup.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                    btngroup.Text = "";

                                }
                                btngroup.Click += new System.EventHandler(btngrupo_Click);
                                pnlFamilias.Controls.Add(btngroup);
                                limitesup_col += 93;
                                x++;
                            }
                            // After each row the next row starts 49 pixels lower, back at the
                            // panel's left edge less one.
                            limitesup_fil += 49;
                            limitesup_col = this.pnlFamilias.Left - 1;
                            x--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);

                frm.Dispose();
            }
            finally
            {
                tblgrupo.Dispose();
            }
        }

        /// <summary>
        /// Scrolls the product panel down by 160 pixels, clamping to the scroll bar's Maximum when
        /// less than a full step remains.
        /// </summary>
        private void btnbajarreferencias_Click(object sender, EventArgs e)
        {
            if (pnlreferencias.VerticalScroll.Value + 160 <= pnlreferencias.VerticalScroll.Maximum)
            {
                int nuevoValor = pnlreferencias.VerticalScroll.Value + 160;
                pnlreferencias.VerticalScroll.Value = nuevoValor;
                pnlreferencias.VerticalScroll.Value = nuevoValor;
            }
            else
            {
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Maximum;
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Maximum;
            }
        }

        /// <summary>
        /// Scrolls the product panel up by 160 pixels, clamping to the scroll bar's Minimum when
        /// less than a full step remains.
        /// </summary>
        private void btnsubirreferencias_Click(object sender, EventArgs e)
        {
            if (pnlreferencias.VerticalScroll.Value - 160 >= pnlreferencias.VerticalScroll.Minimum)
            {
                int nuevoValor = pnlreferencias.VerticalScroll.Value - 160;
                pnlreferencias.VerticalScroll.Value = nuevoValor;
                pnlreferencias.VerticalScroll.Value = nuevoValor;
            }
            else
            {
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Minimum;
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Minimum;
            }
        }

        /// <summary>
        /// Disposes the controls of a panel of buttons, with their images and the fonts they do not
        /// share with the panel, except conservar. The other POS screens free their panels with it too.
        /// </summary>
        internal static void LiberarControles(Control contenedor, object conservar)
        {
            // Walks the list backwards because disposing a child control removes it from its
            // parent's Controls collection, which would shift the indices still to be visited.
            for (int k = contenedor.Controls.Count - 1; k >= 0; k--)
            {
                Control c = contenedor.Controls[k];
                if (c == conservar)
                    continue;
                ButtonBase b = c as ButtonBase;
                // The image and font are read before Dispose and released after it, which also
                // closes any file that Image.FromFile holds open.
                Image imagen = b != null ? b.Image : null;
                // The comparison is by reference: an inherited font is the container's own object,
                // which the panel still needs, so only a font set on the child itself is disposed.
                Font fuente = ReferenceEquals(c.Font, contenedor.Font) ? null : c.Font;
                c.Dispose();
                if (imagen != null)
                    imagen.Dispose();
                if (fuente != null)
                    fuente.Dispose();
            }
        }
        #endregion

        #region Enventos
        /// <summary>
        /// Binds grdDetalle to the table that SeleccionarDetalleTicketConfigurar returns for the
        /// fixed argument "**NINGUNO**", then hides, sizes, titles and formats the grid's columns
        /// by name. Every column set without a check must exist in that table, or the method ends
        /// in the error form; only tipo, idregistro and idvendedor are checked before use.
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
                grdDetalle.Columns["ipc"].Visible = false;
                grdDetalle.Columns["idbodega"].Visible = false;
                grdDetalle.Columns["icui"].Visible = false;
                grdDetalle.Columns["ibua"].Visible = false;
                grdDetalle.Columns["estado"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["tipo"]))
                    grdDetalle.Columns["tipo"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["idregistro"]))
                    grdDetalle.Columns["idregistro"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["idvendedor"]))
                    grdDetalle.Columns["idvendedor"].Visible = false;


                grdDetalle.Columns["IdReferencia"].Width = 100;
                grdDetalle.Columns["Descripcion"].Width = 200;
                grdDetalle.Columns["Cantidad"].Width = 55;
                grdDetalle.Columns["Descuento"].Width = 60;
                grdDetalle.Columns["Valor"].Width = 70;
                grdDetalle.Columns["SubTotal"].Width = 75;
                grdDetalle.Columns["IVA"].Width = 40;
                grdDetalle.Columns["estado"].Width = 35;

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
                grdDetalle.Columns["costo"].DefaultCellStyle.Format = "c2";
                // Quantity follows the inventory decimal setting: with NumDecimalInventario 3 the
                // format is "c3". The quantity editor's mask gets the same format so that grid and
                // editor agree.
                grdDetalle.Columns["Cantidad"].DefaultCellStyle.Format = "c" + drarolorLogin.NumDecimalInventario;
                grdDetalle.Columns["SubTotal"].DefaultCellStyle.Format = "c0";
                txtCantidad_Modifica_Ref.Properties.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);

                frm.Dispose();
            }
        }



        /// <summary>
        /// Resets the ticket header so a new ticket can start: the three dates are set to the
        /// current time, the status boxes are unchecked, no branch is selected, and the flags
        /// mensajemostrado_uvt and grescatada go back to false. The discount and tip percentages
        /// are also zeroed by LimpiarControlesSubtotales.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtIdMesero.Text = "";
            txtVale.Text = "";
            txtObservaciones.Text = "";
            Totales_PorcDescuento = 0;
            Totales_PorcentajePropina = 0;
            gIdMesero = "";
            gIdEstudiante = "";
            dtmFecha = System.DateTime.Now;
            dtmFechaVencimiento = System.DateTime.Now;
            dtmFechaCreacion = System.DateTime.Now;
            chkAnulado.Checked = false;
            chkespera.Checked = false;
            chkTrasmitido.Checked = false;

            cmbSede.SelectedIndex = -1;

            lblTiempoTrans.Text = "00:00";
            mensajemostrado_uvt = false;
            grescatada = false;
        }

        /// <summary>
        /// Clears the item currently being read and resets the quantity editor to 1 and the price
        /// editor to 0. Unlike LimpiarControlesDetalle, it also clears LecturaItems_CodigoRef and
        /// LecturaItems_IdRegistro but leaves txtCodigoRef untouched.
        /// </summary>
        private void LimpiarControlesLecturaItems()
        {
            LecturaItems_ID = "";
            LecturaItems_CodigoRef = "";
            LecturaItems_DescripcionRef = "";
            LecturaItems_IdRegistro = "";
            LecturaItems_CantidadRef = 0M;
            LecturaItems_Valor = 0M;
            LecturaItems_IVA = 0M;
            LecturaItems_IPC = 0M;
            LecturaItems_IBUA = 0M;
            LecturaItems_ICUI = 0M;
            LecturaItems_DescuentoRef = 0M;
            LecturaItems_Impoconsumo = 0M;
            LecturaItems_Costo = 0M;
            LecturaItems_EsServicio = false;
            LecturaItems_IdBodega = "";

            txtDescripcion_Modifica_Ref.Text = "";
            txtCantidad_Modifica_Ref.EditValue = Decimal.Parse("1");
            txtValor_Modifica_Ref.EditValue = Decimal.Parse("0");
        }

        /// <summary>
        /// Zeroes every running total of the ticket, including the discount and tip percentages.
        /// </summary>
        private void LimpiarControlesSubtotales()
        {
            Totales_TotalUnidades = 0;
            Totales_TotalAntesDescuento = 0M;
            Totales_TotalDescuento = 0M;
            Totales_ValorIVA = 0;
            Totales_IBUA = 0;
            Totales_ICUI = 0;
            Totales_TotalImpoconsumo = 0M;
            Totales_PorcentajePropina = 0;
            Totales_TotalPropina = 0M;
            Totales_TotalFactura = 0M;
            Totales_PorcDescuento = 0M;

        }


        /// <summary>
        /// Resets the same item fields as LimpiarControlesLecturaItems, except
        /// LecturaItems_CodigoRef and LecturaItems_IdRegistro, and also empties txtCodigoRef. Any
        /// failure is shown in frmErrores.
        /// </summary>
        private void LimpiarControlesDetalle()
        {
            try
            {
                LecturaItems_ID = "";
                txtCodigoRef.Text = "";
                LecturaItems_DescripcionRef = "";
                LecturaItems_CantidadRef = Decimal.Parse("0");
                LecturaItems_Valor = Decimal.Parse("0");
                LecturaItems_DescuentoRef = Decimal.Parse("0");
                LecturaItems_IVA = Decimal.Parse("0");
                LecturaItems_IPC = Decimal.Parse("0");
                LecturaItems_ICUI = Decimal.Parse("0");
                LecturaItems_IBUA = Decimal.Parse("0");
                LecturaItems_Impoconsumo = Decimal.Parse("0");
                LecturaItems_Costo = Decimal.Parse("0");
                LecturaItems_EsServicio = false;
                LecturaItems_IdBodega = "";

                txtDescripcion_Modifica_Ref.Text = "";
                txtCantidad_Modifica_Ref.EditValue = Decimal.Parse("1");
                txtValor_Modifica_Ref.EditValue = Decimal.Parse("0");
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);

                frm.Dispose();
            }

        }

        /// <summary>
        /// Loads the customer with document Nit into the form and returns true when the customer
        /// exists and is active. For an unknown document it offers to create one: on No the field
        /// is cleared and false is returned; on Yes the customer form opens in create mode, and
        /// afterwards this method calls itself with the document that form reports. Any exception
        /// returns false after frmErrores is shown.
        /// </summary>
        public bool CargarCliente(string Nit)
        {
            DataTable tblCliente = new DataTable();
            try
            {
                txtIdCliente.Text = Nit;
                tblCliente = ReglasNegocio.clsClientes.Seleccionar(txtIdCliente.Text);

                if ((tblCliente.Rows.Count == 0))
                {
                    txtNombreCliente.Text = "";

                    if (System.Windows.Forms.MessageBox.Show(String.Format("El documento {0} no existe, ¿desea crear el cliente?", txtIdCliente.Text.Trim()), this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        txtIdCliente.Text = "";
                        txtIdCliente.Focus();
                        return false;
                    }

                    drarolorMaestroClientesPos frm = new drarolorMaestroClientesPos(txtIdCliente.Text);
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.gcrear_desde_documento = true;
                    frm.ShowDialog();
                    txtIdCliente.Text = frm.gdocumento;
                    // gdocumento is read before frm is disposed. The recursive call repeats every
                    // check, so it prompts again if the document still does not exist.
                    bool creado = CargarCliente(txtIdCliente.Text);
                    frm.Dispose();
                    return creado;
                }
                else
                {
                    // Estado is converted from text with Convert.ToBoolean, so only "True" or
                    // "False", in any letter case, are accepted. Any other text throws, and the
                    // method returns false through the catch.
                    if (!System.Convert.ToBoolean(tblCliente.Rows[0]["Estado"].ToString()))
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("El cliente {0} se encuentra inactivo!", tblCliente.Rows[0]["Nombres"].ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        txtIdCliente.Focus();
                        txtIdCliente.SelectAll();
                        return false;
                    }
                    else
                    {
                        txtNombreCliente.Text = tblCliente.Rows[0]["Nombres"].ToString();
                        // The balance notice appears only while the ticket has no number yet, and
                        // is skipped for the one fixed document number tested below.
                        if (txtNumero.Text == "")
                        {
                            if (txtIdCliente.Text != "222222222222")
                            {
                                decimal saldocliente = ReglasNegocio.clsClientes.Saldo(txtIdCliente.Text);
                                // A negative balance is shown as its absolute value, the amount in
                                // the customer's favour: -15000 is reported as 15000 in "c0"
                                // format.
                                if (saldocliente < 0)
                                {
                                    drarolorMensaje frmMensaje = new drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(saldocliente).ToString("c0"));
                                    frmMensaje.StartPosition = FormStartPosition.CenterScreen;
                                    frmMensaje.BringToFront();
                                    frmMensaje.ShowDialog();
                                    frmMensaje.Dispose();
                                }
                            }
                        }
                    }

                    // The due date is the current time plus diascredito days, or the current time
                    // when the column is empty. For example, "30" gives a date 30 days ahead;
                    // Double.Parse reads the number with the current culture.
                    if ((tblCliente.Rows[0]["diascredito"].ToString() == ""))
                    {
                        dtmFechaVencimiento = DateTime.Now;
                        dtmFechaVencimiento = dtmFechaVencimiento.AddDays(Double.Parse("0"));
                    }
                    else
                    {
                        dtmFechaVencimiento = DateTime.Now;
                        dtmFechaVencimiento = dtmFechaVencimiento.AddDays(Double.Parse(tblCliente.Rows[0]["diascredito"].ToString()));
                    }

                    // The branch list is reloaded with this customer's active branches and left
                    // with nothing selected, the same state LimpiarControles leaves.
                    cmbSede.DataSource = clsSucursales.SeleccionarActivos(txtIdCliente.Text);
                    cmbSede.ValueMember = "Codigo";
                    cmbSede.DisplayMember = "Descripcion";
                    cmbSede.SelectedIndex = -1;

                }
                return true;

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);

                frm.Dispose();
                return false;
            }
            finally
            {
                tblCliente.Dispose();
            }
        }

        /// <summary>
        /// Closes the ticket form. A numbered ticket with no lines releases its tables through
        /// LibararMesas. A ticket with lines must first save through GuardarFactura, and the form
        /// stays open if saving fails. An unnumbered, empty ticket closes without either call.
        /// </summary>
        private void btnCerrar_Click(object sender, System.EventArgs e)
        {
            try
            {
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
                this.Close();
                // Close does not end this method. Unless gsepararcuenta is set, a table screen
                // opens next: drarolorMapaMesas when MapaMesasActivo is "1", drarolorCargarMesas
                // otherwise.
                if (!gsepararcuenta)
                {
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        
                        // The form is created by type name with a null assembly name, so Activator
                        // looks for the type in the executing assembly. It is shown centred only
                        // when ValidaFormAbierto returns false; otherwise it is only brought to
                        // the front.
                        System.Windows.Forms.Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm))
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.Show();
                        }
                        else frm.BringToFront(); ;
                    }
                    else
                    {
                        System.Windows.Forms.Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm))
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.Show();
                        }
                        else frm.BringToFront(); ;
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);

                frm.Dispose();
            }

        }
        #endregion
    }
}
