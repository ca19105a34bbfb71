// Stand-in for the SOAP 1.1 endpoints (.asmx) of the central servers: reads the request envelope
// that the program's web-service proxies send (document/literal, wrapped), hands the operation
// and its parameters to ServiciosSoap, and writes the response envelope or a SOAP fault.
using System.Data;
using System.Globalization;
using System.Text.Json.Nodes;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Services;

/// <summary>The parameters of one operation, read from the children of its request element.</summary>
sealed class Parametros
{
    private readonly XElement operacion;

    public Parametros(XElement operacion) { this.operacion = operacion; }

    private XElement Elemento(string nombre) => operacion.Elements().FirstOrDefault(e => e.Name.LocalName == nombre);

    public string Texto(string nombre) => Elemento(nombre)?.Value ?? "";

    public decimal Decimal(string nombre)
    {
        string valor = Texto(nombre);
        return valor.Length == 0 ? 0m : XmlConvert.ToDecimal(valor);
    }

    public bool Logico(string nombre)
    {
        string valor = Texto(nombre);
        return valor.Length > 0 && XmlConvert.ToBoolean(valor);
    }

    public DateTime Fecha(string nombre)
    {
        string valor = Texto(nombre);
        return valor.Length == 0 ? DateTime.MinValue : XmlConvert.ToDateTime(valor, XmlDateTimeSerializationMode.Unspecified);
    }

    /// <summary>
    /// The rows of a DataTable parameter. A DataTable goes on the wire as an xs:schema followed by
    /// a diffgram whose one child holds the rows, each row an element whose children are its
    /// columns (a null column is left out).
    /// </summary>
    public JsonArray Tabla(string nombre)
    {
        var filas = new JsonArray();
        XNamespace diffgr = "urn:schemas-microsoft-com:xml-diffgram-v1";
        XElement diffgram = Elemento(nombre)?.Element(diffgr + "diffgram");
        XElement contenedor = diffgram?.Elements().FirstOrDefault(e => e.Name.Namespace != diffgr);
        if (contenedor == null)
            return filas;
        foreach (XElement fila in contenedor.Elements())
        {
            var registro = new JsonObject();
            foreach (XElement columna in fila.Elements())
                registro[columna.Name.LocalName] = columna.Value;
            filas.Add(registro);
        }
        return filas;
    }
}

/// <summary>An error the service answers with a SOAP fault.</summary>
sealed class FallaSoap : Exception
{
    public FallaSoap(string mensaje) : base(mensaje) { }
}

static class Soap
{
    private static readonly XNamespace Sobre = "http://schemas.xmlsoap.org/soap/envelope/";

    public static async Task Atender(HttpContext contexto, ServiciosSoap servicios)
    {
        XElement operacion;
        try
        {
            XDocument peticion = await XDocument.LoadAsync(contexto.Request.Body, LoadOptions.None, contexto.RequestAborted);
            operacion = peticion.Root?.Element(Sobre + "Body")?.Elements().FirstOrDefault()
                ?? throw new FallaSoap("La petición no trae un cuerpo SOAP.");
        }
        catch (XmlException ex)
        {
            await Escribir(contexto, Falla("soap:Client", "La petición no es XML válido: " + ex.Message), 500);
            return;
        }

        string nombre = operacion.Name.LocalName;
        XNamespace espacio = operacion.Name.Namespace;
        object resultado;
        try
        {
            resultado = servicios.Ejecutar(nombre, new Parametros(operacion));
        }
        catch (FallaSoap ex)
        {
            await Escribir(contexto, Falla("soap:Client", ex.Message), 500);
            return;
        }
        catch (Exception ex) when (ex is FormatException || ex is OverflowException)
        {
            await Escribir(contexto, Falla("soap:Client", "Parámetro inválido en " + nombre + ": " + ex.Message), 500);
            return;
        }

        var respuesta = new XElement(espacio + (nombre + "Response"));
        if (resultado != null)
            respuesta.Add(new XElement(espacio + (nombre + "Result"), Contenido(resultado)));
        await Escribir(contexto, respuesta, 200);
    }

    /// <summary>The XML content of a result: a DataTable as its schema and diffgram, anything else as text.</summary>
    private static object Contenido(object resultado)
    {
        if (resultado is DataTable tabla)
        {
            var documento = new XDocument();
            using (XmlWriter escritor = documento.CreateWriter())
                new XmlSerializer(typeof(DataTable)).Serialize(escritor, tabla);
            return documento.Root.Elements().ToList();
        }
        if (resultado is bool logico)
            return XmlConvert.ToString(logico);
        if (resultado is decimal numero)
            return XmlConvert.ToString(numero);
        return Convert.ToString(resultado, CultureInfo.InvariantCulture);
    }

    private static XElement Falla(string codigo, string mensaje) =>
        new XElement(Sobre + "Fault",
            new XElement("faultcode", codigo),
            new XElement("faultstring", mensaje));

    private static async Task Escribir(HttpContext contexto, XElement contenido, int estado)
    {
        var sobre = new XDocument(new XDeclaration("1.0", "utf-8", null),
            new XElement(Sobre + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Sobre.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                new XElement(Sobre + "Body", contenido)));
        contexto.Response.StatusCode = estado;
        contexto.Response.ContentType = "text/xml; charset=utf-8";
        using var memoria = new MemoryStream();
        using (XmlWriter escritor = XmlWriter.Create(memoria, new XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) }))
            sobre.Save(escritor);
        await contexto.Response.Body.WriteAsync(memoria.ToArray(), contexto.RequestAborted);
    }
}
