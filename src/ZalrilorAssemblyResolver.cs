/*
 * Hooks the current AppDomain's assembly resolve event so a failed load is retried from a DLL
 * beside this assembly.
 */
namespace ZALRILOR {
  using System;
  using System.Reflection;

  public static class ZalrilorAssemblyResolver {
    public static void Initialize() {
      AppDomain.CurrentDomain.AssemblyResolve += AdapterResolveEventHandler;
    }

    private static Assembly AdapterResolveEventHandler(object sender, ResolveEventArgs args) {
      try {
        string strAssemblyName = args.Name;
        if (strAssemblyName.Contains(",")) {
          strAssemblyName = strAssemblyName.Substring(0, strAssemblyName.IndexOf(','));
        }
        return Assembly.LoadFrom(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Environment.ExpandEnvironmentVariables(Assembly.GetExecutingAssembly().Location)), strAssemblyName + ".dll"));
      }
      catch (Exception) {
        return null;
      }
    }
  }
}
