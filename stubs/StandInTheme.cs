/*
 * Stand-in for a DockPanelSuite theme package (none is served, and 3.1.1 holds no usable theme):
 * a theme that copies the DockPanel's built-in default, so that content can be shown in the panel.
 */
using System.Reflection;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class StandInTheme : ThemeBase
    {
        public StandInTheme(ThemeBase theme)
        {
            foreach (PropertyInfo factory in typeof(DockPanelExtender).GetProperties())
                factory.SetValue(Extender, factory.GetValue(theme.Extender, null), null);
            Skin = theme.Skin;
            ColorPalette = theme.ColorPalette;
            ImageService = theme.ImageService;
            PaintingService = theme.PaintingService;
        }
    }
}
