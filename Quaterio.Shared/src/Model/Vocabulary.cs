/*
 * A vocabulary expression with its explanation, audio address and ordinal.
 */
namespace Quaterio.Shared.Model
{
    public class Vocabulary
    {
        public string Expression { get; set; }
        public string Explanation { get; set; }
        public string AudioUrl { get; set; }
        public int Ordinal { get; set; }
    }
}
