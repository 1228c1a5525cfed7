/*
 * Groups the LangParaEntity rows of the login texts, one property per text, each named with a Key_
 * prefix.
 */
namespace Entity
{
    public class LangLoginEntity
    {
        public LangParaEntity Key_PleaseSignIn { get; set; }
        public LangParaEntity Key_Language { get; set; }
        public LangParaEntity Key_Login { get; set; }
        public LangParaEntity Key_Username { get; set; }
        public LangParaEntity Key_LicenseKey { get; set; }
    }
}
