using I2.Loc;

namespace Library.Localization
{
    public static class GlobalLocalize
    {
        /// <summary>
        /// The term's text, or the key where there is none.
        /// </summary>
        public static string Localize(string key)
        {
            return LocalizationManager.GetTranslation(key);
        }
    }
}
