/*
 * Shows a floor map of tables for one salon at a time and lets the user pick a table to bill, move
 * to or join. On load, the form adds one check button per active salon to the bottom strip. It
 * then fills a scrollable panel with the first salon's tables at their stored x/y positions, adds
 * decorative objects, and may resize itself from stored settings. Clicking a salon rebuilds that
 * panel, and a 9-second timer redraws table images from fresh data. Clicking a table registers it
 * as in use and then follows the branch for the movement type given to the constructor. The table
 * is released again when that branch ends without a selection, such as when no cash box is open or
 * another process holds the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorMapaMesas : Form
    {
        #region variables
        /// <summary>
        /// Created in code rather than by the designer, and replaced with a new instance on each
        /// salon switch; every table and object button lives inside it, and refrescarmesas finds
        /// table buttons in its Controls by name.
        /// </summary>
        private XtraScrollableControl pnlMesas;
        /// <summary>
        /// Public results for whoever opened the form: CodigoMesa is the last table clicked,
        /// IdCaja/IdUsuario are filled by the "cambiomesa" branch and NumTicket by the
        /// "ajuntarmesas" branch, each just before the form closes.
        /// </summary>
        public string CodigoMesa = "";
        public string IdCaja = "";
        public string IdUsuario = "";
        /// <summary>
        /// Button names (the "placa" column) of the tables on the current map, in query order;
        /// refrescarmesas walks this list, so it must match the contents of pnlMesas and is cleared
        /// together with it.
        /// </summary>
        public List<string> lstmesas = new List<string>();
        public List<string> lstobejtos = new List<string>();
        /// <summary>
        /// Salon codes in the same order as the check buttons in pnlSalon, whose Name is that code,
        /// so pnlSalon.Controls[code] finds the button.
        /// </summary>
        public List<string> lstsalones = new List<string>();
        /// <summary>
        /// Empty selects the default billing branch in btnreferencia_Click; "cambiomesa" and
        /// "ajuntarmesas" select the other two.
        /// </summary>
        public string paraTipoMovimiento = "";
        public string NumTicket = "";
        /// <summary>
        /// Code of the salon whose tables are shown; every map query and the object query filter on
        /// it.
        /// </summary>
        private string gSalanActivo = "";
        /// <summary>
        /// Root for the image folders; paths are built with backslashes and then converted to the
        /// platform separator.
        /// </summary>
        string exeFolder = AppDomain.CurrentDomain.BaseDirectory;
        #endregion
        #region Formulario
        /// <summary>
        /// Leaves paraTipoMovimiento empty, so table clicks open or settle billing; the form's Tag
        /// is set to its Name only in this constructor.
        /// </summary>
        public drarolorMapaMesas()
        {
            InitializeComponent();
            this.Tag = this.Name;
        }
        /// <summary>
        /// Used to pick a table for a change or a join; this constructor does not set Tag.
        /// </summary>
        public drarolorMapaMesas(string tipomovimiento)
        {
            InitializeComponent();
            paraTipoMovimiento = tipomovimiento;
        }
        #endregion
        #region Evento Form
        #region Load
        /// <summary>
        /// Builds the salon strip, picks the first salon as active, applies the stored form size,
        /// and draws the first salon's tables and objects. Any exception shows the error form and
        /// skips the remaining steps, but the finally block still runs.
        /// </summary>
        private void drarolorDiseñoMesas_Load(object sender, EventArgs e)
        {
            DataTable dato = new DataTable();
            DataTable consalones = new DataTable();
            try
            {
                // The panel is filled before it is added to panel1; if the first salon has no
                // tables, the early return below leaves it unattached until a salon is clicked.
                pnlMesas = new XtraScrollableControl();
                pnlMesas.Dock = DockStyle.Fill;
                consalones = clsSalones.SeleccionarActivos();
                for (int i = 0; i < consalones.Rows.Count; i++)
                {
                    // i only equals 0 on the first outer pass, so the first active salon becomes
                    // the starting one.
                    if (i == 0) gSalanActivo = consalones.Rows[i]["codigo"].ToString();
                    // The inner loop advances i itself and adds up to 8 salons per outer pass.
                    // Example with 10 salons: pass one adds rows 0–7 and leaves i=8; i-- and the
                    // outer i++ bring it back to 8; pass two adds rows 8–9. Each row is added
                    // exactly once, in order.
                    for (int j = 0; j < 8; j++)
                    {
                        if (i < consalones.Rows.Count)
                        {
                            CheckButton bt = new CheckButton();
                            bt.Size = new System.Drawing.Size(90, 53);
                            bt.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
                            bt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
                            bt.Name = consalones.Rows[i]["codigo"].ToString();
                            bt.Text = consalones.Rows[i]["nombre"].ToString().TrimEnd().TrimStart();
                            bt.Click += btnsalon_Click;
                            pnlSalon.Controls.Add(bt);
                            this.lstsalones.Add(consalones.Rows[i]["codigo"].ToString());
                            i++;
                        }
                    }
                    // Undoes one step of the inner loop's last increment, because the outer for
                    // adds one more; without it a row would be skipped at each 8-row boundary.
                    i--;
                }
                dato = clsMapaMesas.AnchoAltoForm();

                if (dato.Rows.Count > 0)
                {
                    // Both stored values must be positive, or the designer size stays. int.Parse
                    // throws on non-numeric text, which jumps to the error form. Example: 1024×768
                    // on a 1920×1080 primary screen gives Top=(1080-768)/2=156 and
                    // Left=(1920-1024)/2=448.
                    if (int.Parse(dato.Rows[0]["anchoform"].ToString()) > 0 && int.Parse(dato.Rows[0]["altoform"].ToString()) > 0)
                    {
                        this.Size = new Size(int.Parse(dato.Rows[0]["anchoform"].ToString()), int.Parse(dato.Rows[0]["altoform"].ToString()));
                        this.StartPosition = FormStartPosition.Manual;
                        this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
                        this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
                    }
                    // Marks the active salon's button as checked; this only runs when the size
                    // query returned a row.
                    for (int i = 0; i < this.lstsalones.Count; i++)
                    {
                        if (this.lstsalones[i] == gSalanActivo)
                            (pnlSalon.Controls[this.lstsalones[i]] as CheckButton).Checked=true;
                    }
                }
                // Table rows for the active salon. The columns read below are x, y, placa, numero,
                // modelo, espera, recogerdinero and icono.
                dato = clsVehiculos.ConsultarMesasMapa(gSalanActivo);
                // With no tables the method stops here, so objects are not loaded; the finally
                // block then sees zero rows and does not start the timer.
                if (dato.Rows.Count == 0) return;
                for (int i = 0; i < dato.Rows.Count; i++)
                {
                    SimpleButtonRIBI simpleButton = new SimpleButtonRIBI();                                                         // Create dynamic button                    
                    simpleButton.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;                        
                    simpleButton.Size = new System.Drawing.Size(60, 70);
                    simpleButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);                                        
                    // Coordinates are relative to pnlMesas. A non-numeric value throws and stops
                    // the load for all later tables.
                    simpleButton.Top = int.Parse(dato.Rows[i]["y"].ToString());                                                     
                    simpleButton.Left = int.Parse(dato.Rows[i]["x"].ToString());
                    simpleButton.id = dato.Rows[i]["placa"].ToString();
                    // Name is the key refrescarmesas and the click handler use to find and
                    // identify the table, so placa should be unique within a salon.
                    simpleButton.Name = dato.Rows[i]["placa"].ToString();
                    // Tag holds the ticket number; btnreferencia_Click treats an empty or null Tag
                    // as a free table and anything else as an open ticket.
                    simpleButton.Tag = dato.Rows[i]["numero"].ToString();
                    simpleButton.Descripcion = dato.Rows[i]["modelo"].ToString();
                    simpleButton.BackColor = Color.Transparent;
                    simpleButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                    simpleButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    // The paint handler writes the table name over the image on every repaint.
                    simpleButton.Paint += new PaintEventHandler(btnreferencia_Paint);
                    simpleButton.Click += new EventHandler(btnreferencia_Click);                                                    // Add Click Event
                    pnlMesas.Controls.Add(simpleButton);
                    lstmesas.Add(dato.Rows[i]["placa"].ToString());
                    // Image colour follows state: espera "1" uses the red folder with the row's
                    // icon; otherwise recogerdinero "1" uses the single yellow recogerdinero.png,
                    // and anything else uses the green folder with the row's icon.
                    if (dato.Rows[i]["espera"].ToString() == "1")
                    {

                        // Image.FromFile throws if the file is missing, which aborts the rest of
                        // the map with the error form.
                        simpleButton.Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\rojo\\" + dato.Rows[i]["icono"].ToString().Trim()).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    }
                    else
                    {
                        if (dato.Rows[i]["recogerdinero"].ToString() == "1")
                        {
                            simpleButton.Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\amarillo\\recogerdinero.png").Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        }
                        else
                            simpleButton.Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\verde\\" + dato.Rows[i]["icono"].ToString().Trim()).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    }
                    // Replaces the initial 60×70 size with the image's pixel size, so icon files
                    // decide how large each table looks.
                    simpleButton.Size = simpleButton.Image.Size;
                }
                // Attached after all tables are added, so they appear together.
                this.panel1.Controls.Add(this.pnlMesas);
                // Objects are added to the same panel after the tables and are drawn from the same
                // salon filter.
                cargarmapaobjetos();
            }
            catch (Exception ex)
            {
                // Errors are shown modally in frmErrores and disposed; the form itself stays open
                // with whatever was built so far.
                frmErrores oerr = new frmErrores(ex);
                oerr.BringToFront();
                oerr.ShowDialog();
                oerr.Dispose();
            }
            finally
            {
                // dato holds the last table assigned to it, normally the table list of the first
                // salon. So the 9 s refresh starts here only when that salon has tables, and
                // otherwise on the first salon switch.
                if(dato.Rows.Count>0 ) this.tmrrefrescar.Start();

                // Only the last table assigned to dato is disposed here; earlier assignments are
                // replaced without disposal.
                dato.Dispose();
                consalones.Dispose();
            }
        }
        #endregion
        #region evento click salon
        /// <summary>
        /// Switches the map to the salon whose button was clicked. Its Name is the salon code. The
        /// method then rebuilds pnlMesas from scratch and restarts the refresh.
        /// </summary>
        private void btnsalon_Click(object sender, EventArgs e)
        {
            CheckButton bts=(CheckButton)sender;
            try
            {
                gSalanActivo = bts.Name;

                // The old panel is disposed, which also removes it from panel1 and disposes its
                // child buttons, before a new one takes its place.
                this.pnlMesas.Dispose();
                // Must be cleared with the panel: a stale name would make refrescarmesas look up a
                // button not in the new panel, and the "as" cast would yield null.
                this.lstmesas.Clear();
                this.lstobejtos.Clear();
                this.pnlMesas = new XtraScrollableControl();
                pnlMesas.Dock = DockStyle.Fill;
                // Unchecks every other salon button so only the clicked one looks selected; the
                // clicked button's own state is left to the control.
                for (int i = 0; i < this.lstsalones.Count; i++)
                {
                    if (this.lstsalones[i]!=gSalanActivo)
                        (pnlSalon.Controls[this.lstsalones[i]] as CheckButton).Checked = false;
                }
                this.pnlMesas.BackgroundImage = null;
                this.panel1.Controls.Add(this.pnlMesas);
                // Unlike Load, tables are added after the panel is already on screen.
                cargarmapamesas();
                cargarmapaobjetos();
                // Starting an already running Windows Forms timer has no further effect, so
                // repeated salon clicks keep a single 9-second cycle.
                this.tmrrefrescar.Start();
            }
            catch (Exception ex)
            {
                frmErrores oerr = new frmErrores(ex);
                oerr.BringToFront();
                oerr.ShowDialog(this);
                oerr.Dispose();
            }
            finally
            {

            }
        }
        #endregion
        #endregion
        #region Metodos
        #region RefrescarMesas
        /// <summary>
        /// Runs on every timer tick and after settling a ticket. It requeries the active salon and
        /// updates each existing table button's image, Tag and description in place. Tables missing
        /// from the new result keep their old look, and tables new in the database appear only
        /// after the map is rebuilt.
        /// </summary>
        private void refrescarmesas()
        {
            DataTable dt1 = new DataTable();
            DataTable dato = new DataTable();

            try
            {
                dato = clsVehiculos.ConsultarMesasMapa(gSalanActivo);

                for (int i = 0; i < this.lstmesas.Count; i++)
                {
                    // Finds the row for this button by placa; the name is embedded in quotes in
                    // the filter expression.
                    DataRow[] filas = dato.Select(string.Format("placa='{0}'", this.lstmesas[i]));
                    // CopyToDataTable throws on an empty array, so an empty clone is used instead
                    // and the row-count check below skips the button.
                    dt1 = filas.Length > 0 ? filas.CopyToDataTable() : dato.Clone();
                    if (dt1.Rows.Count > 0)
                    {
                        // Same colour rules as the initial build. Red and yellow keep the ticket
                        // number in Tag, while green sets Tag to null, which the click handler
                        // treats as a free table.
                        if (dt1.Rows[0]["espera"].ToString() == "1")
                        {
                            ((this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI)).Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\rojo\\" + dt1.Rows[0]["icono"].ToString().Trim()).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            (this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI).Tag = dt1.Rows[0]["numero"].ToString();
                            (this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI).Descripcion = dt1.Rows[0]["Modelo"].ToString();
                        }
                        else
                        {
                            // The yellow image marks a ticket waiting for money to be collected;
                            // clicking it leads to the settle dialog in btnreferencia_Click.
                            if (dt1.Rows[0]["recogerdinero"].ToString() == "1")
                            {
                                ((this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI)).Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\amarillo\\recogerdinero.png").Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                (this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI).Tag = dt1.Rows[0]["numero"].ToString();
                                (this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI).Descripcion = dt1.Rows[0]["Modelo"].ToString();
                            }
                            else
                            {
                                ((this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI)).Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\verde\\" + dt1.Rows[0]["icono"].ToString().Trim()).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                (this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI).Tag = null;
                                (this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI).Descripcion = dt1.Rows[0]["Modelo"].ToString();
                            }
                        }
                        (this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI).Size = (this.pnlMesas.Controls[this.lstmesas[i]] as SimpleButtonRIBI).Image.Size;
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores oerr = new frmErrores(ex);
                oerr.BringToFront();
                oerr.ShowDialog(this);
                oerr.Dispose();
            }
            finally
            {
                // dt1 is reassigned per table, so only the last copy is disposed here.
                dt1.Dispose();
                dato.Dispose();
            }
        }
        #endregion

        #region cargarmapamesas
        /// <summary>
        /// Adds the active salon's tables to the current pnlMesas and appends their names to
        /// lstmesas. It uses the same rules as the table part of Load and expects both to have been
        /// emptied first, as btnsalon_Click does.
        /// </summary>
        private void cargarmapamesas()
        {
            DataTable dato = new DataTable();

            try
            {
                dato = clsVehiculos.ConsultarMesasMapa(gSalanActivo);
                // No tables means nothing is added; the object loading that follows in
                // btnsalon_Click still runs.
                if (dato.Rows.Count == 0) return;
                for (int i = 0; i < dato.Rows.Count; i++)
                {
                    SimpleButtonRIBI simpleButton = new SimpleButtonRIBI();                                                         // Create dynamic button                    
                    simpleButton.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;                        
                    simpleButton.Size = new System.Drawing.Size(60, 70);
                    simpleButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);                                        
                    simpleButton.Top = int.Parse(dato.Rows[i]["y"].ToString());                                                     
                    simpleButton.Left = int.Parse(dato.Rows[i]["x"].ToString());
                    simpleButton.id = dato.Rows[i]["placa"].ToString();
                    simpleButton.Name = dato.Rows[i]["placa"].ToString();
                    simpleButton.Tag = dato.Rows[i]["numero"].ToString();
                    simpleButton.Descripcion = dato.Rows[i]["modelo"].ToString();
                    simpleButton.BackColor = Color.Transparent;
                    simpleButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                    simpleButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    simpleButton.Paint += new PaintEventHandler(btnreferencia_Paint);
                    simpleButton.Click += new EventHandler(btnreferencia_Click);                                                    // Add Click Event
                    pnlMesas.Controls.Add(simpleButton);
                    this.lstmesas.Add(dato.Rows[i]["placa"].ToString());
                    if (dato.Rows[i]["espera"].ToString() == "1")
                    {
                        simpleButton.Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\rojo\\" + dato.Rows[i]["icono"].ToString().Trim()).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    }
                    else
                    {
                        if (dato.Rows[i]["recogerdinero"].ToString() == "1")
                        {
                            simpleButton.Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\amarillo\\recogerdinero.png").Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        }
                        else
                            simpleButton.Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\verde\\" + dato.Rows[i]["icono"].ToString().Trim()).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    }
                    simpleButton.Size = simpleButton.Image.Size;
                }
            }
            catch (Exception ex)
            {
                frmErrores oerr = new frmErrores(ex);
                oerr.BringToFront();
                oerr.ShowDialog();
                oerr.Dispose();
            }
            finally
            {
                dato.Dispose();
            }
        }
        #endregion

        #region cargarmapaobjetos
        /// <summary>
        /// Adds the active salon's non-table items, rows of mapamesas with tipo 'objeto', as plain
        /// image buttons. They have no click or paint handler, so they only decorate the map.
        /// </summary>
        private void cargarmapaobjetos()
        {
            DataTable dato = new DataTable();
            clsAccesoDatos acceso = new clsAccesoDatos();
            try
            {
                // Single quotes in the salon code are doubled before being placed in the SQL
                // literal. Missing x/y come back as 0 through ISNULL.
                dato = acceso.EjecutarQry(string.Format(@"select mp.id, mp.codigo, mp.tipo, ISNULL(mp.x,0) AS x, ISNULL(mp.y,0) AS y, mp.icono, ISNULL(imagenpiso,'') as imagenpiso
                                                                                from mapamesas mp                                                                           
                                                                                where mp.tipo='objeto' and idsalon='{0}'", gSalanActivo.Replace("'", "''")));

                if (dato.Rows.Count == 0) return;
                // Fallback position for objects without stored coordinates: the left edge of
                // pnlMesas, one pixel below its top, then 72 pixels lower for each object.
                int top = pnlMesas.Top + 1;
                int left = pnlMesas.Left;
                for (int i = 0; i < dato.Rows.Count; i++)
                {
                    SimpleButtonObjeto simpleButton = new SimpleButtonObjeto();                                                         // Create dynamic button                    
                    simpleButton.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;                        
                    simpleButton.Size = new System.Drawing.Size(60, 70);                   
                    // A y of "" or "0" counts as unset. Because top grows for every object, placed
                    // or not, the third object with no y lands at top+144 even if the first two
                    // had coordinates.
                    simpleButton.Top = (dato.Rows[i]["y"].ToString() != "" && dato.Rows[i]["y"].ToString() != "0") ? int.Parse(dato.Rows[i]["y"].ToString()) : top;  
                    simpleButton.Left = (dato.Rows[i]["x"].ToString() != "" && dato.Rows[i]["x"].ToString() != "0") ? int.Parse(dato.Rows[i]["x"].ToString()) : left;
                    simpleButton.id = dato.Rows[i]["id"].ToString();
                    simpleButton.Name = dato.Rows[i]["id"].ToString();
                    // Tag carries the icon file name used to load the image just below.
                    simpleButton.Tag = dato.Rows[i]["icono"].ToString();
                    simpleButton.BackColor = Color.Transparent;
                    simpleButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                    simpleButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    pnlMesas.Controls.Add(simpleButton);
                    // The image is loaded after the button is added to the panel; a missing file
                    // throws and stops the remaining objects.
                    simpleButton.Image = System.Drawing.Image.FromFile((exeFolder + "imagenes_mapamesas\\objetos\\" + simpleButton.Tag).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    simpleButton.Size = simpleButton.Image.Size;
                    // Collects object codes; in the code shown here this list is only filled and
                    // cleared.
                    lstobejtos.Add(dato.Rows[i]["codigo"].ToString());
                    // left is reset to the panel edge each time, so fallback objects form one
                    // vertical column.
                    top += 72;left= pnlMesas.Left;
                }
            }
            catch (Exception ex)
            {
                frmErrores oerr = new frmErrores(ex);
                oerr.BringToFront();
                oerr.ShowDialog();
                oerr.Dispose();
            }
            finally
            {
                dato.Dispose();
                acceso.Dispose();
            }
        }
        #endregion
        #region event paint
        /// <summary>
        /// Draws the button's Name (the table's placa) in white, bold 14-pixel Arial. It is centred
        /// and wrapped inside the client area, on top of the table image.
        /// </summary>
        private void btnreferencia_Paint(object sender, PaintEventArgs e)
        {
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter
                               | TextFormatFlags.VerticalCenter
                               | TextFormatFlags.WordBreak;

            TextRenderer.DrawText(e.Graphics, (sender as SimpleButtonRIBI).Name,
            new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel),
            (sender as SimpleButtonRIBI).ClientRectangle,
            Color.White, flags);
        }
        #endregion
        #region evento timer
        /// <summary>
        /// Fires every 9000 ms once started, keeping table colours current while the map stays
        /// open.
        /// </summary>
        private void tmrrefrescar_Tick(object sender, EventArgs e)
        {
            refrescarmesas();
        }
        #endregion
        #region evento clich simplebutton mesa
        /// <summary>
        /// Evento que me lanza el POS a partir del mapa de mesas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnreferencia_Click(object sender, EventArgs e)
        {
            // Handles a click on a table. It registers the table as in use under the logged-in
            // user, then branches on paraTipoMovimiento. Branches that end without a selection
            // call LiberarMesa to undo the registration. Those that succeed fill the public result
            // fields or open billing and then close the form.
            DataTable dt = new DataTable();
            DataTable dt1;
            try
            {
                SimpleButtonRIBI btnreferencia = (SimpleButtonRIBI)sender;
                this.CodigoMesa = btnreferencia.Name;
                // A table refreshed to green has a null Tag; normalising it to "" lets the
                // branches below test for a free table with ToString() == "".
                if (btnreferencia.Tag == null) btnreferencia.Tag = "";

                // Registration happens before any check, so each early return below must release
                // the table again.
                clsVehiculos.RegistrarMesaEnUso(this.CodigoMesa, btnreferencia.Descripcion, drarolorLogin.IdUsuario, clsUsuario.descripcionusuario(drarolorLogin.IdUsuario));

                switch (paraTipoMovimiento)
                {
                    // Table change: only a free table is accepted, and the user must have an open
                    // cash box. A table that already has an order, or an occupied one, is released
                    // and ignored.
                    case "cambiomesa":
                        {
                            if (btnreferencia.Tag.ToString() == "")
                            {
                                dt = clsCajas.SeleccionarCajaAperturaUsuario(drarolorLogin.IdUsuario);
                                if (dt.Rows.Count == 0)
                                {
                                    MessageBox.Show(string.Format(@"EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!"),
                                       this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    clsVehiculos.LiberarMesa(this.CodigoMesa);
                                    return;
                                }
                                else
                                {
                                    // Even a table shown as free is rejected if the billing layer
                                    // reports an order on it.
                                    if (clsFacturacion.MesaConPedido(this.CodigoMesa))
                                    {
                                        clsVehiculos.LiberarMesa(this.CodigoMesa);
                                        return;
                                    }
                                    // Stores the cash box from the first row of the user's open
                                    // box, then closes so the opener can read CodigoMesa, IdCaja
                                    // and IdUsuario.
                                    IdCaja = dt.Rows[0]["Caja"].ToString();
                                    IdUsuario = drarolorLogin.IdUsuario;
                                }
                                this.Close();
                            }
                            else
                                clsVehiculos.LiberarMesa(this.CodigoMesa);
                        }
                        break;
                    case "ajuntarmesas":
                        // Join: first reject the table if any control row belongs to a process
                        // other than this session's ProcessID. The message names the user from the
                        // first row.
                        dt1 = clsVehiculos.ControlMesa(this.CodigoMesa);

                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            if (dt1.Rows[i]["process_id"].ToString() != drarolorLogin.ProcessID)
                            {
                                MessageBox.Show(string.Format("La mesa se encuentra en uso por el usuario {0}, por favor verifique!", dt1.Rows[0]["usuario"].ToString()),
                                     this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                dt1.Dispose();
                                clsVehiculos.LiberarMesa(this.CodigoMesa);
                                return;
                            }
                        }
                        dt1.Dispose();
                        // Only an occupied table (non-empty Tag) can be joined. A ticket still
                        // pending money release is refused, and a free table is released.
                        if (btnreferencia.Tag.ToString()!="")
                        {
                            if (clsFacturacion.FacturaPendientePorLiberar(btnreferencia.Tag.ToString()))
                            {
                                clsVehiculos.LiberarMesa(this.CodigoMesa);
                                return;
                            }
                            // The ticket number is handed back through NumTicket before closing.
                            NumTicket = btnreferencia.Tag.ToString();
                            this.Close();
                        }
                        else
                            clsVehiculos.LiberarMesa(this.CodigoMesa);
                        break;
                    // Any unrecognised movement type falls into the same billing path as the empty
                    // string.
                    default:
                    case "":
                        // Billing requires an open cash box for the logged-in user; without one
                        // the table is released.
                        dt = clsCajas.SeleccionarCajaAperturaUsuario(drarolorLogin.IdUsuario);
                        if (dt.Rows.Count == 0)
                        {
                            MessageBox.Show(string.Format(@"EL usuario logueado en el sistema no ha realizado a apertura de caja , vaya al módulo de POS y realice la apertura de caja!"),
                               this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            clsVehiculos.LiberarMesa(this.CodigoMesa);
                            return;
                        }
                        else
                        {
                            string resultado = "";
                            // A free table opens a new ticket; an occupied one is either settled
                            // or reopened below.
                            if (btnreferencia.Tag.ToString() == "")
                            {
                                resultado = abrirfacturacion(this.CodigoMesa, btnreferencia.Descripcion, dt.Rows[0]["Caja"].ToString(), drarolorLogin.IdUsuario, "");
                            }
                            else
                            {
                                // A ticket pending money release cannot be reopened. The user is
                                // offered the release dialog instead, and the method returns
                                // whatever is chosen.
                                if (clsFacturacion.FacturaPendientePorLiberar(btnreferencia.Tag.ToString()))
                                {
                                    drarolorLiberarFacturaRecogerDinero rfactura = new drarolorLiberarFacturaRecogerDinero(btnreferencia.Tag.ToString());
                                    rfactura.BringToFront();
                                    rfactura.StartPosition = FormStartPosition.CenterScreen;
                                    rfactura.ShowDialog();
                                    // "SI" releases the ticket's money as it stands. "MP" first
                                    // collects payment forms. After either, the map is refreshed
                                    // and the table released.
                                    switch (rfactura.LiberarFactura)
                                    {
                                        case "SI":
                                            clsFacturacion.LiberarFacturaDinero(btnreferencia.Tag.ToString());
                                            this.refrescarmesas();
                                            clsVehiculos.LiberarMesa(this.CodigoMesa);
                                            break;
                                        // Gathers the ticket's total, tax id, consecutive id, tip
                                        // percentage and detail lines to prefill the payment
                                        // dialog.
                                        case "MP"://liberar con medio de pago
                                            decimal total = clsFacturacion.totalfactura(btnreferencia.Tag.ToString());
                                            string nit = clsFacturacion.SeleccionarNit(btnreferencia.Tag.ToString());
                                            string cnumfact= clsFacturacion.SeleccionarIdConsecutivo(btnreferencia.Tag.ToString());

                                            decimal porpropina = clsFacturacion.porcentajepropina(btnreferencia.Tag.ToString());
                                            dt1 = clsFacturacion.SeleccionarDetalle(btnreferencia.Tag.ToString());

                                            drarolorFormasPagoPosBarDetalleP fpagos = new drarolorFormasPagoPosBarDetalleP(btnreferencia.Tag.ToString(), "F", total, nit, dt1, porpropina, true,cnumfact);
                                            fpagos.StartPosition = FormStartPosition.CenterScreen;
                                            fpagos.ShowDialog();
                                            // A null FormasPago means the payment dialog was left
                                            // without choosing, so the table is released and
                                            // nothing is saved.
                                            if (fpagos.FormasPago == null)
                                            {
                                                clsVehiculos.LiberarMesa(this.CodigoMesa);
                                                return;
                                            }
                                            clsFacturacion.ModificarFormasPago(btnreferencia.Tag.ToString(), fpagos.FormasPago);
                                            fpagos.Dispose();
                                            dt1.Dispose();
                                            clsFacturacion.LiberarFacturaDinero(btnreferencia.Tag.ToString());
                                            this.refrescarmesas();
                                            clsVehiculos.LiberarMesa(this.CodigoMesa);
                                            // Opens the cash drawer only after the payments are
                                            // stored and the ticket released.
                                            General.AbirCajonMonedero();
                                            break;
                                    }
                                    rfactura.Dispose();
                                    return;
                                }
                                // An occupied ticket that is not on hold is not reopened and the
                                // table is released; a held ticket is reopened in billing.
                                if (!clsFacturacion.FacturaEnEspera(btnreferencia.Tag.ToString()))
                                {
                                    clsVehiculos.LiberarMesa(this.CodigoMesa);
                                    return;
                                }
                                else
                                   resultado = abrirfacturacion(this.CodigoMesa, btnreferencia.Descripcion, dt.Rows[0]["Caja"].ToString(), drarolorLogin.IdUsuario, btnreferencia.Tag.ToString());
                            }
                            // abrirfacturacion returns "OK" once a billing form was handled, and
                            // the map closes with the table still registered; any other result
                            // releases it.
                            if (resultado == "OK")
                                this.Close();
                            else
                                clsVehiculos.LiberarMesa(this.CodigoMesa);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores oerror = new frmErrores(ex);
                oerror.BringToFront();
                oerror.ShowDialog(this);
                oerror.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        #endregion
        #region AbrirFacturacion
        /// <summary>
        /// Opens or brings forward the billing form for a table and returns "OK", or returns ""
        /// when the user cancels the cashier check, another process holds the table, or an error
        /// occurs. An empty paranumerofactura means a new ticket.
        /// </summary>
        private string abrirfacturacion(string paramesa, string descripcionmesa, string paracaja, string parausuario, string paranumerofactura)
        {
            DataTable dt = new DataTable();
            try
            {
                // Stays 1 for self-service, or when the login setting does not ask for the number
                // of guests.
                int paracantidadclientes = 1;
                //si la aplicacion se parametriza para escoger la cantidad de personas mas que de uno:
                if (drarolorLogin.EsAutoServicio != "1")
                {
                    if (drarolorLogin.SeleccionaCantidadInventados == "1")
                    {
                        //si es nueva factura
                        if (paranumerofactura == "")
                        {
                            // For a new ticket, the guest count comes straight from the selection
                            // dialog.
                            drarolorSeleccionarCantidadClientes oseleccion = new drarolorSeleccionarCantidadClientes();
                            oseleccion.BringToFront(); oseleccion.StartPosition = FormStartPosition.CenterScreen;
                            oseleccion.ShowDialog();
                            paracantidadclientes = oseleccion.CantidadClientes;

                            oseleccion.Dispose();
                        }
                        else//es para abrir una factura que estaba
                        {
                            // saber si permite una opcion para agregar mas comensales
                            if (clsConfiguracion.SeleccionarValor("agregarmascomensalesalamesa") == "1")
                            {
                                // Reopening a ticket can add guests only when the configuration
                                // value is "1" and the user answers yes. The new total is written
                                // back to ticket1 before billing opens.
                                if (MessageBox.Show("¿Desea agregar más comensales a la mesa?", "Agregar Comensales", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    drarolorSeleccionarCantidadClientes oseleccion = new drarolorSeleccionarCantidadClientes();
                                    oseleccion.BringToFront(); oseleccion.StartPosition = FormStartPosition.CenterScreen;
                                    oseleccion.ShowDialog();
                                    //suma de cantidad clientes actual
                                    var cnsulta = String.Format(@"SELECT cantidadclientes FROM ticket1 WHERE numero = '{0}'", paranumerofactura.Replace("'", "''"));
                                    clsAccesoDatos data = new clsAccesoDatos();
                                    var datamaterias = data.EjecutarQry(cnsulta);
                                    // Example: a ticket with 4 guests plus 2 chosen in the dialog
                                    // stores and passes 6. A ticket number with no row in ticket1
                                    // throws here and ends in the error form.
                                    int clientesActuales = Convert.ToInt32(datamaterias.Rows[0]["cantidadclientes"]);
                                    paracantidadclientes = clientesActuales + oseleccion.CantidadClientes;
                                    //actualizar la cantidad de clientes de la factura
                                    var query = String.Format(@"UPDATE ticket1 SET cantidadclientes = {0} WHERE numero = '{1}'",
                                    paracantidadclientes, paranumerofactura.Replace("'", "''"));
                                    data.EjecutarQry(query);
                                    oseleccion.Dispose();
                                    data.Dispose();
                                }
                            }
                        }
                    }

                    if (paranumerofactura != "")
                    {
                        // Reopening an existing ticket can require the cashier's password; any
                        // answer other than "OK" aborts with "".
                        if (drarolorLogin.PideClaveCajeroAbrirMesas == "1")
                        {
                            drarolorConfirmarClaveCajero rconfirmar = new drarolorConfirmarClaveCajero(parausuario);
                            rconfirmar.StartPosition = FormStartPosition.CenterScreen;rconfirmar.BringToFront();
                            rconfirmar.ShowDialog();
                            var Respuesta = rconfirmar.Respuesta;
                            rconfirmar.Dispose();
                            if (Respuesta != "OK") return "";
                        }
                    }
                }
                // Checked again here because abrirfacturacion must not open a table that another
                // process holds.
                dt = clsVehiculos.ControlMesa(paramesa);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["process_id"].ToString() != drarolorLogin.ProcessID)
                    {
                        MessageBox.Show(string.Format("La mesa se encuentra en uso por el usuario {0}, por favor verifique!", dt.Rows[0]["usuario"].ToString()),
                             this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return "";
                    }
                }

                // Picks the billing form by terminal type; an unlisted type opens nothing but
                // still returns "OK", so the map closes.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "REST":
                    case "CAFE":
                    case "DISC":
                    case "":
                        {
                            drarolorFacturacionPosBar fpos = new drarolorFacturacionPosBar(paramesa, paracaja, parausuario, "", paracantidadclientes, paranumerofactura);
                            // The form name combines a prefix with the table code; the bar and
                            // butcher forms both use "M. ".
                            fpos.Name = "M. " + paramesa;
                            // The new form is shown, and an existing ticket loaded into it, only
                            // when General.ValidaFormAbierto returns false; BringToFront runs
                            // either way.
                            if (!General.ValidaFormAbierto(fpos))
                            {
                                fpos.BringToFront();
                                fpos.StartPosition = FormStartPosition.CenterScreen;
                                fpos.Show();
                                if (paranumerofactura != "") fpos.CargarFactura(paranumerofactura);
                            }
                            fpos.BringToFront();
                        }
                        break;
                    case "PELQ":
                        {
                            drarolorFacturacionPosPeluqueria fpos = new drarolorFacturacionPosPeluqueria(paramesa, paracaja, parausuario, "", paracantidadclientes, paranumerofactura);
                            fpos.Name = "P. " + paramesa;
                            if (!General.ValidaFormAbierto(fpos))
                            {
                                fpos.BringToFront();
                                fpos.StartPosition = FormStartPosition.CenterScreen;
                                fpos.Show();
                                if (paranumerofactura != "") fpos.CargarFactura(paranumerofactura);
                            }
                            fpos.BringToFront();
                        }
                        break;
                    case "CARN":
                        {
                            drarolorFacturacionPosCarniceria fpos = new drarolorFacturacionPosCarniceria(paramesa, paracaja, parausuario, "", paracantidadclientes, paranumerofactura);
                            fpos.Name = "M. " + paramesa;
                            if (!General.ValidaFormAbierto(fpos))
                            {
                                fpos.BringToFront();
                                fpos.StartPosition = FormStartPosition.CenterScreen;
                                fpos.Show();
                                if (paranumerofactura != "") fpos.CargarFactura(paranumerofactura);
                            }
                            fpos.BringToFront();
                        }
                        break;
                }
                // Reached after any terminal type, whether or not a form was shown.
                return "OK";
            }
            catch (Exception ex)
            {
                frmErrores oerr = new frmErrores(ex);
                oerr.BringToFront();
                oerr.ShowDialog(this);
                oerr.Dispose();
                // Failures return "" so the caller releases the table.
                return "";
            }
            finally
            {
                dt.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Clears IdCaja and IdUsuario so the opener does not see a cash box or user from an
        /// earlier click. CodigoMesa and NumTicket keep their values.
        /// </summary>
        private void bbCerrar_Click(object sender, EventArgs e)
        {
            this.IdCaja = "";
            this.IdUsuario = "";
            // BeginInvoke queues Close to run after the click handler has returned, rather than
            // closing the form from inside the button's own event.
            this.BeginInvoke(new MethodInvoker(Close));
        }
        #endregion

    }
}
