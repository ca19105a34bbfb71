using System;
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
            Pantalla.AbrirCaja(50000m);
            Datos.Referencia("PC1", 12000m, 0m);
            Datos.SaldoInicial("01", "PC1", 10m);
            Pantalla.Vender("PC1");
            string apertura = SELRAZO.ReglasNegocio.clsCajas.ConsultarIdCajaApertura("admin", "01");
            // The cash expected in the drawer: the opening base and the cash the session's sales
            // kept (what was paid less the change given).
            decimal efectivo = Datos.Numero("select Base from CajasAperturas where Numero=@p0", apertura)
                + Datos.Numero("select sum(Valor - Devuelta) from FormasPago where numerocajaapertura=@p0 and MedioPago='10' and Anulado=0", apertura);
            string tirilla = "";
            Dialogos ventanas;
            using (ventanas = new Dialogos((ventana, texto) =>
            {
                if (ventana is drarolorLogin2)
                {
                    Pantalla.Escribir(ventana, "txtUsuario", "admin");
                    Pantalla.Escribir(ventana, "txtClave", "admin");
                    Pantalla.Clic(ventana, "btnAceptar");
                }
                else if (ventana is drarolorTirillaCierreCajaTexto)
                {
                    tirilla = Pantalla.Control<Control>(ventana, "txtTirilla").Text;
                    Pantalla.Clic(ventana, "btnAceptar");
                    Pantalla.Clic(ventana, "btnCancelar");
                }
                else return DialogResult.OK;
                return DialogResult.None;
            }))
            using (drarolorCajaCierre cierre = new drarolorCajaCierre())
            {
                cierre.Show();
                Application.DoEvents();
            }

            Assert.Contains("La caja 01 ha sido cerrada exitosamente!", ventanas.Textos);
            DataRow cerrada = Datos.Tabla("select FechaCierre, vrsoftware from CajasAperturas where Numero=@p0", apertura).Rows[0];
            Assert.NotEqual(DBNull.Value, cerrada["FechaCierre"]);
            Assert.Equal(efectivo, Convert.ToDecimal(cerrada["vrsoftware"]));
            Assert.Contains("EFECTIVO EN EL SOFTWARE   " + efectivo.ToString("c0").Replace(" ", ""), tirilla.Replace("$ ", ""));
            Assert.Equal("NO", SELRAZO.ReglasNegocio.clsCajas.CajaAperturaUsuarioAbierta("admin", "01"));
        }
    }
}
