/*
 * Checks that EnvironmentData settings written by SaveSetting are read back by a fresh instance's
 * LoadSetting. XDG_CONFIG_HOME is pointed at a new temp directory, so settings are looked for in
 * an empty place and the defaults can be checked first. The test then changes the wheel mode, the
 * shift reversal, one removed and one added shortcut and a rectangle, saves, and reloads
 * everything into a second instance. The finally block restores the variable and deletes the
 * directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using WelmeRex.Beldavia.BeldaviaDrawTool;

namespace WelmeRex.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsSurviveSaveAndLoad()
        {
            // Format "N" gives 32 hex digits without hyphens, so each run gets its own directory
            // and leftovers from earlier runs cannot supply a settings file.
            string dir = Path.Combine(Path.GetTempPath(), "bdt-settings-" + Guid.NewGuid().ToString("N"));
            // The old value may be null; setting null back in finally removes the variable again.
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            try
            {
                // No settings file yet: the defaults stay.
                var first = new EnvironmentData();
                first.LoadSetting();
                Assert.Equal(EnvironmentData.MouseWheelOperations.VScroll, first.WheelOp);
                Assert.True(first.KeyCom.IsExistShortcut(Keys.Control | Keys.Z));

                first.WheelOp = EnvironmentData.MouseWheelOperations.Zoom;
                first.WheelOpShiftReverse = true;
                // Both a removal and an addition are made, so the reload must carry the edited
                // shortcut table, not rebuild the default one.
                first.KeyCom.Shortcuts.Remove(Keys.Control | Keys.Z);
                first.KeyCom.Shortcuts.Add(Keys.F9, ShortcutCommand.Coms.EditUndo);
                first.ToolShapeViewRect = new System.Drawing.Rectangle(1, 2, 30, 40);
                first.SaveSetting();

                var second = new EnvironmentData();
                second.LoadSetting();
                Assert.Equal(EnvironmentData.MouseWheelOperations.Zoom, second.WheelOp);
                Assert.True(second.WheelOpShiftReverse);
                Assert.False(second.KeyCom.IsExistShortcut(Keys.Control | Keys.Z));
                Assert.Equal(ShortcutCommand.Coms.EditUndo, second.KeyCom.GetShortcutCommand(Keys.F9));
                Assert.Equal(first.ToolShapeViewRect, second.ToolShapeViewRect);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                // Recursive delete of whatever SaveSetting wrote; guarded because a failure before
                // the save leaves no directory.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
