/*
 * Enumerates ten region languages as named values.
 */
namespace CylaLin
{
    public enum RegionLanguage { English, Russian, French, Spain, German, EasyChinese, ChineseTraditional, Japanese, Korean, Portugeese }
}
