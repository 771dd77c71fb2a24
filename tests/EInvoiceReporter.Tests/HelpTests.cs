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

        [Fact]
        public void RepeatedParameterStopsTheStartAndUnknownModeIsReported()
        {
            var repeated = Programs.Mono(Programs.Reporter, "-service -mode T -mode A").Output;
            Assert.Contains("Program indítási hiba", repeated);
            Assert.Contains("IncorrectParametersException", repeated);
            Assert.DoesNotContain("Token kérés indítása", repeated);
            Assert.Contains("Ismeretlen mode: Z", Programs.Mono(Programs.Reporter, "-service -mode z").Output);
        }
    }
}
