/*
 * Contract for each module's Plugins type: descriptive properties, and Show, which places the
 * named form in the given DockPanel and dock state.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;

namespace JYKernel
{
    public interface IPugins
    {
        string Name { get; }
        string Version { get; }
        string Manufacturer { get; }
        string Description { get; }
        string FrmUrl { get; }
        void Show(DockPanel dockPanel, DockState dockState, string frmname, string[] param);
        void Activate();
        void Dispose();
        void Hide();
    }
}
