using System.Collections.Generic;
using System.IO;

namespace RALMEFEN.i2Doc.PseudocodeVocabulary
{
    /// <summary>
    /// The keywords of pseudocode, loaded once from a vocabulary file.
    /// </summary>
    public class PseudocodeVocabulary
    {
        private static bool populated = false;

        /// <summary>
        /// Whether a vocabulary file has been loaded
        /// </summary>
        public static bool Populated
        {
            get { return populated; }
        }

        /// <summary>
        /// Loads the keywords from a vocabulary file: one keyword a line, blank lines left out, in
        /// this order: if, else if, else, end if, for, end for, for each, end for each, while,
        /// end while, do, the end of do, repeat, the end of repeat, switch, case, default,
        /// end switch, select, end select, try, catch, finally, end try.
        /// </summary>
        /// <param name="fileName">The vocabulary file</param>
        public static void PopulateVocab(string fileName)
        {
            List<string> keywords = new List<string>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                string keyword = line.Trim();
                if (keyword != "")
                {
                    keywords.Add(keyword);
                }
            }
            if (keywords.Count != PseudoVocab.keywords.Length)
            {
                throw new InvalidDataException(fileName + " holds " + keywords.Count +
                    " keywords, not " + PseudoVocab.keywords.Length);
            }
            keywords.CopyTo(PseudoVocab.keywords);
            populated = true;
        }

        /// <summary>
        /// The keywords that open (...Start) and close (...End) the blocks of pseudocode.
        /// </summary>
        public class PseudoVocab
        {
            internal static string[] keywords = new string[24];

            public static string IfStart { get { return keywords[0]; } }
            public static string ElseIfStart { get { return keywords[1]; } }
            public static string ElseStart { get { return keywords[2]; } }
            public static string IfEnd { get { return keywords[3]; } }
            public static string ForStart { get { return keywords[4]; } }
            public static string ForEnd { get { return keywords[5]; } }
            public static string ForeachStart { get { return keywords[6]; } }
            public static string ForeachEnd { get { return keywords[7]; } }
            public static string WhileStart { get { return keywords[8]; } }
            public static string WhileEnd { get { return keywords[9]; } }
            public static string DoStart { get { return keywords[10]; } }
            public static string DoEnd { get { return keywords[11]; } }
            public static string RepeatStart { get { return keywords[12]; } }
            public static string RepeatEnd { get { return keywords[13]; } }
            public static string SwitchStart { get { return keywords[14]; } }
            public static string SwitchCaseStart { get { return keywords[15]; } }
            public static string SwitchDefaultStart { get { return keywords[16]; } }
            public static string SwitchEnd { get { return keywords[17]; } }
            public static string SelectStart { get { return keywords[18]; } }
            public static string SelectEnd { get { return keywords[19]; } }
            public static string TryStart { get { return keywords[20]; } }
            public static string CatchStart { get { return keywords[21]; } }
            public static string FinallyStart { get { return keywords[22]; } }
            public static string TryEnd { get { return keywords[23]; } }
        }
    }
}
