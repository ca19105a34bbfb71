/*
 * Sends documents, inventory mail and reports over SMTP, and enforces product and monthly
 * licensing for the application. The three send methods follow one pattern: check that the
 * attachment exists, find the recipients in the database, build an HTML MailMessage with a
 * semicolon-separated CC list, send it using the host, port and SSL settings from app.config, then
 * delete the attached file. ValidaLicencia checks the claveproducto setting and either validates
 * the company NIT or collects and sends a license request. ValidaLicenciaMensual,
 * ValidaLicenciaMensualActiva and ValidarEmpresa read the ControlFechaTrabajo row and compare the
 * decrypted controlmensual value with the Nit plus the current two-digit month. They close the
 * application when the month is unpaid or the license is inactive.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Configuration;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using SELRAZO.Formularios;


namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        private static DevExpress.XtraBars.BarManager barManager;
        private static DevExpress.XtraBars.Ribbon.RadialMenu radialmenu;

        /// <summary>
        /// Sends one document file to a client or supplier. The first row's Email prefills a dialog
        /// in which the user can change the recipient, CC, subject and body. The method returns
        /// true only after a successful send and never returns false. Every failure surfaces as a
        /// new Exception carrying the original message and inner exception, so callers must catch.
        /// The attachment file is deleted after sending, so the caller must not reuse rutaarchivo.
        /// </summary>
        public static bool EnviarCorreo(string paraNumero, string paraNit, string paraTipoDocumento, string paraTipoTercero, string rutaarchivo)
        {
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();

            try
            {
                string de = "info@empresa.example";
                string clave = "<password>";
                string from = "info@empresa.example";
                string clave_email = "<smtp-app-password>";
                // Host, port and SSL flag come from app settings. A missing or non-numeric
                // puertosmtp makes int.Parse throw before any other work, and only the exact
                // string "1" turns SSL on.
                string host = ConfigurationManager.AppSettings["servidorsmtp"];
                int puerto = int.Parse(ConfigurationManager.AppSettings["puertosmtp"]);
                bool ssl = ConfigurationManager.AppSettings["sslsmtp"] == "1";
                string para = "";
                string cc = "";
                string asunto = "";
                string cuerpo = "";
                string NombreComercial = "";
                string rutaarchivos = "";

                // The file check runs first, so a missing attachment aborts before any database
                // query or dialog.
                if (!File.Exists(rutaarchivo))
                {
                    throw new Exception("Ruta de archivo no válida, por favor verifique!");
                }

                // Only the exact value "C" selects the client table. Any other value, including
                // null or a lower-case "c", goes to the supplier lookup.
                if (paraTipoTercero == "C")
                {
                    dt = clsClientes.Seleccionar(paraNit);
                    if (dt.Rows.Count <= 0)
                    {
                        throw new Exception(String.Format("El cliente {0} no existe, por favor verifique!", paraNit));
                    }
                }
                else
                {
                    dt = clsProveedores.Seleccionar(paraNit);
                    if (dt.Rows.Count <= 0)
                    {
                        throw new Exception(String.Format("El proveedor {0} no existe, por favor verifique!", paraNit));
                    }
                }

                dt2 = clsEmpresas.Seleccionar();
                if (dt2.Rows.Count > 0)
                    NombreComercial = dt2.Rows[0]["nombrecomercial"].ToString();

                // Only the first matching row is used. An empty Email leaves the dialog field
                // blank, and unless the user types an address the length check further down
                // throws.
                para = dt.Rows[0]["Email"].ToString().Trim();
                // Example: tipo "Factura" and number "125" give the subject "Factura N° 125",
                // which the user can still change in the dialog.
                asunto = (paraTipoDocumento) + " N° " + paraNumero;

                SELRAZO.Formularios.drarolorInformacionCorreo rfmInformacionCorreo = new SELRAZO.Formularios.drarolorInformacionCorreo(para, asunto);
                rfmInformacionCorreo.StartPosition = FormStartPosition.CenterScreen;
                // ShowDialog blocks until the form closes. Its result is not inspected, so the
                // form's fields are read however the dialog was closed.
                rfmInformacionCorreo.ShowDialog();

                para = rfmInformacionCorreo.correodestinatario;
                // All spaces are removed from the CC text before it is split on semicolons. For
                // example, "a ; b" becomes "a;b".
                cc = rfmInformacionCorreo.cc.Trim().Replace(" ", "");
                asunto = rfmInformacionCorreo.asunto;
                cuerpo = rfmInformacionCorreo.cuerpo;
                // The body is sent as HTML, so " <br/>" is appended to every line to keep the line
                // breaks. Example: "Hola\nGracias" becomes "Hola <br/>Gracias <br/>". A "\r" from
                // Windows line endings stays inside each line.
                string[] Lineas = cuerpo.Split('\n');
                cuerpo = "";
                for (int i = 0; i < Lineas.Length; i++)
                {
                    cuerpo += Lineas[i].ToString();
                    cuerpo += " <br/>";
                }

                rutaarchivos = rutaarchivo;

                //cerrar la ventana de modal
                rfmInformacionCorreo.Dispose();

                // This check runs after the dialog, so the address the user left in the dialog,
                // not the database value, decides whether sending goes ahead.
                if (!(para.Length > 0))
                {
                    throw new Exception("No ingresó un correo válido, por favor verifique!");
                }

                SmtpClient smtp = new SmtpClient();
                smtp.Port = puerto;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.UseDefaultCredentials = false;
                smtp.Host = host;
                smtp.EnableSsl = ssl;
                // 180000 milliseconds gives the synchronous Send up to three minutes before it
                // times out and throws. Default credentials are off, so only the explicit
                // NetworkCredential set below is presented to the server.
                smtp.Timeout = 180000;
                dt3 = clsCorreos.Seleccionar();

                //Credenciales para iniciar sesion en correo
                smtp.Credentials = new NetworkCredential(from, clave_email);

                //Creación del objeto de mensaje de correo
                MailMessage mail = new MailMessage(de, para);

                //Propiedades del mensaje
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                mail.IsBodyHtml = true;

                string[] destino;
                // Splitting on ';' gives empty entries for doubled or trailing separators, and an
                // empty cc gives one empty entry. The length test skips these, because
                // MailAddressCollection.Add throws on an empty string.
                destino = cc.ToString(CultureInfo.InvariantCulture).Split(new char[] { ';' });
                for (int i = 0; i < destino.Length; i++)
                {
                    if (destino[i].ToString().Length>0)
                    mail.CC.Add(destino[i].ToString());
                }

                //Agregar archivos adjuntos
                if (rutaarchivos.Trim().Length > 0)
                {
                    // The path already passed File.Exists at the start, so it is never blank here
                    // and the attachment is always added.
                    Attachment archivo;
                    archivo = new Attachment(rutaarchivos);
                    mail.Attachments.Add(archivo);
                }

                //cuerpo del correo
                mail.Subject = asunto;
                mail.Body = cuerpo;

                //Enviar el mensaje
                smtp.Send(mail);

                //Eliminar mensaje enviado
                smtp.Dispose();
                // Disposing the message also disposes the Attachment, which holds the file open.
                // That must happen before the File.Delete below, or the delete fails with the file
                // in use.
                mail.Dispose();

                //Eliminar archivos adjuntos
                if (File.Exists(rutaarchivo))
                    File.Delete(rutaarchivo);

                // Reaching this line means Send returned without throwing.
                return true;
            }
            catch (Exception ex)
            {

                // Rewrapping keeps the message and the inner exception but replaces the exception
                // type and stack trace, so callers only ever see a plain Exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The finally block releases the three lookup tables on every path, including the
                // paths that throw.
                dt2.Dispose();
                dt.Dispose();
                dt3.Dispose();
            }

        }

        /// <summary>
        /// Sends an inventory mail with the given subject, HTML body and attachment, without
        /// showing a dialog. The recipient is the destinatario column of the first correos row, and
        /// the CC list comes from its inventario column. Like EnviarCorreo, it returns true or
        /// throws, and it deletes the file after sending.
        /// </summary>
        public static bool EnviarCorreoInventario(string Asunto, string Cuerpo, string rutaarchivo)
        {
            DataTable dt= new DataTable();
            DataTable dt2 = new DataTable();
            try
            {
                string de = "info@empresa.example";
                string clave = "<password>";
                string from = "info@empresa.example";
                string clave_email = "<smtp-app-password>";
                string host = ConfigurationManager.AppSettings["servidorsmtp"];
                int puerto = int.Parse(ConfigurationManager.AppSettings["puertosmtp"]);
                bool ssl = ConfigurationManager.AppSettings["sslsmtp"] == "1";
                string para = "";
                string cc = "";
                string NombreComercial = "";
                string rutaarchivos = "";

                if (!File.Exists(rutaarchivo))
                {
                    throw new Exception("Ruta de archivo no válida, por favor verifique!");
                }

                dt = clsEmpresas.Seleccionar();
                // With no company row, NombreComercial stays empty and the subject starts with " -
                // ".
                if (dt.Rows.Count > 0) NombreComercial = dt.Rows[0]["nombrecomercial"].ToString();

                rutaarchivos = rutaarchivo;

                dt2 = clsCorreos.Seleccionar();
                // With no correos row, para stays empty and the next check throws.
                if (dt2.Rows.Count > 0) {
                    para = dt2.Rows[0]["destinatario"].ToString();
                    cc = dt2.Rows[0]["inventario"].ToString();
                }

                if (!(para.Length > 0))
                {
                    throw new Exception("No ingresó el correo del destinatario, por favor verifique!");
                }

                // Commas become semicolons, so a stored list written as "a,b" still splits into
                // two CC entries.
                cc = cc.Replace(",", ";");

                SmtpClient smtp = new SmtpClient();
                smtp.Port = puerto;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.UseDefaultCredentials = false;
                smtp.Host = host;
                smtp.EnableSsl = ssl;
                smtp.Timeout = 180000;

                //Credenciales para iniciar sesion en correo
                smtp.Credentials = new NetworkCredential(from, clave_email);

                //Creación del objeto de mensaje de correo
                MailMessage mail = new MailMessage(de, para);

                //Propiedades del mensaje
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                mail.IsBodyHtml = true;
                


                //Agregar archivos adjuntos
                if (rutaarchivos.Trim().Length > 0)
                {
                    Attachment archivo;
                    archivo = new Attachment(rutaarchivos);
                    mail.Attachments.Add(archivo);
                }

                string[] destino;
                // Blank entries from doubled, leading or trailing separators are skipped, because
                // MailAddressCollection.Add rejects empty strings.
                destino = cc.ToString(CultureInfo.InvariantCulture).Split(new char[] { ';' });
                for (int i = 0; i < destino.Length; i++)
                {
                    if (destino[i].ToString().Length > 0)
                        mail.CC.Add(destino[i].ToString());
                }

                //cuerpo del correo
                mail.Subject = NombreComercial + " - " + Asunto;
                mail.Body = Cuerpo;
                mail.IsBodyHtml = true;

                //Enviar el mensaje
                smtp.Send(mail);

                //Eliminar mensaje enviado
                smtp.Dispose();
                // Disposing the message releases the attachment's hold on the file, so the delete
                // below can succeed.
                mail.Dispose();

                //Eliminar archivos adjuntos
                if (File.Exists(rutaarchivo))
                    File.Delete(rutaarchivo);
                // True is returned only after Send completes; every failure reaches the rethrowing
                // catch.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dt2.Dispose();
            }

        }

        /// <summary>
        /// Follows the same flow as EnviarCorreoInventario, except that the CC list comes from the
        /// cc column of the first correos row instead of inventario. Recipient lookup, subject
        /// prefix, attachment handling and file deletion are identical.
        /// </summary>
        public static bool EnviarCorreoInformes(string Asunto, string Cuerpo, string rutaarchivo)
        {
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            try
            {
                string de = "info@empresa.example";
                string clave = "<password>";
                string from = "info@empresa.example";
                string clave_email = "<smtp-app-password>";
                string host = ConfigurationManager.AppSettings["servidorsmtp"];
                int puerto = int.Parse(ConfigurationManager.AppSettings["puertosmtp"]);
                bool ssl = ConfigurationManager.AppSettings["sslsmtp"] == "1";
                string para = "";
                string cc = "";
                string NombreComercial = "";
                string rutaarchivos = "";

                if (!File.Exists(rutaarchivo))
                {
                    throw new Exception("Ruta de archivo no válida, por favor verifique!");
                }

                dt = clsEmpresas.Seleccionar();
                if (dt.Rows.Count > 0) NombreComercial = dt.Rows[0]["nombrecomercial"].ToString();

                rutaarchivos = rutaarchivo;

                dt2 = clsCorreos.Seleccionar();
                if (dt2.Rows.Count > 0)
                {
                    para = dt2.Rows[0]["destinatario"].ToString();
                    // Here the cc column, not inventario, supplies the copies.
                    cc = dt2.Rows[0]["cc"].ToString();
                }

                if (!(para.Length > 0))
                {
                    throw new Exception("No ingresó el correo del destinatario, por favor verifique!");
                }

                // Commas in the stored list are treated like semicolons, so either separator
                // works.
                cc = cc.Replace(",", ";");

                SmtpClient smtp = new SmtpClient();
                smtp.Port = puerto;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.UseDefaultCredentials = false;
                smtp.Host = host;
                smtp.EnableSsl = ssl;
                smtp.Timeout = 180000;

                //Credenciales para iniciar sesion en correo
                smtp.Credentials = new NetworkCredential(from, clave_email);

                //Creación del objeto de mensaje de correo
                MailMessage mail = new MailMessage(de, para);

                //Propiedades del mensaje
                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                mail.IsBodyHtml = true;

                //Agregar archivos adjuntos
                if (rutaarchivos.Trim().Length > 0)
                {
                    Attachment archivo;
                    archivo = new Attachment(rutaarchivos);
                    mail.Attachments.Add(archivo);
                }

                string[] destino;
                destino = cc.ToString(CultureInfo.InvariantCulture).Split(new char[] { ';' });
                for (int i = 0; i < destino.Length; i++)
                {
                    if (destino[i].ToString().Length > 0)
                        mail.CC.Add(destino[i].ToString());
                }

                //cuerpo del correo
                mail.Subject = NombreComercial + " - " + Asunto;
                mail.Body = Cuerpo;
                mail.IsBodyHtml = true;

                //Enviar el mensaje
                smtp.Send(mail);

                //Eliminar mensaje enviado
                smtp.Dispose();
                // The message is disposed before the file is deleted, because the attachment keeps
                // the file open until then.
                mail.Dispose();

                //Eliminar archivos adjuntos
                if (File.Exists(rutaarchivo))
                    File.Delete(rutaarchivo);
                // Reaching here means the send succeeded; all failures leave through the catch
                // below.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dt2.Dispose();
            }

        }

        /// <summary>
        /// Writes a plain-text summary to licencia.txt in the folder of the executing assembly,
        /// overwriting any earlier file, then tells the user where it is. The summary holds the
        /// NIT, company names, product key, generation time, machine name and Windows product name.
        /// Failures, such as a folder without write permission, are shown as a warning and not
        /// rethrown, so callers never see an exception from this method.
        /// </summary>
        private static void GenerarArchivoLicencia(string nit, string claveProducto, string nombreEmpresa, string nombreComercial)
        {
            try
            {
                string rutaArchivo = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string archivoLicencia = Path.Combine(rutaArchivo, "licencia.txt");

                using (StreamWriter sw = new StreamWriter(archivoLicencia))
                {
                    sw.WriteLine("========== INFORMACIÓN DE LICENCIA SELRAZO ==========");
                    sw.WriteLine($"NIT: {nit}");
                    sw.WriteLine($"Empresa: {nombreEmpresa}");
                    sw.WriteLine($"Nombre Comercial: {nombreComercial}");
                    sw.WriteLine($"Clave de Producto: {claveProducto}");
                    sw.WriteLine($"Fecha de Generación: {DateTime.Now}");
                    sw.WriteLine($"Equipo: {Environment.MachineName}");
                    // Registry.GetValue returns the "Desconocido" default only when the key exists
                    // but lacks the value. If the key itself is missing it returns null, which
                    // interpolates as an empty string.
                    sw.WriteLine($"Sistema Operativo: {Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Microsoft\\Windows NT\\CurrentVersion", "ProductName", "Desconocido")}");
                    sw.WriteLine("===========================================");
                    sw.WriteLine("Este archivo es un respaldo de su información de licencia.");
                    sw.WriteLine("Por favor manténgalo en un lugar seguro.");
                }

                MessageBox.Show($"Se ha generado el archivo de licencia en:\n{archivoLicencia}",
                    "Licencia", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"No se pudo generar el archivo de licencia: {ex.Message}",
                    "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns true only when claveproducto is set in app.config, the company NIT is not blank,
        /// and ribiLicencia.ribilic.valida accepts that NIT. When the setting is empty, the method
        /// always returns false. Before that it can collect company data in a request form and send
        /// it. Any exception is rethrown as a plain Exception with the same message and inner
        /// exception.
        /// </summary>
        public static bool ValidaLicencia()
        {
            try
            {
                string nit = "";

                if (String.IsNullOrEmpty(ConfigurationManager.AppSettings["claveproducto"]))
                {
                    MessageBox.Show("No pudo validar la clave del app.config claveproducto", "Licencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Declining the offer skips the whole request block and falls through to
                    // return false.
                    if (MessageBox.Show("¿Deseas solicitar tu clave de producto?", "Licencia", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        drarolorSolicitarLicencia drarolorSolicitar = new drarolorSolicitarLicencia();
                        drarolorSolicitar.BringToFront();
                        drarolorSolicitar.ShowDialog();
                        // Every form value is copied to a local before Dispose, so the values
                        // survive the form being released.
                        nit = drarolorSolicitar.nit;
                        string nombreempresa = drarolorSolicitar.nombreempresa;
                        string nombrecomercial = drarolorSolicitar.nombrecomercial;
                        string direccionempresa = drarolorSolicitar.direccionempresa;
                        string telefonoempresa = drarolorSolicitar.telefonoempresa;
                        string celularempresa = drarolorSolicitar.celularempresa;
                        string departamento = drarolorSolicitar.departamento;
                        string ciudad = drarolorSolicitar.ciudad;
                        string responsable = drarolorSolicitar.responsable;
                        string telefonoresponsable = drarolorSolicitar.telefonoresponsable;
                        string correoresponsable = drarolorSolicitar.correoresponsable;
                        string motivo = drarolorSolicitar.motivo;
                        bool licenciatemporal = drarolorSolicitar.licenciatemporal;
                        string clavemes = drarolorSolicitar.clavemes;
                        // A false enviarsolicitud means the user closed the form without asking to
                        // send, so nothing is transmitted.
                        if (drarolorSolicitar.enviarsolicitud==false)
                        {
                            drarolorSolicitar.Dispose();
                            return false;
                        }

                        drarolorSolicitar.Dispose();

                        // A blank NIT stops the request, because the product key below is derived
                        // from it.
                        if (String.IsNullOrWhiteSpace(nit))
                        {
                            MessageBox.Show("Licencia inválida, Falta ingresar el nit de la empresa, por favor verifique!", "Licencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // The product key included in the request is computed from the NIT by
                        // ribiLicencia.ribilic.muestra. The configured-key branch later checks the
                        // same NIT with ribiLicencia.ribilic.valida.
                        string claveproducto = ribiLicencia.ribilic.muestra(nit);

                        string nombreequipo = "";
                        string nombreso = "";
                        string procesadorname= "";
                        string msgdetalles = "";
                        nombreequipo = System.Environment.MachineName.ToString();
                        //cargar información del hardware
                        nombreso = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Microsoft\\Windows NT\\CurrentVersion", "ProductName", "Desconocido").ToString();
                        try
                        {
                            // Only the processor lookup is wrapped in a try. A failure here puts
                            // the error text into the request instead of aborting it.
                            procesadorname = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0", "ProcessorNameString", "Procesador desconocido").ToString();      //capturar información del procesador
                        }
                        catch (Exception ex)
                        {
                            procesadorname = "Error al obtener información del procesador: " + ex.Message;
                        }

                        // The user must confirm an internet connection first. Answering No skips
                        // sending and still returns false.
                        if (System.Windows.Forms.MessageBox.Show("Debes asegurarte que cuentes con conexión a internet. ¿Tienes conexión a internet en este momento?", "Licencia", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // An empty urlwslic sends the request by SMTP to a fixed host on port
                            // 587 with SSL. Otherwise the text goes through the WSCorreo service
                            // at that URL.
                            if (String.IsNullOrEmpty(ConfigurationManager.AppSettings["urlwslic"]))
                            {
                                int puerto = 587;
                                bool ssl = true;
                                string host = "smtp.gmail.com";
                                string de = "info@empresa.example";
                                string clave_email = "<smtp-app-password>";
                                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                                smtp.Port = puerto;
                                smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                                smtp.UseDefaultCredentials = false;
                                smtp.Host = host;
                                smtp.EnableSsl = ssl;
                                smtp.Credentials = new System.Net.NetworkCredential(de, clave_email);

                                System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
                                message.From = new System.Net.Mail.MailAddress(de, "Solicitud de clave proyecto SELRAZO");
                                message.To.Add("contacto1@empresa.example");
                                message.To.Add("contacto2@empresa.example");
                                message.To.Add("contacto3@empresa.example");
                                message.To.Add("contacto4@empresa.example");
                                message.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;
                                message.Subject = "Solicitud de clave de producto SELRAZO";
                                // The same text is built in both branches. IsBodyHtml keeps its
                                // default of false here, so the "\n\r" separators are sent as
                                // plain-text line breaks.
                                msgdetalles = "Solicitud de clave de producto SELRAZO. " + "\n\r" +
                                    "===================Datos de la empresa=================== " + "\n\r" +
                                    "Nit empresa: " + nit + "\n\r" +
                                    "Razon social: " + nombreempresa + "\n\r" +
                                    "Nombre comercial: " + nombrecomercial + "\n\r" +
                                    "Dirección: " + direccionempresa + "\n\r" +
                                    "Teléfono: " + telefonoempresa + "\n\r" +
                                    "Celular: " + celularempresa + "\n\r" +
                                    "Departamento: " + departamento + "\n\r" +
                                    "Ciudad: " + ciudad + "\n\r" +
                                    "Dirección: " + direccionempresa + "\n\r" +

                                    "===================Datos del solicitante===================  " + "\n\r" +
                                    "Responsable: " + responsable + "\n\r" +
                                    "Teléfono contacto: " + telefonoresponsable + "\n\r" +
                                    "Correo contacto: " + correoresponsable + "\n\r" +
                                    "Motivo licencia: " + motivo + "\n\r" +
                                    "Clave de producto: " + claveproducto + "\n\r" +

                                    "===================Información del Equipo=================== " + "\n\r" +
                                    "Nombre del equipo: " + nombreequipo + "\n\r" +
                                    "Sistema operativo: " + nombreso + "\n\r" +
                                    "Procesador: " + procesadorname;

                                message.Body = msgdetalles;
                                // If Send throws, the registration below never runs and the outer
                                // catch passes the error to the caller.
                                smtp.Send(message);

                                SELRAZO.WSMIG.LorvaRen servidor = new SELRAZO.WSMIG.LorvaRen();
                                servidor.Url = ConfigurationManager.AppSettings["urlwsregistroempresas"];
                                // The temporary-license flag is sent to RegistrarLicencia as the
                                // text "SI" or "NO".
                                string lictemporal = "NO";
                                if (licenciatemporal) lictemporal = "SI";
                                string resultado = servidor.RegistrarLicencia("admin", "<password>", nit, nombreempresa, nombrecomercial, direccionempresa, telefonoempresa, celularempresa, departamento, ciudad, lictemporal, responsable, correoresponsable, telefonoresponsable, motivo, claveproducto, clavemes, nombreequipo, nombreso);

                                System.Windows.Forms.MessageBox.Show("Se ha enviado un correo solicitando tu licencia, uno de nuestros asesores te contactará para brindarte toda la información", "Licencia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                                
                                
                                
                            }
                            else
                            {
                                SELRAZO.WSCorreo.LorvaRen servidor2 = new SELRAZO.WSCorreo.LorvaRen();
                                servidor2.Url = ConfigurationManager.AppSettings["urlwslic"];

                                msgdetalles = "Solicitud de clave de producto SELRAZO. " + "\n\r" +
                                    "===================Datos de la empresa=================== " + "\n\r" +
                                    "Nit empresa: " + nit + "\n\r" +
                                    "Razon social: " + nombreempresa + "\n\r" +
                                    "Nombre comercial: " + nombrecomercial + "\n\r" +
                                    "Dirección: " + direccionempresa + "\n\r" +
                                    "Teléfono: " + telefonoempresa + "\n\r" +
                                    "Celular: " + celularempresa + "\n\r" +
                                    "Departamento: " + departamento + "\n\r" +
                                    "Ciudad: " + ciudad + "\n\r" +
                                    "Dirección: " + direccionempresa + "\n\r" +

                                    "===================Datos del solicitante===================  " + "\n\r" +
                                    "Responsable: " + responsable + "\n\r" +
                                    "Teléfono contacto: " + telefonoresponsable + "\n\r" +
                                    "Correo contacto: " + correoresponsable + "\n\r" +
                                    "Motivo licencia: " + motivo + "\n\r" +
                                    "Clave de producto: " + claveproducto + "\n\r" +

                                    "===================Información del Equipo=================== " + "\n\r" +
                                    "Nombre del equipo: " + nombreequipo + "\n\r" +
                                    "Sistema operativo: " + nombreso + "\n\r" +
                                    "Procesador: " + procesadorname;

                                // The service receives the same plain-text request that the SMTP
                                // branch would have mailed.
                                string resultado = servidor2.EnviarCorreoLicencia("admin", "<password>", msgdetalles);

                                // Only the exact reply "OK" leads to registration through WSMIG.
                                // Any other reply shows a message and skips registration.
                                if (resultado == "OK")
                                {
                                    SELRAZO.WSMIG.LorvaRen servidor = new SELRAZO.WSMIG.LorvaRen();
                                    servidor.Url = ConfigurationManager.AppSettings["urlwsregistroempresas"];
                                    string lictemporal = "NO";
                                    if (licenciatemporal) lictemporal = "SI";
                                    string resultado1 = servidor.RegistrarLicencia("admin", "<password>", nit, nombreempresa, nombrecomercial, direccionempresa, telefonoempresa, celularempresa, departamento, ciudad, lictemporal, responsable, correoresponsable, telefonoresponsable, motivo, claveproducto, clavemes, nombreequipo, nombreso);

                                    System.Windows.Forms.MessageBox.Show("Se ha enviado un correo solicitando tu licencia, uno de nuestros asesores te contactará para brindarte toda la información", "Licencia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show("No se pudo enviar el correo solicitando tu licencia, uno de nuestros asesores te contactará para brindarte toda la información", "Licencia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                }
                            }
                        }
                    }
                    // The missing-key branch always ends here with false, even after a successful
                    // request. The application cannot continue until a key is present in
                    // app.config.
                    return false;
                }
                else
                {
                    // With a key configured, the NIT comes from clsEmpresas.nit and must be
                    // non-blank before it is validated.
                    nit = clsEmpresas.nit();

                    if (string.IsNullOrWhiteSpace(nit))
                    {
                        MessageBox.Show("Licencia inválida, Falta ingresar el nit de la empresa, por favor verifique!", "Licencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // The NIT alone is passed to valida; the claveproducto setting is only checked
                    // for presence.
                    if (!ribiLicencia.ribilic.valida(nit))
                    {
                        MessageBox.Show("Licencia inválida, contacte al proveedor de su software y solicite una!", "Licencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }

        }

        /// <summary>
        /// Returns "N" when no company is registered, "F" after closing the application for an
        /// unpaid month, and "S" otherwise. The check applies only when the first
        /// ControlFechaTrabajo row has mensualidad "1". A month counts as paid when Decrypt of
        /// controlmensual equals the company Nit followed by the current month as two digits.
        /// Example: Nit 900123 in March must decrypt to "90012303".
        /// </summary>
        public static string ValidaLicenciaMensual()
        {
            DataTable dtActivacionMensual = new DataTable();
            AccesoDatos.clsAccesoDatos objAD = new AccesoDatos.clsAccesoDatos();
            DataTable dt3 = new DataTable();

            try
            {
                dt3 = clsEmpresas.Seleccionar();

                if (dt3.Rows.Count == 0)
                {
                    MessageBox.Show("Registre la información de la empresa", "Notificación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return "N";
                }

                dtActivacionMensual = objAD.EjecutarQry("select * from ControlFechaTrabajo");
                if (dtActivacionMensual.Rows.Count > 0 && dtActivacionMensual.Rows[0]["mensualidad"].ToString() == "1")
                {
                    DateTime hoy = DateTime.Now;
                    int dia = hoy.Day;
                    TimeSpan horaActual = hoy.TimeOfDay;
                    TimeSpan horaLimite = new TimeSpan(12, 0, 0);

                    // From noon on day 9, and on every later day of the month, an unpaid month
                    // shuts the application down. Example: day 9 at 11:59 continues, while day 9
                    // at 12:00 or day 10 at any hour closes.
                    if (dia > 9 || (dia == 9 && horaActual >= horaLimite))
                    {
                        if (Decrypt(dtActivacionMensual.Rows[0]["controlmensual"].ToString()) != dt3.Rows[0]["Nit"].ToString() + hoy.ToString("MM"))
                        {
                            MessageBox.Show("El sistema se cerrará automáticamente porque no se ha registrado el pago de la mensualidad.", "Cierre automático", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Application.Exit only asks the message loops to end and then
                            // returns. The method therefore still returns "F", and the caller must
                            // stop on that value.
                            Application.Exit();
                            return "F";
                        }
                    }

                    // Days 5 to 8 warn with a countdown. For example, day 6 gives 9 - 6 = 3 days,
                    // and day 8 gives 1 with the singular "día". Day 9 before noon warns that the
                    // lock happens today, and days 1 to 4 pass silently.
                    switch (dia)
                    {
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                            if (Decrypt(dtActivacionMensual.Rows[0]["controlmensual"].ToString()) != dt3.Rows[0]["Nit"].ToString() + hoy.ToString("MM"))
                            {
                                int diasRestantes = 9 - dia;
                                string msg = $"Su sistema se bloqueará en {diasRestantes} día{(diasRestantes > 1 ? "s" : "")} a las 12:00 PM. Por favor comuníquese con su proveedor de sistemas. SELRAZO CEL. 300 5550100 vía telefónica o WhatsApp. Gracias. (SI=Ingresar clave, NO=Continuar)";

                                if (MessageBox.Show(msg, "Validación de mensualidad", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // Answering Yes lets the user type a key. Whether or not the
                                    // key is accepted, execution continues and the method returns
                                    // "S".
                                    ValidarClaveMensualidad(dt3.Rows[0]["Nit"].ToString(), hoy, objAD);
                                }
                            }
                            break;

                        case 9:
                            // The time test repeats here because, after noon on day 9, an unpaid
                            // month has already closed the application in the block above.
                            if (horaActual < horaLimite && Decrypt(dtActivacionMensual.Rows[0]["controlmensual"].ToString()) != dt3.Rows[0]["Nit"].ToString() + hoy.ToString("MM"))
                            {
                                string msgFinal = "Su sistema se bloqueará hoy a las 12:00 PM. Por favor comuníquese con su proveedor de sistemas. SELRAZO CEL. 300 5550100 vía telefónica o WhatsApp. Gracias. (SI=Ingresar clave, NO=Continuar)";
                                if (MessageBox.Show(msgFinal, "Validación de mensualidad", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    ValidarClaveMensualidad(dt3.Rows[0]["Nit"].ToString(), hoy, objAD);
                                }
                            }
                            break;
                    }

                    return "S";
                }
                // No ControlFechaTrabajo row, or a mensualidad other than "1", means monthly
                // control is off and the result is "S".
                return "S";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The data-access object and both tables are disposed on every path, including the
                // early "N" and "F" returns.
                objAD.Dispose();
                dtActivacionMensual.Dispose();
                dt3.Dispose();
            }
        }

        /// <summary>
        /// Shows an input form for the monthly key and accepts it only if Decrypt of the trimmed
        /// input equals nit plus the two-digit month of fecha. On success it stores Encrypt of that
        /// same plain value in controlmensual, so later checks in the same month pass. Single
        /// quotes in the encrypted text are doubled to keep the SQL literal intact. The update has
        /// no WHERE clause, so it rewrites every ControlFechaTrabajo row.
        /// </summary>
        private static void ValidarClaveMensualidad(string nit, DateTime fecha, AccesoDatos.clsAccesoDatos objAD)
        {
            drarolorInputBoxLicencia frmInput = new drarolorInputBoxLicencia($"Validación de clave mensualidad (Nit: {nit})", "Ingrese la clave de la mensualidad del mes correspondiente", false);
            frmInput.ShowDialog();
            if (Decrypt(frmInput.Valor.ToString().Trim()) == nit + fecha.ToString("MM"))
            {
                objAD.EjecutarQry($"update ControlFechaTrabajo set controlmensual='{Encrypt(nit + fecha.ToString("MM")).Replace("'", "''")}'");
            }
            else
            {
                MessageBox.Show("La clave ingresada no es válida. Por favor comuníquese con el administrador del sistema.", "Validación de licencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //Para activar la mensualidad desde el servidor de licencias
        public static void ValidaLicenciaMensualActiva()
        {
            // Tries to activate the current month from the registration service. On days 1 to 12
            // an unpaid month triggers a call to ValidarLicenciaMensual, and a returned key whose
            // decrypted value matches Nit plus the two-digit month is saved encrypted in
            // controlmensual. For the later days listed in the second case group, an unpaid month
            // shows a notice and calls Application.Exit. The empty catch discards every exception,
            // so this method never throws to its caller.
            DataTable dtActivacionMensual = new DataTable();
            AccesoDatos.clsAccesoDatos objAD = new AccesoDatos.clsAccesoDatos();
            DataTable dt3 = new DataTable();

            try
            {
                dt3 = clsEmpresas.Seleccionar();

                if (dt3.Rows.Count == 0)
                {
                    MessageBox.Show("Registre la información de la empresa", "Notificación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Application.Exit does not return from this method, so execution continues.
                    // The day 1 to 12 branch guards dt3 with a row count check for that reason.
                    Application.Exit();
                }

                dtActivacionMensual = objAD.EjecutarQry($"select * from ControlFechaTrabajo ");
                if (dtActivacionMensual.Rows.Count > 0)
                {
                    if (dtActivacionMensual.Rows[0]["mensualidad"].ToString() == "1")
                    {
                        DateTime hoy = DateTime.Now;
                        int dia = 0;
                        dia = hoy.Day;

                        // The day is switched on as text, so each case label is the day number
                        // written without a leading zero.
                        switch (dia.ToString())
                        {
                            case "1":
                            case "2":
                            case "3":
                            case "4":
                            case "5":
                            case "6":
                            case "7":
                            case "8":
                            case "9":
                            case "10":
                            case "11":
                            case "12":
                                if (dt3.Rows.Count > 0)
                                {
                                    if (Decrypt(dtActivacionMensual.Rows[0]["controlmensual"].ToString()) != dt3.Rows[0]["Nit"].ToString() + hoy.ToString("MM"))
                                    {
                                        SELRAZO.WSMIG.LorvaRen servidorregistroempresas = new SELRAZO.WSMIG.LorvaRen();
                                        servidorregistroempresas.Url = ConfigurationManager.AppSettings["urlwsregistroempresas"];
                                        // The service is called only when the stored value does
                                        // not already match the current month, so a paid month
                                        // makes no network call.
                                        string clavemensual = servidorregistroempresas.ValidarLicenciaMensual("admin", "<password>", dt3.Rows[0]["Nit"].ToString());
                                        if (Decrypt(clavemensual) == dt3.Rows[0]["Nit"].ToString() + hoy.ToString("MM"))
                                        {
                                            // Saving Encrypt of the plain value means
                                            // ValidaLicenciaMensual will find this month paid
                                            // afterwards.
                                            objAD.EjecutarQry($"update ControlFechaTrabajo set controlmensual='{Encrypt(dt3.Rows[0]["Nit"].ToString() + hoy.ToString("MM")).Replace("'", "''")}'");
                                        }
                                    }
                                }
                                break;
                            case "13":
                            case "14":
                            case "15":
                            case "16":
                            case "17":
                            case "18":
                            case "19":
                            case "20":
                            case "21":
                            case "22":
                            case "23":
                            case "24":
                            case "25":
                            case "27":
                            case "28":
                            case "29":
                            case "30":
                            case "31":
                                if (Decrypt(dtActivacionMensual.Rows[0]["controlmensual"].ToString()) != dt3.Rows[0]["Nit"].ToString() + hoy.ToString("MM"))
                                {
                                    MessageBox.Show("Señor usuario, aún no vemos reflejado el pago correspondiente a la mensualidad. En caso de haberlo realizado, por favor contacte al vendedor para que éste le genere el código de activación correspondiente al actual mes. Gracias.", "Notificación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    Application.Exit();
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A mensualidad other than "1" means monthly control is off and nothing
                        // more is checked.
                        return;
                    }
                }
                else
                {
                    // A missing ControlFechaTrabajo row is treated as unconfigured, and the
                    // application is asked to exit.
                    MessageBox.Show("Falta configurar la fecha de trabajo, Por favor comuníquese con el administrador del sistema.", "Validación de fecha trabajo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();
                }
            }
            catch (Exception)
            {

                
            }
            finally
            {
                objAD.Dispose();
                dtActivacionMensual.Dispose();
                dt3.Dispose();
            }
            
        }

        //Para wsempresas bloqear el usuario
        public static void ValidarEmpresa()
        {
            // Asks the registration service for the license rows of the company NIT and looks for
            // the row whose claveproducto equals the app.config value. If that row's
            // licenciaactiva is false, every ControlFechaTrabajo row is deleted and the
            // application is asked to exit. A blank licenciaactiva counts as active. The empty
            // catch discards all exceptions, so callers never see a service or database failure.
            DataTable dtActivacionMensual = new DataTable();
            AccesoDatos.clsAccesoDatos objAD = new AccesoDatos.clsAccesoDatos();
            DataTable dt3 = new DataTable();

            try
            {
                dt3 = clsEmpresas.Seleccionar();

                if (dt3.Rows.Count == 0)
                {
                    MessageBox.Show("Registre la información de la empresa", "Notificación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();
                }

                dtActivacionMensual = objAD.EjecutarQry($"select * from ControlFechaTrabajo ");
                if (dtActivacionMensual.Rows.Count > 0)
                {
                    SELRAZO.WSMIG.LorvaRen servidorregistroempresas = new SELRAZO.WSMIG.LorvaRen();
                    servidorregistroempresas.Url = ConfigurationManager.AppSettings["urlwsregistroempresas"];
                    DataTable dtetiquetaprecio = servidorregistroempresas.ValidarEmpresa("admin", "<password>", dt3.Rows[0]["Nit"].ToString());
                    // Only rows whose claveproducto exactly matches this setting are checked. Rows
                    // for other keys of the same NIT are ignored.
                    string clave = System.Configuration.ConfigurationManager.AppSettings["claveproducto"];

                    for (int i = 0; i < dtetiquetaprecio.Rows.Count; i++)
                    {
                        if (clave == dtetiquetaprecio.Rows[i]["claveproducto"].ToString())
                        {
                            // bool.Parse accepts "True" or "False" in any letter case. Any other
                            // text, such as "1", throws and ends the method through the empty
                            // catch, with nothing deleted.
                            bool estado = bool.Parse(dtetiquetaprecio.Rows[i]["licenciaactiva"].ToString() == "" ? "True" : dtetiquetaprecio.Rows[i]["licenciaactiva"].ToString());
                            if (estado == false)
                            {
                                // Deleting the row makes later runs of ValidarEmpresa and
                                // ValidaLicenciaMensualActiva take their missing-row branch, which
                                // shows the configuration message and exits.
                                objAD.EjecutarQry($"delete from ControlFechaTrabajo; ");
                                Application.Exit();
                            }
                        }
                    }
                    dtetiquetaprecio.Dispose();
                }
                else
                {
                    // Same missing-row handling as ValidaLicenciaMensualActiva: the user is told
                    // to configure the work date, and the application is asked to exit.
                    MessageBox.Show("Falta configurar la fecha de trabajo, Por favor comuníquese con el administrador del sistema.", "Validación de fecha trabajo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The data-access object and tables are disposed in finally, so they are released
                // even when the catch discards an exception.
                objAD.Dispose();
                dtActivacionMensual.Dispose();
                dt3.Dispose();
            }

        }
    }
}
