using System.Drawing;
using System.Runtime.CompilerServices;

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
        [MethodImpl(MethodImplOptions.NoInlining)]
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
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Opens the colour table and holds index 1; the table is left unclosed so the
                // other colour entries can be appended, and the caller has to close the brace
                // after the last one.
                string colour = @"{\colortbl;\red0\green0\blue0;";
                return colour;
            }
        }

        public static string HighlightColour
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each colour entry ends in a semicolon, which RTF needs to separate table
                // entries; appending order fixes each colour's index, starting with this one at 2.
                string colour = @"\red224\green192\blue224;";
                return colour;
            }
        }

        public static string SuspectSyntaxColour
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string colour = @"\red255\green128\blue128;";
                return colour;
            }
        }

        public static string SuspectSemanticsColour
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string colour = @"\red255\green192\blue102;";
                return colour;
            }
        }

        public static string CodeSpecificColour
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string colour = @"\red235\green235\blue235;";
                return colour;
            }
        }

        public static string NormalFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each font property is a complete font table holding one font, so the \f numbers
                // only match when a single table is used.
                string font = @"{\fonttbl{\f0 Courier New;}}";
                return font;
            }
        }

        public static string KeywordFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string font = @"{\fonttbl{\f1 Arial;}}";
                return font;
            }
        }

        public static string SuspectSyntaxFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string font = @"{\fonttbl{\f2 Lucida Console;}}";
                return font;
            }
        }

        public static string SuspectSemanticsFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string font = @"{\fonttbl{\f3 MS Courier;}}";
                return font;
            }
        }

        public static string CodeSpecificFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string font = @"{\fonttbl{\f4 Courier;}}";
                return font;
            }
        }

        public static string FontSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // RTF measures font size in half-points, so 20 gives 10-point text.
                string size = @"\fs20";
                return size;
            }
        }

        public static string BoldStyleOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string style = @"\b";
                return style;
            }
        }

        public static string BoldStyleOff
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string style = @"\b0";
                return style;
            }
        }

        public static string ItalicStyleOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string style = @"\i";
                return style;
            }
        }

        public static string ItalicStyleOff
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string style = @"\i0";
                return style;
            }
        }

        public static string Paragraph
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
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
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string tab = @"\tab";
                return tab;
            }
        }
    }
}
