using System.Drawing;

namespace RTFWriter
{
    /// <summary>
    /// This class encapsulates the relevant RTF syntax that is used in the RTF Writer.
    /// </summary>
    class RtfWriterSyntax
    {
        /// <summary>
        /// Always emits both an on and an off control word, so the style never carries over from
        /// the previous run of text.
        /// </summary>
        public static string GetStyle(Font font)
        {
            string style = "";

            if (font.Bold)
            {
                // Written with no trailing space, so the caller must add a delimiter before any
                // text that could run into the control word.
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
                string colour = @"\cf1";
                return colour;
            }
        }

        public static string HighlightColour
        {
            get
            {
                // Entry 2 of the writer's colour table, the keyword colour; the suspect syntax,
                // suspect semantics and code specific colours follow at 3 to 5.
                string colour = @"\cf2";
                return colour;
            }
        }

        public static string SuspectSyntaxColour
        {
            get
            {
                string colour = @"\cf3";
                return colour;
            }
        }

        public static string SuspectSemanticsColour
        {
            get
            {
                string colour = @"\cf4";
                return colour;
            }
        }

        public static string CodeSpecificColour
        {
            get
            {
                string colour = @"\cf5";
                return colour;
            }
        }

        public static string NormalFont
        {
            get
            {
                // Each font property selects its font of the writer's font table, f0 to f4.
                string font = @"\f0";
                return font;
            }
        }

        public static string KeywordFont
        {
            get
            {
                string font = @"\f1";
                return font;
            }
        }

        public static string SuspectSyntaxFont
        {
            get
            {
                string font = @"\f2";
                return font;
            }
        }

        public static string SuspectSemanticsFont
        {
            get
            {
                string font = @"\f3";
                return font;
            }
        }

        public static string CodeSpecificFont
        {
            get
            {
                string font = @"\f4";
                return font;
            }
        }

        public static string FontSize
        {
            get
            {
                // RTF measures font size in half-points, so 20 gives 10-point text.
                string size = @"\fs20";
                return size;
            }
        }

        public static string BoldStyleOn
        {
            get
            {
                string style = @"\b";
                return style;
            }
        }

        public static string BoldStyleOff
        {
            get
            {
                string style = @"\b0";
                return style;
            }
        }

        public static string ItalicStyleOn
        {
            get
            {
                string style = @"\i";
                return style;
            }
        }

        public static string ItalicStyleOff
        {
            get
            {
                string style = @"\i0";
                return style;
            }
        }

        public static string Paragraph
        {
            get
            {
                // The line break after the control word is part of the verbatim string; it ends
                // the control word and keeps the output readable, and RTF ignores it.
                string par = @"\par
";
                return par;
            }
        }

        public static string Tab
        {
            get
            {
                string tab = @"\tab";
                return tab;
            }
        }
    }
}
