namespace SELRAZO.Formularios
{
    /// <summary>
    /// Ficha de clientes abierta desde el punto de venta con el documento escrito en la cuenta:
    /// al guardar deja en gdocumento el cliente creado y se cierra (gcrear_desde_documento).
    /// </summary>
    public class drarolorMaestroClientesPos : drarolorMaestroClientes
    {
        public drarolorMaestroClientesPos(string IdCliente)
            : base(IdCliente)
        {
        }
    }
}
