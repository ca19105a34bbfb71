namespace SELRAZO.Formularios
{
    /// <summary>
    /// The customer (or supplier) search of the sales screens: the general search on its
    /// "clientes" or "proveedores" list. PrioridadRegistro, when filled, is the document the
    /// caller loads instead of the selected row's; this search leaves it empty.
    /// </summary>
    public class drarolorBusquedaClientes : drarolorBusqueda
    {
        public string PrioridadRegistro = "";

        public drarolorBusquedaClientes(string strFormulario, string CaptionFormulario) : base(strFormulario, CaptionFormulario)
        {
        }
    }
}
