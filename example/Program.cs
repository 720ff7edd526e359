/*
 * Runs three demonstrations in a fixed order. It saves a set of options to options.xml and prints
 * what a freshly loaded store holds. It then writes a small procedure to procedure.rtf and prints
 * the element map the writer built. Last, it prints the documentation read from three sample
 * notes. Files go to the folder given as the first argument, or to the current folder when none is
 * given.
 */
using System;
using System.Collections;
using System.IO;
using PseudocodeEditorWrapper;
using RALMEFEN.i2Doc.DesignElementTypes;
using RALMEFEN.i2Doc.DesignModel;
using RALMEFEN.i2Doc.PseudocodeVocabulary;
using RTFWriter;
using ZALTADOR.General.Options;
using ZALTADOR.Rocket.DocumentationExtraction;

namespace Example
{
    /// <summary>
    /// Shows each library part at work; its output files go to the folder given as the argument.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : ".";
            // CreateDirectory does nothing when the folder already exists, so repeated runs reuse
            // it.
            Directory.CreateDirectory(folder);
            Options(Path.Combine(folder, "options.xml"));
            Pseudocode(Path.Combine(folder, "procedure.rtf"));
            Documentation();
        }

        /// <summary>
        /// Reads the documentation of elements with XML, Javadoc and plain notes.
        /// </summary>
        static void Documentation()
        {
            Console.WriteLine("== Documentation");
            // The three notes are an XML-style block written with // prefixes, a Javadoc block and
            // a plain remark; the catch-all extractor returns null for the last one, so it prints
            // "no documentation".
            string[] notes = {
                "//<summary>\n//Adds two numbers.\n//</summary>\n//<param name=\"a\">First</param>\n" +
                "//<param name=\"b\">Second</param>\n//<returns>The sum</returns>",
                "/**\n * Finds a customer.\n * @param id The customer's number\n * @return The customer, or null\n */",
                "Remember to rename this." };
            foreach (string note in notes)
            {
                DesignModelElement element = new DesignModelElement();
                element.Notes = note;
                DocumentationElement doc = new CatchAllDocumentationExtractor().ExtractDocumentation(element);
                if (doc == null)
                {
                    Console.WriteLine("no documentation");
                    continue;
                }
                Console.WriteLine("summary: " + doc.Summary + "; returns: " + doc.ReturnValue);
                foreach (ParamElement param in doc.Parameters)
                {
                    Console.WriteLine("  param " + param.Name + ": " + param.Description);
                }
            }
        }

        /// <summary>
        /// Adds a code element to a parent and returns it.
        /// </summary>
        static CodeElement Add(CodeElement parent, string type, string text)
        {
            // Returning the new child lets calls nest, so Add(Add(ifs, ...), ...) puts the inner
            // element under the one just added.
            CodeElement e = new CodeElement(type, text);
            parent.AddChild(e);
            return e;
        }

        /// <summary>
        /// Writes a procedure as RTF and prints the element map.
        /// </summary>
        static void Pseudocode(string file)
        {
            Console.WriteLine("== Pseudocode: " + file);
            // The vocabulary must be loaded from the file beside the executable before the
            // RtfWriter is made, because a writer made while no vocabulary is loaded opens a file
            // dialog to ask for it.
            PseudocodeVocabulary.PopulateVocab(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PseudocodeVocabulary.txt"));
            Procedure proc = new Procedure("Main");
            CodeElement ifs = Add(proc, ElementType.IfStatement, "if total > 100");
            // Braces and the backslash are RTF control characters and é is outside ASCII, so this
            // line exercises the writer's escaping; a RichTextBox shows the text unchanged.
            Add(ifs, ElementType.AssignmentOperation, "discount = {10%} of total \\ caf\u00e9");
            Add(Add(ifs, ElementType.ElseIfStatement, "else if total > 50"), ElementType.AssignmentOperation, "discount = 5");
            Add(Add(ifs, ElementType.ElseStatement, "else"), ElementType.AssignmentOperation, "discount = 0");
            CodeElement repeat = Add(proc, ElementType.RepeatUntilStatement, "repeat");
            // The end line is the vocabulary's repeat-end word followed by this text, so the
            // leading space separates them, as in "until count = 10".
            repeat.TextConditionOnEndLine = " count = 10";
            Add(repeat, ElementType.AssignmentOperation, "count = count + 1");
            // A suspect element is drawn in the suspect colour, which is red and bold unless the
            // writer is told otherwise.
            Add(proc, ElementType.AssignmentOperation, "total = ?").IsSuspect = true;
            // UsingStatement is not one of the ElementType values; marking it code-specific and
            // composite with CodeSpecificType "using" makes the writer give it a body and an "end
            // using" line.
            CodeElement usingBlock = Add(proc, "UsingStatement", "using (file)");
            usingBlock.IsCodeSpecific = true;
            usingBlock.IsComposite = true;
            usingBlock.CodeSpecificType = "using";
            Add(usingBlock, ElementType.AssignmentOperation, "line = file.ReadLine()");

            RtfWriter writer = new RtfWriter();
            writer.WriteRtfFile(proc);
            // Rtf holds the text from the last WriteRtfFile call.
            File.WriteAllText(file, writer.Rtf);
            PrintElements(writer.PseudoElementList, "");
        }

        /// <summary>
        /// Prints each element with its lines, and its children indented below it.
        /// </summary>
        static void PrintElements(ArrayList elements, string indent)
        {
            foreach (PseudocodeElement e in elements)
            {
                Console.WriteLine(indent + "line " + e.LineNumber +
                    (e.ContainsEndTag ? " to " + e.EndTagLineNum : "") +
                    " [" + e.PseudoType + "] " + e.FormattedTextBare.Trim());
                PrintElements(e.ChildPseudoElementList, indent + "  ");
            }
        }

        /// <summary>
        /// Changes options of each type, saves them, and prints what a new store loads.
        /// </summary>
        static void Options(string file)
        {
            Console.WriteLine("== Options: " + file);
            // The store loads options.xml at construction when the file exists, so on a second run
            // the GetOrCreate calls find the saved options and only set their values.
            OptionStore store = new OptionStore(file);
            OptionGroup view = store.GetOrCreateOptionGroup("View");
            view.GetOrCreateBooleanOption("ShowLineNumbers").Value = true;
            view.GetOrCreateDoubleOption("Zoom").Value = 1.25;
            view.GetOrCreateIntegerOption("TabWidth").Value = 4;
            view.GetOrCreateStringOption("Theme").Value = "Dark";
            ListOption recent = view.GetOrCreateListOption("RecentFiles");
            // Clearing first keeps a rerun from appending to the list loaded from the file.
            // Re-adding the same two values leaves the list clean, so a rerun that changes nothing
            // saves nothing.
            recent.Clear();
            recent.AddValue("first.txt");
            recent.AddValue("second.txt");
            store.GetOrCreateOptionGroup("Editor").GetOrCreateStringOption("Font").Value = "Courier New";
            // Save writes the whole store, and only when some option differs from its last clean
            // value.
            store.Save();

            // A second store read from the same file shows exactly what was persisted; stores
            // enumerate their groups and groups enumerate their options.
            foreach (OptionGroup group in new OptionStore(file))
            {
                Console.WriteLine(group.Name);
                foreach (Option option in group)
                {
                    ListOption list = option as ListOption;
                    // List options print their values joined by commas, as in "first.txt,
                    // second.txt"; other options print StringValue.
                    string value = list == null ? option.StringValue : string.Join(", ", list.List.ToArray());
                    Console.WriteLine("  " + option.GetType().Name + " " + option.Name + " = " + value);
                }
            }
        }
    }
}
