using System;
using System.IO;
using System.Text;

namespace Small_DisplayTS.Helpers
{
    [Flags]
    public enum StrExtractFlags
    {
        None,
        IgnoreCase
    }

    public static class StringHelper
    {
        /// <summary>
        /// Returns an empty string when the name is empty or the file does not exist; reads with
        /// the system ANSI code page.
        /// </summary>
        public static string ReadFile(string sFilename)
        {
            string rc = "";
            if (!string.IsNullOrEmpty(sFilename))
                if (File.Exists(sFilename))
                {
                    using (var reader = new StreamReader(sFilename, Encoding.Default, false))
                    {
                        rc = reader.ReadToEnd();
                    }
                }

            return rc;
        }

        /// <summary>
        /// Counts delimiter matches, a match at index 0 included, so ",a,b" and "a,b,c" both
        /// give 2.
        /// </summary>
        public static int Occurs(this string input, string trennzeichen)
        {
            if (trennzeichen.Length == 0) throw new Exception("Trennzeichen darf nicht leer sein");
            int count = 0;
            int position = input.IndexOf(trennzeichen, 0);
            if (position >= 0)
            {
                for (; position >= 0; position = input.IndexOf(trennzeichen, position + trennzeichen.Length))
                {
                    count++;
                }
                return count;
            }

            return 0;
        }

        /// <summary>
        /// Returns the whole string when it is shorter than nDigits; a negative nDigits throws from
        /// Substring.
        /// </summary>
        public static string Left(this string cExpression, int nDigits)
        {
            if (cExpression.Length <= nDigits - 1) return cExpression;

            return cExpression.Substring(0, nDigits);
        }

        /// <summary>
        /// Returns the 1-based element of input split by trennzeichen, e.g. "a;b;c" with ";" and 2
        /// gives "b"; an element beyond the count gives "".
        /// </summary>
        public static string GetWordNum(this string input, string trennzeichen, int element)
        {
            if (trennzeichen.Length == 0) throw new Exception("Trennzeichen darf nicht leer sein");
            if (element <= 0) throw new Exception("Element muss > 0 sein");
            int occurs = input.Occurs(trennzeichen) + 1;
            if (element > occurs) //Element Ez > Anzahl vorhandene Trennzeichen(+1)
            {
                return "";
            }

            if (element == 1 && occurs == 1) return input; //Wort kommt nur einmal vor
            if (element == 1 && occurs > 1)
            {
                int pos1 = input.IndexOf(trennzeichen, 0); //Wort ist nicht am Ende
                return input.Left(pos1);
            }

            if (element == occurs) //Wort ist am Ende
            {
                int pos1 = input.LastIndexOf(trennzeichen);
                return input.Substring(pos1 + trennzeichen.Length);
            }

            // pos1 and pos2 are the delimiters before and after the element; for "a;b;c", element
            // 2, they are 1 and 3, giving Substring(2, 1) = "b".
            if (element > 1 && occurs > 1)
            {
                int pos1 = 0;
                int pos2 = 0;
                int count = 0;
                for (int p = input.IndexOf(trennzeichen, 0);
                     p >= 0;
                     p = input.IndexOf(trennzeichen, p + trennzeichen.Length))
                {
                    count++;
                    if (count == element - 1) pos1 = p;
                    if (count == element) pos2 = p;
                }

                return input.Substring(pos1 + trennzeichen.Length, pos2 - pos1 - trennzeichen.Length);
            }

            //Sollte ich eigentlich niemals kommen!
            throw new Exception("Unerwarteter Sonderfall?!");
        }

        /// <summary>
        ///     Extract string occurence between two delimiters (begin and end parameters).
        ///     <para />
        ///     i.e.: returns 'bcd' from 'abcde' searching between 'a' as begin and 'e' as end.
        /// </summary>
        /// <param name="searchExpression">String expression which will be searched.</param>
        /// <param name="beginDelim">Begin delimiter string.</param>
        /// <param name="endDelim">End delimiter string.</param>
        /// <param name="occurence">Occurence (cycles of search), 1 is default.</param>
        /// <param name="flags">StrExtractFlags (None or IgnoreCase)</param>
        /// <returns>String or empty string if no occurences founded</returns>
        public static string StrExtract(
            this string searchExpression, string beginDelim, string endDelim, int occurence = 1,
            StrExtractFlags flags = StrExtractFlags.None)
        {
            // A null searchExpression throws here; an empty one returns "".
            if (searchExpression.Length == 0)
                return string.Empty;

            var toSearch = searchExpression;
            var bDelim = beginDelim;
            var eDelim = endDelim;

            // Only exactly IgnoreCase lowers the strings; ToLower is culture-sensitive while the
            // searches below are ordinal.
            if (flags == StrExtractFlags.IgnoreCase)
            {
                toSearch = toSearch.ToLower();
                bDelim = bDelim.ToLower();
                eDelim = eDelim.ToLower();
            }

            var startingIndex = -1;
            var endingIndex = -1;

            // Each pass starts from just after the previous begin delimiter, so occurence 2 finds
            // the second one.
            for (var i = 0; i < occurence; i++)
            {
                startingIndex = toSearch.IndexOf(bDelim, startingIndex == -1 ? 0 : startingIndex, StringComparison.Ordinal);
                if (startingIndex == -1)
                    return string.Empty;


                // Uses the original delimiter length, which matches the lowered one only if
                // lowering kept the length.
                startingIndex += beginDelim.Length;
            }

            if (startingIndex == searchExpression.Length)
                return string.Empty;

            // The end delimiter is searched only after the chosen begin delimiter; an empty result
            // also means it was not found.
            endingIndex = toSearch.IndexOf(eDelim, startingIndex, StringComparison.Ordinal);
            if (endingIndex == -1)
                return string.Empty;

            return searchExpression.Substring(startingIndex, endingIndex - startingIndex);
        }
    }
}
