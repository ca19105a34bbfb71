namespace SELRAZO.Formularios
{
    /// <summary>
    /// Ficha de clientes abierta desde el punto de venta de domicilios con el documento escrito en
    /// el pedido: al guardar deja en gdocumento el cliente creado y se cierra
    /// (gcrear_desde_documento).
    /// </summary>
    public class drarolorMaestroClientesDomicilio : drarolorMaestroClientes
    {
        public drarolorMaestroClientesDomicilio(string IdCliente)
            : base(IdCliente)
        {
        }
    }
}
