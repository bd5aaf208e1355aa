/*
 * One line of a dialogue; FormatKey joins the lesson ordinal and line index, e.g. 5 and 2 give
 * "5_m2".
 */
namespace Quaterio.Shared.Model
{
    public class Message
    {
        public int Ordinal { get; set; }
        public string Key { get; set; }
        public int Index { get; set; }
        public string Sender { get; set; }
        public bool IsYouSide { get; set; }
        public string Text { get; set; }

        public static string FormatKey(int ordinal, int index)
        {
            return ordinal + "_m" + index;
        }
    }
}
