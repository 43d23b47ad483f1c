using System;
using System.IO;
using System.Reflection;
using System.Text;
using MarcEdit;
using MarcEdit.Essentials;
using Xunit;

namespace EditorStart.Tests
{
    public class NormalizationSettingTests
    {
        // Preferences "Enforce Defined Normalization" with FormD saved: after a start, the editor's record objects
        // enforce it and the text the editor writes is decomposed.
        [Fact]
        public void Enforce_normalization_saved_in_preferences_is_used_by_the_editor_after_a_start()
        {
            string root = Path.Combine(Path.GetTempPath(), "menorm_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "marcedit75", "configs"));
            File.WriteAllText(Path.Combine(root, "marcedit75", "configs", "config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><default><firstrun>false</firstrun></default>" +
                "<settings><autoupdate>0</autoupdate><check4settingsonline>0</check4settingsonline>" +
                "<forceNormalization>true</forceNormalization><utfnotation>kd</utfnotation></settings></appsettings>");
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            try
            {
                // "/oai" with a job file that does not exist: the program starts up and does nothing else.
                typeof(SubMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new[] { "/oai", Path.Combine(root, "none.oai") } });
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
            Assert.True(cglobal.mglobal.CreateMEditObject().EnforceNormalization);
            Assert.Equal("Mu\u0308ller", StringNormalizations.WrapNormalization("M\u00fcller", Encoding.UTF8));
        }
    }
}
