namespace SELRAZO.Formularios
{
    /// <summary>
    /// The touch keypad for a percentage (result in DatoModificado).
    /// </summary>
    public class drarolorTecladoTactilPorcentaje : drarolorTecladoTactil
    {
        public drarolorTecladoTactilPorcentaje(string titulo, string valor) : base(titulo, valor, TipoDatos.Numeric)
        {
            Name = "drarolorTecladoTactilPorcentaje";
        }
    }
}
