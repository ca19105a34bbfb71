/*
 * Extends the DevExpress PictureEdit with six settable auto-properties: two icon strings, an id, a
 * description and integer x and y. The class itself never reads them.
 */
using DevExpress.XtraEditors;
using System.Drawing.Design;
using System.Windows.Forms;

namespace SELRAZO.ReglasNegocio
{
     public class SimpleButtonRIBI : DevExpress.XtraEditors.PictureEdit
    {
        public string iconodisponible
        {
            get;
            set;
        }
        public string iconoocupado
        {
            get;
            set;
        }
        public string id
        {
            get;
            set;
        }
        public string Descripcion
        {
            get;
            set;
        }
        public int x
        {
            get;
            set;
        }
        public int y
        {
            get;
            set;
        }

    }
}
