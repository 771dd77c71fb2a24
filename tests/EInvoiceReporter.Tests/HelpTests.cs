using Xunit;

namespace EInvoiceReporter.Tests
{
    public class HelpTests
    {
        [Fact]
        public void HelpListsModesAndParameters()
        {
            var run = Programs.Mono(Programs.Reporter, "-h -service");
            Assert.Equal(0, run.ExitCode);
            foreach (var text in new[] { "ANNUL:", "IQ:", "-mode <mode>", "-navurl <url>", "-connProvider <provider>", "-dataProvider <provider>" })
                Assert.Contains(text, run.Output);
        }
    }
}
