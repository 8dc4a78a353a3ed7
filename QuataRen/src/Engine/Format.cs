using System.Text.RegularExpressions;

namespace QuataRen.Engine
{
    internal static class Format
    {
        /// <summary>
        /// A text is a formula when, with its [parameter] and $[[global]name]] tokens taken as
        /// numbers, it holds an arithmetic operator between numbers and nothing but numbers,
        /// operators, brackets and spaces, e.g. "[PRICE]*[COUNT]" or "(1+2)/3".
        /// </summary>
        internal static bool IsFormatString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            string rest = Regex.Replace(text, @"\$\[\[global\][^\]]+\]\]|\[[^\[\]]+\]", "0");
            return Regex.IsMatch(rest, @"^[\s(]*\d[\d.\s()]*([-+*/%][\s(]*\d[\d.\s()]*)+$");
        }
    }
}
