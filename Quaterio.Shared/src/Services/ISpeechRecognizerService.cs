/*
 * Speech input contract: Recognize takes an expression string and Dictate returns a string.
 */
using System.Threading.Tasks;


namespace Quaterio.Shared.Services
{
    public interface ISpeechRecognizerService
    {
        Task Recognize(string expression);

        Task<string> Dictate();
    }
}
