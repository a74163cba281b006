/*
 * Pairs one key with eight language columns; GetLocaleString picks a column by exact culture code,
 * so "ru-RU" reads RuValue.
 */
namespace Ixrolia.Globalization
{
    public class LocaleResourceDto
    {
        public string Key { get; set; }
        public string TrValue { get; set; }
        public string EnValue { get; set; }
        public string BgValue { get; set; }
        public string HuValue { get; set; }
        public string UzValue { get; set; }
        public string AzValue { get; set; }
        public string RuValue { get; set; }
        public string UkValue { get; set; }
    }
}
