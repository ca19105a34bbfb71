namespace SELRAZO.Formularios
{
    /// <summary>
    /// The input box that asks for a licence or monthly key (value in Valor).
    /// </summary>
    public class drarolorInputBoxLicencia : drarolorInputBox
    {
        public drarolorInputBoxLicencia(string titulo, string mensaje, bool ocultarTexto) : base(titulo, mensaje, ocultarTexto)
        {
            Name = "drarolorInputBoxLicencia";
        }
    }
}
