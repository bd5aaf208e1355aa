/*
 * A dialogue speaker with name, flag and portrait addresses; FormatKey joins ordinal and index,
 * e.g. 5 and 1 give "5_s1".
 */
namespace Quaterio.Shared.Model
{
    public class Speaker
    {
        public int Ordinal { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string FlagUrl { get; set; }
        public string PortraitUrl { get; set; }

        public static string FormatKey(int ordinal, int index)
        {
            return ordinal + "_s" + index;
        }
    }
}
