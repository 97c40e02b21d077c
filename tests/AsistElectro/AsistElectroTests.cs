/*
 * Drives the AsistElectro plug-in the way the host does and checks what it leaves in the sample
 * scene and in Config.cfg. Each test first registers an action with FormDriver.When, then calls
 * the plug-in's AsistElectro(0) through Run. While that call is open, the action works the
 * assistant form through the Pick, C and Menu helpers and ends with a button that closes the form.
 * The asserts then read cabinet 10's script, its stored variables through RecuperarVariable, or
 * the files in the plug-in folder. Message boxes and nested forms have to be answered or
 * registered with FormDriver before the click that opens them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AsistElectro.Forms;
using AsistElectro.Utils;
using KD.SDK;
using Xunit;

namespace Tests.AsistElectro
{
    /// <summary>
    /// The appliance assistant run as the host runs it, on the sample scene (cabinet 10 holds an oven
    /// and a microwave) and the sample catalogues. The plug-in folder under FormDriver.HostFolder gets
    /// a Config.cfg with one stored key and the elevation scene; both are removed afterwards.
    /// </summary>
    public class AsistElectroTests : IDisposable
    {
        /// <summary>
        /// Cabinet 10's script in the sample scene: COLUMNA, then the oven and microwave entries,
        /// each a block code with its parameters in parentheses. A reset or an exit must bring the
        /// script back to exactly this text.
        /// </summary>
        private const string ORIGINAL = "COLUMNA;&HORNO(CAT=Muebles.cat,L=560,H=595,Z=850,Y=20);&MICRO(CAT=Muebles.cat,L=560,H=380,Z=1500,Y=20)";
        /// <summary>
        /// Entry expected when the first article of the first appliance catalogue replaces the
        /// oven. Width becomes 600 from ElectroB.cat, while Y=20 and Z=850 come from the old oven
        /// entry and are written in Y,Z order instead of the original Z,Y.
        /// </summary>
        private const string HORNO_HA60 = "&HA60(CAT=ElectroB.cat,L=600,H=595,Y=20,Z=850)";
        /// <summary>
        /// Config.cfg, the elevation scene and the generated images are all read from or written to
        /// this folder; the keys test reads Config.cfg from here directly.
        /// </summary>
        private static readonly string Dir = Path.Combine(FormDriver.HostFolder, "Plugins", "AsistElectro");

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with a fresh elevation
        /// scene copy, no Config.cfg, the key "clave" and a freshly loaded cocina.scn.
        /// </summary>
        public AsistElectroTests()
        {
            Directory.CreateDirectory(Dir);
            // Overwrites any copy left behind, so the elevation form always opens the sample scene
            // unchanged.
            File.Copy(Path.Combine(Appli.HostFolder, "..", "..", "AsistElectro", "SceneElectro.scn"), Path.Combine(Dir, "SceneElectro.scn"), true);
            File.Delete(Path.Combine(Dir, "Config.cfg"));
            // Setting the new key stores it; the keys dialog test expects "clave" as the first
            // entry of Config.ListaClaves.
            Config.NuevaClave = Encrypt.EncrypString("clave");
            // Reloading resets cabinet 10's script to ORIGINAL and clears the variables an earlier
            // test saved on it.
            Assert.True(Scene.FileLoad(Path.Combine(Appli.HostFolder, "cocina.scn"), false));
        }

        public void Dispose()
        {
            // Removes the files the constructor and the plug-in create; File.Delete does not throw
            // when a file is absent.
            foreach (string f in new[] { "Config.cfg", "SceneElectro.scn", "ImagenPreview.png", "ImagenElectro.png" })
                File.Delete(Path.Combine(Dir, f));
            if (Directory.Exists(Path.Combine(Dir, "Images")))
                Directory.Delete(Path.Combine(Dir, "Images"), true);
            // The folder is removed only when nothing else is left in it.
            if (!Directory.EnumerateFileSystemEntries(Dir).Any())
                Directory.Delete(Dir);
        }

        /// <summary>
        /// Each access builds a new Appli; the asserts rely on every Appli reaching the one scene
        /// loaded in the constructor and changed by the plug-in.
        /// </summary>
        private static Scene Scene { get { return new Appli().Scene; } }
        /// <summary>
        /// Object 10 is the cabinet that holds the oven and the microwave.
        /// </summary>
        private static string Script { get { return Scene.ObjectGetScript(10); } }

        /// <summary>
        /// Searches the whole control tree; a name with no match throws IndexOutOfRangeException,
        /// which fails the test.
        /// </summary>
        private static T C<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }

        /// <summary>
        /// Items as the list shows them, in display order.
        /// </summary>
        private static string[] Items(Form f, string list) { return C<ListBox>(f, list).Items.Cast<object>().Select(x => x.ToString()).ToArray(); }

        /// <summary>A click on a list, then the new index, as the user's own click gives them.</summary>
        private static void Pick(Form f, string list, int index)
        {
            // The list's Click handler is private, so it is called by reflection with a null
            // sender. Setting SelectedIndex afterwards raises SelectedIndexChanged only when the
            // index actually changes.
            f.GetType().GetMethod(list + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            C<ListBox>(f, list).SelectedIndex = index;
        }

        private static void Menu(Form f, string item)
        {
            ((ToolStripMenuItem)f.GetType().GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
        }

        private static bool Run(Action<frmAsistElectro> act)
        {
            // The action must be registered before the call, because AsistElectro(0) opens the
            // form during the call. The returned bool is the plug-in's own result.
            FormDriver.When(act);
            return new global::AsistElectro.Plugin().AsistElectro(0);
        }

        [Fact]
        public void Start_OnObjectWithoutOvenOrMicrowave_SaysSoAndOpensNothing()
        {
            // Object 20 has no oven or microwave, so the plug-in shows a message box during the
            // call. That is why the answer is set before AsistElectro is called.
            Scene.ObjectSelect(20, false);
            FormDriver.AnswerMessageBox(DialogResult.OK);
            Assert.False(new global::AsistElectro.Plugin().AsistElectro(0));
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmAsistElectro);
        }

        [Fact]
        public void Browse_ListsApplianceCataloguesAndChapters_AndTheFirstArticleReplacesTheOven()
        {
            string[] catalogos = null, capitulos = null, articulos = null, zeta = null;
            string alfa = null;
            Assert.True(Run(f =>
            {
                // Picking a catalogue fills the chapter and article lists, and the first article
                // replaces the oven at once.
                Pick(f, "lbCatalogos", 0);
                catalogos = Items(f, "lbCatalogos");
                capitulos = Items(f, "lbCapitulos");
                articulos = Items(f, "lbArticulos");
                // Taken before any save, so it shows the swap made by the pick itself.
                alfa = Script;
                // A second catalogue pick swaps again; the saved script keeps only the last pick,
                // HZ60 from ElectroA.cat.
                Pick(f, "lbCatalogos", 1);
                zeta = Items(f, "lbCapitulos");
                C<Button>(f, "bGuardarCambios").PerformClick();
            }));
            Assert.Equal(new[] { "Marca Alfa", "Marca Zeta" }, catalogos);
            Assert.Equal(new[] { "Hornos", "Microondas" }, capitulos);
            // Two articles with the same name stay as two separate lines.
            Assert.Equal(new[] { "Horno multifunción 60", "Horno multifunción 60", "Horno compacto 45" }, articulos);
            Assert.Equal(new[] { "Hornos Zeta", "Microondas Zeta" }, zeta);
            Assert.Equal("COLUMNA;" + HORNO_HA60 + ";&MICRO(CAT=Muebles.cat,L=560,H=380,Z=1500,Y=20)", alfa);
            Assert.StartsWith("COLUMNA;&HZ60(CAT=ElectroA.cat,L=600,H=595,Y=20,Z=850);&MICRO(", Script);
            // HORNOSUST keeps the replacing entry up to its first comma, here
            // "&HZ60(CAT=ElectroA.cat", while SCRIPTORIG keeps the script from before any swap.
            Assert.Equal("&HZ60(CAT=ElectroA.cat", Scene.RecuperarVariable(10, "HORNOSUST"));
            Assert.Equal(ORIGINAL, Scene.RecuperarVariable(10, "SCRIPTORIG"));
        }

        [Fact]
        public void Search_FromFourCharacters_ListsMatchesOfAllChapters_AndPickingOneSwapsTheMicrowave()
        {
            string[] corto = null, encontrados = null;
            Run(f =>
            {
                Pick(f, "lbCatalogos", 0);
                // Three characters are too few to search, so the article list comes back empty.
                C<TextBox>(f, "tbBusqueda").Text = "neg";
                corto = Items(f, "lbArticulos");
                C<TextBox>(f, "tbBusqueda").Text = "NEGRO";
                encontrados = Items(f, "lbArticulos");
                // Index 1 of the matches is the microwave article, so the microwave entry is
                // replaced and keeps Z=1500.
                Pick(f, "lbArticulos", 1);
                C<Button>(f, "bGuardarCambios").PerformClick();
            });
            Assert.Empty(corto);
            Assert.Equal(new[] { "Horno multifunción 60", "Microondas integrable 38" }, encontrados);
            Assert.Contains(";&MA38(CAT=ElectroB.cat,L=600,H=380,Y=20,Z=1500)", Script);
        }

        [Fact]
        public void Swap_TheMicrowaveKeepsItsOwnY_NotTheOvens()
        {
            // Only the microwave's Y is changed, to 50, so the swapped entry shows which entry its
            // Y is copied from.
            Scene.ObjectSetScript(10, ORIGINAL.Replace("Z=1500,Y=20", "Z=1500,Y=50"));
            Run(f =>
            {
                Pick(f, "lbCatalogos", 0);
                Pick(f, "lbCapitulos", 1);
                C<Button>(f, "bGuardarCambios").PerformClick();
            });
            Assert.Contains(";&MA38(CAT=ElectroB.cat,L=600,H=380,Y=50,Z=1500)", Script);
        }

        [Fact]
        public void Article_SizesAreWidthByDepth_AndTheBlockCodeIsSetOnTheSelectedArticle()
        {
            // The first two sizes, 600 and 560, give MedidasStr "600x560".
            var articulo = new global::AsistElectro.Classes.Articulo("HA60-1", "Horno", "ElectroB.cat", 600, 560, 595, null, 0, "HA60", "HORNO", "HA60-1");
            Assert.Equal("600x560", articulo.MedidasStr);
            var escena = new global::AsistElectro.Classes.AsistElectroScene(new Appli()) { ArticuloSeleccionado = articulo };
            // Setting the block code on the scene object writes through to the selected article
            // but leaves its catalogue unchanged.
            escena.CodigoBloque = "HZ60";
            Assert.Equal("HZ60", articulo.CodigoBloque);
            Assert.Equal("ElectroB.cat", articulo.Catalogo);
        }

        [Fact]
        public void Save_KeepsTheSwap_AndReopeningRestoresTheSelection()
        {
            Run(f =>
            {
                Pick(f, "lbCatalogos", 0);
                Pick(f, "lbCapitulos", 1);
                Pick(f, "lbArticulos", 1);
                C<Button>(f, "bGuardarCambios").PerformClick();
            });
            // ESTADOSEL holds the catalogue, chapter and article indexes, joined by semicolons.
            Assert.Equal("0;1;1", Scene.RecuperarVariable(10, "ESTADOSEL"));
            Assert.Contains("&MA38(CAT=ElectroB.cat", Script);
            int capitulo = -1, articulo = -1;
            // A second run on the same scene reads ESTADOSEL and reselects chapter 1 and article 1
            // before any click.
            Run(f =>
            {
                capitulo = C<ListBox>(f, "lbCapitulos").SelectedIndex;
                articulo = C<ListBox>(f, "lbArticulos").SelectedIndex;
                C<Button>(f, "bGuardarCambios").PerformClick();
            });
            Assert.Equal(1, capitulo);
            Assert.Equal(1, articulo);
        }

        [Fact]
        public void Reset_PutsTheOriginalScriptBack_AndForgetsTheSelection()
        {
            Run(f =>
            {
                Pick(f, "lbCatalogos", 0);
                // bReset asks for confirmation, so the answer is set before the click.
                FormDriver.AnswerMessageBox(DialogResult.OK);
                C<Button>(f, "bReset").PerformClick();
            });
            Assert.Equal(ORIGINAL, Script);
            // After a reset, both variables read as empty strings.
            Assert.Equal("", Scene.RecuperarVariable(10, "HORNOSUST"));
            Assert.Equal("", Scene.RecuperarVariable(10, "ESTADOSEL"));
        }

        [Fact]
        public void Exit_AsksAndUndoesTheSwap()
        {
            Run(f =>
            {
                Pick(f, "lbCatalogos", 0);
                // bSalir asks a Yes/No question, and Yes undoes the swap made by the pick.
                FormDriver.AnswerMessageBox(DialogResult.Yes);
                C<Button>(f, "bSalir").PerformClick();
            });
            Assert.Equal(ORIGINAL, Script);
        }

        [Fact]
        public void Depth_PlusTwiceAndMinusOnce_WritesTheOvenY_AfterTheSwap()
        {
            string dosMas = null;
            Run(f =>
            {
                Pick(f, "lbCatalogos", 0);
                Pick(f, "lbCapitulos", 1);
                // button1 adds 10 to the oven's Y, and button2 takes 10 off. From Y=20, two plus
                // clicks give 40 and one minus click gives 30. Only the oven entry changes; MA38
                // keeps Y=20.
                C<Button>(f, "button1").PerformClick();
                C<Button>(f, "button1").PerformClick();
                dosMas = Script;
                C<Button>(f, "button2").PerformClick();
                C<Button>(f, "bGuardarCambios").PerformClick();
            });
            Assert.Equal("COLUMNA;&HA60(CAT=ElectroB.cat,L=600,H=595,Y=40,Z=850);&MA38(CAT=ElectroB.cat,L=600,H=380,Y=20,Z=1500)", dosMas);
            Assert.Contains("&HA60(CAT=ElectroB.cat,L=600,H=595,Y=30,Z=850);&MA38(", Script);
        }

        [Fact]
        public void ScriptDebug_ShowsTheSwappedScript_AndAppliesTheEditedOne()
        {
            string mostrado = null;
            Run(f =>
            {
                Pick(f, "lbCatalogos", 0);
                // The debug menu shows the current, already swapped script in tbScriptDepurar.
                Menu(f, "depurarScriptToolStripMenuItem");
                TextBox tb = C<TextBox>(f, "tbScriptDepurar");
                mostrado = tb.Text;
                tb.Text = mostrado.Replace("Z=850", "Z=900");
                // bCorregirScript applies the edited text (Z=850 changed to Z=900), and the later
                // save keeps it.
                C<Button>(f, "bCorregirScript").PerformClick();
                C<Button>(f, "bGuardarCambios").PerformClick();
            });
            Assert.Contains(HORNO_HA60, mostrado);
            Assert.Contains("&HA60(CAT=ElectroB.cat,L=600,H=595,Y=20,Z=900)", Script);
        }

        [Fact]
        public void Elevation_OpensWithItsImage_AndSaveChangesTheCabinetScript()
        {
            bool imagen = false;
            string fondo = null;
            Run(f =>
            {
                Pick(f, "lbCatalogos", 0);
                // Registered before btnAjustarEn2D is clicked, because that click opens the
                // elevation form.
                FormDriver.When<frmAsistElectroEditPosicion>(e =>
                {
                    // The elevation image must already exist when the form appears.
                    imagen = File.Exists(Path.Combine(Config.PathPluginImageResources, "ImageScn.jpg"));
                    BindingFlags campo = BindingFlags.NonPublic | BindingFlags.Instance;
                    var scn = (Scene)e.GetType().GetField("_Scn", campo).GetValue(e);
                    // The form's private scene and placed-object fields are read by reflection;
                    // the test expects the placed object's DIMY to be 580.
                    fondo = scn.ObjectGetInfo((int)e.GetType().GetField("_PlacedObject", campo).GetValue(e), KD.SDK.SceneEnum.ObjectInfo.DIMY);
                    // One click on bHaciaFuera moves the oven from Y=20 to Y=30, and bGuardar
                    // writes this into cabinet 10's script; the microwave entry stays as it was.
                    C<Button>(e, "bHaciaFuera").PerformClick();
                    C<Button>(e, "bGuardar").PerformClick();
                });
                C<Button>(f, "btnAjustarEn2D").PerformClick();
                C<Button>(f, "bGuardarCambios").PerformClick();
            });
            Assert.True(imagen);
            Assert.Equal("580", fondo);
            Assert.Contains("&HA60(CAT=ElectroB.cat,L=600,H=595,Y=30,Z=850);&MICRO(", Script);
        }

        [Fact]
        public void Keys_TriedInOrderThenEmpty_AndOnlyTheListedCatalogueIsRead()
        {
            string file = Path.Combine(Appli.CatalogsFolder, "Prueba.cat");
            // A catalogue that carries its own key; it is read only when that key is among the
            // stored keys.
            File.WriteAllText(file, "<Catalog name=\"AAA Prueba\" family=\"3\" key=\"secreto\"><Table id=\"SECTIONS\"><Line c0=\"H_P\" c1=\"Hornos prueba\" c2=\"1\"/></Table>" +
                "<Table id=\"BLOCKS\"><Line cluster=\"0\" c0=\"HP\" c2=\"Horno prueba\" c3=\"1\"/></Table><Table id=\"ARTICLES\"><Line cluster=\"0\" c0=\"HP-1\" c4=\"595\"/></Table></Catalog>");
            try
            {
                string[] sinClave = null, conClave = null;
                // Without the key, the chapter list is empty.
                Run(f => { sinClave = Items(f, "lbCapitulos"); C<Button>(f, "bGuardarCambios").PerformClick(); });
                // Adding "secreto" as a stored key lets the second run list the catalogue's
                // chapter.
                Config.NuevaClave = Encrypt.EncrypString("secreto");
                Run(f => { conClave = Items(f, "lbCapitulos"); C<Button>(f, "bGuardarCambios").PerformClick(); });
                Assert.Empty(sinClave);
                Assert.Equal(new[] { "Hornos prueba" }, conClave);
            }
            finally
            {
                // The catalogue file is deleted even when an assert fails, so other tests do not
                // see it.
                File.Delete(file);
            }
        }

        [Fact]
        public void KeysDialog_RefusesTwoDifferentKeys_AndStoresAnAcceptedOneEncrypted()
        {
            using (frmPasswords frm = new frmPasswords())
            {
                FormDriver.When<frmPasswords>(f =>
                {
                    C<TextBox>(f, "tbPassword").Text = "uno";
                    C<TextBox>(f, "tbPasswordRepite").Text = "dos";
                    // Two different keys bring up a message box, answered OK, and nothing is
                    // stored.
                    FormDriver.AnswerMessageBox(DialogResult.OK);
                    C<Button>(f, "bGuardar").PerformClick();
                    C<TextBox>(f, "tbPasswordRepite").Text = "uno";
                    // With matching keys, bGuardar asks a question, answered No.
                    FormDriver.AnswerMessageBox(DialogResult.No);
                    C<Button>(f, "bGuardar").PerformClick();
                });
                frm.ShowDialog();
            }
            string cfg = File.ReadAllText(Path.Combine(Dir, "Config.cfg"));
            // Config.cfg holds keys only in encrypted form, so neither plain key text appears in
            // it.
            Assert.DoesNotContain("uno", cfg);
            Assert.DoesNotContain("dos", cfg);
            // Decrypted, the list is the constructor's "clave" followed by "uno"; "dos" was never
            // stored.
            Assert.Equal(new[] { "clave", "uno" }, Config.ListaClaves.Select(Encrypt.DecryptString));
        }

        [Fact]
        public void Options_SaveAnEditedValue_AndMarcasCapitulosAddsAChapter()
        {
            Run(f =>
            {
                FormDriver.When<frmConfiguracion>(o =>
                {
                    var tabla = (System.Data.DataTable)C<DataGridView>(o, "dgvConfiguracion").DataSource;
                    // Column 1 of the MarcasCapitulos row holds its value; the edit is made on the
                    // grid's DataTable as if typed in.
                    tabla.Select("Clave = 'MarcasCapitulos'")[0][1] = "H_ACC";
                    C<Button>(o, "bGuardarCambios").PerformClick();
                });
                Menu(f, "opcionesToolStripMenuItem");
                C<Button>(f, "bGuardarCambios").PerformClick();
            });
            // The options are saved as Key=Value lines.
            Assert.Contains("MarcasCapitulos=H_ACC", File.ReadAllLines(Path.Combine(Dir, "Config.cfg")));
            string[] capitulos = null;
            Run(f => { Pick(f, "lbCatalogos", 0); capitulos = Items(f, "lbCapitulos"); C<Button>(f, "bGuardarCambios").PerformClick(); });
            // The added H_ACC section appears as a third chapter, "Accesorios".
            Assert.Equal(new[] { "Hornos", "Microondas", "Accesorios" }, capitulos);
        }

        [Fact]
        public void Help_UrlComesFromConfigCfg()
        {
            string cfg = Path.Combine(Dir, "Config.cfg");
            // This relies on the constructor having created Config.cfg with an UrlAyudaOnline
            // line, and on Config.UrlAyudaOnline reading the file again on each access.
            File.WriteAllLines(cfg, File.ReadAllLines(cfg).Select(l => l.StartsWith("UrlAyudaOnline=") ? "UrlAyudaOnline=http://localhost/ayuda" : l));
            Assert.Equal("http://localhost/ayuda", Config.UrlAyudaOnline);
        }
    }
}
