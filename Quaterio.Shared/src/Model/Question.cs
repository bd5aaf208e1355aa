/*
 * A comprehension question with its choices; FormatKey joins ordinal and index, e.g. 4 and 0 give
 * "4_q0".
 */
namespace Quaterio.Shared.Model
{
    public class Question
    {
        public int Index { get; set; }
        public string Key { get; set; }
        public string Text { get; set; }
        public int[] Answers { get; set; }
        public Choice[] Choices { get; set; }

        public static string FormatKey(int ordinal, int index)
        {
            return ordinal + "_q" + index;
        }
    }
}
