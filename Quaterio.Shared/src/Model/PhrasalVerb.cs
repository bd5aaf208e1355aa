/*
 * A phrasal verb with its explanation and example sentences.
 */
namespace Quaterio.Shared.Model
{
    public class PhrasalVerb
    {
        public string Verb { get; set; }
        public string Explanation { get; set; }
        public string[] Examples { get; set; }
    }
}
