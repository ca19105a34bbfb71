/*
 * Sends local image files to an HTTP image server and asks the server to delete them, placing each
 * file under a folder derived from the company's commercial name. Uploads and deletes post to the
 * same script URL, built from configuration. Uploads send multipart form data, and deletes send a
 * url-encoded form with action=delete. The folder name comes from clsEmpresas.nombrecomercial(),
 * with a fixed fallback, and LimpiarNombreParaURL cleans it into a lowercase token. Uploads report
 * failure by throwing; deletes report it by returning false.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Configuration;
using System.Net.Http.Headers;
using System.Text.RegularExpressions; // Para limpiar el nombre

namespace SELRAZO.ReglasNegocio
{
    public class clsImagenUploadService
    {
        private readonly HttpClient _httpClient;
        private readonly string _serverUrl;
        private readonly string _uploadScript;

        public clsImagenUploadService()
        {
            _httpClient = new HttpClient();
            // The server base comes from the ServidorImagenes app setting, with a built-in
            // fallback. Both operations post to this base plus the script path.
            _serverUrl = ConfigurationManager.AppSettings["ServidorImagenes"] ?? "http://127.0.0.1:7120/imagenes";
            _uploadScript = "/api/upload_image.php";
        }

        /// <summary>
        /// Uploads the file under the name idReferencia plus the original extension and returns the
        /// server's reply text with "SUCCESS:" removed and trimmed. For example, the body "SUCCESS:
        /// empresa_principal/15.png" returns "empresa_principal/15.png".
        /// </summary>
        public async Task<string> SubirImagenAsync(string rutaImagenLocal, string idReferencia)
        {
            try
            {
                if (!File.Exists(rutaImagenLocal))
                {
                    throw new FileNotFoundException($"No se encontró la imagen en: {rutaImagenLocal}");
                }

                // Obtener el nombre de la empresa configurado
                string nombreComercial = ObtenerNombreComercialEmpresa();
                string carpetaEmpresa = LimpiarNombreParaURL(nombreComercial);

                byte[] imageBytes = File.ReadAllBytes(rutaImagenLocal);
                string extension = Path.GetExtension(rutaImagenLocal);
                string nombreArchivo = $"{idReferencia}{extension}";

                using (var content = new MultipartFormDataContent())
                {
                    var fileContent = new ByteArrayContent(imageBytes);
                    fileContent.Headers.ContentType = GetMediaType(extension);

                    content.Add(fileContent, "image", nombreArchivo);
                    content.Add(new StringContent(idReferencia), "id_referencia");
                    content.Add(new StringContent(carpetaEmpresa), "empresa"); // Enviamos el nombre limpio

                    var response = await _httpClient.PostAsync(_serverUrl + _uploadScript, content);
                    
                    if (response.IsSuccessStatusCode)
                    {
                        string resultado = await response.Content.ReadAsStringAsync();
                        // A 2xx status is not enough. The body must also start with SUCCESS:;
                        // otherwise the reply is treated as a server error and its text goes into
                        // the exception.
                        if (resultado.StartsWith("SUCCESS:"))
                        {
                            return resultado.Replace("SUCCESS:", "").Trim();
                        }
                        else
                        {
                            throw new Exception($"Error en el servidor: {resultado}");
                        }
                    }
                    else
                    {
                        throw new Exception($"Error HTTP: {response.StatusCode}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the missing-file check above, is wrapped with the
                // "Error al subir imagen:" prefix and the original exception as InnerException.
                throw new Exception($"Error al subir imagen: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Returns true only when the response body contains SUCCESS anywhere, whatever the HTTP
        /// status. Any exception, including a disposed client, returns false instead of throwing.
        /// The form values are sent without URL encoding.
        /// </summary>
        public async Task<bool> EliminarImagenAsync(string idReferencia)
        {
            try
            {
                // Obtener el nombre de la empresa configurado
                string nombreComercial = ObtenerNombreComercialEmpresa();
                string carpetaEmpresa = LimpiarNombreParaURL(nombreComercial);

                var content = new StringContent($"id_referencia={idReferencia}&empresa={carpetaEmpresa}&action=delete", 
                    System.Text.Encoding.UTF8, "application/x-www-form-urlencoded");

                var response = await _httpClient.PostAsync(_serverUrl + _uploadScript, content);
                var resultado = await response.Content.ReadAsStringAsync();
                
                return resultado.Contains("SUCCESS");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Falls back to Empresa_Principal when nombrecomercial() returns a blank value or throws;
        /// LimpiarNombreParaURL then turns that into empresa_principal.
        /// </summary>
        private string ObtenerNombreComercialEmpresa()
        {
            try
            {
                string nombreComercial = clsEmpresas.nombrecomercial();
                if (string.IsNullOrWhiteSpace(nombreComercial))
                {
                    nombreComercial = "Empresa_Principal";
                }
                return nombreComercial;
            }
            catch
            {
                return "Empresa_Principal";
            }
        }

        /// <summary>
        /// Every character outside A-Z, a-z, 0-9, hyphen and underscore becomes _, runs of _
        /// collapse to one, and the edge underscores are trimmed. The result is then lowercased and
        /// cut to 50 characters. For example, "Café &amp; Té S.A." becomes "caf_t_s_a". A name with
        /// no valid characters ends up empty and falls back to empresa_principal.
        /// </summary>
        private string LimpiarNombreParaURL(string nombre)
        {
            if (string.IsNullOrWhiteSpace(nombre)) return "empresa_principal";
            
            // Reemplazar caracteres no válidos para URL/Carpeta por guion bajo
            string limpio = Regex.Replace(nombre, @"[^a-zA-Z0-9\-_]", "_");
            // Eliminar guiones bajos duplicados
            limpio = Regex.Replace(limpio, @"_{2,}", "_");
            // Trim underscores at start/end
            limpio = limpio.Trim('_');
            // Convertir a minúsculas
            limpio = limpio.ToLower();
            
            if (limpio.Length > 50) limpio = limpio.Substring(0, 50);
            
            return string.IsNullOrWhiteSpace(limpio) ? "empresa_principal" : limpio;
        }

        /// <summary>
        /// Matches the extension, including its dot, case-insensitively. Any other or missing
        /// extension is labelled image/jpeg.
        /// </summary>
        private MediaTypeHeaderValue GetMediaType(string extension)
        {
            switch (extension.ToLower())
            {
                case ".jpg":
                case ".jpeg":
                    return MediaTypeHeaderValue.Parse("image/jpeg");
                case ".png":
                    return MediaTypeHeaderValue.Parse("image/png");
                case ".gif":
                    return MediaTypeHeaderValue.Parse("image/gif");
                case ".bmp":
                    return MediaTypeHeaderValue.Parse("image/bmp");
                default:
                    return MediaTypeHeaderValue.Parse("image/jpeg");
            }
        }

        /// <summary>
        /// Releases the HttpClient. After this call, uploads throw a wrapped error and deletes
        /// return false.
        /// </summary>
        public void Dispose()
        {
            _httpClient?.Dispose();
        }
    }
}
