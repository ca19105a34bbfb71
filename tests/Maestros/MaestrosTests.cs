/*
 * Puts every simple master screen through one shared routine, Base.Maestro. Each call gives it a
 * new screen, the name of the code box and a code, and the name of the description box. It also
 * gives a query that reads the description back with the code as @p0, and a status query or null.
 * For some screens it adds a step that fills other fields on the Pantalla before saving.
 */
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Maestros
{
    /// <summary>
    /// Each master screen the masters menu opens: a row added, changed and removed through the
    /// screen, and a row without code refused.
    /// </summary>
    public class MaestrosTests
    {
        [Fact]
        public void Bodegas()
        {
            // Codes differ from test to test, T1 to T17 or a plain number, so no two tests share a
            // key; @p0 in each query takes that code.
            Base.Maestro(new drarolorMaestroBodegas(), "txtIdBodega", "T1", "txtDescripcion",
                "select Descripcion from Bodegas where IdBodega=@p0", "select Estado from Bodegas where IdBodega=@p0");
        }

        [Fact]
        public void Centros_de_costos()
        {
            Base.Maestro(new drarolorMaestroCentroCostos(), "txtIdCentroCosto", "T2", "txtCentroCosto",
                "select CentroCosto from CentroCostos where IdCentroCosto=@p0", null);
        }

        [Fact]
        public void Paises()
        {
            Base.Maestro(new drarolorMaestroPaises(), "txtIdPais", "T3", "txtPais",
                "select Pais from Paises where IdPais=@p0", "select Estado from Paises where IdPais=@p0");
        }

        [Fact]
        public void Departamentos()
        {
            Base.Maestro(new drarolorMaestroDepartamentos(), "txtIdDepartamento", "T4", "txtDepartamento",
                "select Departamento from Departamentos where IdDepartamento=@p0", "select Estado from Departamentos where IdDepartamento=@p0");
        }

        [Fact]
        public void Ciudades()
        {
            Base.Maestro(new drarolorMaestroCiudades(), "txtIdCiudad", "T5", "txtCiudad",
                "select Ciudad from Ciudades where IdCiudad=@p0", "select Estado from Ciudades where IdCiudad=@p0",
                p => p.Escribir("cmbIdDepartamento", "05"));
        }

        [Fact]
        public void Unidades()
        {
            // Units, like cost centres, discounts, printers, halls and others here, pass null for
            // the status query.
            Base.Maestro(new drarolorMaestroUnidades(), "txtIdUnidad", "T6", "txtUnidad",
                "select Unidad from Unidades where IdUnidad=@p0", null);
        }

        [Fact]
        public void Ivas()
        {
            Base.Maestro(new drarolorMaestroIvas(), "txtCodigo", "T7", "txtDescripcion",
                "select Descripcion from Ivas where Codigo=@p0", "select Estado from Ivas where Codigo=@p0",
                p => p.Escribir("txtPorcentaje", 8));
        }

        [Fact]
        public void Descuentos()
        {
            // Discounts are keyed by percentage: code 7 goes into txtPorcentaje. The query casts
            // the stored percentage to int and then to text to match @p0, so a stored 7.00 reads
            // as 7 and then '7'.
            Base.Maestro(new drarolorMaestroDescuentos(), "txtPorcentaje", "7", "txtDescripcion",
                "select descripcion from descuentos where cast(cast(porcentaje as int) as varchar(10))=@p0", null);
        }

        [Fact]
        public void Impresoras()
        {
            Base.Maestro(new drarolorMaestroImpresoras(), "txtNombre", "T9", "txtMarca",
                "select marca from impresoras where nombre=@p0", null,
                p => p.Escribir("cmbImpresora", "POS"));
        }

        [Fact]
        public void Salones()
        {
            Base.Maestro(new drarolorMaestroSalones(), "txtCodigo", "T10", "txtNombre",
                "select nombre from salones where codigo=@p0", null);
        }

        [Fact]
        public void Mesas()
        {
            Base.Maestro(new drarolorMaestroMesas(), "txtCodigo", "T11", "txtDescripcion",
                "select Modelo from Vehiculos where placa=@p0", null);
        }

        [Fact]
        public void Motivos_de_anulacion()
        {
            Base.Maestro(new drarolorMaestroMotivosAnulacion(), "txtCodigo", "T12", "txtDescripcion",
                "select Descripcion from MotivosAnulacion where Codigo=@p0", null);
        }

        [Fact]
        public void Subcategorias()
        {
            // Subgroup S13 under group 01 is inserted before the screen is built, so choosing
            // group 01 and then S13 in the combos can find it.
            Datos.Ejecutar("insert into Subgrupos(IdSubgrupo, Subgrupo, IdGrupo, Estado) values('S13', 'SUBGRUPO S13', '01', 1)");
            Base.Maestro(new drarolorMaestroSubCategorias(), "txtIdSubcategoria", "T13", "txtCategoria",
                "select categoria from subcategorias where idsubcategoria=@p0", "select estado from subcategorias where idsubcategoria=@p0",
                p =>
                {
                    // The group is picked before the subgroup that belongs to it.
                    p.Escribir("cmbIdGrupo", "01");
                    p.Escribir("cmbIdSubgrupo", "S13");
                });
        }

        [Fact]
        public void Conceptos_contables()
        {
            Base.Maestro(new drarolorMaestroConceptosContables(), "txtCodigo", "T14", "txtDescripcion",
                "select Descripcion from ConceptosContables where IdConceptoContable=@p0", null);
        }

        [Fact]
        public void Grupos_de_reportes()
        {
            // Report groups take a numeric code, 15, not a T code.
            Base.Maestro(new drarolorGrupoReportes(), "txtIdGrupo", "15", "txtDescripcion",
                "select Descripcion from GruposReportes where IdGrupo=@p0", "select Estado from GruposReportes where IdGrupo=@p0");
        }

        [Fact]
        public void Vendedores()
        {
            Base.Maestro(new drarolorMaestroVendedores(), "txtIdVendedor", "T16", "txtNombres",
                "select Nombres from Vendedores where IdVendedor=@p0", "select Estado from Vendedores where IdVendedor=@p0");
        }

        [Fact]
        public void Cajas()
        {
            Base.Maestro(new drarolorMaestroCajas(), "txtIdCaja", "T17", "txtCaja",
                "select Caja from Cajas where IdCaja=@p0", "select Estado from Cajas where IdCaja=@p0",
                p =>
                {
                    // A cash register is saved with sequence 10 and warehouse 01 chosen.
                    p.Escribir("cmbIdConsecutivo", "10");
                    p.Escribir("cmbIdBodega", "01");
                });
        }
    }
}
