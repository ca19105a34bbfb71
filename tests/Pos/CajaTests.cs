/*
 * Exercises the cash-box closing and its history. The tests open cash box 01, sell, and run the
 * closing screen through Cerrar, whose dialog handler logs in as admin, captures the closing slip
 * text and dismisses it. The closing's messages come back as the Dialogos texts, and the opening's
 * row in CajasAperturas is then checked for its closing date and its software cash figure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Pos
{
    /// <summary>Closing the cash box (drarolorCajaCierre) with its closing slip.</summary>
    [Collection("Pos")]
    public class CajaTests
    {
        [Fact]
        public void El_cierre_de_caja_guarda_sus_totales_y_su_tirilla_lleva_las_ventas()
        {
            // Opening base of 50000, which the expected cash below adds to the session's cash
            // payments.
            Pantalla.AbrirCaja(50000m);
            Datos.Referencia("PC1", 12000m, 0m);
            Datos.SaldoInicial("01", "PC1", 10m);
            Pantalla.Vender("PC1");
            // Number of the opening just made; it is the key for CajasAperturas and for the
            // payments' numerocajaapertura.
            string apertura = SELRAZO.ReglasNegocio.clsCajas.ConsultarIdCajaApertura("admin", "01");
            // The cash expected in the drawer: the opening base and the cash the session's sales
            // kept (what was paid less the change given).
            decimal efectivo = Datos.Numero("select Base from CajasAperturas where Numero=@p0", apertura)
                + Datos.Numero("select sum(Valor - Devuelta) from FormasPago where numerocajaapertura=@p0 and MedioPago='10' and Anulado=0", apertura);
            string tirilla;
            List<string> textos = Cerrar(out tirilla);

            Assert.Contains("La caja 01 ha sido cerrada exitosamente!", textos);
            DataRow cerrada = Datos.Tabla("select FechaCierre, vrsoftware from CajasAperturas where Numero=@p0", apertura).Rows[0];
            // A closing date is set, and CajaAperturaUsuarioAbierta answering NO at the end shows
            // the box is closed.
            Assert.NotEqual(DBNull.Value, cerrada["FechaCierre"]);
            // The stored software cash must equal base plus the sum of Valor − Devuelta over the
            // session's non-annulled medium 10 payments.
            Assert.Equal(efectivo, Convert.ToDecimal(cerrada["vrsoftware"]));
            Assert.Contains("EFECTIVO EN EL SOFTWARE   " + efectivo.ToString("c0").Replace(" ", ""), tirilla.Replace("$ ", ""));
            Assert.Equal("NO", SELRAZO.ReglasNegocio.clsCajas.CajaAperturaUsuarioAbierta("admin", "01"));
        }

        /// <summary>With the closing mail on, the closing sends its slip through the mail web service its mail settings name.</summary>
        [Fact]
        public void El_cierre_con_correo_lo_envia_por_el_servicio_de_correo_de_sus_ajustes()
        {
            Pantalla.AbrirCaja();
            // The correos table is emptied before and after the test, so exactly this row, with
            // enviacierrecaja=1, drives the closing, and no other test in the collection sends
            // mail.
            Datos.Ejecutar("delete from correos");
            Datos.Ejecutar("insert into correos(destinatario, cc, enviacierrecaja, inventario, urlws) values('gerencia@correo.example', '', 1, '', @p0)",
                "http://127.0.0.1:7120/SELRAZOEnviarCorreo/RibiService.asmx");
            try
            {
                string tirilla;
                List<string> textos = Cerrar(out tirilla);
                // A failed send would show up as a text starting with "Error: ".
                Assert.DoesNotContain(textos, t => t.StartsWith("Error: "));
                Assert.Contains("La caja 01 ha sido cerrada exitosamente!", textos);
            }
            finally
            {
                // Runs even when an assertion fails, so the mail row never outlives the test.
                Datos.Ejecutar("delete from correos");
            }
        }

        /// <summary>The closing history shows the slip of a cash box still open, its coins counted as none.</summary>
        [Fact]
        public void El_historico_de_cierres_muestra_la_tirilla_de_una_caja_abierta()
        {
            Pantalla.AbrirCaja();
            string apertura = SELRAZO.ReglasNegocio.clsCajas.ConsultarIdCajaApertura("admin", "01");
            string tirilla;
            using (Dialogos ventanas = new Dialogos())
            using (drarolorCajasAperturadas historico = new drarolorCajasAperturadas())
            {
                historico.Show();
                Application.DoEvents();
                // Picks the still-open opening in the history grid and runs its double-click
                // handler, which opens the slip window read next.
                Pantalla.Seleccionar(historico, "grdAperturasCajas", "Numero", apertura);
                Pantalla.Invocar(historico, "grdAperturasCajas_DoubleClick");
                // Single fails unless exactly one slip window opened; the using disposes it once
                // it has been read.
                using (Form ventana = Application.OpenForms.OfType<drarolorTirillaCierreCajaTexto>().Single())
                    tirilla = Pantalla.Control<Control>(ventana, "txtTirilla").Text;
                // Showing the slip of an open box raises no message.
                Assert.Empty(ventanas.Textos);
            }
            Assert.Contains("QUINIENTOS X:", tirilla);
            Assert.Contains("CINCUENTA X:", tirilla);
        }

        /// <summary>Closes cash box 01 as the cashier does, with the closing login and the slip; returns the windows' texts.</summary>
        private static List<string> Cerrar(out string tirilla)
        {
            // Filled by the handler when the slip window appears and handed out after the closing
            // screen is disposed.
            string texto = "";
            Dialogos ventanas;
            using (ventanas = new Dialogos((ventana, titulo) =>
            {
                if (ventana is drarolorLogin2)
                {
                    Pantalla.Escribir(ventana, "txtUsuario", "admin");
                    Pantalla.Escribir(ventana, "txtClave", "admin");
                    Pantalla.Clic(ventana, "btnAceptar");
                }
                else if (ventana is drarolorTirillaCierreCajaTexto)
                {
                    // The slip is read before its buttons are pressed: Aceptar, then Cancelar to
                    // leave the window.
                    texto = Pantalla.Control<Control>(ventana, "txtTirilla").Text;
                    Pantalla.Clic(ventana, "btnAceptar");
                    Pantalla.Clic(ventana, "btnCancelar");
                }
                else return DialogResult.OK;
                return DialogResult.None;
            }))
            using (drarolorCajaCierre cierre = new drarolorCajaCierre())
            {
                // Show and DoEvents let the closing and its windows run before the using disposes
                // the screen.
                cierre.Show();
                Application.DoEvents();
            }
            tirilla = texto;
            // ventanas is declared outside the using, so its texts can still be read after it is
            // disposed.
            return ventanas.Textos;
        }
    }
}
