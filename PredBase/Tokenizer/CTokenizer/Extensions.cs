/*
 * Publishes a static read-only array holding the two file extensions .c and .cpp.
 */
namespace PredBase.Tokenizer.CTokenizer
{
    public class Extensions
    {
        public static readonly string[] CExtensions = { ".c", ".cpp" };
    }
}
