/*
 * Drives the login window through its startup and through Ingresar. Each Dialogos gets a callback
 * that receives every shown window with its text and returns the answer, and it records the texts
 * in Textos; the parameterless form is used where no prompt should answer anything special. The
 * licence tests show the login, pump messages and check that the window ended disposed. The last
 * two call Ingresar directly and read the static session fields afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.Formularios;
using Xunit;

namespace SELRAZO.Tests.Shell
{
    /// <summary>
    /// The start: the login checks the licence first (General.ValidaLicencia, which no licence
    /// passes) and only behind it asks for the user (drarolorLogin.Ingresar).
    /// </summary>
    [Collection("Shell")]
    public class InicioTests
    {
        [Fact]
        public void El_inicio_se_detiene_en_la_licencia_con_su_mensaje()
        {
            // Every prompt is answered No, the path on which the login is expected to dispose
            // itself after a licence message naming claveproducto.
            using (Dialogos dialogos = new Dialogos((ventana, texto) => DialogResult.No))
            {
                drarolorLogin login = new drarolorLogin();
                login.Show();
                // Processes the messages queued by Show before the window's state is checked.
                Application.DoEvents();

                Assert.True(login.IsDisposed);
                Assert.Contains("claveproducto", dialogos.Textos[0]);
            }
        }

        [Fact]
        public void La_solicitud_de_licencia_llega_a_los_servicios()
        {
            // Fills and sends the licence request form when it appears; every prompt is answered
            // Yes.
            using (Dialogos dialogos = new Dialogos((ventana, texto) =>
            {
                if (ventana is drarolorSolicitarLicencia)
                {
                    ventana.Controls.Find("txtNit", true)[0].Text = "900777001";
                    ventana.Controls.Find("txtNombreEmpresa", true)[0].Text = "SOLICITANTE S.A.S.";
                    ventana.Controls.Find("txtResponsable", true)[0].Text = "ANA PEREZ";
                    ventana.Controls.Find("txtCorreoResponsable", true)[0].Text = "ana@correo.example";
                    ((DevExpress.XtraEditors.SimpleButton)ventana.Controls.Find("btnEnviar", true)[0]).PerformClick();
                }
                return DialogResult.Yes;
            }))
            {
                drarolorLogin login = new drarolorLogin();
                login.Show();
                Application.DoEvents();

                Assert.True(login.IsDisposed);
                Assert.Contains(dialogos.Textos, t => t.StartsWith("Se ha enviado un correo solicitando tu licencia"));
            }

            // Asks the registration web service, at the URL from the app settings, whether the
            // request arrived. Exactly one company with that name must be under the nit, and its
            // licence must not be active.
            SELRAZO.WSMIG.LorvaRen registro = new SELRAZO.WSMIG.LorvaRen();
            registro.Url = System.Configuration.ConfigurationManager.AppSettings["urlwsregistroempresas"];
            DataTable solicitudes = registro.ValidarEmpresa("admin", "<password>", "900777001");
            DataRow solicitud = Assert.Single(solicitudes.Select("razonsocial = 'SOLICITANTE S.A.S.'"));
            Assert.NotEqual("True", solicitud["licenciaactiva"].ToString());
        }

        [Fact]
        public void El_programa_termina_tras_la_solicitud_sin_nit_aunque_se_active_el_ingreso()
        {
            drarolorLogin login = new drarolorLogin();
            bool seguiaAbierto = false;
            // Ends the run, so the test fails instead of hanging, if the refusal leaves the login open.
            Timer limite = new Timer { Interval = 30000 };
            limite.Tick += (s, e) => { seguiaAbierto = true; login.Dispose(); };
            using (limite)
            using (Dialogos dialogos = new Dialogos((ventana, texto) =>
            {
                // The request form is sent empty, so it is refused for the missing nit. On that
                // refusal the login is activated again, and the program must still end.
                if (ventana is drarolorSolicitarLicencia)
                    ((DevExpress.XtraEditors.SimpleButton)ventana.Controls.Find("btnEnviar", true)[0]).PerformClick();
                if (texto.StartsWith("Licencia inválida"))
                    login.Activate();
                return DialogResult.Yes;
            }))
            {
                limite.Start();
                // Runs a message loop until the login closes, either by itself or through the
                // timer's Dispose.
                Application.Run(login);

                Assert.False(seguiaAbierto);
                Assert.Contains(dialogos.Textos, t => t.StartsWith("Licencia inválida, Falta ingresar el nit"));
            }
        }

        [Fact]
        public void El_ingreso_rechaza_una_clave_errada()
        {
            // Cleared first so the null check below shows Ingresar did not set it; the field is
            // static and outlives other tests.
            drarolorLogin.IdUsuario = null;
            using (Dialogos dialogos = new Dialogos())
            using (drarolorLogin login = new drarolorLogin())
            {
                Assert.False(login.Ingresar("admin", "errada"));
                Assert.Null(drarolorLogin.IdUsuario);
                // Exactly one message is expected, and it contains incorrectos.
                Assert.Contains("incorrectos", Assert.Single(dialogos.Textos));
            }
        }

        [Fact]
        public void El_administrador_ingresa_con_la_sesion_de_su_usuario_y_de_la_empresa()
        {
            using (Dialogos dialogos = new Dialogos())
            using (drarolorLogin login = new drarolorLogin())
            {
                Assert.True(login.Ingresar("admin", "admin"));
                Assert.Empty(dialogos.Textos);
            }

            // The session lives in static fields, so they can be read after the login is disposed.
            // The expected month and TPV type are those of the company data the tests run against.
            Assert.Equal("admin", drarolorLogin.IdUsuario);
            Assert.Equal("202501", drarolorLogin.Mes);
            Assert.Equal("REST", drarolorLogin.Tipo_TPV);
            Assert.True(drarolorLogin.ModificaPrecios);
        }
    }
}
