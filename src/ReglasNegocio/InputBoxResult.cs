/*
 * Holds a dialog's DialogResult and the text entered, as public fields.
 */
namespace SELRAZO.ReglasNegocio
{
    public class InputBoxResult
    {
        public System.Windows.Forms.DialogResult ReturnCode;
        public string Text;
    }
}
