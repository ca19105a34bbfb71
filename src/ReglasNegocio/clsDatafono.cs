/*
 * Property-only classes describing payment transaction responses: a purchase, a cancellation,
 * their shared transaction detail and an error payload with a status and an error list. None has
 * behavior; callers fill and read the properties directly.
 */
namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class Respuesta_Datafono
    {
    }


    /// <summary>
    /// Error payload: a numeric status plus an array of Error entries, each carrying a code,
    /// message, parameters and detail.
    /// </summary>
    public class Token_Error_Datafono
    {

        public int status { get; set; }
        public Error[] errors { get; set; }
    }

    public class Error
    {
        public string code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Error parameters kept as untyped objects.
        /// </summary>
        public object[] _params { get; set; }
        public string detail { get; set; }
    }
    /// <summary>
    /// Purchase result with decimal amounts for the sale, IVA, IAC, tip and total, plus the
    /// transaction detail nested in respuestaTransaccion.
    /// </summary>
    public class Respuesta_Compra
    {
        public string codigoDeComercio { get; set; }
        public int idDeTransaccion { get; set; }
        public string idCajero { get; set; }
        public string codigoDeTerminal { get; set; }
        public string numeroDeCaja { get; set; }
        public decimal valorVenta { get; set; }
        public decimal valorIVA { get; set; }
        public decimal valorIAC { get; set; }
        public decimal valorPropina { get; set; }
        public int numeroDeFactura { get; set; }
        public string estadoDeTransaccion { get; set; }
        public decimal valorTotal { get; set; }
        public RespuestaTransaccion respuestaTransaccion { get; set; }

    }
    /// <summary>
    /// Cancellation result; unlike a purchase it carries a response message and a receipt number
    /// but no breakdown of amounts.
    /// </summary>
    public class Respuesta_Anulacion
    {
        public string mensajeDeRespuesta { get; set; }
        public string codigoDeComercio { get; set; }
        public int idDeTransaccion { get; set; }
        public string idCajero { get; set; }
        public string codigoDeTerminal { get; set; }
        public string numeroDeCaja { get; set; }
        public int numeroDeRecibo { get; set; }
        public string estadoDeTransaccion { get; set; }
        public RespuestaTransaccion respuestaTransaccion { get; set; }
    }


    /// <summary>
    /// Transaction detail shared by purchases and cancellations; the date and time come as separate
    /// strings and are not parsed here.
    /// </summary>
    public class RespuestaTransaccion
    {
        public string codigoDeRespuesta { get; set; }
        public string mensajeDeRespuesta { get; set; }
        public string codigoDeAprobacion { get; set; }
        public decimal valorTotal { get; set; }
        public decimal valorIVA { get; set; }
        public int numeroDeRecibo { get; set; }
        public string rrn { get; set; }
        public string fechaTransaccion { get; set; }
        public string horaTransaccion { get; set; }
        public string franquicia { get; set; }
        public int numeroDeCuotas { get; set; }
        public string ultimosDigitosTarjeta { get; set; }
        public string binDeTarjeta { get; set; }
        public string direccionComercio { get; set; }
        public string codigoDeTerminal { get; set; }

    }

}
