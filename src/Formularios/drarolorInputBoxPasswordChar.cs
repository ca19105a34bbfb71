namespace SELRAZO.Formularios
{
    /// <summary>
    /// The input box with its value typed behind a password character (value in Valor).
    /// </summary>
    public class drarolorInputBoxPasswordChar : drarolorInputBox
    {
        public drarolorInputBoxPasswordChar(string titulo, string mensaje) : base(titulo, mensaje, true)
        {
            Name = "drarolorInputBoxPasswordChar";
        }
    }
}
