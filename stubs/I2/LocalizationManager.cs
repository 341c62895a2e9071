// Plain stand-in for I2 Localization's LocalizationManager, so that the module runs outside the engine:
// the terms table (term to text) that the host loads; a term it lacks stands for itself.
using System.Collections.Generic;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static Dictionary<string, string> Terms { get; } = new Dictionary<string, string>();

        public static string GetTranslation(string term)
        {
            return term != null && Terms.TryGetValue(term, out string text) ? text : term;
        }
    }
}
