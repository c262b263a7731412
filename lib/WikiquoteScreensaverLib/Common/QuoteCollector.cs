using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using WikiquoteScreensaverLib.Domain;

namespace WikiquoteScreensaverLib.Common {
    /// <summary>
    /// Collects the quotes of a random Wikiquote page through the MediaWiki API at the given address.
    /// </summary>
    public sealed class QuoteCollector {

        private const string RANDOM_PAGE_QUERY = "?action=query&generator=random&grnnamespace=0&prop=revisions&rvprop=content&format=xml";

        // Group 1 holds the title of a link section.
        private static readonly Regex HEADING = new Regex(@"^=+\s*(?:(See also|External links)|.*?)\s*=+\s*$", RegexOptions.IgnoreCase);

        // References and templates go, a link becomes its label or target; then emphasis and tags go.
        private static readonly Regex REFERENCES_TEMPLATES_LINKS =
                new Regex(@"<ref[^>]*/>|<ref[^>]*>.*?</ref>|\{\{.*?\}\}|\[\[(?:[^\]|]*\|)?([^\]]*)\]\]");

        private static readonly Regex EMPHASIS_TAGS = new Regex("''+|<[^>]*>");

        private readonly HttpClient _httpClient = new HttpClient();

        private readonly string _apiAddress;

        public QuoteCollector(string apiAddress) {
            this._apiAddress = apiAddress;
            this._httpClient.DefaultRequestHeaders.UserAgent.ParseAdd("WikiquoteScreensaver/1.0");
        }

        public async Task<IList<Quote>> GetQuotesAsync() {
            XElement page = XDocument.Parse(await this._httpClient.GetStringAsync(this._apiAddress + RANDOM_PAGE_QUERY)).Descendants("page").First();
            return ParseQuotes((string)page.Attribute("title"), (string)page.Descendants("rev").First());
        }

        // A quote is a top-level bullet outside the link sections with text left once its markup goes.
        public static IList<Quote> ParseQuotes(string topic, string wikitext) {
            List<Quote> quotes = new List<Quote>();
            bool inLinkSection = false;
            foreach (string line in wikitext.Split('\n')) {
                Match heading = HEADING.Match(line);
                if (heading.Success) {
                    inLinkSection = heading.Groups[1].Success;
                } else if (!inLinkSection && line.StartsWith("*") && !line.StartsWith("**")) {
                    string text = EMPHASIS_TAGS.Replace(REFERENCES_TEMPLATES_LINKS.Replace(line.Substring(1), "$1"), "").Trim();
                    if (text.Length > 0) {
                        quotes.Add(new Quote() { Text = text, Topic = topic });
                    }
                }
            }
            return quotes;
        }
    }
}
