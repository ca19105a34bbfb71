/*
 * Lays out a room floor map: one toggle button per room and, for the active room, a scrollable
 * panel of draggable picture controls for tables (map rows of type 'mesa' matched to Vehiculos)
 * and objects (type 'objeto'). Load builds the room buttons, takes the first room as active,
 * attaches a fresh pnlMesas to panel1 and then fills it with tables followed by objects. A room
 * click throws that panel away and repeats the fill. gSalanActivo, the two name lists and the
 * pnlMesas control names must agree, because save looks each list entry up by name in pnlMesas.
 * Save deletes the active room's rows and writes one row per list entry from the control's current
 * Left and Top.
 */
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using System.Drawing;

namespace SELRAZO.Formularios {
    /// <summary>
    /// Room layout editor. Room buttons sit in pnlSalon. Tables and objects are draggable controls
    /// in pnlMesas, tracked by name in lstmesas and lstobejtos.
    /// </summary>
    public class drarolorDiseñoMapaMesas : Form {
        /// <summary>
        /// Built in code rather than by the designer, and replaced on every room switch. Its
        /// Controls collection is the only place save looks up tables and objects by name.
        /// </summary>
        private XtraScrollableControl pnlMesas;
        private SimpleButton bbGuardar;
        private SimpleButton bbCerrar;
        private Label label2;
        private SimpleButton bbAgregarPiso;
        private SimpleButton bbAgregarMesa;
        private SimpleButton bbAgregarObjeto;
        private FlowLayoutPanel pnlSalon;
        private Label label3;
        private SplitContainer splitContainer1;
        private Panel panel2;
        private Panel panel1;

        public string CodigoMesa = "";
        public string IdCaja = "";
        public string IdUsuario = "";
        /// <summary>
        /// Table codes for the active room, one per table control whose Name is that code. Save
        /// walks it in order, and the add handler rejects a code that is already present.
        /// </summary>
        public List<string> lstmesas = new List<string>();
        /// <summary>
        /// Entries for the active room's objects. Save uses each entry as a Name lookup in
        /// pnlMesas, and the Delete key and a room switch remove entries from it.
        /// </summary>
        public List<string> lstobejtos = new List<string>();
        /// <summary>
        /// Room codes in the order the buttons were added. Each equals a button's Name in pnlSalon,
        /// which is how the check state is set and cleared.
        /// </summary>
        public List<string> lstsalones = new List<string>();
        public bool paraCambioMesa = false;
        /// <summary>
        /// Starts empty and is set only by the floor dialog, so a save writes whatever floor was
        /// picked in this session, or the empty value if none was.
        /// </summary>
        private string imagen_piso = "";
        /// <summary>
        /// Base of every image path. File names are appended under imagenes_mapamesas, and the
        /// backslashes are then swapped for the platform's separator.
        /// </summary>
        private string exeFolder = AppDomain.CurrentDomain.BaseDirectory;
        private int xPos = 0, yPos = 0;
        /// <summary>
        /// Code of the room being edited. It is set to the first room on load and changed by the
        /// room buttons.
        /// </summary>
        private string gSalanActivo = "";
        private System.ComponentModel.IContainer components = null;

        public drarolorDiseñoMapaMesas() {
            InitializeComponent();
            this.Tag = this.Name;
        }

