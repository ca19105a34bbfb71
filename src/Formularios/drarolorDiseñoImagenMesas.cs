/*
 * Lists each file in a folder under the program's base directory as a grid row showing its name
 * and a zoomed thumbnail, and puts a select button in front of every row. Load builds and binds
 * the table, then adds the button column and wires its Click to btnVer_Click. Clicking the button
 * stores the focused row's file name in gRutaImagen and closes the form, so callers read that
 * field once the form has closed. Any error during loading is shown in an frmErrores dialog, and
 * the grid stays as far as it got.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace SELRAZO.Formularios
{
    public partial class drarolorDiseñoImagenMesas: Form
    {
        /// <summary>
        /// Holds only the chosen file's name, not its full path, and stays empty if the form closes
        /// without a selection.
        /// </summary>
        public string gRutaImagen = "";
        /// <summary>
        /// Folder, under the program's folder, whose images are offered.
        /// </summary>
        protected string gCarpeta = @"imagenes_mapamesas\mesas\verde";

        public drarolorDiseñoImagenMesas()
        {
            InitializeComponent();
        }
        private void drarolorDiseñoImagenMesas_Load(object sender, EventArgs e)
        {
             DataTable  dtt= new DataTable();
             try
             {
                 dtt.Columns.Add("rutaimagen", typeof(string));
                 dtt.Columns.Add("nombre", typeof(string));
                 dtt.Columns.Add("imagen", typeof(Image));

                 string ruta = AppDomain.CurrentDomain.BaseDirectory;
                 string[] filtro = { "*.jpg", "*.gif", "*.png" };
                 // Backslashes in the folder are turned into the platform's separator. The "*.*"
                 // pattern lists every file whatever its extension, so a file that Image.FromFile
                 // cannot read throws inside the loop and ends up in the catch. A missing folder
                 // does the same.
                 string[] arch = System.IO.Directory.GetFiles((ruta + gCarpeta).Replace('\\', System.IO.Path.DirectorySeparatorChar), "*.*");

                 Image im;
                 DataRow filas;
                 OpenFileDialog openFileDialog1 = new OpenFileDialog();
                 foreach (string a in arch)
                 {
                     filas = dtt.NewRow();
                     filas["rutaimagen"] = a;
                     im = Image.FromFile(a);
                     filas["imagen"] = im;

                     // The dialog is used only to split off the name: for "...\verde\m1.png",
                     // SafeFileName gives "m1.png".
                     openFileDialog1.FileName = a;
                     filas["nombre"] = openFileDialog1.SafeFileName;

                     dtt.Rows.Add(filas);
                 }
                 dtt.AcceptChanges();

                 // Binding creates grid columns named after the table columns, and the lines below
                 // look them up by those names.
                 grdDetalle.DataSource = dtt;
                 openFileDialog1.Dispose();


                 vwDetalle.Columns["rutaimagen"].Visible = false;
                 vwDetalle.Columns["nombre"].Width = 90;
                 RepositoryItemPictureEdit peImagen = new RepositoryItemPictureEdit();
                 peImagen.SizeMode = PictureSizeMode.Zoom;
                 vwDetalle.Columns["imagen"].ColumnEdit = peImagen;
                 vwDetalle.Columns["imagen"].Width = 90;
                 vwDetalle.RowHeight = 50;

                 // Columns["Seleccionar"] is null when absent, so Contains returns false and the
                 // column is added. A later Load finds it and does not add it again.
                 if (!vwDetalle.Columns.Contains(vwDetalle.Columns["Seleccionar"]))
                {
                    GridColumn NewCol = vwDetalle.Columns.AddVisible("Seleccionar", string.Empty);
                    NewCol.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    RepositoryItemButtonEdit editarButton = new RepositoryItemButtonEdit();
                    editarButton.Name = "btnAceptar";
                    editarButton.Buttons[0].ToolTip = "Seleccionar imagen";
                    editarButton.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
                    editarButton.Buttons[0].Image = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/actions/apply_32x32.png");
                    editarButton.ButtonsStyle = BorderStyles.UltraFlat;
                    editarButton.TextEditStyle = TextEditStyles.DisableTextEditor;
                    grdDetalle.RepositoryItems.Add(editarButton);

                    NewCol.Caption = "Seleccionar";
                    NewCol.ColumnEdit = editarButton;
                    NewCol.Width = 50;
                    NewCol.VisibleIndex = 0;
                    NewCol.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
                    // The handler is attached through the repository item found by the Name set
                    // above.
                    grdDetalle.RepositoryItems["btnAceptar"].Click += new System.EventHandler(btnVer_Click);


                }

             }
            catch (Exception ex)
            {
                frmErrores oFrm = new frmErrores(ex);
                oFrm.ShowDialog(this);
                oFrm.Dispose();
                
            }
            finally
            {
                dtt.Dispose();
            }
        }
        void btnVer_Click(object sender, EventArgs e)
        {
            //row posicionada
            DataRow row = vwDetalle.GetFocusedDataRow();
            if (row == null) return;

            // The "nombre" value is stored, e.g. "m1.png", and not the hidden "rutaimagen" path.
            gRutaImagen = row["nombre"].ToString();
            this.Close();
        }
        private void drarolorImagenes_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
    }
}
