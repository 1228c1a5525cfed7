/*
 * String constants, each equal to its own name minus the Key_ prefix; comparing a SysPara row's
 * Field with one of them picks out that setting's row, whose Value holds the setting.
 */
namespace Common
{
    /// <summary>
    /// The Field names of the settings rows (SysParas).
    /// </summary>
    public class Constances
    {
        public const string Key_PointRadius = "PointRadius";
        public const string Key_PointHumanRadius = "PointHumanRadius";
        public const string Key_ColorPointHuman = "ColorPointHuman";
        public const string Key_ColorPoint = "ColorPoint";
        public const string Key_ColorPointSelected = "ColorPointSelected";
        public const string Key_ColorPointHumanSelected = "ColorPointHumanSelected";
        public const string Key_BorderColorPoint = "BorderColorPoint";
        public const string Key_BorderColorPointHuman = "BorderColorPointHuman";
    }
}
