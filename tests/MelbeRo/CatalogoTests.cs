/*
 * Runs the MelbeRo loading, price, write and translation routines on a per-test temporary copy of
 * Cocinas.cat, each test with its own Appli session. Dispose deletes the copy and the translation
 * log. Tests that write check the result by reading the file again, through a new Catalog in
 * Guardado or through a second Appli. This way they check what reached disk and not the state held
 * in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KD.SDK;
using KD.SDK.CatalogEnum;
using MelbeRo.MobiScriptHelper;
using Xunit;
using Dico = MelbeRo.MobiScriptHelper.Dico;

namespace Tests.MelbeRo
{
    /// <summary>
    /// Runs the MelbeRo jobs on a copy of the example's stand-in catalogue
    /// (MelbeRo.MobiScriptHelper/example/Cocinas.cat: chapters Bajos B60(2 lines), B40 and
    /// Altos A60(2 lines), A30), each test in its own session.
    /// </summary>
    public class CatalogoTests : IDisposable
    {
        private readonly string _Fichero;
        private readonly Appli _Appli = new Appli("space.ini");

        public CatalogoTests()
        {
            // A new GUID in the name gives every test its own catalogue file.
            _Fichero = Path.Combine(Path.GetTempPath(), "melbero-" + Guid.NewGuid().ToString("N") + ".cat");
            // The example catalogue is found two folders above the test output folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "MelbeRo.MobiScriptHelper", "example", "Cocinas.cat"), _Fichero);
        }

        public void Dispose()
        {
            // File.Delete does not throw when a file is missing, so this cleanup also works for
            // tests that never write a log.
            foreach (string f in new[] { _Fichero, _Fichero + ".log" })
                File.Delete(f);
        }

        private TablaBloques Cargados()
        {
            // Carga loads every chapter together with its articles.
            TablaBloques bloques = new TablaBloques(_Appli, _Fichero, "");
            bloques.Carga();
            return bloques;
        }

        private static string Referencias(Bloque b)
        {
            // Gives a block's article references separated by commas, for example "B60-I,B60-D".
            return string.Join(",", b.Articulos.Select(a => a.Referencia));
        }

        [Fact]
        public void Carga_ReadsEveryChapterWithItsOwnArticles()
        {
            TablaBloques bloques = Cargados();

            Assert.Equal(new[] { "B60", "B40", "A60", "A30" }, bloques.Select(b => b.Codigo));
            Assert.Equal(new[] { "B60-I,B60-D", "B40", "A60-I,A60-D", "A30" }, bloques.Select(Referencias));
            // The first article of the second block, B40, has the code 1003.
            Assert.Equal(1003, int.Parse(bloques[1].Articulos[0].Codigo));
        }

        [Fact]
        public void ExportListRoute_CountsArticleLinesPerBlock()
        {
            TablaBloques bloques = new TablaBloques(_Appli, _Fichero, "", null, false);
            // With rank 1 only the second chapter is loaded, so just A60 and A30 appear. NBloques
            // counts their article lines: 2 and 1.
            bloques.LoadByRank(1, false, false, false);

            Assert.Equal(new[] { "A60", "A30" }, bloques.Select(b => b.Codigo));
            Assert.Equal(new[] { 2, 1 }, bloques.Select(b => b.NBloques));
            Assert.Equal("A60-I,A60-D", Referencias(bloques[0]));
            Assert.Equal(350, bloques[0].Articulos[1].Profundidad);
        }

        [Fact]
        public void ReadByNameFromList_SkipsEarlierReferenceEndingWithIt()
        {
            // Renaming B60-I to XB40 puts, earlier in the file, a reference that ends with "B40".
            // ReadByName must still land on the exact B40 line, with width 400 and an empty
            // direction.
            File.WriteAllText(_Fichero, File.ReadAllText(_Fichero).Replace("\"B60-I\"", "\"XB40\""));
            Articulo art = new Articulo(new TablaArticulos(_Appli, _Fichero, ""));

            art.ReadByName("B40", false);

            Assert.Equal("B40 400 ", art.Referencia + " " + art.Ancho + " " + art.Sentido);
        }

        [Fact]
        public void Prices_GiveInitialPriceAndGroupsSortedByNumber()
        {
            Articulo art = Cargados()[0].Articulos[1];
            ListaArticuloPrecioGrupo grupos = art.ArticuloPrecio.ListaArticuloPrecioGrupo;

            // For B60-D the initial price column reads 150, and its groups come back sorted by
            // group number.
            Assert.Equal("150", grupos.PrecioColumnaInit.Price);
            Assert.Equal(new[] { "1=150", "2=180" }, grupos.EfectivePriceList.Select(g => g.Group + "=" + g.Price));
        }

        [Fact]
        public void ArticleBuiltFromValues_WritesItsPriceRow()
        {
            Bloque b40 = Cargados()[1];
            Articulo art = new Articulo("B40", "", 400, 560, 720, "1003", "", "", b40.Articulos);
            // The group-2 price is changed on the block's price list before Write, and Write then
            // stores it in price row 2, column 2.
            b40.Precios[0].Precios[2] = "125";

            Assert.True(art.Write(-1, 2, true));
            Assert.Equal("125", _Appli.Catalog.TableGetLineInfo(TableId.catalogTablePrices, -1, 2, 2));
        }

        [Fact]
        public void PriceGroups_KeepDistinctGroupsOnlyWithAPrice()
        {
            ListaArticuloPrecioGrupo lista = new ListaArticuloPrecioGrupo();
            // Groups are added in the order 2 then 1, and are listed back as 1, 2.
            lista.Add("Serie:2 eur", "180");
            lista.Add("Serie:1 eur", "150");
            // A price of "0" is rejected and Add returns null.
            Assert.Null(lista.Add("Serie:3 eur", "0"));
            // Group 1 is already present, so this second group 1 is rejected even though it has a
            // different prefix.
            Assert.Null(lista.Add("Otra:1 eur", "150"));
            // An entry with no group number becomes the initial price, 99.
            lista.Add("Precio", "99");

            Assert.Equal(new[] { "1", "2" }, lista.EfectivePriceList.Select(g => g.Group));
            Assert.Equal("99", lista.PrecioColumnaInit.Price);
            // A group number is still read when the entry has no "eur" after it.
            Assert.Equal("4", lista.Add("Serie:4", "210").Group);
        }

        private Dico NuevoDico(TablaBloques bloques, string idioma, string tabla)
        {
            TablaArticulos todos = new TablaArticulos(_Appli, _Fichero, "");
            todos.AddRange(bloques.ListadoArticulos);
            // The Dico covers every article of the loaded blocks, logs to the .log file that
            // Dispose removes, and is given the single extra string "xx".
            return new Dico(_Appli, todos, idioma, _Fichero, _Fichero + ".log", tabla, new List<string> { "xx" });
        }

        private Catalog Guardado()
        {
            Catalog c = new Catalog();
            // Loads the file in a new Catalog, so the assertions see only what was saved to disk.
            Assert.True(c.FileLoad(_Fichero, ""));
            return c;
        }

        [Fact]
        public void TraducirTablaBloques_WritesDescriptionsAndReferencesInTargetLanguage()
        {
            TablaBloques bloques = Cargados();
            // A two-line description is saved as one line joined by ", ", as the assertion below
            // expects.
            bloques[3].Articulos[0].Descripcion = "Wall unit" + Environment.NewLine + "30 cm";

            NuevoDico(bloques, "EN", "").Traducir(Dico.METODO_TABLA_BLOQUES);

            Catalog c = Guardado();
            Assert.Equal("Wall unit, 30 cm", c.DicoGetStringFromKey("Mueble alto 30 cm", "EN"));
            // An untranslated description is saved unchanged under the target language.
            Assert.Equal("Mueble bajo 40 cm", c.DicoGetStringFromKey("Mueble bajo 40 cm", "EN"));
            // In EN the block name key receives the first article's reference, while the ES entry
            // keeps the name itself.
            Assert.Equal("B60-I", c.DicoGetStringFromKey("Bajo 60", "EN"));
            Assert.Equal("Bajo 60", c.DicoGetStringFromKey("Bajo 60", "ES"));
        }

        [Fact]
        public void TraducirTablaBloques_AppliesMeasurePattern()
        {
            TablaBloques bloques = Cargados();
            Dico dico = NuevoDico(bloques, "EN", "");
            // The pattern turns a number followed by " cm" into that number followed by "0 mm":
            // "60 cm" becomes "600 mm".
            dico.Opciones = new CatalogoOpcionesTraduccion(CatalogoOpcionesTraduccion.TIPO_CARGA_DESC_REFERENCIA,
                Dico.METODO_TABLA_BLOQUES, @"(\d+) cm", "${1}0 mm");

            dico.Traducir();

            Assert.Equal("Mueble bajo 600 mm", Guardado().DicoGetStringFromKey("Mueble bajo 60 cm", "EN"));
        }

        [Fact]
        public void Traducir_SameLanguageWritesNothing()
        {
            TablaBloques bloques = Cargados();
            List<int> avance = new List<int>();
            Dico dico = NuevoDico(bloques, "ES", "");
            dico.Traducido += (d, e) => avance.Add(d.LineaTraducida);

            // Armed before Traducir, which shows a message box when the source and target
            // languages are the same.
            FormDriver.AnswerMessageBox(DialogResult.OK);
            dico.Traducir();

            // Only one progress event is raised, and it reports 4.
            Assert.Equal(new[] { 4 }, avance);
            Assert.Equal("", Guardado().DicoGetStringFromKey("Bajo 60", "EN"));
        }

        [Fact]
        public void TraducirTablaArticulos_UsesFirstPrefixRowAndMarksMultiLineBlocks()
        {
            TablaBloques bloques = Cargados();
            Dico dico = NuevoDico(bloques, "FR", "traducciones");
            dico.TablaTraduccion.Idiomas.Add("FR");
            // "B" is a prefix row. Its text has a leading space, lower case and the "xx" string
            // given to the Dico, and it is stored as "Meuble bas". The description of B60 takes
            // this text from "B" rather than from its exact row "B60".
            foreach (string[] fila in new[] { new[] { "B", " meuble xxbas" }, new[] { "B60", "meuble 60" }, new[] { "A60-I", "haut" } })
            {
                TablaTraduccionTexto texto = new TablaTraduccionTexto { Referencia = fila[0] };
                texto.Textos["FR"] = fila[1];
                dico.TablaTraduccion.Add(texto);
            }

            dico.Traducir(Dico.METODO_TABLA_ARTICULOS);

            Catalog c = Guardado();
            Assert.Equal("Meuble bas", c.DicoGetStringFromKey("Mueble bajo 60 cm", "FR"));
            Assert.Equal("B", c.DicoGetStringFromKey("Bajo 60", "FR"));
            Assert.Equal("Haut", c.DicoGetStringFromKey("Mueble alto 60 cm", "FR"));
            // A30 matches no row, so nothing is written for it.
            Assert.Equal("", c.DicoGetStringFromKey("Alto 30", "FR"));
        }

        [Fact]
        public void TraducirTablaArticulos_LanguageMissingFromTableWritesNothing()
        {
            Dico dico = NuevoDico(Cargados(), "FR", "traducciones");
            dico.TablaTraduccion.Idiomas.Add("FR");
            TablaTraduccionTexto texto = new TablaTraduccionTexto { Referencia = "B" };
            texto.Textos["FR"] = "meuble bas";
            dico.TablaTraduccion.Add(texto);
            dico.Traducir(Dico.METODO_TABLA_ARTICULOS);

            // DE is not among the table's languages, so the second run writes nothing and the FR
            // text remains.
            dico.Language = "DE";
            dico.Traducir(Dico.METODO_TABLA_ARTICULOS);

            Assert.Equal("Meuble bas", Guardado().DicoGetStringFromKey("Mueble bajo 60 cm", "FR"));
            Assert.Equal("", Guardado().DicoGetStringFromKey("Mueble bajo 60 cm", "DE"));
        }

        [Fact]
        public void Writes_BlockArticleAndEntitiesAreSaved()
        {
            TablaBloques bloques = Cargados();
            Bloque nuevo = bloques.AddByCodigo("B80", "BOX(80)", "Bajo 80", 1, "", 0, "", "", "Mueble bajo 80 cm", 0, 2);
            // The rank of the new block is looked up by name in the BLOCKS table, so the article
            // is attached to B80.
            nuevo.Articulos.AddWrite("B80-X", "", 800, 560, 720, _Appli.Catalog.TableGetLineRankFromName(TableId.BLOCKS, -1, 0, "B80", false), 0);
            TablaEntidades2D planos = new TablaEntidades2D(_Appli, _Fichero, "");
            new Entidad2D("PLANTA80", 800, 560, 0, 0, 0, 0, 0, 0, 0, 0, 1, planos).WriteByReferencia(0, 0);
            new Entidad2D("PLANTA60", 600, 580, 0, 0, 0, 0, 0, 0, 0, 0, 1, planos).WriteByReferencia(0, 0);
            TablaEntidades3D solidos = new TablaEntidades3D(_Appli, _Fichero, "");
            TablaPrimitivas3D primitivas = new TablaPrimitivas3D();
            primitivas.AddPrimitiva("CYL");
            // Passing NEntidades3D as the index appends the solid after the ones already loaded.
            solidos.AddWrite("CUERPO80", 800, 560, 720, 0, 0, 0, 0, 0, 0, 0, 1, solidos.NEntidades3D, 0, primitivas);
            Assert.True(solidos.Save());

            // A second Appli reads the file from disk, so nothing cached by the first session
            // affects the checks.
            Appli otra = new Appli("space.ini");
            TablaBloques leidos = new TablaBloques(otra, _Fichero, "");
            leidos.Carga();
            // The new block appears after B40 and before the Altos chapter, which shows it was
            // stored in the first chapter.
            Assert.Equal(new[] { "B60-I,B60-D", "B40", "B80-X", "A60-I,A60-D", "A30" }, leidos.Select(Referencias));
            Assert.Equal("PLANTA80", otra.Catalog.TableGetLineInfo(TableId.CatalogPlanEntitiesMd, -1, 0, 0));
            Assert.Equal("580", otra.Catalog.TableGetLineInfo(TableId.CatalogPlanEntitiesMd, -1, 1, 2));
            TablaEntidades3D releidos = new TablaEntidades3D(otra, _Fichero, "");
            releidos.Carga(true);
            Assert.Equal(new[] { "CUERPO60:BOX", "CUERPO80:CYL" }, releidos.Select(e => e.Referencia + ":" + string.Join(",", e.Primitivas3D)));
        }

        [Fact]
        public void Entidad2DWriteByReferencia_OverwritesMatchOnFirstLine()
        {
            // The catalogue is loaded into this session before writing, so the line count below
            // comes from the same catalogue.
            Assert.True(_Appli.Catalog.FileLoad(_Fichero, ""));
            TablaEntidades2D planos = new TablaEntidades2D(_Appli, _Fichero, "");

            new Entidad2D("planta60", 600, 590, 0, 0, 0, 0, 0, 0, 0, 0, 1, planos).WriteByReferencia(0, 0);

            // The line count is still 1, so "planta60", which differs only in letter case,
            // overwrote the first line instead of adding a new one.
            Assert.Equal(1, _Appli.Catalog.TableGetLinesNb(TableId.CatalogPlanEntitiesMd, -1));
            Assert.Equal("590", _Appli.Catalog.TableGetLineInfo(TableId.CatalogPlanEntitiesMd, -1, 0, 2));
        }
    }
}
