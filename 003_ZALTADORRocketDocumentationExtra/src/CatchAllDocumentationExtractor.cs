/*
 * Picks how to extract documentation for a design model element: it tries the XML-style extractor
 * first, then the Javadoc-style one, and returns null when neither finds documentation.
 */
using RALMEFEN.i2Doc.DesignModel;

namespace ZALTADOR.Rocket.DocumentationExtraction
{
    public class CatchAllDocumentationExtractor
    {
        public DocumentationElement ExtractDocumentation(DesignModelElement dme) 
        {
            // XML is checked first, so notes that both extractors recognize are parsed as XML.
            if (new XMLDocumentationExtractor().ContainsDocumentation(dme))
            {
                return new XMLDocumentationExtractor().ExtractDocumentation(dme);
            }
            else if (new JavadocDocumentationExtractor().ContainsDocumentation(dme))
            {
                return new JavadocDocumentationExtractor().ExtractDocumentation(dme);
            }
            else
            {
                return null;
            }
        }
    }
}
