/*
 * Loads a sample scene through Scene from a fresh copy of the example design folder and checks
 * what the loaded objects report. The constructor copies the folder's files into a unique
 * temporary folder, Dispose deletes it, and each test reloads the scene through Cargar. xUnit
 * builds a new instance for every test, so tests that delete, rewrite or repair files never see
 * each other's changes. The tests cover headers, finishes, volumes, supplier points, item
 * descriptions, ungrouping and regrouping, the one-time repair of the scene file, accessory
 * linking through the host folder, finalizer behaviour and empty defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using QuaneRix;
using QuaneRix.Utilities;
using Xunit;

namespace Tests.QuaneRix
{
    /// <summary>
    /// Loads the example's sample design (QuaneRix/example/design, copied to a temporary folder
    /// because loading repairs the scene file) through QuaneRix.Scene, as the example does.
    /// </summary>
    public class DesignTests : IDisposable
    {
        /// <summary>
        /// Unique per instance: the "N" Guid format gives 32 hex digits with no hyphens, so
        /// parallel runs never share a folder.
        /// </summary>
        private readonly string _Carpeta;

        public DesignTests()
        {
            // The source is resolved relative to the test binaries' folder, not the current
            // directory, so it depends on the build output layout.
            string origen = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "QuaneRix", "example", "design");
            _Carpeta = Path.Combine(Path.GetTempPath(), "quanerix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_Carpeta);
            // GetFiles is not recursive, so only top-level files are copied; File.Copy cannot
            // collide because the target folder is new.
            foreach (string f in Directory.GetFiles(origen))
                File.Copy(f, Path.Combine(_Carpeta, Path.GetFileName(f)));
        }

        public void Dispose()
        {
            // The recursive delete also removes files that tests rewrote or added.
            Directory.Delete(_Carpeta, true);
        }

        private string Escena { get { return Path.Combine(_Carpeta, "garcia.xml"); } }

        /// <summary>
        /// Every call builds a new Scene from the file on disk, so a reload sees any change an
        /// earlier step made to it.
        /// </summary>
        private Scene Cargar()
        {
            return new Scene(Scene.MODO_XML, Escena);
        }

        private static Item Articulo(Scene s, string referencia)
        {
            // Searches the items of all headings in order and returns the first match; First
            // throws if no item has that reference.
            return s.Headings.SelectMany(h => h.Articulos).First(x => x.Referencia == referencia);
        }

        [Fact]
        public void LoadsSellerShopCustomerAndHeadings()
        {
            Scene s = Cargar();

            Assert.Equal("Cocina García-López", s.Nombre);
            Assert.Equal(new DateTime(2024, 3, 15, 14, 30, 0), s.CreationDateDt);
            Assert.Equal(21, s.Iva);
            Assert.Equal("Martín", s.Vendedor.Apellidos);
            Assert.Equal("Cocinas del Turia S.L.", s.Almacen.Empresa);
            Assert.Equal("Catarroja", s.Almacen.DireccionEntrega.Ciudad);
            Assert.Equal("46100", s.Cliente.DireccionEntrega.CodigoPostal);
            Assert.Equal("Burjassot", s.Cliente.DireccionEntrega.Ciudad);
            Assert.Equal(new[] { "0", "3", "6" }, s.Headings.Select(h => h.TopicCode));
            Assert.Equal(4840, s.Heading.PrecioVentaConIva);
            Assert.Equal(new DateTime(2024, 4, 20), s.Heading.DeliveryDate);
        }

        [Fact]
        public void MainHeadingFinishes()
        {
            Scene s = Cargar();

            Assert.Equal("BL", s.Frente.Codigo);
            Assert.Equal("GR", s.Casco.Codigo);
            Assert.Equal("SIL", s.Encimera.Codigo);
            Assert.Equal("T12", s.Tiradores.Single().Codigo);
            // The upper-case title still resolves to the same code that Casco reports.
            Assert.Equal("GR", s.AcabadoPorTitulo("ACABADO CASCOS").Codigo);
            // An unknown title yields an object whose Codigo is null, not a null result, since
            // .Codigo is read without a guard.
            Assert.Null(s.AcabadoPorTitulo("Cornisa").Codigo);
        }

        [Fact]
        public void VolumesPointsSuppliersAndUnits()
        {
            Scene s = Cargar();

            // The 3.0 makes the expected value a double; worked out, it is 725,760,000 +
            // 252,000,000 = 977,760,000.
            Assert.Equal(600 * 560 * 720 * 3.0 + 800 * 350 * 900, s.MueblesVolumen);
            Assert.Equal(600 * 550 * 600.0, s.ElectroVolumen);
            Assert.Equal(500 * 450 * 100 * 2.0, s.AccesoriosVolumen);
            // "p01" is written in lower case but still matches supplier P01; expected 361.5 + 335
            // = 696.5.
            Assert.Equal(3 * 120.5 + 30 + 210 + 95, s.PuntosPorProveedorTopic("p01", Scene.TOPIC_COCINA));
            Assert.Equal(2 * 12 + 7.5, s.PuntosPorProveedorTopic("P01", Scene.TOPIC_ACCESORIOS));
            // A supplier with no points in a topic gives 0 rather than failing.
            Assert.Equal(0, s.PuntosPorProveedorTopic("P02", Scene.TOPIC_COCINA));
            Assert.Equal(new[] { "P01", "P02" }, s.ProveedoresEnEscena.Select(p => p.Identificador));
            Assert.Equal("P01", s.ProveedorGeneral.Identificador);

            // The three grouped B60 units come back as three separate entries, each with quantity
            // 1.
            var unidades = s.MueblesSinAgrupar;
            Assert.Equal(3, unidades.Count(x => x.Referencia == "B60"));
            Assert.All(unidades, x => Assert.Equal(1, x.Cantidad));
            Assert.All(unidades.Where(x => x.Referencia == "B60"), x => Assert.Equal("NOV", x.Modelo.Codigo));
            Assert.All(unidades, x => Assert.Equal("NOVA.cat", x.CatalogFileName));
        }

        [Fact]
        public void DescriptionsUngroupAndRegroup()
        {
            Scene s = Cargar();
            Item b60 = Articulo(s, "B60");

            // The description is the short text followed by one line per finish in the form "Title
            // : Name (Code)".
            Assert.Equal("Bajo 60 1 puerta" + Environment.NewLine + "Colorido cajón : Antracita (AN)", b60.Descripcion);
            Assert.Equal("Bajo 60 1 puerta", b60.DescripcionResumida);
            Assert.EndsWith(Environment.NewLine + "Modelo : Altea (ALT)", Articulo(s, "A80").Descripcion);
            Item puerta = b60.SubItems.Single();
            Assert.True(puerta.ModeloDistintoDelPadre);
            Assert.Equal("Puerta 60" + Environment.NewLine + "Acabado frentes : Roble (RO)", puerta.Descripcion);

            // Ungrouping returns the original item plus two new ones numbered -1 and lowers b60 to
            // quantity 1; ReGroup then restores 3.
            var unidades = b60.ItemUngroup;
            Assert.Equal(3, unidades.Count);
            Assert.Equal(2, unidades.Count(x => x.Number == -1 && x != b60));
            Assert.Equal(1, b60.Cantidad);
            b60.ReGroup();
            Assert.Equal(3, b60.Cantidad);
        }

        [Fact]
        public void ItemsBuiltInCodeDescribeAndUngroup()
        {
            var frentes = new FinishModel { Titulo = "Acabado frentes", Nombre = "Blanco", Codigo = "BL" };
            var heading = new Heading();
            heading.Acabados.Add(frentes);
            Item bajo = new Item(heading, null) { Descripcion = "Bajo", Cantidad = 2 };
            Item puerta = new Item(bajo) { Descripcion = "Puerta", Cantidad = 2 };
            puerta.Acabados.Add(frentes);
            puerta.Acabados.Add(new FinishModel { Titulo = "Tirador", Nombre = "Negro", Codigo = "NE" });
            bajo.SubItems.Add(puerta);
            Item suelto = new Item(new Item()) { Descripcion = "Suelto" };
            suelto.Acabados.Add(frentes);

            // The fronts finish also sits on the heading and is left out, so only the handle line
            // is listed.
            Assert.Equal("Puerta" + Environment.NewLine + "Tirador : Negro (NE)", puerta.Descripcion);
            // The parent here is a bare Item with no heading, so the same fronts finish is listed.
            Assert.Equal("Suelto" + Environment.NewLine + "Acabado frentes : Blanco (BL)", suelto.Descripcion);
            Assert.Equal("", new Item().DescripcionResumida);

            // Only the parent is split into two units; the sub-item keeps quantity 2.
            Assert.Equal(2, bajo.ItemUngroup.Count);
            Assert.Equal(2, puerta.Cantidad);
            Assert.Equal(2, bajo.CantidadPerdida);
        }

        [Fact]
        public void RepairsUnescapedDescriptionOnce()
        {
            // Precondition: the copied file has no CDATA yet, so the first load below has to carry
            // out the repair.
            Assert.DoesNotContain("<![CDATA[", File.ReadAllText(Escena));

            Assert.Equal("Horno 60 cm A+ & pirolítico", Articulo(Cargar(), "HO600").Descripcion);
            string reparado = File.ReadAllText(Escena);
            // Loading wrote the raw ampersand text back to the file wrapped in CDATA.
            Assert.Contains("<FirstObjectDesciption><![CDATA[Horno", reparado);

            // A second load must leave the file byte-for-byte unchanged, so the repair is not
            // applied twice.
            Cargar();
            Assert.Equal(reparado, File.ReadAllText(Escena));
        }

        [Fact]
        public void AccessoriesLinkedToParentsThroughTheHostScene()
        {
            // Without the SDK file beside the executable the accessories stay unlinked.
            Assert.Equal("", Articulo(Cargar(), "CUB60").ParentItemId);
            Assert.Contains(Cargar().Articulos, x => x.Referencia == "LED80");

            // File.Copy throws if a stray copy remains, and finally deletes it so that later tests
            // run without it.
            string sdk = Path.Combine(FormDriver.HostFolder, "kd.sdk.dll");
            File.Copy(typeof(KD.SDK.Appli).Assembly.Location, sdk);
            try
            {
                // Loads the companion .scn into the SDK; the next Scene load then sees parent ids
                // 11 and 13.
                new KD.SDK.Appli().Scene.FileLoad(Path.Combine(_Carpeta, "garcia.scn"), false);
                Scene s = Cargar();
                Assert.Equal("11", s.Articulos.First(x => x.Referencia == "CUB60").ParentItemId);
                Assert.Equal("13", s.Articulos.First(x => x.Referencia == "LED80").ParentItemId);
            }
            finally
            {
                File.Delete(sdk);
                // Resets the SDK's scene so that the state loaded here is gone for later tests.
                new KD.SDK.Appli().Scene = new KD.SDK.Scene();
            }
        }

        /// <summary>
        /// Without inlining, the Item, Supplier, Scene and SceneXmlHelper made here are unreachable
        /// once this returns, and only the lists are still held.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<object> ListasDeObjetosSoltados()
        {
            var acabados = new List<FinishModel> { new FinishModel() };
            var catalogos = new List<string> { "NOVA.cat" };
            // These objects are dropped at once, so their finalizers can run while the lists they
            // were given are still referenced.
            new Item { Acabados = acabados };
            new Supplier { Catalogos = catalogos };
            return new List<object> { acabados, catalogos, Cargar().Vendedores, new SceneXmlHelper(Escena).Articulos };
        }

        [Fact]
        public void FinalizersLeaveTheListsCallersKeep()
        {
            List<object> listas = ListasDeObjetosSoltados();
            // Forces a collection and waits for finalizers to finish, so the assertion runs after
            // they have had their effect.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The cast is needed because the list holds its elements as object.
            Assert.All(listas, l => Assert.NotEmpty((System.Collections.IEnumerable)l));
        }

        [Fact]
        public void MissingSetupFileAndNodesGiveEmptyValues()
        {
            // Without the setup file, seller and shop fields come back null and the seller list is
            // empty; the load does not fail.
            File.Delete(Path.Combine(_Carpeta, "setup.xml"));
            Scene s = Cargar();
            Assert.Null(s.Vendedor.Nombre);
            Assert.Null(s.Almacen.Empresa);
            Assert.Empty(s.Vendedores);

            // A scene holding only a seller id, V09, which the setup's single seller V01 does not
            // match.
            File.WriteAllText(Escena, "<Scene Name=\"Vacia\"><SellerId>V09</SellerId></Scene>");
            File.WriteAllText(Path.Combine(_Carpeta, "setup.xml"), "<Setup><Sellers><Seller Id=\"V01\"/></Sellers></Setup>");
            s = Cargar();
            Assert.Null(s.Vendedor.Identificador);
            Assert.Empty(s.Headings);
            Assert.Empty(s.Articulos);
            // Missing nodes give different empties: 0, "", a null finish code and
            // DateTime.MinValue.
            Assert.Equal(0, s.Iva);
            Assert.Equal("", s.Cliente.Nombre);
            Assert.Null(s.Frente.Codigo);
            Assert.Equal(DateTime.MinValue, s.CreationDateDt);
        }
    }
}
