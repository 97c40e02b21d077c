/*
 * Command-line example that prints a console report for each design file. The arguments are first
 * expanded into one ordered list of files. For each file, any host scene file lying beside it is
 * loaded, then the design is built into a Scene in XML mode and passed to Imprimir. Imprimir
 * writes the design's people, headings, finishes, items, volumes, suppliers and furniture units.
 * It hands each top-level item to ImprimirArticulo, which calls itself for the item's sub-items
 * with a deeper indent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using QuaneRix;

namespace QuaneRixExample
{
    /// <summary>
    /// Example of the QuaneRix library. Usage: QuaneRixExample.exe &lt;design folder or scene files&gt;...
    /// A folder stands for its *.xml files whose top element is Scene. When a host scene file
    /// (same name, .scn) lies beside a design, it is first loaded into the host session, as the
    /// host would have it open, so that accessory items are linked to their parent cabinets.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // With no arguments it prints the usage line and returns exit code 1. A run that gets
            // through every file returns 0.
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: QuaneRixExample.exe <design folder or scene files>...");
                return 1;
            }

            // A folder argument adds its *.xml files, sorted with the default string comparer and
            // then filtered by EsEscena. Any other argument is added as given, with no check that
            // it exists or is a scene.
            List<string> ficheros = new List<string>();
            foreach (string arg in args)
            {
                if (Directory.Exists(arg))
                    ficheros.AddRange(Directory.GetFiles(arg, "*.xml").OrderBy(x => x).Where(EsEscena));
                else
                    ficheros.Add(arg);
            }

            foreach (string fichero in ficheros)
            {
                // The host scene path is the design's own path with only the extension swapped, so
                // designs/kitchen.xml pairs with designs/kitchen.scn.
                string escenaHost = Path.ChangeExtension(fichero, ".scn");
                // A new host Appli is created for each design that has a .scn file beside it. A
                // design without one is read with nothing loaded first.
                if (File.Exists(escenaHost))
                    new KD.SDK.Appli().Scene.FileLoad(escenaHost, false);
                Imprimir(new Scene(Scene.MODO_XML, fichero));
            }
            return 0;
        }

        /// <summary>
        /// Whether the file's top element is Scene (read alone: the rest may still need repair).
        /// </summary>
        private static bool EsEscena(string fichero)
        {
            // MoveToContent skips the XML declaration, comments and whitespace to the first
            // element, and LocalName ignores any namespace prefix. The using block disposes the
            // reader, closing the file, before the result is used.
            using (XmlReader r = XmlReader.Create(fichero))
                return r.MoveToContent() == XmlNodeType.Element && r.LocalName == "Scene";
        }

        /// <summary>
        /// Every line reads Scene members directly, so Vendedor, Almacen, Cliente and their address
        /// objects must be non-null here.
        /// </summary>
        private static void Imprimir(Scene s)
        {
            Console.WriteLine("=== Design: {0} (created {1:yyyy-MM-dd HH:mm:ss}, VAT {2}, purchase price {3})", s.Nombre, s.CreationDateDt, s.Iva, s.PurchasePriceScene);
            Console.WriteLine("Seller: {0} {1} [{2}] {3}", s.Vendedor.Nombre, s.Vendedor.Apellidos, s.Vendedor.Identificador, s.Vendedor.Email);
            Console.WriteLine("Shop: {0} [{1}] {2}, {3} {4}; delivery {5} {6}", s.Almacen.Empresa, s.Almacen.Codigo, s.Almacen.Direccion.Direccion1,
                s.Almacen.Direccion.CodigoPostal, s.Almacen.Direccion.Ciudad, s.Almacen.DireccionEntrega.CodigoPostal, s.Almacen.DireccionEntrega.Ciudad);
            Console.WriteLine("Customer: {0} {1}, {2}, {3} {4}, tel {5}, {6}", s.Cliente.Nombre, s.Cliente.Apellidos, s.Cliente.Direccion1,
                s.Cliente.CodigoPostal, s.Cliente.Ciudad, s.Cliente.Telefono, s.Cliente.Email);
            Console.WriteLine("  delivery: {0}, {1}, {2} {3}", s.Cliente.DireccionEntrega.Nombre, s.Cliente.DireccionEntrega.Direccion1,
                s.Cliente.DireccionEntrega.CodigoPostal, s.Cliente.DireccionEntrega.Ciudad);

            // One line per heading, ending with the number of items in that heading's own
            // Articulos list. The delivery date is printed without its time.
            foreach (Heading h in s.Headings)
                Console.WriteLine("Heading: {0} topic {1}, catalogue {2}, model {3} ({4}), purchase {5}, sell {6} / {7} with VAT, delivery {8:yyyy-MM-dd}, {9} items",
                    h.NombreModelo, h.TopicCode, h.FicheroCatalogo, h.Modelo.Nombre, h.Modelo.Codigo, h.PurchasePrice,
                    h.PrecioVentaSinIva, h.PrecioVentaConIva, h.DeliveryDate, h.Articulos.Count);

            // Handle names are joined with ", ", so handles A and B print as "A, B" and no handles
            // print an empty field.
            Console.WriteLine("Main heading finishes: front {0}, carcass {1}, worktop {2}, handles {3}",
                s.Frente.Nombre, s.Casco.Nombre, s.Encimera.Nombre, string.Join(", ", s.Tiradores.Select(x => x.Nombre)));
            foreach (FinishModel f in s.Acabados)
                Console.WriteLine("  finish type {0} '{1}': {2} ({3})", f.Tipo, f.Titulo, f.Nombre, f.Codigo);

            Console.WriteLine("Items:");
            // Only the scene's top-level items are listed here; each one's sub-items are printed
            // inside ImprimirArticulo.
            foreach (Item i in s.Articulos)
                ImprimirArticulo(i, "  ");

            Console.WriteLine("Volumes: furniture {0}, appliances {1}, accessories {2}, total {3}", s.MueblesVolumen, s.ElectroVolumen, s.AccesoriosVolumen, s.Volumen);

            Console.WriteLine("Suppliers in the scene: {0}", string.Join(", ", s.ProveedoresEnEscena.Select(x => x.Nombre + " [" + x.Identificador + "]")));
            Console.WriteLine("General supplier: {0} [{1}]", s.ProveedorGeneral.Nombre, s.ProveedorGeneral.Identificador);
            // Points are printed for every pair of scene supplier and distinct heading topic, so 2
            // suppliers and 3 topics give 6 lines.
            foreach (Supplier p in s.ProveedoresEnEscena)
                foreach (string topic in s.Headings.Select(x => x.TopicCode).Distinct())
                    Console.WriteLine("Points {0} topic {1}: {2}", p.Identificador, topic, s.PuntosPorProveedorTopic(p.Identificador, topic));

            // MueblesSinAgrupar is read once into a local, so the printed count and the lines that
            // follow come from the same list.
            List<Item> unidades = s.MueblesSinAgrupar;
            Console.WriteLine("Furniture units ({0}):", unidades.Count);
            foreach (Item i in unidades)
                Console.WriteLine("  {0} x{1} model {2} catalogue {3}", i.Referencia, i.Cantidad, i.Modelo.Codigo, i.CatalogFileName);
            Console.WriteLine();
        }

        /// <summary>
        /// Each recursion level indents sub-items four spaces more than their parent. Description
        /// lines sit two spaces further in, behind a bar.
        /// </summary>
        private static void ImprimirArticulo(Item i, string sangria)
        {
            Console.WriteLine("{0}{1} id {2} parent '{3}' topic {4} qty {5} points {6} supplier {7} volume {8}{9}",
                sangria, i.Referencia, i.ItemId, i.ParentItemId, i.Topic, i.Cantidad, i.Puntos, i.Proveedor, i.Volumen,
                i.ModeloDistintoDelPadre ? " (model differs from parent)" : "");
            // Splitting on '\n' and trimming a trailing '\r' gives one printed line per
            // description line for both line-end styles. An empty description still prints one
            // empty bar line.
            foreach (string linea in i.Descripcion.Split('\n'))
                Console.WriteLine("{0}  | {1}", sangria, linea.TrimEnd('\r'));
            foreach (Item sub in i.SubItems)
                ImprimirArticulo(sub, sangria + "    ");
        }
    }
}
