/*
 * Holds one sale line parsed from the semicolon-separated item list. MainWindowViewModel fills
 * ArtTotal as quantity times unit price.
 */
namespace Small_DisplayTS.Infrastructure
{
    public class ItemsClass
    {
        public double ArtStuck { get; set; }
        public int ArtNr { get; set; }
        public string ArtBez { get; set; }
        public double ArtVk { get; set; }
        public double ArtMwSt { get; set; }
        public string ArtTextil { get; set; }
        public double ArtTotal { get; set; }
    }
}
