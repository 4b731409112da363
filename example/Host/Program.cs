// Example host: shows the form of the module named by args[0] (default Hello) in a DockPanel.
using System;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using JYKernel;

namespace Host
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Form form = new Form();
            DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingWindow };
            // Replaces the panel's theme with one that copies the panel's default theme, so
            // content can be shown in it.
            dockPanel.Theme = new StandInTheme(dockPanel.Theme);
            form.Controls.Add(dockPanel);
            // The module is loaded only once the window is on screen. A name that cannot be found
            // is reported in the title bar instead of throwing.
            form.Shown += delegate
            {
                string name = args.Length > 0 ? args[0] : "Hello";
                IPugins module = CPUtility.LoadDll(name);
                if (module == null)
                {
                    form.Text = name + " was not found in JYModules";
                    return;
                }
                form.Text = module.Name + " " + module.Version + ", " + module.Manufacturer + ": " + module.Description;
                // Arguments after the module name become the form's parameters. For example,
                // "Hello a b" passes {"a","b"}, which Show stores in the form's Tag.
                module.Show(dockPanel, DockState.Document, module.FrmUrl, args.Skip(1).ToArray());
            };
            Application.Run(form);
        }
    }
}
