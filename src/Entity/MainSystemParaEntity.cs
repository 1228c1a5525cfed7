/*
 * Holds one settings row per property, so a caller reads a setting from that row's Value. The
 * setting's name sits in the row's Field, not in the property, and an unassigned property stays
 * null.
 */
namespace Entity
{
    public class MainSystemParaEntity
    {
        public SysParaEntity PointRadius { get; set; }
        public SysParaEntity PointHumanRadius { get; set; }
        public SysParaEntity ColorPointHuman { get; set; }
        public SysParaEntity ColorPoint { get; set; }
        public SysParaEntity ColorPointSelected { get; set; }
        public SysParaEntity ColorPointHumanSelected { get; set; }
        public SysParaEntity BorderColorPoint { get; set; }
        public SysParaEntity BorderColotPointHuman { get; set; }
    }
}
