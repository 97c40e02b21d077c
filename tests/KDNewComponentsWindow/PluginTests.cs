/*
 * Calls the plug-in's entry points the way the host does, on an Appli that has just loaded
 * mesa.scn, and checks what the scene holds afterwards. Commands that open the components window
 * modally are handled through FormDriver, which must be armed before the blocking call. The Tick,
 * TypeQuantity and Find helpers locate rows by block code and reproduce the keys, focus changes
 * and control lookups a user would make. The constructor records which plug-in folders are absent
 * at the start, so Dispose removes only folders that the test run created.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KD.SDK;
using KD.SDK.SceneEnum;
using KDNewComponentsWindow;
using KDNewComponentsWindow.Classes;
using KDNewComponentsWindow.Forms;
using Xunit;

namespace Tests.KDNewComponentsWindow
{
    /// <summary>The plug-in's jobs as the host calls them, on the sample table stubs/KDHost/mesa.scn.</summary>
    public class PluginTests : IDisposable
    {
        private readonly string _Plugins = Path.Combine(FormDriver.HostFolder, "Plugins");
        /// <summary>
        /// Computed before any test step runs, so folders that existed beforehand never end up in
        /// this list and are never deleted.
        /// </summary>
        private readonly string[] _Created;
        private readonly Appli _Appli = new Appli();

        public PluginTests()
        {
            // What the plug-in or a test may create in the host folder (Config.cfg, images, ini)
            _Created = new[] { Path.Combine(_Plugins, "KDNewComponentsWindow"), Path.Combine(_Plugins, "AsistElectro"), _Plugins }
                .Where(d => !Directory.Exists(d)).ToArray();
            // Each test instance reloads the sample scene, so scene edits made by one test are not
            // seen by the next.
            _Appli.Scene.FileLoad(Path.Combine(Appli.HostFolder, "mesa.scn"), false);
        }

        public void Dispose()
        {
            // The subfolders come before _Plugins in the array, so they are deleted first. Plugins
            // is then deleted only if it is empty. Example: if neither folder existed and a test
            // created AsistElectro, AsistElectro is deleted, Plugins is left empty and is deleted
            // too.
            foreach (string d in _Created.Where(d => Directory.Exists(d) && (d != _Plugins || !Directory.EnumerateFileSystemEntries(d).Any())))
                Directory.Delete(d, true);
        }

        private string Info(int id, ObjectInfo info) { return _Appli.Scene.ObjectGetInfo(id, info); }

        /// <summary>
        /// First throws if no row has this block code, so a block missing from the scene makes the
        /// test fail right here.
        /// </summary>
        private static Component Row(frmKDNewWindowComponents f, string blockCode) { return f.Components.First(c => c.BlockCode == blockCode); }

        /// <summary>Space on a row: toggles it and runs the script rules.</summary>
        private static void Tick(frmKDNewWindowComponents f, string blockCode) { Row(f, blockCode).UComp.ucComponent_KeyUp(Row(f, blockCode).UComp, null); }

        /// <summary>
        /// Passing true makes the search include nested child controls. Index 0 throws when no
        /// control has that name.
        /// </summary>
        private static T Find<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true)[0]; }

        /// <summary>Types a quantity and moves the focus away, as a user does.</summary>
        private static string TypeQuantity(frmKDNewWindowComponents f, string blockCode, string text)
        {
            TextBox tb = Find<TextBox>(Row(f, blockCode).UComp, "tbCantidad");
            // Selecting the box and pumping messages lets its focus-entry handlers run before the
            // text is changed.
            tb.Select();
            Application.DoEvents();
            tb.Text = text;
            // Moving the focus to bGuardar fires the box's leave and validation handlers, so the
            // returned text is whatever validation left in the box.
            Find<Button>(f, "bGuardar").Select();
            Application.DoEvents();
            return tb.Text;
        }

        /// <summary>The Components command: the window is acted on by <paramref name="act"/>.</summary>
        private static bool Components(Plugin plugin, Action<frmKDNewWindowComponents> act)
        {
            // Armed before the command: the window is shown modally, and the timer tick acts on it
            // from inside that modal loop.
            FormDriver.When(act);
            plugin.OnObjectComponentsBefore(0);
            // Because && short-circuits, OnObjectComponentsAfter runs only when OnObjectComponents
            // returns true.
            return plugin.OnObjectComponents(0) && plugin.OnObjectComponentsAfter(0);
        }

        [Fact]
        public void StartUp_AddsTheApplianceMenuOnlyWithItsPluginFolder()
        {
            Plugin plugin = new Plugin();
            plugin.OnAppStartBefore(0);
            plugin.OnAppStartAfter(0);
            // ElectroMenu is static, so its value is shared by every Plugin instance. It stays -1
            // while the AsistElectro folder is missing.
            Assert.Equal(-1, Plugin.ElectroMenu);

            Directory.CreateDirectory(Path.Combine(_Plugins, "AsistElectro"));
            // The second start-up call runs after the folder has been created, and only this call
            // adds the appliance menu item.
            plugin.OnAppStartAfter(0);
            Assert.True(Plugin.ElectroMenu >= 0);
            Assert.Contains("Asistente de electrodomésticos|AsistElectro.dll|Plugin|AsistElectro", _Appli.MenuItems);
        }

        [Fact]
        public void Save_WritesTicksQuantitiesRemarksAndEditedVariables()
        {
            bool res = Components(new Plugin(), f =>
            {
                Tick(f, "PATA_MAD");
                Tick(f, "TIRADOR");
                TypeQuantity(f, "CAJONERA", "3");
                Find<DataGridView>(f, "dgvVariables").Rows[0].Cells[1].Value = "1400";
                Find<TextBox>(f, "tbObservaciones").Text = "Entregar montada";
                Find<Button>(f, "bGuardar").PerformClick();
            });

            Assert.True(res);
            // One entry per object, ids 101 to 105 in order. Only 101 keeps "0" after the two
            // ticks and the save.
            Assert.Equal(new[] { "0", "1", "1", "1", "1" }, new[] { 101, 102, 103, 104, 105 }.Select(id => Info(id, ObjectInfo.OI_FURNFREE)));
            Assert.Equal("3", Info(103, ObjectInfo.OI_FURNQUANTITY));
            Assert.Equal("6", Info(104, ObjectInfo.OI_FURNQUANTITY)); // its own 2 times its parent's 3
            // The edited value from the first variable row is written as an @VAR call into the
            // script of object 100.
            Assert.Contains("@VAR(\"ANCHO_TAPA\", 1400);", _Appli.Scene.ObjectGetScript(100));
            // The remark is stored wrapped in CDATA under the KD_OBJ_COMMENT key of object 100.
            Assert.Equal("<![CDATA[Entregar montada]]>", _Appli.Scene.ObjectGetCustomInfo(100, Plugin.KD_OBJ_COMMENT));
        }

        [Fact]
        public void Exit_AfterConfirmationWritesNothing()
        {
            string script = _Appli.Scene.ObjectGetScript(100);
            bool res = Components(new Plugin(), f =>
            {
                Tick(f, "PATA_MAD");
                Find<DataGridView>(f, "dgvVariables").Rows[0].Cells[1].Value = "1400";
                // The answer is armed before the click, because the confirmation box is modal and
                // PerformClick does not return until it closes.
                FormDriver.AnswerMessageBox(DialogResult.Yes);
                Find<Button>(f, "bSalir").PerformClick();
            });

            // Exiting makes the command return false, and no tick, quantity or variable edit
            // reaches the scene.
            Assert.False(res);
            Assert.Equal("0", Info(102, ObjectInfo.OI_FURNFREE));
            Assert.Equal("", Info(101, ObjectInfo.OI_FURNQUANTITY));
            Assert.Equal(script, _Appli.Scene.ObjectGetScript(100));
        }

        [Fact]
        public void Activate_SwitchesTheWindowOffAndOn()
        {
            Plugin plugin = new Plugin();
            bool opened = false;
            // The driver stays armed across the first, switched-off call, so it catches the window
            // only once the command is switched back on.
            FormDriver.When<frmKDNewWindowComponents>(f => { opened = true; f.Close(); });

            plugin.ActivateKDNewComponents(0);
            // Because of short-circuiting, off is false as soon as either call returns false.
            bool off = plugin.OnObjectComponentsBefore(0) && plugin.OnObjectComponents(0);
            // The flag is copied before the second toggle; the later value of opened only shows
            // that the window eventually appeared.
            bool openedWhileOff = opened;
            plugin.ActivateKDNewComponents(0);
            plugin.OnObjectComponentsBefore(0);
            plugin.OnObjectComponents(0);

            Assert.False(off);
            Assert.False(openedWhileOff);
            Assert.True(opened);
        }

        [Fact]
        public void TestScript_AppliesThePreviewedScriptOrRestoresTheStoredOne()
        {
            string preview = null;
            Components(new Plugin(), f =>
            {
                Component tirador = Row(f, "TIRADOR");
                // Selecting the row makes it produce its preview image, whose path is kept for the
                // file checks below.
                tirador.UComp.SelectControl(tirador.UComp, null);
                preview = tirador.UComp.GeneratedImage;

                // The first pass saves QD=5 through bGuardarCambios. The second previews QD=9 and
                // leaves through bSalir. Object 104 ending with QD=5 shows that leaving restored
                // the stored script.
                foreach (string salida in new[] { "bGuardarCambios", "bSalir" })
                {
                    // Re-armed on each pass, because FormDriver acts only once and then stops its
                    // timer.
                    FormDriver.When<frmTestScript>(t =>
                    {
                        Find<TextBox>(t, "tbScriptModifica").Text = salida == "bSalir" ? "TIRADOR(QD=9)" : "TIRADOR(QD=5)";
                        Find<Button>(t, "bRecarga").PerformClick();
                        Find<Button>(t, salida).PerformClick();
                    });
                    Find<Button>(f, "bTestScript").PerformClick();
                }
                f.Close();
            });

            Assert.True(File.Exists(preview));
            // Reloading the script in the test window writes a second image next to the first one,
            // with "_2" before the extension.
            Assert.True(File.Exists(preview.Replace(".jpg", "_2.jpg")));
            Assert.Equal("TIRADOR(QD=5)", _Appli.Scene.ObjectGetScript(104));
        }

        [Fact]
        public void Texts_AreTranslatedFromTheLanguageIni()
        {
            string lang = Path.Combine(FormDriver.HostFolder, "Lang");
            Directory.CreateDirectory(lang);
            // Only two keys are written to the file, so the "Ref." expected for TradRef is the
            // text used when a key is absent.
            File.WriteAllLines(Path.Combine(lang, "EN.ini"), new[] { "[Textos]", "Guardar=Save", "Cant.=Qty" });
            _Appli.SetLanguage("EN");
            try
            {
                new Plugin().OnAppStartBefore(0);
                Assert.Equal("Save", TranslatePlugin.TradToolSave);
                Assert.Equal("Qty", TranslatePlugin.TradCant);
                Assert.Equal("Ref.", TranslatePlugin.TradRef);
            }
            finally
            {
                // The language is set back in finally, so later tests run with ES even when an
                // assertion fails.
                _Appli.SetLanguage("ES");
                Directory.Delete(lang, true);
            }
        }

        [Fact]
        public void HelpUrl_IsReadFromConfigCfg()
        {
            string folder = Path.Combine(_Plugins, "KDNewComponentsWindow");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "Config.cfg"), new[] { "UrlAyudaOnline=http://localhost/ayuda.html" });

            // Config reads Config.cfg from the plug-in's own folder under Plugins. Dispose removes
            // that folder if this test created it.
            Assert.Equal("http://localhost/ayuda.html", global::KDNewComponentsWindow.Utils.Config.UrlAyudaOnline);
        }

        [Fact]
        public void Rules_ExclusionKeepsOneTickedAndForceTicksOrUnticks()
        {
            bool[] estados = null;
            Components(new Plugin(), f =>
            {
                Tick(f, "PATA_MET");            // last ticked of EXCLUSION(PATA_MET, PATA_MAD): refused
                bool met = Row(f, "PATA_MET").UComp.Selected;
                Tick(f, "TIRADOR");             // FORCE(&TIRADOR,&GUIA)
                bool guia = Row(f, "GUIA").UComp.Selected;
                Tick(f, "CERRADURA");           // FORCE(&CERRADURA,!GUIA)
                estados = new[] { met, guia, Row(f, "GUIA").UComp.Selected };
                f.Close();
            });

            // met stays true because the exclusion refuses to untick it, guia is forced on by
            // TIRADOR, and guia is then forced off by CERRADURA.
            Assert.Equal(new[] { true, true, false }, estados);
        }

        [Fact]
        public void Rules_ARowFollowsItsNearestParentRow_AndAFirstScriptIsKept()
        {
            // The setter accepts the script as given, and the getter returns it unchanged.
            var lista = new WindowComponentHelper(_Appli) { Script = "MESA;EXCLUSION(\"A\",\"B\");" };
            Assert.Equal("MESA;EXCLUSION(\"A\",\"B\");", lista.Script);
            // Each row is laid out as it is added, as OnObjectComponentsBefore does.
            Func<int, int, Component> add = (id, level) => { Component c = lista.Add(id, "R" + id, "R" + id, "", id == 1 ? "1" : "0", "", _Appli, 0, level); c.SetVisibleControls(); return c; };
            // Rows are added in this order: level 1, 2, 1, 2. Each level-2 row takes the nearest
            // earlier level-1 row as its parent, so b1 is attached to b and not to a.
            Component a = add(1, 1), a1 = add(2, 2), b = add(3, 1), b1 = add(4, 2);
            Assert.Same(a, a1.TreeParent);
            Assert.Same(b, b1.TreeParent);
        }

        [Fact]
        public void Rules_QuantityDefaultsAndValidation()
        {
            string[] textos = null;
            bool[] bloqueos = null;
            Components(new Plugin(), f =>
            {
                // Read before any typing, so this shows the locks as the rows were initially laid
                // out.
                bloqueos = new[] { "PATA_MET", "CAJONERA" }.Select(b => Find<TextBox>(Row(f, b).UComp, "tbCantidad").ReadOnly).ToArray();
                // The first two values are the starting quantities. "0" and "abc" are each
                // rejected and revert to the previous "2", and " 5 " is trimmed to "5".
                textos = new[] { Row(f, "PATA_MET").CompQuantity, Row(f, "CAJONERA").CompQuantity,
                    TypeQuantity(f, "CAJONERA", "0"), TypeQuantity(f, "CAJONERA", "abc"), TypeQuantity(f, "CAJONERA", " 5 ") };
                f.Close();
            });

            Assert.Equal(new[] { true, false }, bloqueos);           // QD==4 locked, QD=2 editable
            Assert.Equal(new[] { "4", "2", "2", "2", "5" }, textos);
        }
    }
}
