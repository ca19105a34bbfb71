namespace SELRAZO.Formularios
{
    /// <summary>
    /// The touch keypad for a quantity or a value of the sales screens (result in DatoModificado).
    /// </summary>
    public class drarolorTecladoTactilP : drarolorTecladoTactil
    {
        public drarolorTecladoTactilP(string valor) : base("Ingrese el nuevo valor", valor, TipoDatos.Numeric)
        {
            Name = "drarolorTecladoTactilP";
        }
    }
}
