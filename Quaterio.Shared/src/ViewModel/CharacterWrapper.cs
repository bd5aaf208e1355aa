/*
 * Holds one string, given at construction, as a read-only Character value.
 */
namespace Quaterio.Shared.ViewModel
{
    public class CharacterWrapper
    {
        public CharacterWrapper(string character)
        {
            Character = character;
        }

        public string Character { get; }
    }
}
