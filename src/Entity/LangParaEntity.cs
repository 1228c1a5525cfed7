/*
 * Caller-side copy of a LangPara row, field for field.
 */
namespace Entity
{
    public class LangParaEntity
    {
        public int AutoID { get; set; }
        public string LangID { get; set; }
        public string UserKey { get; set; }
        public string Value { get; set; }
    }
}
