/*
 * Sample module. Serializable: LoadDll hands a copy to the caller's domain, where the DockPanel lives.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;
using JYKernel;

namespace Hello
{
    /// <summary>
    /// Supplies a host with fixed descriptive strings and opens one docked form chosen by type
    /// name. Show builds that form from this module's own assembly, stores the caller's parameters
    /// in its Tag and docks it in the given panel and state. Activate, Hide and Dispose all act on
    /// the form kept in that field, so Show must run first. The field is not serialized, so a
    /// copied module carries no form.
    /// </summary>
    [Serializable]
    public class Plugins : IPugins
    {
        [NonSerialized]
        private DockContent frm;

        public string Name { get { return "Hello"; } }
        public string Version { get { return "1.0"; } }
        public string Manufacturer { get { return "JYKernel"; } }
        public string Description { get { return "Sample module"; } }
        /// <summary>
        /// Show resolves this as a full type name, namespace included.
        /// </summary>
        public string FrmUrl { get { return "Hello.HelloForm"; } }

        public void Show(DockPanel dockPanel, DockState dockState, string frmname, string[] param)
        {
            // The named type must come from this assembly and derive from DockContent with a
            // public parameterless constructor, as HelloForm does. An unknown name makes GetType
            // return null, and CreateInstance then throws.
            frm = (DockContent)Activator.CreateInstance(GetType().Assembly.GetType(frmname));
            frm.Tag = param;
            frm.Show(dockPanel, dockState);
        }
        public void Activate() { frm.Activate(); }
        public void Dispose() { frm.Dispose(); }
        public void Hide() { frm.Hide(); }
    }

    public class HelloForm : DockContent
    {
        public HelloForm() { Text = "Hello"; }
    }
}
