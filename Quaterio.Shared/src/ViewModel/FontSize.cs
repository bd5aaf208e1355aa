/*
 * Pairs a display label with a font size in a list of choices.
 */
namespace Quaterio.Shared.ViewModel
{
    public class FontSize
    {
        public string DisplayName { get; set; }

        public double Size { get; set; }
    }
}
