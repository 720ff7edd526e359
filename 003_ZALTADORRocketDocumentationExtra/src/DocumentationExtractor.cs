using System;
using System.Text;
using RALMEFEN.i2Doc.DesignModel;

namespace ZALTADOR.Rocket.DocumentationExtraction
{
    /// <summary>
    /// The base of the extractors, each of which reads one style of documentation from the notes
    /// of a design model element.
    /// </summary>
    public abstract class DocumentationExtractor
    {
        /// <summary>
        /// Whether the element's notes hold documentation of this extractor's style
        /// </summary>
        /// <param name="dme">The element</param>
        /// <returns>True when there is documentation to extract</returns>
        public abstract bool ContainsDocumentation(DesignModelElement dme);

        /// <summary>
        /// Reads the documentation of this extractor's style from the element's notes
        /// </summary>
        /// <param name="dme">The element</param>
        /// <returns>The summary, return value and parameters found</returns>
        public abstract DocumentationElement ExtractDocumentation(DesignModelElement dme);

        /// <summary>
        /// Gets the element's notes
        /// </summary>
        /// <param name="dme">The element</param>
        /// <returns>Its notes, empty when it has none</returns>
        protected string GetNotes(DesignModelElement dme)
        {
            return dme.Notes == null ? "" : dme.Notes;
        }

        /// <summary>
        /// Takes the leading // off each line of the text
        /// </summary>
        /// <param name="text">The text</param>
        /// <returns>The text, each line without its leading //</returns>
        protected string RemoveLeadingSlashes(string text)
        {
            StringBuilder output = new StringBuilder();
            foreach (string line in text.Split('\n'))
            {
                string trimmed = line.TrimStart();
                output.AppendLine(trimmed.StartsWith("//") ? trimmed.Substring(2) : line);
            }
            return output.ToString();
        }
    }
}
