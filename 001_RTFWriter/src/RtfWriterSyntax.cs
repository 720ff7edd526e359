/*
 * Supplies, as static properties with fixed values, the RTF control words the writer emits for
 * colour and font selection, size, bold and italic, paragraph breaks and tabs. GetStyle turns a
 * Font's bold and italic flags into control words. Most values carry no trailing delimiter, so the
 * caller must separate them from any text that follows.
 */
using System.Drawing;

namespace RTFWriter
{
    /// <summary>
    /// This class encapsulates the relevant RTF syntax that is used in the RTF Writer.
    /// </summary>
    class RtfWriterSyntax
    {
        /// <summary>
        /// Always emits an explicit on or off word for both bold and italic, so a style left set by
        /// earlier text cannot carry over. Example: a bold, non-italic font gives \b\i0. A null
        /// font throws on the first property read.
        /// </summary>
        public static string GetStyle(Font font)
        {
            string style = "";

            if (font.Bold)
            {
                style += BoldStyleOn;
            }
            else
            {
                style += BoldStyleOff;
            }

            if (font.Italic)
            {
                style += ItalicStyleOn;
            }
            else
            {
                style += ItalicStyleOff;
            }

            return style;
        }

        public static string NormalColour
        {
            get
            {
                // Selects entry 1 of the writer's colour table, the normal colour.
                return @"\cf1";
            }
        }

        public static string HighlightColour
        {
            get
            {
                // Entry 2 of the writer's colour table, the keyword colour; the suspect syntax,
                // suspect semantics and code specific colours follow at 3 to 5.
                return @"\cf2";
            }
        }

        public static string SuspectSyntaxColour
        {
            get
            {
                return @"\cf3";
            }
        }

        public static string SuspectSemanticsColour
        {
            get
            {
                return @"\cf4";
            }
        }

        public static string CodeSpecificColour
        {
            get
            {
                return @"\cf5";
            }
        }

        public static string NormalFont
        {
            get
            {
                // Each font property selects its font of the writer's font table, f0 to f4.
                return @"\f0";
            }
        }

        public static string KeywordFont
        {
            get
            {
                return @"\f1";
            }
        }

        public static string SuspectSyntaxFont
        {
            get
            {
                return @"\f2";
            }
        }

        public static string SuspectSemanticsFont
        {
            get
            {
                return @"\f3";
            }
        }

        public static string CodeSpecificFont
        {
            get
            {
                return @"\f4";
            }
        }

        /// <summary>
        /// RTF measures font size in half-points, so 20 selects 10-point text.
        /// </summary>
        public static string FontSize
        {
            get
            {
                return @"\fs20";
            }
        }

        public static string BoldStyleOn
        {
            get
            {
                return @"\b";
            }
        }

        /// <summary>
        /// The zero parameter switches bold off; \i0 below does the same for italic.
        /// </summary>
        public static string BoldStyleOff
        {
            get
            {
                return @"\b0";
            }
        }

        public static string ItalicStyleOn
        {
            get
            {
                return @"\i";
            }
        }

        public static string ItalicStyleOff
        {
            get
            {
                return @"\i0";
            }
        }

        /// <summary>
        /// The line break inside the verbatim string ends the \par word and is ignored by RTF
        /// readers, so it only splits the RTF source into lines. The break is whatever line ending
        /// the source file uses.
        /// </summary>
        public static string Paragraph
        {
            get
            {
                return @"\par
";
            }
        }

        public static string Tab
        {
            get
            {
                return @"\tab";
            }
        }
    }
}