        private void drarolorDiseñoMesas_Load(object sender, EventArgs e) {
            // Both tables start as real instances so the finally block can dispose them even when
            // the first query throws before either is reassigned.
            DataTable dtSalon = new DataTable();
            DataTable dt = new DataTable();
            try {
                pnlMesas = new DevExpress.XtraEditors.XtraScrollableControl();
                pnlMesas.Dock = DockStyle.Fill;

                // With no rows the loop never runs and gSalanActivo stays empty, so every add and
                // save button later stops at its "Debe seleccionar un salón" check.
                dt = clsSalones.Seleccionar();
                for (int i = 0; i < dt.Rows.Count; i++) {
                    if (i == 0)
                        gSalanActivo = dt.Rows[i]["codigo"].ToString();

                    // Adds up to eight room buttons per pass, moving i forward itself. Setting i
                    // back by one lets the outer i++ land on the first row not yet added, so each
                    // row gets exactly one button. With 10 rows, the first pass adds rows 0 to 7
                    // and the second adds rows 8 and 9.
                    for (int j = 0; j < 8; j++) {
                        // When the rows run out partway through a pass of eight, the remaining
                        // values of j do nothing.
                        if (i>=dt.Rows.Count)
                            continue;
                            DevExpress.XtraEditors.CheckButton btnsalon = new DevExpress.XtraEditors.CheckButton();
                            btnsalon.Size = new Size(90, 53);
                            btnsalon.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
                            btnsalon.Font = new Font("Microsoft Sans Serif", 8f);
                            btnsalon.Name = dt.Rows[i]["codigo"].ToString();
                            btnsalon.Text = dt.Rows[i]["nombre"].ToString().TrimEnd().TrimStart();
                            // Every room button shares one click handler, which reads the room
                            // code back from the sender's Name.
                            btnsalon.Click += btnsalon_Click;
                            pnlSalon.Controls.Add(btnsalon);
                            lstsalones.Add(dt.Rows[i]["codigo"].ToString());
                            i = i + 1;
                    }
                    i = i - 1;
                }
                // Only the first row is read. If there are no rows, the size stays as designed and
                // no room button is checked at start, because the checking loop sits inside this
                // branch.
                dtSalon = clsMapaMesas.AnchoAltoForm();
                if (dtSalon.Rows.Count > 0) {
                    // The saved window size is applied only when both values are positive. A value
                    // that does not parse throws into the catch below, and the maps are then not
                    // loaded.
                    if (int.Parse(dtSalon.Rows[0]["anchoform"].ToString()) > 0 && int.Parse(dtSalon.Rows[0]["altoform"].ToString()) > 0) {
                        this.Size = new System.Drawing.Size(int.Parse(dtSalon.Rows[0]["anchoform"].ToString()), int.Parse(dtSalon.Rows[0]["altoform"].ToString()));
                        this.Location = new System.Drawing.Point(0, 0);
                        this.StartPosition = FormStartPosition.Manual;
                    }
                    // The room buttons are named by room code, so the indexer finds the active
                    // room's button.
                    for (int j = 0; j < lstsalones.Count; j++) {
                        if (lstsalones[j] == gSalanActivo)
                            ((DevExpress.XtraEditors.CheckButton)pnlSalon.Controls[lstsalones[j]]).Checked = true;
                    }
                }

                // pnlMesas has to be inside panel1 and set up before the two loaders add controls
                // to it.
                panel1.Controls.Add(pnlMesas);
                // Tables load before objects. Both query by gSalanActivo, so it must be set before
                // these calls.
                cargarmapamesas();
                cargarmapaobjetos();
            } catch (Exception ex) {
                // The error is shown modally, and the form stays open with whatever controls were
                // added before the failure.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            } finally {
                dtSalon.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Reloads from the database, so moves, additions and deletions not yet saved for the
        /// previous room are dropped with the old panel. Clicking the room that is already active
        /// reloads it the same way.
        /// </summary>
        private void btnsalon_Click(object sender, EventArgs e) {
            DevExpress.XtraEditors.CheckButton chek = (DevExpress.XtraEditors.CheckButton)sender;
            try {
                gSalanActivo = chek.Name;
                // The old panel is disposed and both lists are cleared before reloading, so the
                // lists only ever name controls in the current pnlMesas.
                pnlMesas.Dispose();
                lstmesas.Clear();
                lstobejtos.Clear();
                pnlMesas = new DevExpress.XtraEditors.XtraScrollableControl();
                pnlMesas.Dock = DockStyle.Fill;
                // Unchecks every other room button, leaving only the clicked room checked.
                for (int i = 0; i < lstsalones.Count; i++) {
                    if (lstsalones[i] != gSalanActivo)
                        ((DevExpress.XtraEditors.CheckButton)pnlSalon.Controls[lstsalones[i]]).Checked = false;
                }
                // The new panel starts with no floor image. imagen_piso itself is left as it was.
                pnlMesas.BackgroundImage = null;
                panel1.Controls.Add(pnlMesas);
                cargarmapamesas();
                cargarmapaobjetos();
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            } finally {
                
            }
        }
        /// <summary>
        /// Builds one SimpleButtonRIBI per table row of the active room, places it at its stored
        /// position or stacks it down the left edge, and records its code in lstmesas.
        /// </summary>
        private void cargarmapamesas() {
            DataTable dt = new DataTable();
            clsAccesoDatos _Datos = new clsAccesoDatos();
            try {
                // The inner join means map rows whose code has no Vehiculos match are not shown
                // and so are not in lstmesas.
                dt = _Datos.EjecutarQry(@"select mp.id, mp.codigo, v.modelo, mp.tipo, ISNULL(mp.x,0) AS x, ISNULL(mp.y,0) AS y, mp.icono, ISNULL(imagenpiso,'') as imagenpiso
                                                                from mapamesas mp
                                                                    inner join Vehiculos v on v.placa=mp.codigo 
                                                                where mp.tipo='mesa' and idsalon=@idsalon ", new System.Data.SqlClient.SqlParameter("idsalon", gSalanActivo));
                // An empty result returns early, and the finally block still disposes the table
                // and the data access object.
                if (dt.Rows.Count == 0)
                    return;

                int top = pnlMesas.Top + 1,
                left = pnlMesas.Left;
                for (int i = 0; i < dt.Rows.Count; i++) {
                    SimpleButtonRIBI btnreferencia = new SimpleButtonRIBI();
                    btnreferencia.Properties.SizeMode = PictureSizeMode.Stretch;
                    btnreferencia.Size = new Size(60, 70);
                    btnreferencia.Font = new Font("Microsoft Sans Serif", 8f);

                    // A stored 0 or empty value means "not placed". ISNULL in the query turns
                    // missing coordinates into 0. Such tables stack down the left edge, 72 pixels
                    // apart, starting at pnlMesas.Top + 1.
                    btnreferencia.Top = dt.Rows[i]["y"].ToString() != "" && dt.Rows[i]["y"].ToString() != "0" ? int.Parse(dt.Rows[i]["y"].ToString()) : top;
                    btnreferencia.Left = dt.Rows[i]["x"].ToString() != "" && dt.Rows[i]["x"].ToString() != "0" ? int.Parse(dt.Rows[i]["x"].ToString()) : left;
                    // The database row id, kept on the control and passed back by save.
                    btnreferencia.id = dt.Rows[i]["id"].ToString();
                    // Name is the table code. pnlMesas.Controls[code] and lstmesas depend on this,
                    // so a room can hold only one control per code.
                    btnreferencia.Name = dt.Rows[i]["codigo"].ToString();
                    btnreferencia.Text = dt.Rows[i]["modelo"].ToString();
                    btnreferencia.ToolTip = dt.Rows[i]["modelo"].ToString();
                    // Trimmed file name of the table image under the mesas\verde folder. Save
                    // writes it back as the icon.
                    btnreferencia.iconodisponible = dt.Rows[i]["icono"].ToString().Trim();
                    btnreferencia.BackColor = Color.Transparent;
                    btnreferencia.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                    btnreferencia.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    // These hold the stored values apart from Top and Left. Unlike Top, a stored
                    // "0" stays 0 here. Save reads Left and Top, not these.
                    btnreferencia.y = dt.Rows[i]["y"].ToString() != "" ? int.Parse(dt.Rows[i]["y"].ToString()) : top;
                    btnreferencia.x = dt.Rows[i]["x"].ToString() != "" ? int.Parse(dt.Rows[i]["x"].ToString()) : top;
                    // Every table gets left-button dragging, its code drawn over the image, and
                    // removal with the Delete key.
                    btnreferencia.MouseDown += btnreferencia_MouseDown;
                    btnreferencia.MouseMove += btnreferencia_MouseMove;
                    btnreferencia.Paint += btnreferencia_Paint;
                    btnreferencia.KeyDown += Btnreferencia_KeyDown;

                    // Add items to menu

                    btnreferencia.ContextMenuStrip = new ContextMenuStrip();
                    // btnreferencia is declared inside the loop body, so each menu handler removes
                    // its own table rather than the last one created.
                    btnreferencia.ContextMenuStrip.Items.Add("Eliminar", null, (s, ev) => {
                        lstmesas.Remove(btnreferencia.Name.ToString());
                        pnlMesas.Controls.Remove(btnreferencia);
                        btnreferencia.Dispose();
                    });
                    // The control and its lstmesas entry are added before the image loads. If the
                    // file is missing, the failing table stays on the map at 60x70 and is saved
                    // with the rest.
                    pnlMesas.Controls.Add(btnreferencia);
                    lstmesas.Add(dt.Rows[i]["codigo"].ToString());
                    // Replaces the 60x70 placeholder size with the image's own size. A missing
                    // file throws, and the catch then skips the remaining rows.
                    btnreferencia.Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\verde\\" + btnreferencia.iconodisponible).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    btnreferencia.Size = btnreferencia.Image.Size;
                    // The offset grows on every row, placed or not. With pnlMesas.Top at 0 and
                    // only rows 0 and 2 unplaced, row 0 sits at 1 and row 2 at 145.
                    top = top + 72;
                    left = pnlMesas.Left;
                }
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            } finally {
                dt.Dispose();
                _Datos.Dispose();
            }
        }

        /// <summary>
        /// Save first deletes all of the room's rows and then writes only listed codes, so a table
        /// removed here loses its row on the next save.
        /// </summary>
        private void Btnreferencia_KeyDown(object sender, KeyEventArgs e) {
            SimpleButtonRIBI simpleButtonRIBI = (SimpleButtonRIBI)sender;
            // KeyData must equal Delete exactly, so Delete pressed with Shift, Ctrl or Alt does
            // nothing.
            if (e.KeyData == Keys.Delete) {
                // Taking the code out of lstmesas keeps this table out of the next save.
                lstmesas.Remove(simpleButtonRIBI.Name.ToString());
                pnlMesas.Controls.Remove(simpleButtonRIBI);
            }
        }

        /// <summary>
        /// Loads the active room's object rows into SimpleButtonObjeto controls with the same
        /// placement rules as tables. No join is involved, so no row is filtered out by a match on
        /// another table.
        /// </summary>
        private void cargarmapaobjetos() {
            DataTable dt = new DataTable();
            clsAccesoDatos _Datos = new clsAccesoDatos();
            try {
                dt = _Datos.EjecutarQry(@"select mp.id, mp.codigo, mp.tipo, ISNULL(mp.x,0) AS x, ISNULL(mp.y,0) AS y, mp.icono, ISNULL(imagenpiso,'') as imagenpiso
                                                                                from mapamesas mp                                                                           
                                                                                where mp.tipo='objeto'  and idsalon=@idsalon ", new System.Data.SqlClient.SqlParameter("idsalon", gSalanActivo));
                if (dt.Rows.Count == 0)
                    return;

                int top = pnlMesas.Top + 1,
                    left = pnlMesas.Left;
                for (int i = 0; i < dt.Rows.Count; i++) {
                    SimpleButtonObjeto simpbtn = new SimpleButtonObjeto();
                    simpbtn.Properties.SizeMode = PictureSizeMode.Stretch;
                    simpbtn.Size = new Size(60, 70);
                    simpbtn.Top = dt.Rows[i]["y"].ToString() != "" && dt.Rows[i]["y"].ToString() != "0" ? int.Parse(dt.Rows[i]["y"].ToString()) : top;
                    simpbtn.Left = dt.Rows[i]["x"].ToString() != "" && dt.Rows[i]["x"].ToString() != "0" ? int.Parse(dt.Rows[i]["x"].ToString()) : left;
                    simpbtn.id = dt.Rows[i]["id"].ToString();
                    // Name is the row id, so objects are looked up by id in pnlMesas.
                    simpbtn.Name = dt.Rows[i]["id"].ToString();
                    // Tag carries the icon file name. It builds the image path below and is what
                    // save writes as the object's icon.
                    simpbtn.Tag = dt.Rows[i]["icono"].ToString();
                    simpbtn.BackColor = Color.Transparent;
                    simpbtn.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                    simpbtn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    simpbtn.MouseDown += Btnobjeto_MouseDown;
                    simpbtn.MouseMove += Btnobjeto_MouseMove;
                    simpbtn.KeyDown += Btnobjeto_KeyDown;
                    pnlMesas.Controls.Add(simpbtn);
                    // The control is already in pnlMesas when the image loads, but its list entry
                    // is added only afterwards. A missing file therefore leaves the object on
                    // screen and out of the next save.
                    simpbtn.Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\objetos\\" + simpbtn.Tag).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    simpbtn.Size = simpbtn.Image.Size;
                    lstobejtos.Add(dt.Rows[i]["codigo"].ToString());
                    top = top + 72;
                    left = pnlMesas.Left;
                }
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            } finally {
                dt.Dispose();
                _Datos.Dispose();
            }
        }
        /// <summary>
        /// Same removal rule as for tables: once the object is out of the list and the panel, it is
        /// not written after the room's rows are deleted.
        /// </summary>
        private void Btnobjeto_KeyDown(object sender, KeyEventArgs e) {
            SimpleButtonObjeto simpbtn = (SimpleButtonObjeto)sender;
            if (e.KeyData == Keys.Delete) {
                // Removing the entry by Name affects only what the next save writes.
                lstobejtos.Remove(simpbtn.Name.ToString());
                pnlMesas.Controls.Remove(simpbtn);
            }
        }

        /// <summary>
        /// Runs on each repaint of a table, so the code stays drawn over the image while the table
        /// is dragged.
        /// </summary>
        private void btnreferencia_Paint(object sender, PaintEventArgs e) {
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            // Draws the table code in white on top of the table image.
            System.Windows.Forms.TextRenderer.DrawText(e.Graphics, ((sender as SimpleButtonRIBI)).Name, new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel), ((sender as SimpleButtonRIBI)).ClientRectangle, Color.White, flags);
        }


        /// <summary>
        /// e.X and e.Y are relative to the control, which moves with the pointer. Shifting by the
        /// difference from the grab point keeps that point under the cursor. Grabbing at (10,12)
        /// and reading (15,12) moves the table 5 pixels right.
        /// </summary>
        private void btnreferencia_MouseMove(object sender, MouseEventArgs e) {
            // Senders that are not a PictureEdit are ignored.
            DevExpress.XtraEditors.PictureEdit btnreferencia = sender as DevExpress.XtraEditors.PictureEdit;
            if (btnreferencia != null) {
                // The control moves only while the left button is held. Right-clicks, which open
                // the context menu, leave the table in place.
                if (e.Button == MouseButtons.Left) {
                    btnreferencia.Top += e.Y - yPos;
                    btnreferencia.Left += e.X - xPos;
                }
            }
        }
        /// <summary>
        /// Stores the grab point inside the control. xPos and yPos are shared by tables and
        /// objects, which works because only one drag happens at a time.
        /// </summary>
        private void btnreferencia_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                xPos = e.X;
                yPos = e.Y;
            }
        }

        /// <summary>
        /// Same arithmetic as the table drag, sharing xPos and yPos with it.
        /// </summary>
        private void Btnobjeto_MouseMove(object sender, MouseEventArgs e) {
            DevExpress.XtraEditors.PictureEdit btnobjeto = sender as DevExpress.XtraEditors.PictureEdit;
            if (btnobjeto != null) {
                if (e.Button == MouseButtons.Left) {
                    btnobjeto.Top += e.Y - yPos;
                    btnobjeto.Left += e.X - xPos;
                }
            }
        }

        private void Btnobjeto_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                xPos = e.X;
                yPos = e.Y;
            }
        }


