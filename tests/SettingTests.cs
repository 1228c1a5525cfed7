/*
 * Settings start at their defaults and a saved change is read back.
 */
using Entity;
using Xunit;

namespace Business.Tests
{
    public class SettingTests : TestDatabase
    {
        [Fact]
        public void SettingsStartAtTheirDefaultsAndAreSaved()
        {
            MainSystemParaEntity settings = AdminProvider.GetSysParaValue();
            Assert.Equal(new[] { "5", "10", "#FF0000", "#FFFF00", "#00FF00" }, new[] { settings.PointRadius.Value, settings.PointHumanRadius.Value, settings.ColorPoint.Value, settings.ColorPointSelected.Value, settings.BorderColotPointHuman.Value });

            // Only ColorPoint changes; the rest are saved back as read.
            settings.ColorPoint.Value = "#0000FF";
            Assert.True(AdminProvider.SaveSysPara(settings));
            Assert.Equal("#0000FF", AdminProvider.GetSysParaValue().ColorPoint.Value);
        }
    }
}
