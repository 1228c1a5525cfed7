/*
 * Groups nineteen LangParaEntity rows, one per text named by the property after its Key_ prefix.
 * Each property is a whole row, so a caller reads the text from its Value and sees its language in
 * LangID. The class fills nothing itself: a property no caller has assigned stays null, and
 * reading its Value then throws.
 */
namespace Entity
{
    public class LangMainEntity
    {
        public LangParaEntity Key_Close { get; set; }
        public LangParaEntity Key_BodyPointInfomation { get; set; }
        public LangParaEntity Key_FindPoint { get; set; }
        public LangParaEntity Key_No { get; set; }
        public LangParaEntity Key_Number { get; set; }
        public LangParaEntity Key_Ok { get; set; }
        public LangParaEntity Key_Point { get; set; }
        public LangParaEntity Key_PointGroup { get; set; }
        public LangParaEntity Key_PointInfomation { get; set; }
        public LangParaEntity Key_Setting { get; set; }
        public LangParaEntity Key_ShowGrid { get; set; }
        public LangParaEntity Key_ShowObject { get; set; }
        public LangParaEntity Key_UniversalSearch { get; set; }
        public LangParaEntity Key_Yes { get; set; }
        public LangParaEntity Key_Description { get; set; }
        public LangParaEntity Key_Uses { get; set; }
        public LangParaEntity Key_Treatment { get; set; }
        public LangParaEntity Key_Action { get; set; }
        public LangParaEntity Key_CountAction { get; set; }
    }
}
