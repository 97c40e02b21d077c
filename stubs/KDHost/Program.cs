// Stand-in for the host CAD program: a short host example that does the host's part and no more.
// KDHost.exe <scene file> <PluginName> <Method> [<Method> ...]
// It loads the scene into the host's current session, loads Plugins/<PluginName>/<PluginName>.dll,
// creates <PluginName>.Plugin once, calls each bool Method(int iCallParamsBlock) on that instance,
// prints each result and saves the scene back to the same file.
using System;
using System.IO;
using System.Reflection;
using KD.SDK;

namespace KDHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: KDHost.exe <scene file> <PluginName> <Method> [<Method> ...]");
                return 2;
            }
            string sceneFile = Path.GetFullPath(args[0]);
            Appli appli = new Appli();
            if (!appli.Scene.FileLoad(sceneFile, false))
            {
                Console.Error.WriteLine("scene not found: " + sceneFile);
                return 1;
            }
            string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string pluginDir = Path.Combine(exeDir, "Plugins", args[1]);
            // Like the host, the plug-in's own folder serves the assemblies it names by name only
            // (e.g. the resource reader named inside its .resources).
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(pluginDir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Assembly plugin = Assembly.LoadFrom(Path.Combine(pluginDir, args[1] + ".dll"));
            Type type = plugin.GetType(args[1] + ".Plugin", true);
            object instance = Activator.CreateInstance(type);
            for (int i = 2; i < args.Length; i++)
            {
                object result = type.GetMethod(args[i], new[] { typeof(int) }).Invoke(instance, new object[] { 0 });
                Console.WriteLine(args[i] + ": " + result);
            }
            foreach (string item in appli.MenuItems)
                Console.WriteLine("menu item: " + item);
            appli.Scene.FileSave(sceneFile);
            Console.WriteLine("scene saved: " + sceneFile);
            return 0;
        }
    }
}
