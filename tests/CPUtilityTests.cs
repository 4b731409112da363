/*
 * Runs LoadDll against a plugin folder that the static constructor fills once, before any test
 * runs. That folder holds two copies of the Hello assembly, one under a different name, plus a
 * zero-byte file. The tests check that a name loads with or without ".dll" and gives null when the
 * file is missing or empty. They check that an assembly without a matching Plugins type throws.
 * They also check that Show, Hide and Dispose act on the form placed in a real DockPanel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace JYKernel.Tests
{
    public class CPUtilityTests
    {
        static CPUtilityTests()
        {
            // Other.dll holds the same bytes, so it has no Other.Plugins type.
            string dll = typeof(Hello.Plugins).Assembly.Location;
            Directory.CreateDirectory(CPUtility.strPlugin);
            // Overwriting lets later runs replace copies left by earlier ones.
            File.Copy(dll, CPUtility.strPlugin + "Hello.dll", true);
            File.Copy(dll, CPUtility.strPlugin + "Other.dll", true);
            // A zero-byte file exists but holds no assembly.
            File.WriteAllBytes(CPUtility.strPlugin + "Empty.dll", new byte[0]);
        }

        [Theory]
        [InlineData("Hello")]
        [InlineData("Hello.dll")]
        public void LoadDllReturnsTheModule(string name)
        {
            Assert.Equal("Hello", CPUtility.LoadDll(name).Name);
            // Opening for writing succeeds only if nothing still holds the file open, so this
            // checks that loading left Hello.dll unlocked.
            File.OpenWrite(CPUtility.strPlugin + "Hello.dll").Dispose();
        }

        [Theory]
        [InlineData("Foo")]
        [InlineData("Empty")]
        public void LoadDllGivesNullForMissingOrEmptyFile(string name)
        {
            Assert.Null(CPUtility.LoadDll(name));
        }

        [Fact]
        public void LoadDllThrowsWhenThePluginsTypeIsMissing()
        {
            Assert.ThrowsAny<Exception>(() => CPUtility.LoadDll("Other"));
        }

        [Fact]
        public void ShowPutsTheFormInThePanelThenHidesAndDisposesIt()
        {
            Form form = new Form();
            DockPanel panel = new DockPanel { Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingWindow };
            panel.Theme = new StandInTheme(panel.Theme);
            form.Controls.Add(panel);
            form.Show();
            IPugins module = CPUtility.LoadDll("Hello");
            string[] param = { "a" };
            module.Show(panel, DockState.Document, module.FrmUrl, param);
            // The fresh panel has no other content, so index 0 is the form that Show created.
            DockContent content = (DockContent)panel.Contents[0];
            // Same checks that Tag holds this very array, not an equal one.
            Assert.Same(param, content.Tag);
            module.Hide();
            Assert.True(content.IsHidden);
            module.Dispose();
            Assert.True(content.IsDisposed);
            form.Dispose();
        }
    }
}
