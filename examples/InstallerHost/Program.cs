// Example: the installer tool's part, which Mono's installutil does not do for an uninstall (it calls Install for /u).
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace OutlookSyncDb.Examples.InstallerHost;

/// <summary>
/// Does what an installer tool does with an assembly's installer class, and no more: loads the assembly, creates its
/// [RunInstaller(true)] installer, gives it an InstallContext with the further name=value arguments as parameters, and
/// calls Install or Uninstall. The state that Install fills is kept beside the assembly (.InstallState) and
/// handed to Uninstall.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length < 2 || (args[0] != "install" && args[0] != "uninstall"))
        {
            Console.Error.WriteLine("usage: InstallerHost install|uninstall <assembly> [name=value ...]");
            return 2;
        }

        string assemblyPath = Path.GetFullPath(args[1]);
        Type type = Assembly.LoadFrom(assemblyPath).GetTypes().FirstOrDefault(t => typeof(Installer).IsAssignableFrom(t)
            && t.GetCustomAttribute<RunInstallerAttribute>()?.RunInstaller == true);
        if (type == null)
        {
            Console.Error.WriteLine($"{assemblyPath}: no [RunInstaller(true)] installer class");
            return 1;
        }

        using var installer = (Installer)Activator.CreateInstance(type);
        // As name=value: Mono's InstallContext keeps a leading / or - in the name (and takes /name=value for a switch).
        installer.Context = new InstallContext(null, args.Skip(2).ToArray());
        string statePath = Path.ChangeExtension(assemblyPath, ".InstallState");
        var formatter = new BinaryFormatter();
        if (args[0] == "install")
        {
            var state = new Hashtable();
            installer.Install(state);
            using FileStream file = File.Create(statePath);
            formatter.Serialize(file, state);
        }
        else
        {
            // Without a saved state (installed by another tool) the installer gets none, as it would from an installer.
            IDictionary state = null;
            if (File.Exists(statePath))
            {
                using FileStream file = File.OpenRead(statePath);
                state = (IDictionary)formatter.Deserialize(file);
            }
            installer.Uninstall(state);
            File.Delete(statePath);
        }
        Console.WriteLine($"{type.FullName}: {args[0]} done");
        return 0;
    }
}
