using System;
using System.IO;
using System.Reflection;

namespace QuaneRix.Utilities.DynamicDllCalls
{
    /// <summary>
    /// Late-bound wrapper over the host SDK's Appli class, loaded by reflection from the SDK file
    /// so that this library does not bind to one SDK build. OKProcess tells whether the file was
    /// found and the instance created; when it is false, the calls do nothing and return false or
    /// -1. The load keeps throwing the FileLoadException of a file that exists but cannot be
    /// loaded.
    /// </summary>
    public class Appli
    {
        private readonly object _Instancia;
        private readonly bool _OKProcess;
        private Scene _Scene;

        /// <summary>
        /// dllPath: the SDK file; typeName: the class to create; argumentos: its constructor's
        /// argument (an object[] for several, null for none); crearInstancia: false only loads the
        /// type, leaving OKProcess false.
        /// </summary>
        public Appli(string dllPath, string typeName, object argumentos, bool crearInstancia)
        {
            if (string.IsNullOrEmpty(dllPath) || !File.Exists(dllPath))
                return;

            Type tipo = Assembly.LoadFrom(dllPath).GetType(typeName);
            if (tipo == null || !crearInstancia)
                return;

            object[] args = argumentos == null ? new object[0] : argumentos as object[] ?? new object[] { argumentos };
            _Instancia = Activator.CreateInstance(tipo, args);
            _OKProcess = _Instancia != null;
        }

        public bool OKProcess
        {
            get { return _OKProcess; }
        }

        public bool StartSessionFromCallParams(int iCallParamsBlock)
        {
            object r = Invocar(_Instancia, "StartSessionFromCallParams", iCallParamsBlock);
            return r is bool && (bool)r;
        }

        /// <summary>
        /// The host's current scene, read again from the SDK on each access.
        /// </summary>
        public Scene Scene
        {
            get
            {
                object escena = _Instancia == null ? null : _Instancia.GetType().GetProperty("Scene").GetValue(_Instancia, null);
                if (_Scene == null || !ReferenceEquals(_Scene.Instancia, escena))
                    _Scene = new Scene(escena);
                return _Scene;
            }
        }

        internal static object Invocar(object instancia, string metodo, params object[] args)
        {
            if (instancia == null)
                return null;

            return instancia.GetType().GetMethod(metodo).Invoke(instancia, args);
        }
    }

    /// <summary>
    /// Late-bound wrapper over the host SDK's Scene; with no SDK scene the calls return -1.
    /// </summary>
    public class Scene
    {
        private readonly object _Instancia;

        internal Scene(object instancia)
        {
            _Instancia = instancia;
        }

        internal object Instancia
        {
            get { return _Instancia; }
        }

        public int ObjectGetParentId(int id)
        {
            object r = Appli.Invocar(_Instancia, "ObjectGetParentId", id);
            return r is int ? (int)r : -1;
        }
    }
}
