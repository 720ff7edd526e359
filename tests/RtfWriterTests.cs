/*
 * Renders one fixed procedure through RtfWriter and checks the result three ways: the RTF read
 * into a RichTextBox for the text, colour and weight of each line, the element map with each
 * element's line numbers, and the writer's font and colour properties. xUnit builds the
 * VocabularyDialogFixture once, before any test in the class. It makes the first writer while no
 * vocabulary is loaded and answers the file dialog that writer opens, so later writers find the
 * vocabulary already loaded.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PseudocodeEditorWrapper;
using RALMEFEN.i2Doc.DesignElementTypes;
using RALMEFEN.i2Doc.DesignModel;
using RALMEFEN.i2Doc.PseudocodeVocabulary;
using RTFWriter;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Makes the first RtfWriter of the process while no vocabulary is loaded, and answers the
    /// open-file dialog that it shows with the shipped vocabulary file, as a user would.
    /// </summary>
    public class VocabularyDialogFixture
    {
        /// <summary>
        /// These two fields count the distinct dialogs seen after the first writer and after the
        /// second; the last test expects 1 for both.
        /// </summary>
        public int DialogsBeforeSecondWriter;
        public int DialogsAfterSecondWriter;
        public bool PopulatedBeforeFirstWriter;
        /// <summary>
        /// Holds the forms seen so far, each counted once however many ticks find it still open.
        /// </summary>
        private ArrayList dialogs = new ArrayList();

        public VocabularyDialogFixture()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PseudocodeVocabulary.txt");
            PopulatedBeforeFirstWriter = PseudocodeVocabulary.Populated;
            // A Windows Forms timer ticks through the thread's message loop. The modal dialog runs
            // that loop while the constructor below blocks, so AnswerDialogs is called during the
            // wait.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate { AnswerDialogs(file); };
            timer.Start();
            // The first writer, made with no vocabulary loaded, opens the dialog; the second
            // should open none.
            new RtfWriter();
            DialogsBeforeSecondWriter = dialogs.Count;
            new RtfWriter();
            DialogsAfterSecondWriter = dialogs.Count;
            timer.Stop();
            // If the dialog was never answered, the vocabulary is loaded directly so that the
            // other tests still have it.
            if (!PseudocodeVocabulary.Populated)
            {
                PseudocodeVocabulary.PopulateVocab(file);
            }
        }

        private void AnswerDialogs(string file)
        {
            // OpenForms is copied first because clicking a button closes a form, which would
            // change the collection while it is being walked.
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                if (!dialogs.Contains(form))
                    dialogs.Add(form);
                // The file-name box is the ComboBox level with the "File name:" label; comparing
                // exact types leaves out ComboBox subclasses.
                Control label = null;
                foreach (Control c in form.Controls)
                    if (c is Label && c.Text == "File name:")
                        label = c;
                foreach (Control c in form.Controls)
                {
                    if (label != null && c.GetType() == typeof(ComboBox) && c.Top == label.Top)
                        c.Text = file;
                    // A form with that label gets the path and a click on Open; any other form is
                    // cancelled.
                    if (c is Button && c.Text == (label != null ? "Open" : "Cancel"))
                        ((Button)c).PerformClick();
                }
            }
        }
    }

    public class RtfWriterTests : IClassFixture<VocabularyDialogFixture>
    {
        private VocabularyDialogFixture fixture;

        public RtfWriterTests(VocabularyDialogFixture fixture)
        {
            this.fixture = fixture;
        }

        private static CodeElement Add(CodeElement parent, string type, string text)
        {
            CodeElement e = new CodeElement(type, text);
            parent.AddChild(e);
            return e;
        }

        private static Procedure BuildProcedure()
        {
            Procedure proc = new Procedure("Main");
            CodeElement ifs = Add(proc, ElementType.IfStatement, "if x > 0");
            // Braces, a backslash and a non-ASCII letter check that the text survives the writer's
            // escaping.
            Add(ifs, ElementType.AssignmentOperation, "y = {a} \\ \u00e9");
            Add(Add(ifs, ElementType.ElseIfStatement, "else if x < 0"), ElementType.AssignmentOperation, "y = 2");
            Add(Add(ifs, ElementType.ElseStatement, "else"), ElementType.AssignmentOperation, "y = 3");
            CodeElement repeat = Add(proc, ElementType.RepeatUntilStatement, "repeat");
            repeat.TextConditionOnEndLine = " x = 10";
            Add(repeat, ElementType.AssignmentOperation, "x = x + 1");
            Add(proc, ElementType.WhileStatement, "while ready");
            CodeElement usingBlock = Add(proc, "UsingStatement", "using (f)");
            usingBlock.IsCodeSpecific = true;
            usingBlock.IsComposite = true;
            usingBlock.CodeSpecificType = "using";
            Add(usingBlock, ElementType.AssignmentOperation, "n = f.Read()");
            Add(proc, ElementType.AssignmentOperation, "check it").IsSuspect = true;
            CodeElement forLoop = Add(proc, ElementType.ForStatement, "for i = 1 to 3");
            forLoop.IsSemanticallySuspect = true;
            Add(forLoop, ElementType.AssignmentOperation, "z = i");
            CodeElement locked = Add(proc, ElementType.IfStatement, "if done");
            locked.IsLocked = true;
            Add(locked, ElementType.AssignmentOperation, "stop");
            return proc;
        }

        private static RichTextBox Show(RtfWriter writer)
        {
            // Reading the RTF back through a RichTextBox tests what a viewer shows rather than the
            // exact RTF text.
            RichTextBox box = new RichTextBox();
            box.Rtf = writer.Rtf;
            return box;
        }

        private static Color ColourAt(RichTextBox box, int line, int column)
        {
            // Lines count from 0 and column 0 is the first character; a child line starts with a
            // tab, so column 1 is its first letter.
            box.Select(box.GetFirstCharIndexFromLine(line) + column, 1);
            return box.SelectionColor;
        }

        private static bool BoldAt(RichTextBox box, int line, int column)
        {
            box.Select(box.GetFirstCharIndexFromLine(line) + column, 1);
            return box.SelectionFont.Bold;
        }

        [Fact]
        public void RendersAProcedureThatARichTextBoxShows()
        {
            RtfWriter writer = new RtfWriter();
            writer.WriteRtfFile(BuildProcedure());
            Assert.StartsWith(@"{\rtf1", writer.Rtf);
            RichTextBox box = Show(writer);

            string[] expected = {
                "if x > 0", "\ty = {a} \\ \u00e9", "else if x < 0", "\ty = 2", "else", "\ty = 3", "end if",
                "repeat", "\tx = x + 1", "until x = 10",
                "while ready", "\t", "end while",
                "using (f)", "\tn = f.Read()", "end using",
                "check it",
                "for i = 1 to 3", "\tz = i", "end for",
                "if done", "\tstop", "end if" };
            // An empty while body still gets a line holding only its tab.
            Assert.Equal(expected, box.Text.TrimEnd('\n').Split('\n'));

            // Keywords are blue and bold, and other text is black and plain; on the until line,
            // the keyword and the condition after it follow this rule too.
            Assert.Equal(Color.Blue.ToArgb(), ColourAt(box, 0, 0).ToArgb());
            Assert.True(BoldAt(box, 0, 0));
            Assert.Equal(Color.Black.ToArgb(), ColourAt(box, 0, 3).ToArgb());
            Assert.False(BoldAt(box, 0, 3));
            Assert.Equal(Color.Blue.ToArgb(), ColourAt(box, 9, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), ColourAt(box, 9, 6).ToArgb());
            // The code-specific using lines are aqua and the suspect line red and bold. Every line
            // of the semantically suspect for is gray, including its body, and the locked if keeps
            // its keyword black and plain.
            Assert.Equal(Color.Aqua.ToArgb(), ColourAt(box, 13, 0).ToArgb());
            Assert.Equal(Color.Aqua.ToArgb(), ColourAt(box, 15, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), ColourAt(box, 16, 0).ToArgb());
            Assert.True(BoldAt(box, 16, 0));
            Assert.Equal(Color.Gray.ToArgb(), ColourAt(box, 17, 0).ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), ColourAt(box, 18, 1).ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), ColourAt(box, 19, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), ColourAt(box, 20, 0).ToArgb());
            Assert.False(BoldAt(box, 20, 0));
            Assert.Equal(Color.Black.ToArgb(), ColourAt(box, 21, 1).ToArgb());
        }

        [Fact]
        public void MapsEachElementToItsLines()
        {
            RtfWriter writer = new RtfWriter();
            Procedure proc = BuildProcedure();
            writer.WriteRtfFile(proc);
            string first = writer.Rtf;
            writer.WriteRtfFile(proc);
            // Writing the same procedure again gives identical RTF rather than adding to the first
            // output.
            Assert.Equal(first, writer.Rtf);

            ArrayList top = writer.PseudoElementList;
            Assert.Equal(7, top.Count);
            PseudocodeElement ifs = (PseudocodeElement)top[0];
            Assert.Equal("if", ifs.PseudoType);
            Assert.Equal(0, ifs.LineNumber);
            Assert.True(ifs.ContainsEndTag);
            Assert.Equal(6, ifs.EndTagLineNum);
            Assert.Equal(3, ifs.ChildPseudoElementList.Count);
            PseudocodeElement assignment = (PseudocodeElement)ifs.ChildPseudoElementList[0];
            // The bare text carries a two-space indent and shows the special characters unescaped.
            Assert.Equal("  y = {a} \\ \u00e9", assignment.FormattedTextBare);
            Assert.Equal(1, assignment.LineNumber);
            // -10 marks an element with no end line.
            Assert.Equal(-10, assignment.EndTagLineNum);
            PseudocodeElement elseIf = (PseudocodeElement)ifs.ChildPseudoElementList[1];
            Assert.Equal("else if", elseIf.PseudoType);
            Assert.Equal(2, elseIf.LineNumber);
            // A branch ends on the line where the next branch or the end if starts: the else-if
            // runs from 2 to 4 and the else from 4 to 6.
            Assert.Equal(4, elseIf.EndTagLineNum);
            PseudocodeElement elseBranch = (PseudocodeElement)ifs.ChildPseudoElementList[2];
            Assert.Equal(4, elseBranch.LineNumber);
            Assert.Equal(6, elseBranch.EndTagLineNum);

            PseudocodeElement whileLoop = (PseudocodeElement)top[2];
            Assert.Equal(10, whileLoop.LineNumber);
            Assert.Equal(12, whileLoop.EndTagLineNum);
            PseudocodeElement suspect = (PseudocodeElement)top[4];
            Assert.True(suspect.IsDisplayedAsSuspect);
            Assert.Equal(16, suspect.LineNumber);
            PseudocodeElement forLoop = (PseudocodeElement)top[5];
            Assert.True(forLoop.IsDisplayedAsSemanticallySuspect);
            Assert.Equal(19, forLoop.EndTagLineNum);
            Assert.Equal(22, ((PseudocodeElement)top[6]).EndTagLineNum);
        }

        [Fact]
        public void FontAndColourSettingsReachTheRtf()
        {
            RtfWriter writer = new RtfWriter();
            Font keywordFont = new Font(FontFamily.GenericMonospace, 10, FontStyle.Italic);
            writer.KeywordFont = keywordFont;
            writer.KeywordColour = Color.Green;
            writer.NormalColour = Color.Purple;
            writer.SuspectSyntaxColour = Color.Orange;
            writer.WriteRtfFile(BuildProcedure());
            RichTextBox box = Show(writer);

            // The first two characters are the keyword if, which must show the writer's keyword
            // font, style and colour.
            box.Select(0, 2);
            Assert.Equal(keywordFont.Name, box.SelectionFont.Name);
            Assert.True(box.SelectionFont.Italic);
            Assert.Equal(Color.Green.ToArgb(), box.SelectionColor.ToArgb());
            Assert.Equal(Color.Purple.ToArgb(), ColourAt(box, 0, 3).ToArgb());
            Assert.Equal(Color.Orange.ToArgb(), ColourAt(box, 16, 0).ToArgb());
        }

        [Fact]
        public void FirstWriterAsksForTheVocabularyAndLaterOnesDoNot()
        {
            // The fixture saw one dialog for the first writer and none more for the second, and
            // the loaded vocabulary supplies until as the repeat end.
            Assert.False(fixture.PopulatedBeforeFirstWriter);
            Assert.Equal(1, fixture.DialogsBeforeSecondWriter);
            Assert.Equal(1, fixture.DialogsAfterSecondWriter);
            Assert.True(PseudocodeVocabulary.Populated);
            Assert.Equal("until", PseudocodeVocabulary.PseudoVocab.RepeatEnd);
        }
    }
}
