using System;
using System.Configuration;
using SELRAZO.Reportes;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Informes
{
    /// <summary>
    /// The monthly report that the main window sends at its start (VerificarReportesAlIniciar):
    /// each month of this and last year with no sent row in Control_Reportes goes by mail and to
    /// the web.
    /// </summary>
    public class ReporteMensualTests
    {
        [Fact]
        public void Un_mes_que_no_salio_ni_por_correo_ni_por_la_web_se_envia_en_el_siguiente_inicio()
        {
            int anterior = DateTime.Now.Year - 1;
            string periodo = anterior + "-01";
            Datos.Ejecutar("delete from Control_Reportes where Periodo = @p0", periodo);
            foreach (int año in new[] { anterior, anterior + 1 })
                for (int mes = 1; mes <= 12; mes++)
                    if ($"{año}-{mes:D2}" != periodo)
                        Datos.Ejecutar("insert into Control_Reportes (Periodo, FechaEnvio, Enviado, Observaciones) values (@p0, GETDATE(), 1, 'prueba')", $"{año}-{mes:D2}");

            KeyValueConfigurationCollection ajustes = Datos.Ajustes;
            string puerto = ajustes["puertosmtp"].Value, web = ajustes["WebReportesURL"].Value;
            try
            {
                // Neither the mail server nor the web answers at this start.
                ajustes["puertosmtp"].Value = "1";
                ajustes["WebReportesURL"].Value = "http://127.0.0.1:1/reportes";
                new ReporteMensualManager().VerificarReportesAlIniciar();
            }
            finally
            {
                ajustes["puertosmtp"].Value = puerto;
                ajustes["WebReportesURL"].Value = web;
            }
            new ReporteMensualManager().VerificarReportesAlIniciar();

            Assert.Equal(1, Datos.Numero("select count(*) from Control_Reportes where Periodo = @p0 and Enviado = 1 and Observaciones like '%Web: OK - Email: OK'", periodo));
        }
    }
}
