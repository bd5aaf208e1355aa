/*
 * Builds script URLs for comprehension quizzes and video quizzes under a server base address, and
 * tells which band of fifty ordinals a quiz falls in. Both URLs pad the key to four digits.
 */
namespace Quaterio.Shared.Tools
{
    public static class QuizAddressFormatter
    {
        public static string GetFormattedQuizAddress(int key, int ordinal)
        {
            string quizName = null;
            var keyString = key.ToString().PadLeft(4, '0');

            // The ordinal's range picks the file name: 7 gives Q007, 850 gives T850, 950 gives
            // Q950, 1100 gives 1100 and 1180 gives T1180. Zero or a negative ordinal leaves
            // quizName null, so the name before ".js" is empty.
            if (ordinal >= 1 && ordinal <= 800)
            {
                quizName = $"Q{ordinal.ToString().PadLeft(3, '0')}";
            }
            else if (ordinal >= 801 && ordinal <= 900)
            {

                quizName = $"T{ordinal}";
            }
            else if (ordinal >= 901 && ordinal <= 1000)
            {

                quizName = $"Q{ordinal}";

            }
            else if (ordinal >= 1001 && ordinal <= 1150)
            {
                quizName = $"{ordinal}";

            }
            else if (ordinal >= 1151 && ordinal <= 1200)
            {
                quizName = $"T{ordinal}";

            }
            else if (ordinal >= 1201)
            {

                quizName = $"{ordinal}";
            }

            return $"{ServerAddress.Get("https://quizcontent.example/", "quiz")}comprehensionquiz/{keyString}/{quizName}.js";
        }

        public static string GetFormattedVideoQuizAddress(int key, string id)
        {

            string keyString = key.ToString().PadLeft(4, '0');
            return $"{ServerAddress.Get("https://quizcontent.example/", "quiz")}videoquiz/{keyString}/V{id}.js";
        }

        public static bool GetIsOddGroup(int ordinal)
        {
            // Integer division puts 1–50 in group 0 and 51–100 in group 1, so 60 is odd and 120
            // (group 2) is not.
            var group = (ordinal - 1) / 50;
            var isOddGroup = group % 2 == 1;
            return isOddGroup;
        }
    }
}
