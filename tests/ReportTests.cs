/*
 * Template path of a report: name without spaces under ~/ReportTemplates; no database needed.
 */
using Xunit;

namespace Business.Tests
{
    public class ReportTests
    {
        [Fact]
        public void TemplatePathOfAReportDropsTheSpacesOfItsName()
        {
            Assert.Equal("~/ReportTemplates/GroupPoint.mrt", HuyetProvider.TakeTemplatePath("Group Point"));
        }
    }
}
