namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Order helpers of the orders screens.
    /// </summary>
    public class clsPedidos
    {
        /// <summary>
        /// The name of the waiter (seller) with the given id.
        /// </summary>
        public string GetNomMesero(string idMesero)
        {
            return clsVendedores.SeleccionarNombres(idMesero);
        }
    }
}
