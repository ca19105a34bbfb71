/*
 * Implements an on-screen keyboard that builds a text string from button taps and hands it back
 * through Resultado. Each key's Click handler first stores a token in ControlFocoTeclado and then
 * calls AgregarControlFocus, so the field must be set before that call. AgregarControlFocus reads
 * the token and appends it to txtBusqueda, clears the box, or removes its last character.
 * txtBusqueda is disabled in the designer, so these buttons are its only input path. The OK button
 * copies the text into Resultado and closes the form. Escape closes it and leaves Resultado as the
 * empty string set on load.
 */
using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorTeclado : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Set to "" when the form loads and overwritten only by the OK button, so it stays empty
        /// if the form closes any other way.
        /// </summary>
        public string Resultado { get; set; }

        /// <summary>
        /// Token for the key just pressed, read by AgregarControlFocus: "Limpiar" and "Desacer" are
        /// commands, and every other handled value is literal text to append.
        /// </summary>
        private string ControlFocoTeclado = "";

        public drarolorTeclado()
        {
            // Builds the controls and, through ConfigurarTecla, attaches each key button's Click
            // to its handler below.
            InitializeComponent();
        }

        /// <summary>
        /// Resets both the visible text and the result each time the form loads, so OK returns only
        /// what was typed on this showing.
        /// </summary>
        private void drarolorBusquedaTactil_Load(object sender, EventArgs e)
        {
            txtBusqueda.Text = "";
            Resultado = "";
        }

        /// <summary>
        /// Escape closes without touching Resultado, so the caller sees "" rather than partial
        /// input.
        /// </summary>
        private void drarolorBusquedaPOS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// Applies the token in ControlFocoTeclado to txtBusqueda; a value that matches no case
        /// leaves the text unchanged.
        /// </summary>
        private void AgregarControlFocus()
        {
            try
            {
                switch (ControlFocoTeclado)
                {
                    case "0":
                    case "00":
                    case "000":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case "-":
                    case "_":
                    case "/":
                    case @"\":
                    case " ":
                    case "A":
                    case "B":
                    case "C":
                    case "D":
                    case "E":
                    case "F":
                    case "G":
                    case "H":
                    case "I":
                    case "J":
                    case "K":
                    case "L":
                    case "M":
                    case "N":
                    case "Ñ":
                    case "O":
                    case "P":
                    case "Q":
                    case "R":
                    case "S":
                    case "T":
                    case "U":
                    case "V":
                    case "W":
                    case "X":
                    case "Y":
                    case "Z":
                        // Appends the token to the current text, e.g. "AB" plus "C" gives "ABC".
                        txtBusqueda.Text = txtBusqueda.Text.ToString() + ControlFocoTeclado;
                        break;
                    case "Limpiar":
                        txtBusqueda.Text = "";
                        break;
                    // Deletes one trailing character, e.g. "ABC" becomes "AB" via Remove(2).
                    case "Desacer":
                        // Stops on empty text, because Remove(Length - 1) would get -1 there and
                        // throw.
                        if (txtBusqueda.Text.ToString().Length == 0)
                            return;
                        string nuevoTexto = txtBusqueda.Text.ToString().Remove(txtBusqueda.Text.ToString().Length - 1);
                        txtBusqueda.Text = nuevoTexto;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the edits above is handed to frmErrores, shown modally over
                // this form and then disposed; the text keeps whatever value it had before the
                // failing step.
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Backspace key: removes the last character, or does nothing when the box is empty.
        /// </summary>
        private void btnDesacer_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "Desacer";
            AgregarControlFocus();
        }

        /// <summary>
        /// Clears all typed text; Resultado is not changed until OK.
        /// </summary>
        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "Limpiar";
            AgregarControlFocus();
        }

        /// <summary>
        /// The space key has no caption set, but it appends a real space, which the " " case
        /// accepts.
        /// </summary>
        private void btnEspacio_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = " ";
            AgregarControlFocus();
        }

        /// <summary>
        /// The only path that fills Resultado; it copies the text exactly as shown, including any
        /// trailing spaces.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            Resultado = txtBusqueda.Text;
            Close();
        }

        private void btnNum0_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "0";
            AgregarControlFocus();
        }

        private void btnGuionMedio_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "-";
            AgregarControlFocus();
        }

        private void btnGuionBajo_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "_";
            AgregarControlFocus();
        }

        /// <summary>
        /// The escaped "\\" is the same single backslash as the verbatim @"\" case, so it matches
        /// there and is appended.
        /// </summary>
        private void btnBackslash_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "\\";
            AgregarControlFocus();
        }

        private void btnNum1_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "1";
            AgregarControlFocus();
        }

        private void btnNum2_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "2";
            AgregarControlFocus();
        }

        private void btnNum3_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "3";
            AgregarControlFocus();
        }

        private void btnNum4_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "4";
            AgregarControlFocus();
        }

        private void btnSlash_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "/";
            AgregarControlFocus();
        }

        private void btnNum5_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "5";
            AgregarControlFocus();
        }

        private void btnNum6_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "6";
            AgregarControlFocus();
        }

        private void btnNum7_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "7";
            AgregarControlFocus();
        }

        private void btnNum8_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "8";
            AgregarControlFocus();
        }

        private void btnNum9_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "9";
            AgregarControlFocus();
        }

        private void btnQ_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "Q";
            AgregarControlFocus();
        }

        private void btnW_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "W";
            AgregarControlFocus();
        }

        private void btnE_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "E";
            AgregarControlFocus();
        }

        private void btnR_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "R";
            AgregarControlFocus();
        }

        private void btnT_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "T";
            AgregarControlFocus();
        }

        private void btnY_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "Y";
            AgregarControlFocus();
        }

        private void btnU_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "U";
            AgregarControlFocus();
        }

        private void btnI_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "I";
            AgregarControlFocus();
        }

        private void btnO_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "O";
            AgregarControlFocus();
        }

        private void btnP_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "P";
            AgregarControlFocus();
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "A";
            AgregarControlFocus();
        }

        private void btnS_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "S";
            AgregarControlFocus();
        }

        private void btnD_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "D";
            AgregarControlFocus();
        }

        private void btnF_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "F";
            AgregarControlFocus();
        }

        private void btnG_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "G";
            AgregarControlFocus();
        }

        private void btnH_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "H";
            AgregarControlFocus();
        }

        private void btnJ_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "J";
            AgregarControlFocus();
        }

        private void btnK_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "K";
            AgregarControlFocus();
        }

        private void btnL_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "L";
            AgregarControlFocus();
        }

        /// <summary>
        /// Ñ has its own case in AgregarControlFocus; a new key works only if its token is also
        /// added there.
        /// </summary>
        private void btnÑ_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "Ñ";
            AgregarControlFocus();
        }

        private void btnZ_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "Z";
            AgregarControlFocus();
        }

        private void btnX_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "X";
            AgregarControlFocus();
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "C";
            AgregarControlFocus();
        }

        private void btnV_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "V";
            AgregarControlFocus();
        }

        private void btnB_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "B";
            AgregarControlFocus();
        }

        private void btnN_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "N";
            AgregarControlFocus();
        }

        /// <summary>
        /// Like every letter key, it appends the uppercase letter and has no lowercase form.
        /// </summary>
        private void btnM_Click(object sender, EventArgs e)
        {
            ControlFocoTeclado = "M";
            AgregarControlFocus();
        }
    }
}
