using System;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.XtraEditors;

namespace OutlookSyncDb.Licensing
{
    /// <summary>
    /// Lists the third-party components the program is built with: every assembly it references that is neither part
    /// of the .NET Framework (the global assembly cache) nor one of the program's own.
    /// </summary>
    public partial class ThirdPartyInfoForm : XtraForm
    {
        /// <summary>
        /// The program's own assemblies, which are not third-party components.
        /// </summary>
        private static readonly string[] ownAssemblies = { "SyncApp", "InstallerHelpers", "EventlogHelpers" };

        public ThirdPartyInfoForm()
        {
            InitializeComponent();
            componentsMemoEdit.Text = getComponentList();
        }

        private static string getComponentList()
        {
            var text = new StringBuilder();
            Assembly mainAssembly = typeof(ThirdPartyInfoForm).Assembly;
            foreach (AssemblyName reference in mainAssembly.GetReferencedAssemblies().OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase))
            {
                if (ownAssemblies.Contains(reference.Name, StringComparer.OrdinalIgnoreCase))
                    continue;
                string copyright = null;
                try
                {
                    Assembly assembly = Assembly.Load(reference);
                    if (assembly.GlobalAssemblyCache)
                        continue;
                    copyright = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false).OfType<AssemblyCopyrightAttribute>().FirstOrDefault()?.Copyright;
                }
                catch (Exception)
                {
                    // not loadable here: listed with the name and version the program was built against
                }
                text.Append(reference.Name).Append(' ').Append(reference.Version);
                if (!string.IsNullOrEmpty(copyright))
                    text.Append(" - ").Append(copyright);
                text.AppendLine();
            }
            return text.ToString();
        }
    }
}
