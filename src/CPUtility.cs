/*
 * Loads a feature module by file name from the JYModules folder under the application's base
 * directory and returns it as an IPugins object. LoadDll reads the file's bytes and creates a
 * fresh AppDomain for it. It then asks that domain for the type "<name>.Plugins", passing the
 * Base64 text of the bytes as the assembly name. doOnAssemblyResolve turns that name back into
 * bytes and loads them.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Remoting;
using System.Reflection;

namespace JYKernel
{
    public class CPUtility
    {
        public static string strPlugin = AppDomain.CurrentDomain.BaseDirectory + "JYModules\\";
        /// <summary>
        /// Suffix added to the module name to form the type name that gets created.
        /// </summary>
        private static string strNamespace = ".Plugins";

        public static IPugins LoadDll(string strDllName)
        {
            if (!Directory.Exists(strPlugin))
            {
                Directory.CreateDirectory(strPlugin);
            }

            // "Foo" becomes file "Foo.dll" and type "Foo.Plugins", and "Foo.dll" gives the same
            // pair; the ".dll" test is case-sensitive.
            string strExtName = strDllName;
            if (!strExtName.EndsWith(".dll"))
            {
                strExtName = strExtName + ".dll";
            }
            else
            {
                strDllName = strDllName.Substring(0, strDllName.Length - 4); 
            }

            byte[] bytes = getAppDll(strExtName);

            // A missing or empty file returns null before any domain is created.
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            AppDomainSetup appDomainSetup = new AppDomainSetup();
            appDomainSetup.PrivateBinPath = strPlugin;
            AppDomain objDomain = AppDomain.CreateDomain(Application.ProductName, null, appDomainSetup);
            try
            {
                // Attached before CreateInstance because the Base64 assembly name matches no file
                // on disk.
                objDomain.AssemblyResolve += doOnAssemblyResolve;
                ObjectHandle objHandle = objDomain.CreateInstance(Convert.ToBase64String(bytes), strDllName + strNamespace);
                return (IPugins)objHandle.Unwrap();
            }
            catch (Exception ex)
            {
                // Errors from unloading are ignored so the original exception reaches the caller.
                try
                { AppDomain.Unload(objDomain); }
                catch { }
                objDomain = null;
                throw ex;
            }
        }
        private static byte[] getAppDll(string strFileName)
        {
            string strAppName = strPlugin + strFileName;
            if (!File.Exists(strAppName))
            {
                return null;
            }
            using (FileStream fileStream = new FileStream(strAppName, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[fileStream.Length];
                fileStream.Read(buffer, 0, (int)fileStream.Length);
                return buffer;
            }
        }
        public static Assembly doOnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Strips backslashes from the requested name, decodes the rest as Base64 and loads the
            // raw assembly bytes with no symbol data.
            return Assembly.Load(Convert.FromBase64String(args.Name.Replace(@"\", "")), null);
        }
    }
}
