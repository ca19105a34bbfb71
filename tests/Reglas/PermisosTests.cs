/*
 * Tests, against the database reached through Datos, that screen access follows the user's group.
 * A group row with the screen's Tag lets the screen open. A Tag with no row gives an empty lookup
 * and leaves a row for group 1. The lookups that take a configuration file path read the user, the
 * group permission and the reprint flag through that path. Each test seeds its own user and group
 * numbers.
 */
using System.Data;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using Xunit;

namespace SELRAZO.Tests.Reglas
{
    /// <summary>
    /// Who may open a screen: the screens call General.ValidarPermisosFormulario, which looks up
    /// the screen's Tag among the permissions of the user's group.
    /// </summary>
    [Collection("Reglas")]
    public class PermisosTests
    {
        /// <summary>
        /// Inserts an active user (Estado 1) whose description comes from the id; Usuario("U51",
        /// 51) stores "USUARIO U51" in group 51.
        /// </summary>
        private static void Usuario(string id, int grupo)
        {
            Datos.Ejecutar("insert into Usuarios(IdUsuario, Descripcion, Grupo, Estado) values(@p0, @p1, @p2, 1)", id, "USUARIO " + id, grupo);
        }

        [Fact]
        public void Un_usuario_abre_la_pantalla_que_su_grupo_tiene_permitida()
        {
            Usuario("U51", 51);
            Datos.Ejecutar(@"insert into GrupoPermisos(IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria)
                             values(51, 'PRUEBA', 'T51', 1, 1, 1, 1, 1, 1, 1, 0, '')");
            // The check receives only the form, so the current user must be set here before the
            // call.
            drarolorLogin.IdUsuario = "U51";

            using (Form pantalla = new Form { Tag = "T51", Text = "PRUEBA" })
                Assert.True(General.ValidarPermisosFormulario(pantalla));
        }

        [Fact]
        public void Una_pantalla_sin_permiso_no_se_abre_y_queda_abierta_al_grupo_administrador()
        {
            Usuario("U52", 52);

            using (Form pantalla = new Form { Tag = "T52", Text = "PANTALLA NUEVA" })
                Assert.Equal(0, General.ValidarPermisos(pantalla, "U52").Rows.Count);

            // The empty lookup is expected to have added a group 1 row for T52, named after the
            // form's Text and with Apertura true.
            DataTable admin = Datos.Tabla("select Formulario, Apertura from GrupoPermisos where IdGrupo=1 and Tag='T52'");
            Assert.Equal("PANTALLA NUEVA", admin.Rows[0]["Formulario"].ToString());
            Assert.True(System.Convert.ToBoolean(admin.Rows[0]["Apertura"]));
        }

        /// <summary>A screen of another company passes that company's configuration file.</summary>
        [Fact]
        public void Usuario_permisos_y_reimpresion_se_leen_de_la_base_de_otra_empresa()
        {
            Datos.Ejecutar("insert into Usuarios(IdUsuario, Descripcion, Grupo, Estado, Contraseña, reimprimirfacturaspos) values('U53', 'USUARIO U53', 53, 1, 'C53', 1)");
            Datos.Ejecutar(@"insert into GrupoPermisos(IdGrupo, Formulario, Tag, Apertura, Edicion, Nuevo, Editar, Anular, Navegacion, Impresion, modificadocmesanteriores, Categoria)
                             values(53, 'PRUEBA', 'T53', 1, 1, 1, 1, 1, 1, 1, 0, '')");
            // The same path is passed to all three lookups below.
            string ruta = RutaBd.Archivo();

            Assert.Equal("53", clsSeguridad.ValidarPermisos("T53", "U53", ruta).Rows[0]["IdGrupo"].ToString());
            // Exactly one row must match the id and password.
            Assert.Single(clsSeguridad.ValidarUsuario("U53", "C53", ruta).Rows);
            Assert.True(clsUsuario.reimprimirfacturaspos("U53", ruta));
        }
    }
}
