using System;
using System.Collections.Generic;
using RALMEFEN.i2Doc.DesignModel;

namespace ZALTADOR.Rocket.DocumentationExtraction
{
    /// <summary>
    /// Documentation extractor for Javadoc style documentation comments.
    /// The expected format of the documentation string is something like
    ///
    ///         /**
    ///          * This and That. more stuff.
    ///          * @param paramName What it does
    ///          * @param paramName2 What it does
    ///          * @return The return value
    ///          */
    ///
    /// The text before the first tag is the summary; a tag's text may go on over the lines
    /// after it. Tags other than @param and @return are left out.
    /// </summary>
    public class JavadocDocumentationExtractor : ZALTADOR.Rocket.DocumentationExtraction.DocumentationExtractor
    {
        public override bool ContainsDocumentation(DesignModelElement dme)
        {
            string comment = GetComment(this.GetNotes(dme));
            return comment != null && comment.Replace("*", "").Trim() != "";
        }

        public override DocumentationElement ExtractDocumentation(DesignModelElement dme)
        {
            DocumentationElement output = new DocumentationElement();
            string comment = GetComment(this.GetNotes(dme));
            if (comment == null)
            {
                return output;
            }

            // The first block is the summary; each line that starts with a tag begins a new one.
            List<string> blocks = new List<string>();
            blocks.Add("");
            foreach (string line in comment.Split('\n'))
            {
                string text = line.Replace('\t', ' ').Trim();
                if (text.StartsWith("*"))
                {
                    text = text.Substring(1).Trim();
                }
                if (text.StartsWith("@"))
                {
                    blocks.Add(text);
                }
                else if (text != "")
                {
                    blocks[blocks.Count - 1] = (blocks[blocks.Count - 1] + " " + text).Trim();
                }
            }

            if (blocks[0] != "")
            {
                output.Summary = blocks[0];
            }
            for (int i = 1; i < blocks.Count; i++)
            {
                string tag = FirstWord(blocks[i]);
                string rest = blocks[i].Substring(tag.Length).Trim();
                if (tag == "@return" || tag == "@returns")
                {
                    output.ReturnValue = rest;
                }
                else if (tag == "@param" && rest != "")
                {
                    string name = FirstWord(rest);
                    output.Parameters.Add(new ParamElement(name, rest.Substring(name.Length).Trim()));
                }
            }
            return output;
        }

        /// <summary>
        /// Gets the text between the first /** of the notes and the */ after it
        /// </summary>
        /// <returns>The comment's text, or null when the notes hold no such comment</returns>
        private static string GetComment(string notes)
        {
            int start = notes.IndexOf("/**");
            int end = start < 0 ? -1 : notes.IndexOf("*/", start + 3);
            if (end < 0)
            {
                return null;
            }
            return notes.Substring(start + 3, end - start - 3);
        }

        /// <summary>
        /// Gets the text up to the first space
        /// </summary>
        private static string FirstWord(string text)
        {
            int space = text.IndexOf(' ');
            return space < 0 ? text : text.Substring(0, space);
        }
    }
}
