namespace SELRAZO
{
    /// <summary>
    /// Reply of the consumption API's login: the access token, or the message that tells why none
    /// was given.
    /// </summary>
    public class ResultadoConsumo_Token
    {
        public string token { get; set; }
        public string message { get; set; }
    }
}
