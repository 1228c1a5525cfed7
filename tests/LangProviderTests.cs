/*
 * Reads interface labels by language code; an unknown code gives null labels. Parallel runs are
 * off because each test sets the shared DataDirectory.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Business.Tests
{
    public class LangProviderTests : TestDatabase
    {
        [Fact]
        public void LabelsOfTheLanguageAreRead()
        {
            Assert.Equal("Point information", LangProvider.GetLangMain("en").Key_PointInfomation.Value);
            Assert.Equal("License key", LangProvider.GetLangLogin("en").Key_LicenseKey.Value);
            Assert.Null(LangProvider.GetLangMain("xx").Key_Close);
        }
    }
}
