/*
 * Writes timestamped lines to a text file and empties that file, each action gated by its own
 * appSettings flag. Log appends only when "seguimientolog" is "1", and Log_Limpiar truncates only
 * when "activarlog" is "1". Both catch every exception and print it to the console, so a logging
 * failure never reaches the caller.
 */
using System;
using System.Configuration;
using System.IO;


namespace SELRAZO.ReglasNegocio
{
    class Logger
    {      
        /// <summary>
        /// The path is relative, so the file is resolved against the process's current working
        /// directory.
        /// </summary>
        private string logFilePath; 
        
        public Logger()
        {
            // El nombre del archivo donde se guardarán los logs;
            this.logFilePath = "log_selrazo.txt";           
        }

        public void Log(string message)
        {
            try
            {
                if (ConfigurationManager.AppSettings["seguimientolog"] != null)
                {
                    if (ConfigurationManager.AppSettings["seguimientolog"].ToString() == "1")
                    {
                        // Append mode creates the file if it is missing and otherwise adds to its
                        // end. The writer is disposed on each call, so every entry is flushed at
                        // once.
                        using (StreamWriter writer = new StreamWriter(logFilePath, true))
                        {
                            // Example entry: "2024-01-31 14:05:09 - message", using a 24-hour
                            // clock and local time.
                            string logEntry = string.Format("{0} - {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), message);
                            writer.WriteLine(logEntry);
                        }
                    }
                }
               
                
            }
            catch (Exception ex)
            {               
                Console.WriteLine(string.Format("Error escribiendo en el log: {0}", ex.Message));
            }
        }

        public void Log_Limpiar()
        {
            try
            {
                if (ConfigurationManager.AppSettings["activarlog"] != null)
                {
                    if (ConfigurationManager.AppSettings["activarlog"].ToString() == "1")
                    {
                        // Append false truncates the file to zero length when it opens, so writing
                        // nothing leaves it empty.
                        using (StreamWriter writer = new StreamWriter(logFilePath, false))
                        {
                            // Borrar el contenido del archivo
                            writer.Write(string.Empty); // Escribe una cadena vacía para vaciar el archivo
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(string.Format("Error limpiar en el log: {0}", ex.Message));
            }
        }

    }
}
