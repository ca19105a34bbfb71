// Stand-in for the mail server (SMTP) that the program sends its mail through with
// System.Net.Mail.SmtpClient (appSettings servidorsmtp, puertosmtp, sslsmtp): plain SMTP on
// 127.0.0.1 (EHLO/HELO, AUTH LOGIN or PLAIN with any login, MAIL, RCPT, DATA, RSET, NOOP, QUIT).
// Each message is written to the mail folder as the SOAP mail is (an .eml file, the message as
// received after the envelope's X-Sender and X-Receiver), with its attachments decoded into a
// folder of the same name.
using System.Net;
using System.Net.Sockets;
using System.Text;
using MimeKit;

namespace Services;

/// <summary>
/// Accepts connections in a loop after the listener starts, so a port in use fails inside Escuchar,
/// and serves each connection on its own task. Each connection keeps its own sender and recipient
/// list: RCPT needs an earlier MAIL, DATA needs at least one RCPT, and a finished DATA or RSET
/// clears both. Guardar writes the message and reads it with MimeKit to save its attachments.
/// </summary>
sealed class Smtp
{
    private readonly string carpetaCorreo;

    public Smtp(string carpetaCorreo)
    {
        this.carpetaCorreo = carpetaCorreo;
        Directory.CreateDirectory(carpetaCorreo);
    }

    /// <summary>Listens on the port (a port in use stops the program here) and serves each connection.</summary>
    public Task Escuchar(int puerto)
    {
        var escucha = new TcpListener(IPAddress.Loopback, puerto);
        escucha.Start();
        return Aceptar(escucha);
    }

    private async Task Aceptar(TcpListener escucha)
    {
        while (true)
        {
            TcpClient cliente = await escucha.AcceptTcpClientAsync();
            _ = Task.Run(async () =>
            {
                using (cliente)
                {
                    try { await Atender(cliente.GetStream()); }
                    catch (IOException) { }
                }
            });
        }
    }

    private async Task Atender(NetworkStream red)
    {
        var lector = new StreamReader(red, Encoding.Latin1);
        var escritor = new StreamWriter(red, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
        string remitente = null;
        var destinatarios = new List<string>();
        await escritor.WriteLineAsync("220 localhost SMTP");
        string linea;
        while ((linea = await lector.ReadLineAsync()) != null)
        {
            string[] partes = linea.Split(' ', 2);
            string orden = partes[0].ToUpperInvariant();
            string argumento = partes.Length > 1 ? partes[1].Trim() : "";
            switch (orden)
            {
                case "EHLO":
                    await escritor.WriteLineAsync("250-localhost");
                    await escritor.WriteLineAsync("250 AUTH LOGIN PLAIN");
                    break;
                case "HELO":
                    await escritor.WriteLineAsync("250 localhost");
                    break;
                case "AUTH":
                    // Any login is taken: LOGIN asks for the user and the password, PLAIN for
                    // its one answer when the command did not bring it.
                    string[] mecanismo = argumento.Split(' ');
                    if (mecanismo[0].ToUpperInvariant() == "LOGIN")
                    {
                        if (mecanismo.Length == 1)
                        {
                            await escritor.WriteLineAsync("334 VXNlcm5hbWU6");
                            await lector.ReadLineAsync();
                        }
                        await escritor.WriteLineAsync("334 UGFzc3dvcmQ6");
                        await lector.ReadLineAsync();
                    }
                    else if (mecanismo[0].ToUpperInvariant() == "PLAIN")
                    {
                        if (mecanismo.Length == 1)
                        {
                            await escritor.WriteLineAsync("334 ");
                            await lector.ReadLineAsync();
                        }
                    }
                    else
                    {
                        await escritor.WriteLineAsync("504 Mecanismo no soportado");
                        break;
                    }
                    await escritor.WriteLineAsync("235 Autenticado");
                    break;
                case "MAIL":
                    remitente = Direccion(argumento);
                    destinatarios.Clear();
                    await escritor.WriteLineAsync("250 OK");
                    break;
                case "RCPT":
                    if (remitente == null)
                    {
                        await escritor.WriteLineAsync("503 Falta MAIL FROM");
                        break;
                    }
                    destinatarios.Add(Direccion(argumento));
                    await escritor.WriteLineAsync("250 OK");
                    break;
                case "DATA":
                    if (destinatarios.Count == 0)
                    {
                        await escritor.WriteLineAsync("503 Falta RCPT TO");
                        break;
                    }
                    await escritor.WriteLineAsync("354 Termine con <CRLF>.<CRLF>");
                    var mensaje = new StringBuilder();
                    // A line holding only a dot ends the message, and one leading dot is removed
                    // from other lines, as SMTP dot-stuffing requires.
                    while ((linea = await lector.ReadLineAsync()) != null && linea != ".")
                        mensaje.Append(linea.StartsWith('.') ? linea.Substring(1) : linea).Append("\r\n");
                    string nombre = Guardar(remitente, destinatarios, mensaje.ToString());
                    remitente = null;
                    destinatarios.Clear();
                    await escritor.WriteLineAsync("250 OK " + nombre);
                    break;
                case "RSET":
                    remitente = null;
                    destinatarios.Clear();
                    await escritor.WriteLineAsync("250 OK");
                    break;
                case "NOOP":
                    await escritor.WriteLineAsync("250 OK");
                    break;
                case "QUIT":
                    await escritor.WriteLineAsync("221 Adios");
                    return;
                default:
                    await escritor.WriteLineAsync("502 Orden no soportada");
                    break;
            }
        }
    }

    /// <summary>The address of "FROM:&lt;x&gt; ..." or "TO:&lt;x&gt; ...".</summary>
    private static string Direccion(string argumento)
    {
        int inicio = argumento.IndexOf('<');
        int fin = argumento.IndexOf('>');
        // "FROM:<a@b> SIZE=10" gives a@b; with no angle brackets, "TO: a@b" gives the trimmed text
        // after the colon.
        return inicio >= 0 && fin > inicio ? argumento.Substring(inicio + 1, fin - inicio - 1) : argumento.Substring(argumento.IndexOf(':') + 1).Trim();
    }

    /// <summary>Writes the message as NAME.eml and its attachments in the folder NAME; answers NAME.</summary>
    private string Guardar(string remitente, List<string> destinatarios, string mensaje)
    {
        string nombre = Guid.NewGuid().ToString();
        var eml = new StringBuilder("X-Sender: " + remitente + "\r\n");
        foreach (string destinatario in destinatarios)
            eml.Append("X-Receiver: ").Append(destinatario).Append("\r\n");
        eml.Append(mensaje);
        File.WriteAllText(Path.Combine(carpetaCorreo, nombre + ".eml"), eml.ToString(), Encoding.Latin1);

        using var flujo = new MemoryStream(Encoding.Latin1.GetBytes(mensaje));
        MimeMessage leido = MimeMessage.Load(flujo);
        foreach (MimePart adjunto in leido.Attachments.OfType<MimePart>())
        {
            string carpeta = Directory.CreateDirectory(Path.Combine(carpetaCorreo, nombre)).FullName;
            string archivo = Path.GetFileName(adjunto.FileName ?? "adjunto");
            using FileStream destino = File.Create(Path.Combine(carpeta, archivo));
            adjunto.Content.DecodeTo(destino);
        }
        return nombre;
    }
}
