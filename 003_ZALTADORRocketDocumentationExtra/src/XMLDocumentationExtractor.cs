using System;
using System.Xml;
using RALMEFEN.i2Doc.DesignModel;

namespace ZALTADOR.Rocket.DocumentationExtraction
{
    /// <summary>
    /// Documentation extractor for XMl style documentation comments.
    /// The expected format of the documentation string is something like
    /// 
    ///         //<summary>
    //          //This and That. more stuff.
    //          //</summary>
    //          //<returns>The return value</returns>
    //          //<param name="paramName">What it does</param>
    //          //<param name="paramName2">What it does</param>
    /// 
    /// 
    /// Note that if there is more than one summary tag or more than one return
    /// tag or multiple tags with the same param name (after removing the leading //),
    /// then the documentation will not be parsed correctly and will not be extracted.
    /// </summary>
    public class XMLDocumentationExtractor : ZALTADOR.Rocket.DocumentationExtraction.DocumentationExtractor
    {


        public override bool ContainsDocumentation(DesignModelElement dme)
        {
            
            string xmlDoc = this.RemoveLeadingSlashes(this.GetNotes(dme));
            try
            {
                XmlDocument doc = new XmlDocument();
                // Wrapping in a single root lets several top-level tags such as summary, returns
                // and param parse as one document.
                doc.LoadXml("<doc>"+xmlDoc+"</doc>");
                 XmlNode node = doc.SelectSingleNode("//doc/summary");
                if (node != null)
                {
                    return true;
                }
                node = doc.SelectSingleNode("//doc/returns");
                if (node != null)
                {
                    return true;
                }
                XmlNodeList paramList = doc.SelectNodes("//doc/param");
                if (paramList.Count > 0)
                {
                    return true;
                }

            }

                
            catch (XmlException)
            {
                // Malformed XML is treated as no XML documentation, so the caller can still try
                // Javadoc.
                return false;
            }
            return false;
        }

        public override DocumentationElement ExtractDocumentation(DesignModelElement dme)
        {
            string xmlDoc = this.RemoveLeadingSlashes(this.GetNotes(dme));
            DocumentationElement output = new DocumentationElement();

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<doc>"+xmlDoc+"</doc>");
                 // SelectSingleNode takes only the first summary, so any later summary tags are
                 // ignored.
                 XmlNode node = doc.SelectSingleNode("//doc/summary");

                if (node != null)
                {
                    output.Summary = node.InnerText.Trim();
                }

                  node = doc.SelectSingleNode("//doc/returns");
                
                if (node != null)
                {
                    output.ReturnValue = node.InnerText.Trim();
                }

                XmlNodeList paramList = doc.SelectNodes("//doc/param");
                foreach (XmlNode paramNode in paramList)
                {
                    // A param without a name attribute is skipped rather than added with an empty
                    // name.
                    if(paramNode.Attributes["name"] != null) {
                        XmlAttribute attr = paramNode.Attributes["name"];
                        string desc= paramNode.InnerText.Trim();
                        // Duplicate names are added as separate entries in document order.
                        ParamElement param = new ParamElement(attr.Value.Trim(), desc);
                        output.Parameters.Add(param);
                    }
                }

            }
                
            catch (XmlException)
            {
                
            }
            // After a parse error the element is returned empty rather than null, since the
            // exception is swallowed.
            return output;
        }
    }
}
