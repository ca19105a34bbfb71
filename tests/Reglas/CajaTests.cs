using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.Tests.Pos;
using Xunit;

namespace SELRAZO.Tests.Reglas
{
    /// <summary>
    /// The cash a box must hold when it is closed (clsCajas.EfectivoCaja): its opening base, the
    /// cash taken by its sales less the change given, and its other incomes less its expenses;
    /// the numbering of openings in contingency (clsCajas.AbrirCaja); and the closing of a
    /// session left open on an earlier day (clsCajas.CerrarCaja).
    /// </summary>
    [Collection("Reglas")]
    public class CajaTests
    {
        /// <summary>
        /// Cashier "1" with a POS series, and named by the suffix as in FacturaTests: a warehouse
        /// (B), a service at the price (S), a customer (N) and a seller (V); box C + suffix opened
        /// in the warehouse with its base. Returns the id of the box's opening.
        /// </summary>
        private static string AbrirCaja(string sufijo, string consecutivo, string prefijo, decimal precio, double baseCaja)
        {
            Datos.Sesion("1");
            Datos.Consecutivo(consecutivo, "POS", prefijo, 1, 999);
            Datos.Bodega("B" + sufijo);
            Datos.Referencia("S" + sufijo, precio, 0m, servicio: true);
            Venta.Terceros("N" + sufijo, "V" + sufijo);

            clsCajas.AbrirCaja("B" + sufijo, "C" + sufijo, baseCaja, 0, "1", "CAJERO");
            return clsCajas.ConsultarIdCajaApertura("1", "C" + sufijo);
        }

        [Fact]
        public void El_efectivo_del_cierre_suma_base_ventas_en_efectivo_e_ingresos_y_resta_salidas()
        {
            string apertura = AbrirCaja("31", "9301", "FD", 10000m, 50000);
            new Venta().Linea("S31", 2m, 10000m, 0m).Pago("10", 30000m, 10000m).Guardar("9301", "B31", "C31", "N31", "V31", 20000m, 0, 0, 20000m);
            new Venta().Linea("S31", 1m, 10000m, 0m).Pago("CR", 10000m).Guardar("9301", "B31", "C31", "N31", "V31", 10000m, 0, 0, 10000m);
            clsCajas.GuardarMovimientoCaja("C31", "B31", apertura, "1", "CAMBIO", 5000m, "ingreso", "", "10");
            clsCajas.GuardarMovimientoCaja("C31", "B31", apertura, "1", "ASEO", 2000m, "salida", "", "10");

            Assert.Equal(50000d + 20000d + 5000d - 2000d, clsCajas.EfectivoCaja(apertura));
            Assert.Equal(apertura, Datos.Tabla("select numerocajaapertura from Facturas1 where Numero='FD1'").Rows[0][0].ToString());
        }

        [Fact]
        public void La_propina_pagada_con_varios_medios_se_cuenta_una_vez_en_el_cierre()
        {
            string apertura = AbrirCaja("32", "9302", "FG", 5000m, 0);
            // 5,000 of sale and 5,000 of tip, paid 1,000 by transfer, 1,000 by card and 8,000 in cash.
            string numero = new Venta().Linea("S32", 1m, 5000m, 0m).Pago("04", 1000m).Pago("0601", 1000m).Pago("10", 8000m)
                .Guardar("9302", "B32", "C32", "N32", "V32", 5000m, 0, 0, 10000m);
            Datos.Ejecutar("update Facturas1 set valorpropina=5000 where Numero=@p0", numero);

            string texto;
            using (new Dialogos())
                texto = General.GenerarTextoCierreCaja(apertura, false, "0");

            Assert.Contains("TOTAL PROPINAS:           $ " + 5000m.ToString("c0"), texto);
        }

        /// <summary>In contingency each opening takes the next number of the "CT" series.</summary>
        [Fact]
        public void En_contingencia_cada_apertura_toma_el_siguiente_numero_CT()
        {
            KeyValueConfigurationCollection ajustes = Datos.Ajustes;
            string antes = ajustes["contingenciaactiva"].Value;
            ajustes["contingenciaactiva"].Value = "1";
            try
            {
                clsCajas.AbrirCaja("01", "C34", 0, 0, "U34", "CAJERO");
                clsCajas.AbrirCaja("01", "C34", 0, 0, "U34", "CAJERO");
            }
            finally
            {
                ajustes["contingenciaactiva"].Value = antes;
            }
            Assert.Equal(2m, Datos.Numero("select count(distinct numero) from CajasAperturas where caja='C34' and numero like 'CT%'"));
        }

        /// <summary>
        /// The closing screen set to close earlier days closes a session left open yesterday, as
        /// its cashier logs in, with the day of its opening as its closing date.
        /// </summary>
        [Fact]
        public void El_cierre_de_dias_anteriores_cierra_la_caja_abierta_ayer()
        {
            Datos.Bodega("B33");
            Datos.Ejecutar("insert into Cajas(idcaja, Caja, IdBodega, Estado) values('C33', 'CAJA C33', 'B33', 1)");
            Datos.Ejecutar("insert into Usuarios(IdUsuario, Contraseña, Descripcion, Grupo, Estado, cierrecajaciegassinimprimir) values('U33', 'CLAVE33', 'CAJERO U33', '1', 1, 1)");
            clsCajas.AbrirCaja("B33", "C33", 0, 0, "U33", "CAJERO");
            string apertura = clsCajas.ConsultarIdCajaApertura("U33", "C33");
            DateTime ayer = DateTime.Today.AddDays(-1).AddHours(8);
            Datos.Ejecutar("update CajasAperturas set FechaApertura=@p0 where Numero=@p1", ayer, apertura);

            Dialogos ventanas;
            using (ventanas = new Dialogos((ventana, titulo) =>
            {
                if (!(ventana is drarolorLogin2)) return DialogResult.OK;
                Pantalla.Escribir(ventana, "txtUsuario", "U33");
                Pantalla.Escribir(ventana, "txtClave", "CLAVE33");
                Pantalla.Clic(ventana, "btnAceptar");
                return DialogResult.None;
            }))
            using (drarolorCajaCierre cierre = new drarolorCajaCierre(ayer.Year.ToString(), ayer.Month.ToString(), ayer.Day.ToString(), false, true))
            {
                cierre.Show();
                Application.DoEvents();
            }

            Assert.Contains("La caja C33 ha sido cerrada exitosamente!", ventanas.Textos);
            DataRow cerrada = Datos.Tabla("select FechaCierre from CajasAperturas where Numero=@p0", apertura).Rows[0];
            Assert.Equal(ayer.Date, Convert.ToDateTime(cerrada["FechaCierre"]).Date);
        }
    }
}
