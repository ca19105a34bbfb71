namespace SELRAZO.ReglasNegocio.SIIGO
{
    /// <summary>
    /// Respuesta de la autenticación de la API de SIIGO cuando entrega el token de acceso.
    /// </summary>
    public class Resultado_Token_SIIGO
    {
        public string access_token { get; set; }
    }

    /// <summary>
    /// Respuesta de la autenticación de la API de SIIGO cuando la rechaza: la lista de errores.
    /// </summary>
    public class Token_Error
    {
        public Error[] errors { get; set; }
    }
}
