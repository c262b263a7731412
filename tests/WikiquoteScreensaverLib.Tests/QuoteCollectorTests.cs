/*
 * Tests QuoteCollector against the local server on port 8931, against a port where nothing
 * answers, and by passing wikitext straight to ParseQuotes.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using WikiquoteScreensaverLib.Common;
using WikiquoteScreensaverLib.Domain;
using WikiquoteScreensaverStubs;
using Xunit;

namespace WikiquoteScreensaverLib.Tests {
    /// <summary>
    /// The collector against the stand-in, and its rules.
    /// </summary>
    public sealed class QuoteCollectorTests {

        [Fact]
        public async Task GetQuotesAsync_ReturnsTheQuoteAndTopicOfTheServedPage() {
            WikiquoteStub.Start(8931);

            // Whichever page file the server picks must give exactly one quote, matching one of
            // the two "Topic: Text" strings below.
            Quote quote = Assert.Single(await new QuoteCollector("http://127.0.0.1:8931/w/api.php").GetQuotesAsync());

            string[] stubQuotes = { "Patience: The kettle boils for those who wait beside it.", "Rivers: A river never asks the stone its name." };
            Assert.Contains(quote.Topic + ": " + quote.Text, stubQuotes);
        }

        [Fact]
        public async Task GetQuotesAsync_ThrowsWhenTheServerDoesNotAnswer() {
            await Assert.ThrowsAsync<HttpRequestException>(new QuoteCollector("http://127.0.0.1:1/w/api.php").GetQuotesAsync);
        }

        [Fact]
        public void ParseQuotes_KeepsTopLevelBulletsWithoutMarkupOutsideLinkSections() {
            // The first bullet drops its references, template, emphasis marks and tags, keeps the
            // link label and target, and is trimmed of its "\r", giving "Label Plain b i tag".
            // Nested, empty and link-section bullets are skipped, and "== Other ==" ends See also,
            // so "Last" is kept.
            string wikitext = "Intro\n* [[A|Label]] [[Plain]]<ref name=\"r\" /> '''b''' ''i''{{t|x}}<ref>r</ref> <b>tag</b>\r\n" +
                    "** Source\n* <ref>r</ref>\n*\n=== See also ===\n* [[X]]\n== Other ==\n* Last\n== External links ==\n* [http://x y]";

            Assert.Equal(new[] { "Label Plain b i tag", "Last" }, QuoteCollector.ParseQuotes("T", wikitext).Select(quote => quote.Text));
            Assert.Empty(QuoteCollector.ParseQuotes("T", "Prose.\n** Source"));
        }
    }
}
