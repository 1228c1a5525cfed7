/*
 * Caller-side copy of a SysPara row: Field name and Value.
 */
namespace Entity
{
    public class SysParaEntity
    {
        public int AutoID { get; set; }
        public string Field { get; set; }
        public string Value { get; set; }
    }
}
