using SELRAZO.ReglasNegocio;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using DevExpress.XtraEditors;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosPeluqueria : Form
    {
        //------------------------------------
        #region "Clase navegador"
        private void btnreferencia_Click(object sender, EventArgs e)
        {
            // Handles clicks on both group buttons and product buttons. A Tag of "1" marks a
            // subgroup, which rebuilds the product panel. Any other Tag falls through and loads
            // the reference named by the button into the ticket.
            System.Data.DataTable tabla = new System.Data.DataTable();
            Button miboton = (Button)sender;
            try
            {
                // Sold-out product buttons are the only ones given an AccessibleName below, so
                // this return makes them ignore clicks.
                if (miboton.AccessibleName != null) { return; }
                if (miboton.Tag.ToString() == "1")//se trata de un subgrupo, entonces recarga los productos de la categoria
                {
                    // miboton.Name carries the id that is looked up here. If the lookup returns no
                    // rows, the code falls through and the name is tried as a product reference
                    // instead.
                    tabla = clsReferencias.SeleccionarSubgruposReferencias(IdGrupo, miboton.Name);
                    if (tabla.Rows.Count > 0)
                    {
                        Button mibotonfam = (Button)sender;
                        pnlreferencias.Controls.Clear();//limpia el panel de referencias
                        int xtop = pnlreferencias.Top - 1;//coloca la posicion de arriba en la posicion del panel menos 1
                        int xleft = pnlreferencias.Left - 1; //coloca la posicion de la izquierda del panel menos 1
                        int cantcolumnas = drarolorLogin.CantidadColumnasPV;// se captura la cantidad de columnas configuradas en la parametrizacion para el modulo
                        if (cantcolumnas <= 0) return;
                        bool doblaraltura = false;
                        string texto = "";
                        string subtexto = "";
                        // The inner loop advances x once per column, and x = x - 1 after it
                        // offsets the outer loop's x++. So each outer pass lays out one row of
                        // cantcolumnas buttons. For example, with 3 columns, rows 0-2 fill the
                        // first line and rows 3-5 the second.
                        for (int x = 0; x < tabla.Rows.Count; x++)
                        {
                            doblaraltura = false;
                            for (int i = 0; i < cantcolumnas; i++)
                            {
                                // This guards the last, partial row. With 7 items and 3 columns,
                                // the third line stops after one button.
                                if (x >= tabla.Rows.Count) { break; }//si se recorren todos los productos se sale del ciclo
                                var nuevoboton = new Button();
                                var lblnombre = new Label();
                                var lblnombre2 = new Label();
                                var lblprecioventa = new Label();
                                // A button is 110 px wide and xleft advances by 110, so buttons in
                                // a row touch with no gap.
                                nuevoboton.Size = new Size(110, 90);//se cambia el tamaño del nuevo boton
                                nuevoboton.Font = new Font("Microsoft Sans Serif", 7);//se cambia el tamaño del texto del nuevo boton
                                nuevoboton.FlatStyle = FlatStyle.Flat;// modifica la apariencia o tipo todos los botones tipo flat, 3d, normal..
                                lblnombre.Font = new Font("Microsoft Sans Serif", 7);//se cambia el tamaño del texto del nuevo boton
                                lblnombre2.Font = new Font("Microsoft Sans Serif", 7);//se cambia el tamaño del texto del nuevo boton
                                lblprecioventa.Font = new Font("Microsoft Sans Serif", 7);//se cambia el tamaño del texto del nuevo boton
                                if (tabla.Rows[x]["colorboton"].ToString() != "") //,,el primer color de los botones, si el campo es diferente de vacio
                                {
                                    nuevoboton.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tabla.Rows[x]["colorboton"].ToString()); //asigna este color y el borde seleccionar
                                    // A transparent button would leave its border invisible, so it
                                    // gets a WhiteSmoke border instead of its own colour.
                                    if (tabla.Rows[x]["colorboton"].ToString() == "Transparent")//si el color seleccionado es currente, asigna a los botones un borde blanco no aprecia
                                        nuevoboton.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                                    else
                                        nuevoboton.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tabla.Rows[x]["colorboton"].ToString());
                                }
                                else//si esta vacio el color, lo deja blanco 
                                {
                                    nuevoboton.BackColor = Color.WhiteSmoke;
                                    nuevoboton.FlatAppearance.BorderColor = Color.WhiteSmoke;
                                }

                                if (tabla.Rows[x]["colorletra"].ToString() != "") { nuevoboton.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tabla.Rows[x]["colorletra"].ToString()); }//cambia el color de la letra, si el campo de la base de datos es diferente de vacio
                                nuevoboton.Top = xtop;//coloca la posicion de arriba con la variable xtop
                                nuevoboton.Left = xleft;//coloca la posicion de la izquierda con la variable xleft
                                nuevoboton.Name = tabla.Rows[x]["IdReferencia"].ToString();//coloca el nombre al boton, de acuerdo a la base de datos

                                // The name is split over two 13 px labels under the button. Up to
                                // 15 characters go on the first label. The rest go on the second
                                // label, which also holds the full name when the name is short.
                                subtexto = tabla.Rows[x]["Referencia"].ToString().TrimStart().TrimEnd();
                                lblnombre.Height = 13;
                                lblnombre.Width = 108;
                                lblnombre2.Height = 13;
                                lblnombre2.Width = 100;
                                // Both branches place the labels at the same offsets. Only the
                                // text split and the doblaraltura flag differ.
                                if (subtexto.Length <= 15)
                                {
                                    lblnombre.Top = nuevoboton.Top + 89;
                                    lblnombre.Left = xleft;
                                    lblnombre2.Top = nuevoboton.Top + 100;
                                    lblnombre2.Left = xleft;
                                    lblprecioventa.Top = nuevoboton.Top + 111;
                                    lblprecioventa.Left = xleft;
                                    lblnombre.Name = "lblreferencia" + tabla.Rows[x]["IdReferencia"].ToString();
                                    lblnombre.Text = subtexto;
                                    lblnombre2.Name = "lblreferencia" + tabla.Rows[x]["IdReferencia"].ToString();
                                    lblnombre2.Text = subtexto;
                                }
                                else
                                {
                                    lblnombre.Top = nuevoboton.Top + 89;
                                    lblnombre.Left = xleft;
                                    lblnombre2.Top = nuevoboton.Top + 100;
                                    lblnombre2.Left = xleft;
                                    lblprecioventa.Top = nuevoboton.Top + 111;
                                    lblprecioventa.Left = xleft;
                                    lblnombre.Name = "lblreferencia" + tabla.Rows[x]["IdReferencia"].ToString();
                                    // When the name exceeds 15 characters, a 40-character name
                                    // gives "first 15 chars" and the remaining 25 characters. The
                                    // second label is only 100 px wide, so long tails may be cut
                                    // off visually.
                                    lblnombre.Text = subtexto.Substring(0, 15);
                                    lblnombre2.Name = "lblreferencia" + tabla.Rows[x]["IdReferencia"].ToString();
                                    lblnombre2.Text = subtexto.Substring(15, subtexto.Length - lblnombre.Text.Length);
                                    // Any long name in the row makes the whole row 126 px tall
                                    // instead of 116.
                                    doblaraltura = true;
                                }

                                lblprecioventa.Name = "lblprecioventa" + tabla.Rows[x]["IdReferencia"].ToString();
                                // The price column is chosen by the active price list.
                                // IdListaPrecios "2" reads column "PrecioVenta2". A missing column
                                // or a non-numeric value throws and lands in the catch.
                                lblprecioventa.Text = "$" + decimal.Parse(tabla.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                lblprecioventa.Width = 110;
                                lblprecioventa.Height = 13;

                                // The Tag is reset to "" so that clicking a product button never
                                // takes the subgroup branch.
                                nuevoboton.Tag = "";
                                if (tabla.Rows[x]["productoagotado"].ToString() != "1")
                                {
                                    // Without an image file, name and price are written on the
                                    // button itself. The three labels are hidden to avoid showing
                                    // them twice.
                                    if (File.Exists(tabla.Rows[x]["RutaImagen"].ToString()))
                                    {
                                        nuevoboton.Image = Image.FromFile(tabla.Rows[x]["RutaImagen"].ToString());
                                        nuevoboton.ImageAlign = ContentAlignment.TopCenter;
                                        nuevoboton.BackgroundImageLayout = ImageLayout.Stretch;
                                    }
                                    else
                                    {
                                        texto = tabla.Rows[x]["Referencia"].ToString().TrimStart().TrimEnd() + System.Environment.NewLine;
                                        texto += "$" + decimal.Parse(tabla.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                        nuevoboton.Text = texto;
                                        lblprecioventa.Visible = false;
                                        lblnombre2.Visible = false;
                                        lblnombre.Visible = false;
                                    }
                                }
                                else
                                {
                                    // A sold-out item always shows the sold-out picture, even if
                                    // it has its own image. The AccessibleName set here is what
                                    // the click guard at the top checks.
                                    nuevoboton.Image = Properties.Resources.productoagotado;
                                    nuevoboton.ImageAlign = ContentAlignment.TopCenter;
                                    nuevoboton.BackgroundImageLayout = ImageLayout.Stretch;
                                    nuevoboton.AccessibleName = "Producto agotado";
                                }
                                // New product buttons reuse this same handler. Their empty Tag
                                // routes a click to loading the reference.
                                nuevoboton.Click += new System.EventHandler(this.btnreferencia_Click);
                                xleft = xleft + 110;//mueve la posicion a la derecha para evitar cruces
                                pnlreferencias.Controls.Add(nuevoboton);//asigna todo el diligenciamiento al panel pnlreferencias
                                pnlreferencias.Controls.Add(lblnombre);
                                pnlreferencias.Controls.Add(lblnombre2);
                                pnlreferencias.Controls.Add(lblprecioventa);
                                x = x + 1;
                            }
                            // Rows with a long name need the extra line, so row height is 116 px
                            // plus 10 more when doblaraltura is set.
                            if (doblaraltura)
                            {
                                xtop = xtop + 126;
                            }
                            else
                            {
                                xtop = xtop + 116;
                            }
                            xleft = pnlreferencias.Left - 1;
                            x = x - 1;
                        }
                        // After a subgroup is drawn, this returns so the subgroup id is not also
                        // tried as a product reference.
                        return;
                    }
                }
                if (!(clsReferencias.ExisteReferenciaPOS(miboton.Name))) { return; }

                txtCodigoRef.Text = miboton.Name;
                CargarInfoReferencia();
            }
            catch (Exception a)
            {
                frmErrores frm = new frmErrores(a);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Disposes whichever table the lookup returned. The one created at the top is
                // replaced and only collected by the GC.
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Shows the next page of product groups. gposicion_familia holds the index just past the
        /// last page shown. A page is numcolumnas x numfilas buttons.
        /// </summary>
        private void btnfamiliaadelante_Click(object sender, EventArgs e)
        {
            System.Data.DataTable tabla = new System.Data.DataTable();
            try
            {
                tabla = SELRAZO.ReglasNegocio.clsGrupos.SeleccionarActivosPOS();
                int xtop = pnlFamilias.Top + 1;//coloca la posicion de arriba en la posicion del panel mas 1
                int xleft = pnlFamilias.Left - 1; //coloca la posicion de la izquierda del panel menos 1
                int cantbotones = 0;
                int numcolumnas = drarolorLogin.NumColumnaFamiliaTPV;
                int numfilas = drarolorLogin.NumFilasFamiliaTPV;

                // When the end is already reached, this returns before clearing, so the current
                // page stays on screen.
                if (gposicion_familia >= tabla.Rows.Count) { return; }
                pnlFamilias.Controls.Clear();
                int posicion_inicial = gposicion_familia;
                // The position moves forward by a full page even when the last page is partial.
                // With 10 groups and 4 per page, it goes 4, 8, 12.
                gposicion_familia = gposicion_familia + (numcolumnas * numfilas);
                int yreferencia = posicion_inicial;
                while (yreferencia < tabla.Rows.Count)
                {
                    if (cantbotones == (numcolumnas * numfilas)) { break; }
                    // The first group of the new page has its products loaded right away, so the
                    // product panel follows the page change.
                    if (yreferencia == posicion_inicial) CargarProductos(tabla.Rows[yreferencia]["IdGrupo"].ToString(), tabla.Rows[yreferencia]["Grupo"].ToString().TrimEnd().TrimStart());
                    for (int i = 0; i < numcolumnas; i++)
                    {
                        if (yreferencia >= tabla.Rows.Count) { break; }//si se recorren todos los productos se sale del ciclo
                        cantbotones = cantbotones + 1;
                        var nuevoboton = new Button();
                        // Buttons are 90x48 and are placed 93 px apart and 49 px down, leaving a 3
                        // px horizontal and 1 px vertical gap.
                        nuevoboton.Size = new Size(90, 48);//se cambia el tamaño del nuevo boton
                        nuevoboton.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Regular);//se cambia el tamaño del texto del nuevo boton
                        nuevoboton.FlatStyle = FlatStyle.Flat;// modifica la apariencia o tipo todos los botones tipo flat, 3d, normal..
                        if (tabla.Rows[yreferencia]["colorboton"].ToString() != "") //,,el primer color de los botones, si el campo es diferente de vacio
                        {
                            nuevoboton.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tabla.Rows[yreferencia]["colorboton"].ToString()); //asigna este color y el borde seleccionar
                            if (tabla.Rows[yreferencia]["colorboton"].ToString() == "Transparent")//si el color seleccionado es currente, asigna a los botones un borde blanco no aprecia
                                nuevoboton.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                            else
                                nuevoboton.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tabla.Rows[yreferencia]["colorboton"].ToString());
                        }
                        else//si esta vacio el color, lo deja blanco 
                        {
                            nuevoboton.BackColor = Color.WhiteSmoke;
                            nuevoboton.FlatAppearance.BorderColor = Color.WhiteSmoke;
                        }
                        if (tabla.Rows[yreferencia]["colorletra"].ToString() != "") { nuevoboton.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tabla.Rows[yreferencia]["colorletra"].ToString()); }//cambia el color de la letra, si el campo de la base de datos es diferente de vacio
                        nuevoboton.Top = xtop;//coloca la posicion de arriba con la variable xtop
                        nuevoboton.Left = xleft;//coloca la posicion de la izquierda con la variable xleft
                        nuevoboton.Name = tabla.Rows[yreferencia]["IdGrupo"].ToString();//coloca el nombre al boton, de acuerdo a la base de datos
                        nuevoboton.Text = tabla.Rows[yreferencia]["Grupo"].ToString().TrimEnd().TrimStart();//coloca el texto del boton segun la base de datos y le quita los espacios a la izq y derecha
                        if (File.Exists(tabla.Rows[yreferencia]["RutaImagen"].ToString()))
                        {
                            nuevoboton.Image = Image.FromFile(tabla.Rows[yreferencia]["RutaImagen"].ToString());
                            nuevoboton.BackgroundImageLayout = ImageLayout.Stretch;
                            nuevoboton.ImageAlign = ContentAlignment.TopCenter;
                            // When an image exists, the text is cleared so the picture alone
                            // identifies the group.
                            nuevoboton.Text = "";
                        }
                        nuevoboton.Click += new System.EventHandler(this.btngrupo_Click);
                        pnlFamilias.Controls.Add(nuevoboton);//asigna todo el diligenciamiento al panel pnlFamilias
                        xleft = xleft + 93;//mueve la posicion a la derecha para evitar cruces
                        yreferencia = yreferencia + 1;
                    }
                    xtop = xtop + 49;//mueve la posicion hacia abajo para evitar cruces
                    xleft = pnlFamilias.Left - 1;
                }
            }
            catch (Exception a)
            {
                frmErrores frm = new frmErrores(a);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                tabla.Dispose();
            }
        }

        /// <summary>
        /// Shows the previous page. gposicion_familia points past the current page, so the start of
        /// the previous page is two pages back. For example, with 4 per page and position 12,
        /// drawing starts at 4 and the position becomes 8.
        /// </summary>
        private void btnfamiliaatras_Click(object sender, EventArgs e)
        {
            System.Data.DataTable tabla = new System.Data.DataTable();
            try
            {
                tabla = SELRAZO.ReglasNegocio.clsGrupos.SeleccionarActivosPOS();
                int xtop = pnlFamilias.Top + 1;//coloca la posicion de arriba en la posicion del panel mas 1
                int xleft = pnlFamilias.Left - 1; //coloca la posicion de la izquierda del panel menos 1
                int cantbotones = 0;
                int numcolumnas = drarolorLogin.NumColumnaFamiliaTPV;
                int numfilas = drarolorLogin.NumFilasFamiliaTPV;
                // When the position is one page or less, the first page is already shown and
                // nothing changes.
                if (gposicion_familia <= (numcolumnas * numfilas)) { return; }
                // This count of buttons on the current page is subtracted from the row limit.
                // Because the limit is captured before Clear, the loop stops before the rows of
                // the page being left.
                int adicionales = pnlFamilias.Controls.Count;
                pnlFamilias.Controls.Clear();
                int posicion_inicial = gposicion_familia;
                gposicion_familia = gposicion_familia - (numcolumnas * numfilas);
                int yreferencia = posicion_inicial - (numcolumnas * numfilas * 2);
                // With a full previous page, the cantbotones check ends the loop first. The
                // reduced row limit only matters near the end of the table.
                while (yreferencia < (tabla.Rows.Count - adicionales))
                {
                    if (cantbotones == (numcolumnas * numfilas)) { break; }
                    // This loads products for the first group of the page just drawn, the same as
                    // paging forward.
                    if (yreferencia == posicion_inicial - (numcolumnas * numfilas * 2)) CargarProductos(tabla.Rows[yreferencia]["IdGrupo"].ToString(), tabla.Rows[yreferencia]["Grupo"].ToString().TrimEnd().TrimStart());
                    for (int i = 0; i < numcolumnas; i++)
                    {
                        if (yreferencia >= (tabla.Rows.Count - adicionales)) { break; }//si se recorren todos los productos se sale del ciclo
                        cantbotones = cantbotones + 1;
                        var nuevoboton = new Button();
                        nuevoboton.Size = new Size(90, 48);//se cambia el tamaño del nuevo boton
                        nuevoboton.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Regular);//se cambia el tamaño del texto del nuevo boton
                        nuevoboton.FlatStyle = FlatStyle.Flat;// modifica la apariencia o tipo todos los botones tipo flat, 3d, normal..
                        if (tabla.Rows[yreferencia]["colorboton"].ToString() != "") //,,el primer color de los botones, si el campo es diferente de vacio
                        {
                            nuevoboton.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tabla.Rows[yreferencia]["colorboton"].ToString()); //asigna este color y el borde seleccionar
                            if (tabla.Rows[yreferencia]["colorboton"].ToString() == "Transparent")//si el color seleccionado es currente, asigna a los botones un borde blanco no aprecia
                                nuevoboton.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                            else
                                nuevoboton.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tabla.Rows[yreferencia]["colorboton"].ToString());
                        }
                        else//si esta vacio el color, lo deja blanco 
                        {
                            nuevoboton.BackColor = Color.WhiteSmoke;
                            nuevoboton.FlatAppearance.BorderColor = Color.WhiteSmoke;
                        }
                        if (tabla.Rows[yreferencia]["colorletra"].ToString() != "") { nuevoboton.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(tabla.Rows[yreferencia]["colorletra"].ToString()); }//cambia el color de la letra, si el campo de la base de datos es diferente de vacio
                        nuevoboton.Top = xtop;//coloca la posicion de arriba con la variable xtop
                        nuevoboton.Left = xleft;//coloca la posicion de la izquierda con la variable xleft
                        nuevoboton.Name = tabla.Rows[yreferencia]["IdGrupo"].ToString();//coloca el nombre al boton, de acuerdo a la base de datos
                        nuevoboton.Text = tabla.Rows[yreferencia]["Grupo"].ToString().TrimEnd().TrimStart();//coloca el texto del boton segun la base de datos y le quita los espacios a la izq y derecha
                        if (File.Exists(tabla.Rows[yreferencia]["RutaImagen"].ToString()))
                        {
                            nuevoboton.Image = Image.FromFile(tabla.Rows[yreferencia]["RutaImagen"].ToString());
                            nuevoboton.BackgroundImageLayout = ImageLayout.Stretch;
                            nuevoboton.ImageAlign = ContentAlignment.TopCenter;
                            nuevoboton.Text = "";
                        }
                        nuevoboton.Click += new System.EventHandler(this.btngrupo_Click);
                        pnlFamilias.Controls.Add(nuevoboton);//asigna todo el diligenciamiento al panel pnlFamilias
                        xleft = xleft + 93;//mueve la posicion a la derecha para evitar cruces
                        yreferencia = yreferencia + 1;
                    }
                    xtop = xtop + 49;//mueve la posicion hacia abajo para evitar cruces
                    xleft = pnlFamilias.Left - 1;
                }
            }
            catch (Exception a)
            {
                frmErrores frm = new frmErrores(a);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                tabla.Dispose();
            }
        }

        #endregion
        //-------------------------------------

        #region "Funciones y subrutinas"

        private void btnbajarreferencias_Click(object sender, EventArgs e)
        {
            //este scroll en la clase es el de el panel de referencias
            if (pnlreferencias.VerticalScroll.Value + 160 <= pnlreferencias.VerticalScroll.Maximum)
            {
                // Value is assigned twice. Setting a panel's VerticalScroll.Value once does not
                // always move the scrollbar display in Windows Forms. Both assignments set the
                // same value, so one click scrolls 160 px.
                int valor = pnlreferencias.VerticalScroll.Value + 160;
                pnlreferencias.VerticalScroll.Value = valor;
                pnlreferencias.VerticalScroll.Value = valor;
            }
            else
            {
                // This clamps to Maximum when a 160 px step would pass it. The repeated set has
                // the same reason as above.
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Maximum;
                pnlreferencias.VerticalScroll.Value = pnlreferencias.VerticalScroll.Maximum;
            }
        }

        private void btnsubirreferencias_Click(object sender, EventArgs e)
        {
            if (pnlreferencias.VerticalScroll.Value - 160 >= pnlreferencias.VerticalScroll.Minimum)
            {
                // Scrolling up mirrors scrolling down: the same 160 px step set twice.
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
        /// Binds an empty detail set only to obtain the column schema. "**NINGUNO**" is passed as a
        /// ticket number that the grid is then configured against.
        /// </summary>
        private void ConfiguraGrid()
        {
            try
            {
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetalleTicketConfigurar("**NINGUNO**");
                //Columnas
                grdDetalle.Columns["ID"].Visible = false;
                // Every column named here must exist in the bound table, or the indexer returns
                // null and throws. Only tipo, idregistro and idvendedor are optional.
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
                grdDetalle.Columns["ipc"].Visible = false;
                // Passing a null column to Contains returns false, so a column that is absent is
                // simply skipped.
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["tipo"])) grdDetalle.Columns["tipo"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["idregistro"])) grdDetalle.Columns["idregistro"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["idvendedor"])) grdDetalle.Columns["idvendedor"].Visible = false;

                grdDetalle.Columns["IdReferencia"].Width = 100;
                grdDetalle.Columns["Descripcion"].Width = 210;
                grdDetalle.Columns["Cantidad"].Width = 55;
                grdDetalle.Columns["Descuento"].Width = 60;
                grdDetalle.Columns["Valor"].Width = 85;
                grdDetalle.Columns["SubTotal"].Width = 95;
                grdDetalle.Columns["IVA"].Width = 40;
                grdDetalle.Columns["estado"].Width = 35;

                grdDetalle.Columns["Descripcion"].HeaderText = "Descripción";
                grdDetalle.Columns["IdReferencia"].HeaderText = "Código";
                grdDetalle.Columns["Cantidad"].HeaderText = "Cant";
                grdDetalle.Columns["Descuento"].HeaderText = "Desc";
                grdDetalle.Columns["SubTotal"].HeaderText = "Total";
                grdDetalle.Columns["ipc"].HeaderText = "IPC";
                grdDetalle.Columns["estado"].HeaderText = "Est";
                grdDetalle.Columns["Valor"].HeaderText = "Precio";

                grdDetalle.Columns["Valor"].DefaultCellStyle.Format = "c0";//Se define el formato que va a tener la columna en Pesos Colombianos
                grdDetalle.Columns["ipc"].DefaultCellStyle.Format = "c0";//Se define el formato que va a tener la columna en Pesos Colombianos
                // "c" plus the configured decimals, for example "c2", formats quantities with that
                // many decimals. The edit mask below uses the same precision so that entry and
                // display agree.
                grdDetalle.Columns["Cantidad"].DefaultCellStyle.Format = "c" + drarolorLogin.NumDecimalInventario;//Se define el formato que va a tener la columna en Pesos Colombianos
                grdDetalle.Columns["SubTotal"].DefaultCellStyle.Format = "c0";//Se define el formato que va a tener la columna en Pesos Colombianos
                grdDetalle.Columns["costo"].DefaultCellStyle.Format = "c2";//Se define el formato que va a tener la columna en Pesos Colombianos
                txtCantidad_Modifica_Ref.Properties.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;


            }
            catch (Exception e)
            {
                frmErrores f = new frmErrores(e);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Resets the ticket header for a new ticket. This includes the discount, tip and UVT
        /// notice flags that are carried between tickets.
        /// </summary>
        private void LimpiarControles()
        {
            this.txtNumero.Text = "";
            this.txtIdMesero.Text = "";
            txtObservaciones.Text = "";
            Totales_PorcDescuento = 0;
            Totales_PorcentajePropina = 0;
            this.gIdMesero = "";
            this.gIdEstudiante = "";
            this.dtmFecha = DateTime.Now;
            this.dtmFechaVencimiento = DateTime.Now;
            this.dtmFechaCreacion = DateTime.Now;
            chkAnulado.Checked = false;
            this.chkespera.Checked = false;
            chkTrasmitido.Checked = false;
            this.lblTiempoTrans.Text = "00:00";
            this.mensajemostrado_uvt = false;
            this.grescatada = false;
        }

        /// <summary>
        /// Clears the item being entered. Quantity defaults to 1 so that a bare product click adds
        /// one unit.
        /// </summary>
        private void LimpiarControlesLecturaItems()
        {
            this.LecturaItems_ID = "";
            this.LecturaItems_CodigoRef = "";
            this.LecturaItems_DescripcionRef = "";
            this.LecturaItems_IdRegistro = "";
            this.LecturaItems_CantidadRef = 0;
            this.LecturaItems_Valor = 0;
            this.LecturaItems_IPC = 0;
            this.LecturaItems_IVA = 0;
            this.LecturaItems_DescuentoRef = 0;
            this.LecturaItems_Impoconsumo = 0;
            this.LecturaItems_Costo = 0;
            this.LecturaItems_IdBodega = "";
            this.LecturaItems_EsServicio = false;
            this.LecturaItems_SolicitaVendedor = false;
            this.txtDescripcion_Modifica_Ref.Text = "";
            this.txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
            this.txtValor_Modifica_Ref.EditValue = decimal.Parse("0");
        }

        private void LimpiarControlesSubtotales()
        {
            this.Totales_TotalUnidades = 0;
            this.Totales_TotalAntesDescuento = 0;
            this.Totales_TotalDescuento = 0;
            this.Totales_ValorIVA = 0;
            this.Totales_IPC = 0;
            this.Totales_TotalImpoconsumo = 0;
            this.Totales_PorcentajePropina = 0;
            this.Totales_TotalPropina = 0;
            this.Totales_TotalFactura = 0;
            this.Totales_PorcDescuento = 0;
        }

        /// <summary>
        /// Does the same as LimpiarControlesLecturaItems but also clears txtCodigoRef. Unlike that
        /// method, it leaves IdRegistro, CodigoRef and quantity state untouched.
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
                this.LecturaItems_DescuentoRef = decimal.Parse("0");
                this.LecturaItems_IVA = decimal.Parse("0");
                this.LecturaItems_Impoconsumo = decimal.Parse("0");
                this.LecturaItems_IPC = decimal.Parse("0");
                this.LecturaItems_Costo = decimal.Parse("0");
                this.LecturaItems_IdBodega = "";
                this.LecturaItems_EsServicio = false;
                this.LecturaItems_SolicitaVendedor = false;
                this.txtDescripcion_Modifica_Ref.Text = "";
                this.txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
                this.txtValor_Modifica_Ref.EditValue = decimal.Parse("0");

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        #endregion "Funciones y subrutinas"

        /// <summary>
        /// Returns true only when an active customer ends up loaded. Declining creation, an
        /// inactive customer or an error all return false with the field focused.
        /// </summary>
        public bool CargarCliente(string Nit)
        {
            System.Data.DataTable tabla = new System.Data.DataTable();
            try
            {
                txtIdCliente.Text = Nit;
                tabla = SELRAZO.ReglasNegocio.clsClientes.Seleccionar(txtIdCliente.Text);
                if (tabla.Rows.Count == 0)
                {
                    txtNombreCliente.Text = "";

                    // An unknown document offers to create the customer. Answering No clears the
                    // field.
                    if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", txtIdCliente.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        txtIdCliente.Text = "";
                        txtIdCliente.Focus();
                        return false;
                    }
                    using (drarolorMaestroClientesPos frm = new drarolorMaestroClientesPos(txtIdCliente.Text))
                    {
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.gcrear_desde_documento = true;
                        frm.ShowDialog();
                        txtIdCliente.Text = frm.gdocumento;
                        // Calls itself on the document the creation form returns, and this call
                        // returns the outcome of that recursive call.
                        // If the form was closed without creating the customer, the prompt can
                        // appear again.
                        return CargarCliente(txtIdCliente.Text);
                    }
                }
                else
                {
                    // Estado must parse as a boolean, such as "True" or "False". Any other text
                    // throws and is reported through the catch.
                    if (Convert.ToBoolean(tabla.Rows[0]["Estado"].ToString()) == false)
                    {
                        MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", tabla.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtIdCliente.Focus();
                        txtIdCliente.SelectAll();
                        return false;
                    }

                    txtNombreCliente.Text = tabla.Rows[0]["Nombres"].ToString();
                    // The due date is derived only for a new ticket, meaning one with no number
                    // yet, so a saved ticket keeps its due date. Today plus diascredito 30 gives a
                    // due date 30 days out. An empty diascredito counts as 0.
                    if (txtNumero.Text == "")
                    {
                        dtmFechaVencimiento = DateTime.Now;
                        dtmFechaVencimiento = dtmFechaVencimiento.AddDays(
                        double.Parse(tabla.Rows[0]["diascredito"].ToString() == "" ? "0" : tabla.Rows[0]["diascredito"].ToString()));
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                frmErrores f = new frmErrores(e);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return false;
            }
            finally
            {
                tabla.Dispose();
            }
        }

        /// <summary>
        /// An open ticket with no items releases its table. A ticket with items must save first,
        /// and a failed save keeps the form open.
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            try
            {
                // The DataSource is assumed to be a DataTable. Any other source makes the cast
                // throw.
                if (txtNumero.Text != "" && ((DataTable)this.grdDetalle.DataSource).Rows.Count == 0)
                {
                    clsFacturacion.LibararMesas(txtNumero.Text);
                }
                else
                {
                    if (((DataTable)this.grdDetalle.DataSource).Rows.Count > 0) if (!GuardarFactura()) return;
                }
                // Closing happens before the table view is reopened. After Close, the code still
                // runs to show the next form.
                this.Close();

                // When the account is being split, no table view is reopened from here.
                if (!gsepararcuenta)
                {

                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        System.Windows.Forms.Form mimapa;
                        // The table form is created by name through reflection. ValidaFormAbierto
                        // decides whether to show this new instance or only bring it forward.
                        mimapa = ((System.Windows.Forms.Form)(Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap()));
                        if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(mimapa))
                        {
                            mimapa.StartPosition = FormStartPosition.CenterScreen;
                            mimapa.BringToFront();
                            mimapa.Show();
                        } else mimapa.BringToFront();
                    }
                    else
                    {
                        System.Windows.Forms.Form miform;
                        miform = ((System.Windows.Forms.Form)(Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap()));
                        if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(miform))
                        {
                            miform.StartPosition = FormStartPosition.CenterScreen;
                            miform.BringToFront();
                            miform.Show();
                        } else miform.BringToFront();
                    }
                }
            }
            catch (Exception a)
            {
                frmErrores frm = new frmErrores(a);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
