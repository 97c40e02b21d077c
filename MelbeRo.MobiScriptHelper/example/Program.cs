// Example program of MelbeRo.MobiScriptHelper over the KD.SDK stand-in: loads a catalogue's blocks
// and articles with their prices, translates its dictionary, writes a block, an article, a 2D and
// a 3D entity, and saves the result as <name>.saved.cat beside the given file (which is not changed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using KD.SDK;
using MelbeRo.MobiScriptHelper;
using Dico = MelbeRo.MobiScriptHelper.Dico;

namespace MelbeRoExample
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: mono MelbeRoExample.exe <catalogue file>");
                return 1;
            }
            string fichero = Path.GetFullPath(args[0]);
            // For example, /data/cocina.cat gives /data/cocina.saved.cat, and ChangeExtension
            // turns that into /data/cocina.saved.log for the translation log.
            string guardado = Path.Combine(Path.GetDirectoryName(fichero), Path.GetFileNameWithoutExtension(fichero) + ".saved.cat");
            string log = Path.ChangeExtension(guardado, ".log");
            Appli appli = new Appli();

            // Blocks and articles from the loaded catalogue, with prices.
            TablaBloques bloques = new TablaBloques(appli, fichero, "");
            // Checked before Carga so that an unreadable file ends the program with exit code 1
            // instead of listing an empty catalogue.
            if (!appli.Catalog.IsLoaded())
            {
                Console.WriteLine("cannot load " + fichero);
                return 1;
            }
            bloques.Carga();
            Console.WriteLine("== Blocks and articles (catalogue)");
            foreach (Bloque b in bloques)
            {
                Console.WriteLine("{0} '{1}' '{2}': {3} article(s)", b.Codigo, b.DescripcionCorta, b.Descripcion, b.NArticulos);
                foreach (Articulo a in b.Articulos)
                {
                    // Null price entries are skipped, and each price is labelled by its group
                    // number when GroupsExists is set, otherwise by its column title.
                    string grupos = string.Join(", ", a.ArticuloPrecio.ListaArticuloPrecioGrupo.EfectivePriceList
                        .Where(g => g != null).Select(g => (g.GroupsExists ? "group " + g.Group : g.ColumnTitle) + "=" + g.Price));
                    // PrecioColumnaInit can be null, which is printed as "-" instead of a price.
                    ArticuloPrecioGrupo inicial = a.ArticuloPrecio.ListaArticuloPrecioGrupo.PrecioColumnaInit;
                    Console.WriteLine("  {0} {1} {2}x{3}x{4} code {5} price {6} [{7}]", a.Referencia, a.Sentido, a.Ancho,
                        a.Profundidad, a.Altura, a.Codigo, inicial == null ? "-" : inicial.Price, grupos);
                }
            }

            // The same from the application's exported lists.
            Console.WriteLine("== Blocks and articles (export lists)");
            TablaBloques listas = new TablaBloques(appli, fichero, "", null, false);
            // SplitForDataList keeps the empty piece after the last separator, so a list with one
            // "name;" per chapter gives one extra item. For example, "C1;C2;" splits into ["C1",
            // "C2", ""], which gives 2 chapters.
            int nCapitulos = MobiScriptTableItem.SplitForDataList(appli.CatalogGetSectionsList(fichero, true, "@n;"), ";").Length - 1;
            for (int capitulo = 0; capitulo < nCapitulos; capitulo++)
            {
                // The table is reloaded for each chapter rank, and the loop below prints only that
                // chapter's blocks.
                listas.LoadByRank(capitulo, false, false, false);
                foreach (Bloque b in listas)
                    Console.WriteLine("{0} '{1}' ({2} lines): {3}", b.Codigo, b.DescripcionCorta, b.NBloques,
                        string.Join(", ", b.Articulos.Select(a => a.Referencia + " " + a.Sentido + " " + a.Ancho + "x" + a.Profundidad + "x" + a.Altura)));
            }

            // Writes: a block with its article line, a 2D and a 3D entity.
            int capituloNuevo = 0;
            // The chapter's current line count is the insert position, so a new B80 goes after the
            // chapter's last block line.
            int lineaNueva = appli.Catalog.TableGetLinesNb(KD.SDK.CatalogEnum.TableId.BLOCKS, capituloNuevo);
            // The positional values follow the block columns: code, script, short description, one
            // article line, installation type, height 0, tariff, family and long description, then
            // chapter and line.
            Bloque nuevo = bloques.AddByCodigo("B80", "BOX(80,56,72)", "Bajo 80", 1, "", 0, "", "", "Mueble bajo 80 cm", capituloNuevo, lineaNueva);
            // The whole blocks table (-1) is searched case-insensitively for B80. Article lines
            // are grouped by block rank, so this rank is the cluster for the article written next.
            int rangoBloque = appli.Catalog.TableGetLineRankFromName(KD.SDK.CatalogEnum.TableId.BLOCKS, -1, 0, "B80", false);
            nuevo.Articulos.AddWrite("B80", "", 800, 560, 720, rangoBloque, 0);
            TablaEntidades2D planta = new TablaEntidades2D(appli, guardado, "");
            new Entidad2D("PLANTA80", 800, 560, 720, 0, 0, 0, 0, 0, 0, 0, 1, planta).WriteByReferencia(0, 0);
            // If PLANTA60 already exists, its line is rewritten with these values instead of
            // gaining a duplicate.
            new Entidad2D("PLANTA60", 600, 580, 720, 0, 0, 0, 0, 0, 0, 0, 1, planta).WriteByReferencia(0, 0);
            TablaEntidades3D cuerpos = new TablaEntidades3D(appli, guardado, "");
            TablaPrimitivas3D primitivas = new TablaPrimitivas3D();
            // With the primitive text "BOX", the list written for CUERPO80 holds one primitive.
            primitivas.AddPrimitiva("BOX");
            cuerpos.AddWrite("CUERPO80", 800, 560, 720, 0, 0, 0, 0, 0, 0, 0, 1, cuerpos.NEntidades3D, 0, primitivas);
            Console.WriteLine("== Written: block B80 (chapter {0}, line {1}), article B80, 2D PLANTA80 (and PLANTA60 edited), 3D CUERPO80", nuevo.Rank, nuevo.Line);

            // Dictionary: the block-table method to EN from an article list with English
            // descriptions, the translation-table method to FR.
            TablaArticulos todos = new TablaArticulos(appli, fichero, "");
            todos.AddRange(bloques.ListadoArticulos);
            Dictionary<string, string> ingles = new Dictionary<string, string> { { "B60", "Base unit 60 cm" },
                { "B40", "Base unit 40 cm" }, { "A60", "Wall unit 60 cm" }, { "A30", "Wall unit 30 cm" } };
            // Descriptions are keyed by the parent block's code, so the articles of any other
            // block keep their catalogue descriptions.
            foreach (Articulo a in todos)
                if (ingles.ContainsKey(a.BloquePadre.Codigo))
                    a.Descripcion = ingles[a.BloquePadre.Codigo];
            // Deleted first so that the log holds only this run's translations.
            File.Delete(log);
            Dico dico = new Dico(appli, todos, "EN", guardado, log, "", new List<string>());
            dico.Traducir(Dico.METODO_TABLA_BLOQUES);
            Dico dicoTabla = new Dico(appli, todos, "FR", guardado, log, "traducciones", new List<string>());
            // FR is registered as a language before the rows are added, and each row's text is
            // stored under that same key.
            dicoTabla.TablaTraduccion.Idiomas.Add("FR");
            foreach (var fila in new[] { new[] { "B60", "meuble bas 60 cm" }, new[] { "B40", "meuble bas 40 cm" },
                new[] { "A60", "meuble haut 60 cm" }, new[] { "A30", "meuble haut 30 cm" } })
            {
                TablaTraduccionTexto texto = new TablaTraduccionTexto();
                texto.Referencia = fila[0];
                texto.Textos["FR"] = fila[1];
                dicoTabla.TablaTraduccion.Add(texto);
            }
            // The first Dico used the block-table method to fill EN; this one fills FR through the
            // article-table method.
            dicoTabla.Traducir(Dico.METODO_TABLA_ARTICULOS);
            Console.WriteLine("== Dictionary (ES / EN / FR)");
            // Every dictionary line is printed in all three languages, so lines added by either
            // translation show up here.
            for (int i = 0; i < appli.Catalog.DicoGetLinesNb(); i++)
                Console.WriteLine("{0} / {1} / {2}", appli.Catalog.DicoGetStringFromLineRank(i, "ES"),
                    appli.Catalog.DicoGetStringFromLineRank(i, "EN"), appli.Catalog.DicoGetStringFromLineRank(i, "FR"));

            // Called last, after all writes and both translations.
            cuerpos.Save();
            Console.WriteLine("Saved: " + guardado);
            return 0;
        }
    }
}
