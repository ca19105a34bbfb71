/*
 * Exercises the main window's point-of-sale entries and the backup. Entries are private ItemClick
 * handlers, called by reflection with a null sender and null args and followed by a message pump;
 * the screen a handler opened is then looked up in Application.OpenForms by type. The checks read
 * the resulting state through clsCajas and clsVehiculos, and the window tests log in first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SELRAZO.Formularios;
using Xunit;

namespace SELRAZO.Tests.Shell
{
    /// <summary>
    /// The point-of-sale entries of the main window's radial menu and its backup.
    /// </summary>
    [Collection("Shell")]
    public class PrincipalTests
    {
        /// <summary>
        /// Calls the named private handler with null sender and args, then pumps messages so any
        /// form it showed is open when the caller looks for it.
        /// </summary>
        private static void Entrada(drarolorPrincipal principal, string manejador)
        {
            typeof(drarolorPrincipal).GetMethod(manejador, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(principal, new object[] { null, null });
            Application.DoEvents();
        }

        private static T Abierta<T>() where T : Form
        {
            // Single throws if no form, or more than one, of that type is open, so a window left
            // over from an earlier test makes the lookup throw.
            return Application.OpenForms.OfType<T>().Single();
        }

        [Fact]
        public void La_caja_abierta_con_su_apertura_lleva_a_las_mesas_de_la_venta()
        {
            using (Dialogos dialogos = new Dialogos())
            {
                using (drarolorLogin login = new drarolorLogin())
                    Assert.True(login.Ingresar("admin", "admin"));
                drarolorPrincipal principal = new drarolorPrincipal();
                // Cash box 01 starts closed, whatever other tests left open in it.
                SELRAZO.Tests.Reglas.Datos.Ejecutar("update CajasAperturas set FechaCierre = GETDATE() where Caja = '01' and FechaCierre is null");

                // Opens the cash opening screen, chooses box 01, types a base of 50000 and clicks
                // Abrir.
                Entrada(principal, "bbAperturaCaja_ItemClick");
                drarolorCajaApertura apertura = Abierta<drarolorCajaApertura>();
                ((DevExpress.XtraEditors.LookUpEdit)apertura.Controls.Find("cmbCaja", true)[0]).EditValue = "01";
                apertura.Controls.Find("txtBase", true)[0].Text = "50000";
                ((DevExpress.XtraEditors.SimpleButton)apertura.Controls.Find("btnAbrir", true)[0]).PerformClick();
                Application.DoEvents();

                // The box must report A, and the administrator's open box must be 01, before the
                // tables entry is tried.
                Assert.Equal("A", SELRAZO.ReglasNegocio.clsCajas.CajaAbierta("01"));
                Assert.Equal("01", SELRAZO.ReglasNegocio.clsCajas.SeleccionarCajaAperturaUsuario("admin").Rows[0]["Caja"].ToString());

                Entrada(principal, "bbMesas_ItemClick");
                drarolorCargarMesas mesas = Abierta<drarolorCargarMesas>();
                // The tables screen must carry the box and the user of the opening just made.
                Assert.Equal("01", mesas.IdCaja);
                Assert.Equal("admin", mesas.IdUsuario);
                mesas.Close();
                principal.Dispose();
                // The opening confirmation must be the only message of the whole flow.
                Assert.Equal(new[] { "La caja 01 quedó abierta." }, dialogos.Textos);
            }
        }

        [Fact]
        public void Desbloquear_mesas_libera_la_mesa_que_quedo_en_uso()
        {
            // Marks table M71 as in use by admin, so the release screen has it to list.
            SELRAZO.ReglasNegocio.clsVehiculos.RegistrarMesaEnUso("M71", "MESA 71", "admin", "ADMINISTRADOR");
            using (Dialogos dialogos = new Dialogos())
            using (drarolorLiberarMesas liberar = new drarolorLiberarMesas())
            {
                liberar.Show();
                DevExpress.XtraEditors.CheckedListBoxControl lista = (DevExpress.XtraEditors.CheckedListBoxControl)liberar.Controls.Find("lstMesas", true)[0];
                // Items start with the table code and a space, so M71 does not also match M710.
                // Single throws if the table is listed twice or not at all.
                int fila = Enumerable.Range(0, lista.Items.Count).Single(i => lista.Items[i].ToString().StartsWith("M71 "));
                lista.SetItemChecked(fila, true);
                ((DevExpress.XtraEditors.SimpleButton)liberar.Controls.Find("btnLiberar", true)[0]).PerformClick();
                Assert.Empty(dialogos.Textos);
            }
            // No in-use rows left for M71 means the release went through.
            Assert.Equal(0, SELRAZO.ReglasNegocio.clsVehiculos.ControlMesa("M71").Rows.Count);
        }

        [Fact]
        public void La_ventana_principal_que_su_validacion_rechaza_se_cierra_una_vez()
        {
            using (Dialogos dialogos = new Dialogos())
            {
                using (drarolorLogin login = new drarolorLogin())
                    Assert.True(login.Ingresar("admin", "admin"));
                // This table is in use before the window opens, and the last assert expects it to
                // be freed once the window has closed.
                SELRAZO.ReglasNegocio.clsVehiculos.RegistrarMesaEnUso("M72", "MESA 72", "admin", "ADMINISTRADOR");
                drarolorPrincipal principal = new drarolorPrincipal();
                int cierres = 0;
                // Closing is raised before the window's own FormClosing handler: a second one comes
                // from Application.Exit raised again in that handler, and disposing the window there
                // ends the recursion so the test fails instead of hanging.
                principal.Closing += (s, e) => { if (++cierres > 1) principal.Dispose(); };
                // Runs a message loop until the window is closed; the window is expected to close
                // on its own.
                Application.Run(principal);
                Assert.Equal(1, cierres);
            }
            // After that close, the administrator's active licence count must be zero.
            Assert.Equal(0, SELRAZO.Tests.Reglas.Datos.Numero("select LicenciasActivas from Usuarios where IdUsuario = @p0", "admin"));
            Assert.Equal(0, SELRAZO.ReglasNegocio.clsVehiculos.ControlMesa("M72").Rows.Count);
        }

        [Fact]
        public void El_backup_deja_la_copia_de_la_base_de_datos()
        {
            // A unique file name in the temp folder keeps runs from writing over each other's
            // backups.
            string ruta = Path.Combine(Path.GetTempPath(), "selrazo-backup-" + Guid.NewGuid().ToString("N") + ".bak");
            using (drarolorBackupProgress backup = new drarolorBackupProgress(ruta))
            {
                // Resultado is read once the modal dialog has closed, and it must start with a
                // check mark.
                backup.ShowDialog();
                Assert.StartsWith("✅", backup.Resultado);
            }
            // A non-empty file shows the copy was written; the file is deleted only when every
            // assert before this has passed.
            Assert.True(new FileInfo(ruta).Length > 0);
            File.Delete(ruta);
        }
    }
}
