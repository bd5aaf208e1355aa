/*
 * A quiz answer choice; FormatKey appends its index to the question key, e.g. "3_q1" and 2 give
 * "3_q1_c2".
 */
namespace Quaterio.Shared.Model
{
    public class Choice
    {
        public int Index { get; set; }
        public string Key { get; set; }
        public string Text { get; set; }

        public static string FormatKey(string questionKey, int index)
        {
            return questionKey + "_c" + index;
        }
    }
}
