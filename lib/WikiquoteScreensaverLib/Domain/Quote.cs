namespace WikiquoteScreensaverLib.Domain {
    /// <summary>
    /// A quote and its topic, the title of the Wikiquote page it was on.
    /// </summary>
    public sealed class Quote {

        public string Text { get; set; }

        public string Topic { get; set; }
    }
}
