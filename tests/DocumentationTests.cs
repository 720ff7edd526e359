/*
 * Checks the XML, Javadoc and catch-all documentation extractors, each reading the Notes of a
 * design model element built by WithNotes. The two note constants are shared, and the catch-all
 * test joins them to see which format wins.
 */
using RALMEFEN.i2Doc.DesignModel;
using Xunit;
using ZALTADOR.Rocket.DocumentationExtraction;

namespace Tests
{
    public class DocumentationTests
    {
        private static DesignModelElement WithNotes(string notes)
        {
            DesignModelElement element = new DesignModelElement();
            element.Notes = notes;
            return element;
        }

        /// <summary>
        /// The indented second line and the returns tag placed before the parameters show that
        /// spaces before // and the order of tags do not matter.
        /// </summary>
        private const string XmlNotes =
            "//<summary>\n  //Adds two numbers.\n//</summary>\n//<returns>The sum</returns>\n" +
            "//<param name=\"a\">First</param>\n//<param name=\"b\">Second</param>";

        /// <summary>
        /// The summary runs over two lines and the second parameter's description continues on an
        /// indented line, so continuation lines must be joined with single spaces: "Adds two
        /// numbers, then rounds." and "Second number".
        /// </summary>
        private const string JavadocNotes =
            "/**\n * Adds two numbers,\n * then rounds.\n * @param a First\n * @param b Second\n *   number\n * @return The sum\n */";

        [Fact]
        public void ReadsXmlDocumentation()
        {
            XMLDocumentationExtractor extractor = new XMLDocumentationExtractor();
            Assert.True(extractor.ContainsDocumentation(WithNotes(XmlNotes)));
            DocumentationElement doc = extractor.ExtractDocumentation(WithNotes(XmlNotes));
            Assert.Equal("Adds two numbers.", doc.Summary);
            Assert.Equal("The sum", doc.ReturnValue);
            Assert.Equal(2, doc.Parameters.Count);
            Assert.Equal("a", doc.Parameters[0].Name);
            Assert.Equal("First", doc.Parameters[0].Description);
            Assert.Equal("b", doc.Parameters[1].Name);

            // An unclosed summary and an element with no notes both count as having no
            // documentation.
            Assert.False(extractor.ContainsDocumentation(WithNotes("//<summary>open")));
            Assert.False(extractor.ContainsDocumentation(new DesignModelElement()));
        }

        [Fact]
        public void ReadsJavadocDocumentation()
        {
            JavadocDocumentationExtractor extractor = new JavadocDocumentationExtractor();
            Assert.True(extractor.ContainsDocumentation(WithNotes(JavadocNotes)));
            DocumentationElement doc = extractor.ExtractDocumentation(WithNotes(JavadocNotes));
            Assert.Equal("Adds two numbers, then rounds.", doc.Summary);
            Assert.Equal("The sum", doc.ReturnValue);
            Assert.Equal(2, doc.Parameters.Count);
            Assert.Equal("a", doc.Parameters[0].Name);
            Assert.Equal("First", doc.Parameters[0].Description);
            Assert.Equal("b", doc.Parameters[1].Name);
            Assert.Equal("Second number", doc.Parameters[1].Description);

            // A block counts only if it opens with two stars and is closed.
            Assert.False(extractor.ContainsDocumentation(WithNotes("/** never closed")));
            Assert.False(extractor.ContainsDocumentation(WithNotes("/* plain */")));
        }

        [Fact]
        public void CatchAllTakesXmlThenJavadocElseNull()
        {
            CatchAllDocumentationExtractor extractor = new CatchAllDocumentationExtractor();
            // When both formats are present, the XML reading wins.
            Assert.Equal("Adds two numbers.", extractor.ExtractDocumentation(WithNotes(XmlNotes + "\n" + JavadocNotes)).Summary);
            // A stray < in the notes does not stop the fall-back to Javadoc; notes in neither
            // format give null.
            Assert.Equal("Adds two numbers, then rounds.", extractor.ExtractDocumentation(WithNotes("a < b\n" + JavadocNotes)).Summary);
            Assert.Null(extractor.ExtractDocumentation(WithNotes("Just a note.")));
        }
    }
}