        /// <summary>
        /// Closes without saving, so positions changed since the last save are not written.
        /// </summary>
        private void bbCerrar_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Unlike the load and add handlers, this one has no try/catch, so an exception from a
        /// lookup or a data call propagates out of the Click handler.
        /// </summary>
        private void bbGuardar_Click(object sender, EventArgs e) {
            // gSalanActivo stays empty when no rooms exist, and every add or save action stops
            // here in that case.
            if (String.IsNullOrEmpty(gSalanActivo)) {
                MessageBox.Show("Debe seleccionar un salón", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Runs once before any row is written, and only for the active room. The rows that
            // follow come only from the two lists, not from what was loaded.
            clsMapaMesas.EliminarMapaMesas(gSalanActivo);

            // Tables are written before objects. Each row takes the control's current Left and Top
            // inside pnlMesas.
            for (int i = 0; i < lstmesas.Count; i++) {
                // Each entry in lstmesas and lstobejtos must still name a control in pnlMesas. The
                // lookup result is cast and dereferenced with no null check, so a missing name
                // throws here. The floor image and the current form size are written with every
                // row.
                clsMapaMesas.GuardarMapa(((pnlMesas.Controls[lstmesas[i]] as SimpleButtonRIBI).id), gSalanActivo, lstmesas[i], "mesa", (pnlMesas.Controls[lstmesas[i]] as DevExpress.XtraEditors.PictureEdit).Left, (pnlMesas.Controls[lstmesas[i]] as DevExpress.XtraEditors.PictureEdit).Top, ((pnlMesas.Controls[lstmesas[i]] as SimpleButtonRIBI)).iconodisponible, imagen_piso, this.Size.Width, this.Size.Height);
            }
            // Objects send Tag as the icon, and the form's Width and Height, which are the same
            // values as Size above.
            for (int i = 0; i < lstobejtos.Count; i++) {
                clsMapaMesas.GuardarMapaOjetos((pnlMesas.Controls[lstobejtos[i]] as SimpleButtonObjeto).id, gSalanActivo, lstobejtos[i], "objeto", (pnlMesas.Controls[lstobejtos[i]] as DevExpress.XtraEditors.PictureEdit).Left, (pnlMesas.Controls[lstobejtos[i]] as DevExpress.XtraEditors.PictureEdit).Top, (pnlMesas.Controls[lstobejtos[i]] as DevExpress.XtraEditors.PictureEdit).Tag.ToString(), imagen_piso, this.Width, this.Height);
            }
        }

        /// <summary>
        /// The designer sets this button's Visible to false, so this handler runs only if that
        /// setting is changed.
        /// </summary>
        private void bbAgregarPiso_Click(object sender, EventArgs e) {
            DataTable dt = new DataTable();
            try {
                if (String.IsNullOrEmpty(gSalanActivo)) {
                    MessageBox.Show("Debe seleccionar un salón", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                drarolorDiseñoPisosMesas frm = new drarolorDiseñoPisosMesas();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog(this);
                // The chosen file name is read after the dialog closes but before it is disposed.
                // An empty name means nothing was picked, and nothing changes.
                string nombreimage = frm.gRutaImagen;
                frm.Dispose();
                if (String.IsNullOrEmpty(nombreimage))
                    return;
                // The chosen floor image is kept and written with every row on the next save.
                imagen_piso = nombreimage;
                // The image is shown only on the current pnlMesas. A room switch builds a new
                // panel with no background.
                pnlMesas.BackgroundImage = Image.FromFile((exeFolder + "imagenes_mapamesas\\pisos\\" + nombreimage).Replace('\\', System.IO.Path.DirectorySeparatorChar));
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            } finally {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Adds an object that exists only in pnlMesas and lstobejtos until the next save writes
        /// it.
        /// </summary>
        private void bbAgregarObjeto_Click(object sender, EventArgs e) {
            DataTable dt = new DataTable();
            try {
                if (String.IsNullOrEmpty(gSalanActivo)) {
                    MessageBox.Show("Debe seleccionar un salón", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                drarolorDiseñoObjetos frm = new drarolorDiseñoObjetos();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog(this);
                string nombreimage = frm.gRutaImagen;
                frm.Dispose();
                if (String.IsNullOrEmpty(nombreimage))
                    return;
                SimpleButtonObjeto simpbtn = new SimpleButtonObjeto();
                simpbtn.Properties.SizeMode = PictureSizeMode.Stretch;
                // Placeholder size, replaced by the image's own size once the file loads.
                simpbtn.Size = new System.Drawing.Size(100, 40);
                // Five hex characters from a new GUID, for example "obejto_3fa9c". The same value
                // is the control Name and the list entry, so the save lookup finds it.
                simpbtn.id = "obejto_" + Guid.NewGuid().ToString("N").Substring(0, 5);
                simpbtn.Name = simpbtn.id; // se pone el ID por si hay mas mesas del mismo modelo
                simpbtn.Tag = nombreimage;
                // Uses the same starting point as a new table: 30 pixels down and half the form's
                // width across.
                simpbtn.Top = 30;
                simpbtn.Left = this.Width / 2;
                simpbtn.BackColor = Color.Transparent;
                simpbtn.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                simpbtn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                simpbtn.MouseDown += Btnobjeto_MouseDown;
                simpbtn.MouseMove += Btnobjeto_MouseMove;
                simpbtn.KeyDown += Btnobjeto_KeyDown;

                // The image loads before the control joins the list and the panel, so a missing
                // file adds nothing.
                simpbtn.Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\objetos\\" + nombreimage).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                simpbtn.Size = simpbtn.Image.Size;
                lstobejtos.Add(simpbtn.id.ToString());
                pnlMesas.Controls.Add(simpbtn);
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            } finally {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Adds a table in stages, and each stage can stop with no change: a room must be active, a
        /// code must be chosen, it must not already be in lstmesas, ExisteMesaEnSalon must return
        /// false, the code must exist in Vehiculos, and an image must be picked.
        /// </summary>
        private void bbAgregarMesa_Click(object sender, EventArgs e) {
            DataTable dt = new DataTable();
            clsAccesoDatos _Datos = new clsAccesoDatos();
            try {
                if (String.IsNullOrEmpty(gSalanActivo)) {
                    MessageBox.Show("Debe seleccionar un salón", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                drarolorDiseñoAgregarMesas frm = new drarolorDiseñoAgregarMesas();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog(this);
                string codigoMesa = frm.codigo_mesa;
                frm.Dispose();
                if (string.IsNullOrEmpty(codigoMesa))
                    return;
                // ver si no esta agregada la mesa cargada
                for (int i = 0; i < lstmesas.Count; i++) {
                    if (lstmesas[i] == codigoMesa) {
                        MessageBox.Show(string.Format("La mesa ya fue cargada, por favor verifique! ", codigoMesa), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // ver si no esta agregada a otro salon
                if (clsMapaMesas.ExisteMesaEnSalon(codigoMesa, gSalanActivo)) {
                    MessageBox.Show(string.Format("La mesa ya fue cargada en otro salón, por favor verifique! ", codigoMesa), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only row 0 is used. placa becomes the control Name and the list entry, and
                // Modelo becomes its text and tooltip.
                dt = _Datos.EjecutarQry(@"select v.placa, v.Modelo
                                                                                from Vehiculos v                                                                               
                                                                                where v.placa=@placa", new System.Data.SqlClient.SqlParameter("placa", codigoMesa));
                // An unknown code ends here with no message.
                if (dt.Rows.Count == 0)
                    return;

                // Unlike the earlier dialogs, this one is shown without an owner.
                drarolorDiseñoImagenMesas frmimg = new drarolorDiseñoImagenMesas();
                frmimg.BringToFront();
                frmimg.StartPosition = FormStartPosition.CenterScreen;
                frmimg.ShowDialog();
                string nombreimage = frmimg.gRutaImagen;
                frmimg.Dispose();
                if (string.IsNullOrEmpty(nombreimage))
                    return;

                SimpleButtonRIBI btnreferencia = new SimpleButtonRIBI();
                btnreferencia.Properties.SizeMode = PictureSizeMode.Stretch;
                btnreferencia.Size = new System.Drawing.Size(60, 70);
                btnreferencia.Font = new Font("Microsoft Sans Serif", 8f);
                btnreferencia.Top = 30;
                // New tables start near the horizontal middle of the window. A form 1021 pixels
                // wide puts Left at 510.
                btnreferencia.Left = this.Width / 2;
                btnreferencia.Name = dt.Rows[0]["placa"].ToString(); // se pone el ID por si hay mas mesas del mismo modelo
                btnreferencia.Text = dt.Rows[0]["modelo"].ToString();
                btnreferencia.ToolTip = dt.Rows[0]["modelo"].ToString();
                btnreferencia.iconodisponible = nombreimage;
                // Both icon fields get the same file. Save writes only iconodisponible.
                btnreferencia.iconoocupado = nombreimage;
                // Code plus five GUID hex characters, for example "M01_3fa9c". The control Name
                // stays the bare code for lookups.
                btnreferencia.id = dt.Rows[0]["placa"].ToString() + "_" + Guid.NewGuid().ToString("N").Substring(0, 5);

                btnreferencia.BackColor = Color.Transparent;
                btnreferencia.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                btnreferencia.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                // Kept equal to the starting Top and Left.
                btnreferencia.y = 30;
                btnreferencia.x = this.Width / 2;
                btnreferencia.MouseDown += btnreferencia_MouseDown;
                btnreferencia.MouseMove += btnreferencia_MouseMove;
                btnreferencia.Paint += btnreferencia_Paint;
                btnreferencia.KeyDown += Btnreferencia_KeyDown;
                btnreferencia.ContextMenuStrip = new ContextMenuStrip();
                // Same per-table removal menu as for loaded tables. The lambda captures this new
                // table.
                btnreferencia.ContextMenuStrip.Items.Add("Eliminar", null, (s, ev) => {
                    lstmesas.Remove(btnreferencia.Name.ToString());
                    pnlMesas.Controls.Remove(btnreferencia);
                    btnreferencia.Dispose();
                });
                // Added to the panel and the list before the loop below, so the loop also loads
                // the new table's image.
                pnlMesas.Controls.Add(btnreferencia);
                lstmesas.Add(dt.Rows[0]["placa"].ToString());
                // Reloads the image and size of every table on the map, not only the new one. Any
                // table whose file is missing throws here.
                for (int i = 0; i < lstmesas.Count; i++) {
                    // Tables whose icon name is blank after trimming keep their current image and
                    // size.
                    if ((pnlMesas.Controls[lstmesas[i]] as SimpleButtonRIBI).iconodisponible.Trim() != "") {
                        (pnlMesas.Controls[lstmesas[i]] as DevExpress.XtraEditors.PictureEdit).Image = Image.FromFile((exeFolder + "imagenes_mapamesas\\mesas\\verde\\" + (pnlMesas.Controls[lstmesas[i]] as SimpleButtonRIBI).iconodisponible).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        (pnlMesas.Controls[lstmesas[i]] as DevExpress.XtraEditors.PictureEdit).Size = (pnlMesas.Controls[lstmesas[i]] as DevExpress.XtraEditors.PictureEdit).Image.Size;
                    }
                }
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            } finally {
                dt.Dispose();
                _Datos.Dispose();
            }
        }


        /// <summary>
        /// Releases the designer container when disposing, then lets the base form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panel2 docks at the top and holds a split container, with the action
        /// buttons on the left and pnlSalon for room buttons on the right. panel1 fills the rest
        /// and receives pnlMesas at load time. The Load and button Click handlers are also wired
        /// here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorDiseñoMapaMesas));
            this.bbGuardar = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.bbAgregarPiso = new DevExpress.XtraEditors.SimpleButton();
            this.bbAgregarMesa = new DevExpress.XtraEditors.SimpleButton();
            this.bbAgregarObjeto = new DevExpress.XtraEditors.SimpleButton();
            this.bbCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.pnlSalon = new System.Windows.Forms.FlowLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bbGuardar
            // 
            this.bbGuardar.Appearance.Options.UseTextOptions = true;
            this.bbGuardar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bbGuardar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.bbGuardar.Image = ((System.Drawing.Image)(resources.GetObject("bbGuardar.Image")));
            this.bbGuardar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.bbGuardar.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.bbGuardar.Location = new System.Drawing.Point(4, 1);
            this.bbGuardar.Margin = new System.Windows.Forms.Padding(1);
            this.bbGuardar.Name = "bbGuardar";
            this.bbGuardar.Size = new System.Drawing.Size(54, 68);
            this.bbGuardar.TabIndex = 1001;
            this.bbGuardar.Text = "Guardar";
            this.bbGuardar.Click += new System.EventHandler(this.bbGuardar_Click);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(64, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(2, 68);
            this.label2.TabIndex = 1012;
            // 
            // bbAgregarPiso
            // 
            this.bbAgregarPiso.Appearance.Options.UseTextOptions = true;
            this.bbAgregarPiso.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bbAgregarPiso.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.bbAgregarPiso.Image = ((System.Drawing.Image)(resources.GetObject("bbAgregarPiso.Image")));
            this.bbAgregarPiso.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.bbAgregarPiso.Location = new System.Drawing.Point(70, 98);
            this.bbAgregarPiso.Margin = new System.Windows.Forms.Padding(1);
            this.bbAgregarPiso.Name = "bbAgregarPiso";
            this.bbAgregarPiso.Size = new System.Drawing.Size(55, 68);
            this.bbAgregarPiso.TabIndex = 1013;
            this.bbAgregarPiso.Text = "Agregar piso";
            this.bbAgregarPiso.Visible = false;
            this.bbAgregarPiso.Click += new System.EventHandler(this.bbAgregarPiso_Click);
            // 
            // bbAgregarMesa
            // 
            this.bbAgregarMesa.Appearance.Options.UseTextOptions = true;
            this.bbAgregarMesa.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bbAgregarMesa.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.bbAgregarMesa.Image = global::SELRAZO.Properties.Resources.mesa;
            this.bbAgregarMesa.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.bbAgregarMesa.Location = new System.Drawing.Point(71, 1);
            this.bbAgregarMesa.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.bbAgregarMesa.Name = "bbAgregarMesa";
            this.bbAgregarMesa.Size = new System.Drawing.Size(55, 68);
            this.bbAgregarMesa.TabIndex = 1014;
            this.bbAgregarMesa.Text = "Agregar mesa";
            this.bbAgregarMesa.Click += new System.EventHandler(this.bbAgregarMesa_Click);
            // 
            // bbAgregarObjeto
            // 
            this.bbAgregarObjeto.Appearance.Options.UseTextOptions = true;
            this.bbAgregarObjeto.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bbAgregarObjeto.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.bbAgregarObjeto.Image = ((System.Drawing.Image)(resources.GetObject("bbAgregarObjeto.Image")));
            this.bbAgregarObjeto.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.bbAgregarObjeto.Location = new System.Drawing.Point(130, 0);
            this.bbAgregarObjeto.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.bbAgregarObjeto.Name = "bbAgregarObjeto";
            this.bbAgregarObjeto.Size = new System.Drawing.Size(55, 68);
            this.bbAgregarObjeto.TabIndex = 1015;
            this.bbAgregarObjeto.Text = "Agregar objeto";
            this.bbAgregarObjeto.Click += new System.EventHandler(this.bbAgregarObjeto_Click);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Appearance.Options.UseTextOptions = true;
            this.bbCerrar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bbCerrar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.bbCerrar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.bbCerrar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.bbCerrar.Location = new System.Drawing.Point(189, 1);
            this.bbCerrar.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.Size = new System.Drawing.Size(44, 68);
            this.bbCerrar.TabIndex = 1009;
            this.bbCerrar.Text = "Salir";
            this.bbCerrar.Click += new System.EventHandler(this.bbCerrar_Click);
            // 
            // pnlSalon
            // 
            this.pnlSalon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSalon.Location = new System.Drawing.Point(0, 0);
            this.pnlSalon.Name = "pnlSalon";
            this.pnlSalon.Size = new System.Drawing.Size(769, 68);
            this.pnlSalon.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.bbAgregarMesa);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.bbGuardar);
            this.splitContainer1.Panel1.Controls.Add(this.bbAgregarObjeto);
            this.splitContainer1.Panel1.Controls.Add(this.bbAgregarPiso);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.bbCerrar);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlSalon);
            this.splitContainer1.Size = new System.Drawing.Size(1003, 68);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(238, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(2, 68);
            this.label3.TabIndex = 1017;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1005, 70);
            this.panel2.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1005, 541);
            this.panel1.TabIndex = 3;
            // 
            // drarolorDiseñoMapaMesas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1005, 611);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "drarolorDiseñoMapaMesas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Diseño Mapa - Mesas";
            this.Load += new System.EventHandler(this.drarolorDiseñoMesas_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
