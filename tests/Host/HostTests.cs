/*
 * Starts the host executable under mono as a child process on a temporary copy of mesa.scn and
 * passes it the plug-in name followed by host events in the order they are run. It then checks the
 * exit code, the standard output and the Custom element written back into the copied scene. The
 * copy is deleted in the finally block, so a run never changes the sample scene itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace Tests.Host
{
    /// <summary>The start as users run it: the host example on a copy of its sample scene.</summary>
    public class HostTests
    {
        [Fact]
        public void HostExample_RunsThePluginFromItsFolder_AndSavesItsChanges()
        {
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "host");
            // A new GUID in the file name keeps repeated or parallel runs from sharing one scene
            // file.
            string scene = Path.Combine(Path.GetTempPath(), "mesa-" + Guid.NewGuid().ToString("N") + ".scn");
            File.Copy(Path.Combine(host, "mesa.scn"), scene);
            try
            {
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(host, "KDHost.exe") + "\" \"" + scene +
                    "\" KDNewComponentsWindow OnAppStartBefore OnAppStartAfter ActivateKDNewComponents OnObjectComponentsBefore OnObjectComponents")
                { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process p = Process.Start(start))
                {
                    // Standard output is read to the end before waiting, because waiting first
                    // could stall a child that has filled the redirected pipe.
                    string output = p.StandardOutput.ReadToEnd();
                    Assert.True(p.WaitForExit(60000));
                    Assert.Equal(0, p.ExitCode);
                    Assert.Contains("ActivateKDNewComponents: True", output);
                    Assert.Contains("menu item: Asistente de electrodomésticos|AsistElectro.dll|Plugin|AsistElectro", output);
                }
                XElement custom = XDocument.Load(scene).Root.Element("Custom");
                // After the run, the saved scene holds a Custom element keyed by the plug-in name
                // with the value "0".
                Assert.Equal("KDNewComponentsWindow", (string)custom.Attribute("key"));
                Assert.Equal("0", custom.Value);
            }
            finally
            {
                File.Delete(scene);
            }
        }
    }
}
