using System;
using System.Collections;
using System.Text;
using System.Drawing;

using RALMEFEN.i2Doc.DesignModel;
using RALMEFEN.i2Doc.DesignElementTypes;

using PseudocodeEditorWrapper;

namespace RTFWriter
{
	/// <summary>
	/// Serves to turn pseudocode elements to rich text format (rtf).
	/// </summary>
	public class RtfWriter
	{
		private StringBuilder rtf;
		private ArrayList pseudoElementList;
		
		private PseudoVocabManager pvm;

		private int lineNum;
		
		// Font and colour for pseudocode display during validation
		private Font normalFont;
		private Font keywordFont;
		private Font suspectSyntaxFont;
		private Font suspectSemanticsFont;
		private Font codeSpecificFont;	
		
		private Color normalColour;
		private Color keywordColour;
		private Color suspectSyntaxColour;
		private Color suspectSemanticsColour;
		private Color codeSpecificColour;

        public string Rtf
        {
            get
            {
                return this.rtf.ToString();
            }
        }

        public Font KeywordFont
        {
            set { this.keywordFont = value; }
        }

        public Color KeywordColour
        {
            set { this.keywordColour = value; }
        }

        public Font NormalFont
        {
            set { this.normalFont = value; }
        }

        public Color NormalColour
        {
            set { this.normalColour = value; }
        }

        public Font CodeSpecificFont
        {
            set { this.codeSpecificFont = value; }
        }

        public Color CodeSpecificColour
        {
            set { this.codeSpecificColour = value; }
        }

        public Font SuspectSyntaxFont
        {
            set { this.suspectSyntaxFont = value; }
        }

        public Color SuspectSyntaxColour
        {
            set { this.suspectSyntaxColour = value; }
        }

        public Font SuspectSemanticsFont
        {
            set { this.suspectSemanticsFont = value; }
        }

        public Color SuspectSemanticsColour
        {
            set { this.suspectSemanticsColour = value; }
        }

        public ArrayList PseudoElementList
        {
            get 
            {
                // Returns the live list, not a copy, so callers see and can change the writer's
                // own elements.
                return this.pseudoElementList;
            }
        }

		/// <summary>
		/// Constructor - set up fonts and colours
		/// </summary>
		public RtfWriter()
		{
            this.rtf = new StringBuilder();
            this.pseudoElementList = new ArrayList();

			this.pvm = new PseudoVocabManager();

			// font
			this.normalFont =
				new Font("Arial", 10, FontStyle.Regular);
			this.keywordFont =
				new Font("Arial", 10, FontStyle.Bold);
			this.suspectSyntaxFont =
				new Font("Arial", 10, FontStyle.Bold);
			this.suspectSemanticsFont =
				new Font("Arial", 10, FontStyle.Bold);
			this.codeSpecificFont =
				new Font("Arial", 10, FontStyle.Regular);

			// colour
			this.normalColour = Color.Black;
			this.keywordColour = Color.Blue;
			this.suspectSyntaxColour = Color.Red;
			this.suspectSemanticsColour = Color.Gray;
			this.codeSpecificColour = Color.Aqua;

			this.lineNum = 0;
		}

		/// <summary>
		/// Write rtf content
		/// </summary>
		/// <param name="proc"></param>
		public void WriteRtfFile(Procedure proc)
		{
			// initialisation: each call gives one document, its lines numbered from 0
			this.pseudoElementList.Clear();
			this.rtf.Length = 0;
			this.lineNum = 0;
			
			// The header opens the document's group, and the brace after the body closes it.
			this.WriteHeader();
			this.WriteBody(proc);			
			this.rtf.Append("}");
		}

		/// <summary>
		/// Write rtf header
		/// </summary>
		private void WriteHeader()
		{
			// The group opened here is never closed in this method. Its closing brace is the one
			// WriteRtfFile appends after the body.
			string header = @"{\rtf1\ansi";

			this.rtf.Append(header);

			this.WriteFontTable();
			this.WriteColourTable();
		}
		
		/// <summary>
		/// Write font table content
		/// </summary>
		private void WriteFontTable()
		{
			// Fonts are written in the fixed order f0 to f4. RtfWriterSyntax font codes select by
			// index, so reordering these entries changes which style each code picks.
			this.rtf.Append(@"{\fonttbl");

			// 5 font tables are required for displaying pseudocode in the pseudocode editor
			// 1. normal, 2. keyword, 3. suspect syntax, 4. suspect semantics, 5. code specific
			string normalFontTb =
				@"{\f0\fmodern\fprq1 " + this.normalFont.Name + @";}";
			string keywordFontTb =
				@"{\f1\fmodern\fprq1 " + this.keywordFont.Name + @";}";
			string suspectSyntaxFontTb =
				@"{\f2\fmodern\fprq1 " + this.suspectSyntaxFont.Name + @";}";
			string suspectSemanticsFontTb =
				@"{\f3\fmodern\fprq1 " + this.suspectSemanticsFont.Name + @";}";
			string codeSpecificFontTb =
				@"{\f4\fmodern\fprq1 " + this.codeSpecificFont.Name + @";}";

			this.rtf.Append(normalFontTb + keywordFontTb + suspectSyntaxFontTb + suspectSemanticsFontTb + codeSpecificFontTb);

			this.rtf.Append(@"}");
		}
		
		/// <summary>
		/// Write colour table content
		/// </summary>
		private void WriteColourTable()
		{
			// Colour entries follow the same fixed order as the font table, after an empty entry 0
			// that stands for the default colour. RtfWriterSyntax colour codes select by position
			// (cf1 to cf5), so keep both orders in step.
			this.rtf.Append(@"{\colortbl;");

			// 5 colour tables are required for displaying pseudocode in the pseudocode editor
			// 1. normal, 2. keyword, 3. suspect syntax, 4. suspect semantics, 5. code specific
			string normalColourTb =
				@"\red" + this.normalColour.R +
				@"\green" + this.normalColour.G +
				@"\blue" + this.normalColour.B + @";";
			string keywordColourTb =
				@"\red" + this.keywordColour.R +
				@"\green" + this.keywordColour.G +
				@"\blue" + this.keywordColour.B + @";";
			string suspectSyntaxColourTb =
				@"\red" + this.suspectSyntaxColour.R +
				@"\green" + this.suspectSyntaxColour.G +
				@"\blue" + this.suspectSyntaxColour.B + @";";
			string suspectSemanticsColourTb =
				@"\red" + this.suspectSemanticsColour.R +
				@"\green" + this.suspectSemanticsColour.G +
				@"\blue" + this.suspectSemanticsColour.B + @";";
			string codeSpecificColourTb =
				@"\red" + this.codeSpecificColour.R +
				@"\green" + this.codeSpecificColour.G +
				@"\blue" + this.codeSpecificColour.B + @";";

			this.rtf.Append(normalColourTb + keywordColourTb +
				suspectSyntaxColourTb + suspectSemanticsColourTb + codeSpecificColourTb);	
			
			this.rtf.Append(@"}");
		}

		/// <summary>
		/// Write rtf body
		/// </summary>
		/// <param name="proc"></param>
		private void WriteBody(Procedure proc)
		{
			// start document
			string startDoc = @"\pard"; // paragraph
			this.rtf.Append(startDoc);

			// write proc detail
			this.WriteProcedure(proc, 0, false, false, null);
		}

		/// <summary>
		/// Write procedure
		/// </summary>
		/// <param name="element"></param>
		/// <param name="tabNum"></param>
		/// <param name="displayAsSynSuspect"></param>
		/// <param name="displayAsSemSuspect"></param>
		/// <param name="childList"></param>
		private void WriteProcedure(CodeElement element, int tabNum, bool displayAsSynSuspect, bool displayAsSemSuspect, ArrayList childList)
		{
			if (!(element is Procedure))
			{
				// pseudocode element
				PseudocodeElement pseudo = new PseudocodeElement();
				pseudo.CodeElement = element;

				// Syntax suspicion takes precedence: once displayAsSynSuspect is set, the semantic
				// flag has no visible effect because WriteStartTag tests syntax first.
				if (element.IsSuspect)
				{
					displayAsSynSuspect = true;
				}
				else if (element.IsSemanticallySuspect)
				{
					displayAsSemSuspect = true;
				}

				this.WriteStartTag(element, tabNum,
					displayAsSynSuspect, displayAsSemSuspect, pseudo);

				// write sub-elements
				if (element.ChildNum == 0)
				{
					// write <p> for an empty element that is neither an assignment nor an intermediate element
					if (!(element.Type == ElementType.AssignmentOperation ||
						this.pvm.IsIntermediateElement(element.Type)))
					{
						// An empty block still gets one indented blank paragraph, so the editor
						// has a line to type into. lineNum must advance to keep later line numbers
						// aligned with the text.
						string tabs = this.GetTabs(tabNum + 1, true);
						this.rtf.Append(tabs +
							RtfWriterSyntax.Paragraph);
						this.lineNum++;
					}
				}
				else
				{
					for (int i = 0; i < element.ChildNum; i++)
					{
						CodeElement subElement =
							(CodeElement)element.GetChildAt(i);

						// Intermediate children stay at the parent's indent, so the branch keyword
						// lines up with its opening keyword and only the children inside it are
						// indented.
						if (this.pvm.IsIntermediateElement(subElement.Type))
						{
							// this is for no tabs in front of elseif/elseif
							this.WriteProcedure(subElement, tabNum,
								displayAsSynSuspect, displayAsSemSuspect,
								pseudo.ChildPseudoElementList);
						}
						else
						{
							this.WriteProcedure(subElement, tabNum + 1,
								displayAsSynSuspect, displayAsSemSuspect,
								pseudo.ChildPseudoElementList);
						}
					}
				}

				this.WriteEndTag(element, tabNum,
					displayAsSynSuspect, displayAsSemSuspect, pseudo);

				// The element is added to its parent's list only after all its children and its
				// end tag are written. So each list is in document order, and WriteEndTag can read
				// the finished child list.
				childList.Add(pseudo);
			}
			else
			{
				// procedure
				for (int i = 0; i < element.ChildNum; i++)
				{
					CodeElement subElement = (CodeElement)element.GetChildAt(i);
					// Top-level elements start with suspect flags cleared. Inside a branch the
					// flags are passed down, so a suspect element colours its whole subtree.
					this.WriteProcedure(subElement, tabNum, false, false, this.pseudoElementList);
				}
			}
		}
		
		/// <summary>
		/// Write start tag
		/// </summary>
		/// <param name="codeElement"></param>
		/// <param name="tabNum"></param>
		private void WriteStartTag(CodeElement codeElement, int tabNum,
			bool displayAsSynSuspect, bool displayAsSemSuspect, PseudocodeElement pseudo)
		{
			// get pseudocode type
			string pseudoType =
				this.pvm.GetCorrespondingPseudoType(codeElement.Type);
			pseudo.PseudoType = pseudoType;
			
			// Recorded before anything is written, so this is the line the element's text starts
			// on.
			pseudo.LineNumber = this.lineNum;

			// Initialising tabs

			// formatted text bare - no rtf syntax - for checking up contents in the editor 
			string pseudoTabs = this.GetTabs(tabNum, false);
			// The bare text uses two spaces per level and no rtf codes, so the editor can compare
			// it with the plain text it shows.
			pseudo.FormattedTextBare = pseudoTabs +
				codeElement.Text.Trim();

			// Formatted text - use tabs to indent the subcomponents 
			pseudoTabs = this.GetTabs(tabNum, true);


			// element text
			string elementText = codeElement.Text.Trim();

			if (displayAsSynSuspect)
			{
				// display as suspect syntax
				this.rtf.Append(
					pseudoTabs +
					RtfWriterSyntax.SuspectSyntaxColour +
					RtfWriterSyntax.SuspectSyntaxFont +
					RtfWriterSyntax.FontSize +
					RtfWriterSyntax.GetStyle(this.suspectSyntaxFont) +
					" " + ValidateText(elementText));

				// recover it to normal font
				this.rtf.Append(
					RtfWriterSyntax.NormalColour +
					RtfWriterSyntax.NormalFont +
					RtfWriterSyntax.FontSize +
					RtfWriterSyntax.GetStyle(this.normalFont) +
					RtfWriterSyntax.Paragraph);

				pseudo.IsDisplayedAsSuspect = true;
			}
			else if (displayAsSemSuspect)
			{
				// display as suspect semantics
				this.rtf.Append(
					pseudoTabs +
					RtfWriterSyntax.SuspectSemanticsColour +
					RtfWriterSyntax.SuspectSemanticsFont +
					RtfWriterSyntax.FontSize +
					RtfWriterSyntax.GetStyle(this.suspectSemanticsFont) +
					" " + ValidateText(elementText));

				// recover it to normal font
				this.rtf.Append(
					RtfWriterSyntax.NormalColour +
					RtfWriterSyntax.NormalFont +
					RtfWriterSyntax.FontSize +
					RtfWriterSyntax.GetStyle(this.normalFont) +
					RtfWriterSyntax.Paragraph);

				pseudo.IsDisplayedAsSemanticallySuspect = true;
			}
			else if (codeElement.IsCodeSpecific)
			{
				// display as code specific
				// no validation is required
				this.rtf.Append(
					pseudoTabs +
					RtfWriterSyntax.CodeSpecificColour +
					RtfWriterSyntax.CodeSpecificFont +
					RtfWriterSyntax.FontSize +
					RtfWriterSyntax.GetStyle(this.codeSpecificFont) +
					" " + ValidateText(elementText));

				// recover it to normal font
				this.rtf.Append(
					RtfWriterSyntax.NormalColour +
					RtfWriterSyntax.NormalFont +
					RtfWriterSyntax.FontSize +
					RtfWriterSyntax.GetStyle(this.normalFont) +
					RtfWriterSyntax.Paragraph);
			}
			else if (codeElement.Type == ElementType.AssignmentOperation ||
						codeElement.IsLocked)
			{
				// assignments and locked elements
				// display text with normal font
				this.rtf.Append(
					pseudoTabs +
					RtfWriterSyntax.NormalColour +
					RtfWriterSyntax.NormalFont +
					RtfWriterSyntax.FontSize + 
					RtfWriterSyntax.GetStyle(this.normalFont) +
					" " + ValidateText(elementText) +
					RtfWriterSyntax.Paragraph);

			}
			else
			{
				// displayed with highlighter - bold and colour

				string keyword = elementText;
				
				// The first pseudoType.Length characters are taken as the keyword, so the element
				// text is assumed to begin with its pseudo type. Text no longer than the type is
				// shown entirely as keyword.
				if (elementText.Length > pseudoType.Length)
				{
					keyword = elementText.Remove(pseudoType.Length);
				}

				this.rtf.Append(
					pseudoTabs +
					RtfWriterSyntax.HighlightColour +
					RtfWriterSyntax.KeywordFont +
					RtfWriterSyntax.FontSize + 
					RtfWriterSyntax.GetStyle(this.keywordFont) +
					" " + ValidateText(keyword)); // display keyword with the keyword font
					
				// Text no longer than the keyword has nothing after it, so only the style reset
				// and paragraph end are written.
				if (elementText.Length <= pseudoType.Length)
				{
					// do, else, forever
					// display colons after keyword with normal font
					this.rtf.Append(
						RtfWriterSyntax.NormalColour + 
						RtfWriterSyntax.NormalFont +
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.normalFont) +
						RtfWriterSyntax.Paragraph);
				}
				else
				{
					// display other text with the normal font
					this.rtf.Append(
						RtfWriterSyntax.NormalColour +
						RtfWriterSyntax.NormalFont +
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.normalFont) +
						" " +
						ValidateText(elementText.Remove(0, pseudoType.Length)) +
						RtfWriterSyntax.Paragraph);
				}
			}

			// Each start tag takes exactly one line. LineNumber was recorded before this
			// increment, so it holds the zero-based line of this element.
			this.lineNum++;
		}
		
		/// <summary>
		/// Encodes non-ascii characters in the text
		/// </summary>
		/// <param name="value">original text</param>
		/// <returns>original text applied with encoding non-ascii characters</returns>
		private string EncodeNonAsciiCharacters(string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in value)
			{
				if (c > 127)
				{
					// encode non-ascii characters
					string encodedString =
						@"\u" + ((int)c).ToString() + "?";
					sb.Append(encodedString);
				}
				else
				{
					// don't encode ascii characters
					sb.Append(c);
				}
			}

			// return encoded string
			return sb.ToString();
		}

		/// <summary>
		/// Write end tag
		/// </summary>
		/// <param name="codeElement"></param>
		/// <param name="tabNum"></param>
		/// <param name="displayAsSynSuspect"></param>
		/// <param name="displayAsSemSuspect"></param>
		/// <param name="pseudo"></param>
		private void WriteEndTag(CodeElement codeElement, int tabNum,
			bool displayAsSynSuspect, bool displayAsSemSuspect, PseudocodeElement pseudo)
		{
			// get the end tag
			string endTag =
				this.pvm.GetCorrespondingEndTag(codeElement);

			// The end tag uses the element's own indent, so it lines up with its start tag.
			string tabs = this.GetTabs(tabNum, true);

			// EndTagLineNum initialising
			pseudo.EndTagLineNum = -10;

			// print the end tag
			if (endTag != "")
			{
				pseudo.ContainsEndTag = true;
				pseudo.EndTagLineNum = this.lineNum;

				if (displayAsSynSuspect)
				{
					// display as suspect syntax
					this.rtf.Append(
						tabs +
						RtfWriterSyntax.SuspectSyntaxColour +
						RtfWriterSyntax.SuspectSyntaxFont +
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.suspectSyntaxFont) +
						" " +
						ValidateText(endTag) +
						ValidateText(codeElement.TextConditionOnEndLine));

					// recover it to normal font
					this.rtf.Append(
						RtfWriterSyntax.NormalColour +
						RtfWriterSyntax.NormalFont +
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.normalFont) +
						RtfWriterSyntax.Paragraph);
				}
				else if (displayAsSemSuspect)
				{
					// display as suspect semantics
					this.rtf.Append(
						tabs +
						RtfWriterSyntax.SuspectSemanticsColour +
						RtfWriterSyntax.SuspectSemanticsFont +
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.suspectSemanticsFont) +
						" " +
						ValidateText(endTag) +
						ValidateText(codeElement.TextConditionOnEndLine));

					// recover it to normal font
					this.rtf.Append(
						RtfWriterSyntax.NormalColour +
						RtfWriterSyntax.NormalFont +
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.normalFont) +
						RtfWriterSyntax.Paragraph);
				}
				else if (codeElement.IsCodeSpecific)
				{
					// display as code specific
					// no validation is required
					this.rtf.Append(
						tabs +
						RtfWriterSyntax.CodeSpecificColour +
						RtfWriterSyntax.CodeSpecificFont + 
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.codeSpecificFont) +
						" " +
						ValidateText(endTag));

					// recover it to normal font
					this.rtf.Append(
						RtfWriterSyntax.NormalColour +
						RtfWriterSyntax.NormalFont +
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.normalFont) +
						RtfWriterSyntax.Paragraph);
				}
				else
				{
					// displayed with highlighter - bold and colour
					this.rtf.Append(
						tabs +
						RtfWriterSyntax.HighlightColour +
						RtfWriterSyntax.KeywordFont +
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.keywordFont) +
						" " +
						ValidateText(endTag));

					// the end line's condition, if any, with the normal font
					this.rtf.Append(
						RtfWriterSyntax.NormalColour +
						RtfWriterSyntax.NormalFont +
						RtfWriterSyntax.FontSize + 
						RtfWriterSyntax.GetStyle(this.normalFont) +
						" " +
						ValidateText(codeElement.TextConditionOnEndLine) +
						RtfWriterSyntax.Paragraph);
				}

				// lineNum only advances when an end tag line is actually written.
				this.lineNum++;
			}

			// in the case that child elements don't contain end tags
			if (this.pvm.IsIntermediateElement(codeElement.Type))
			{
				// The next-sibling check only runs when the parent is a Procedure, so intermediate
				// elements nested elsewhere get their end line from the backward pass over their
				// parent's children.
				if (codeElement.Parent is Procedure)
				{
					if (DesignModelUtils.GetNextSibling(
						codeElement.Parent, codeElement)
						!= null)
					{
						// this is not the last else element, so there is an end tag
						pseudo.ContainsEndTag = true;
						// The next sibling starts on the current line, so that line also ends this
						// element.
						pseudo.EndTagLineNum = this.lineNum;
					}
					else
					{
						// this is the last else element
						if (codeElement.ChildNum != 0)
						{
							pseudo.ContainsEndTag = true;
							// The last intermediate element with children shares the line just
							// written by its last child, so it takes the previous line rather than
							// the current one.
							pseudo.EndTagLineNum = this.lineNum - 1;
						}
					}
				}
			}
				
			// Starts from this element's end-tag line, which is still -10 when no end tag was
			// written and no intermediate rule applied.
			int currentLineNum = pseudo.EndTagLineNum;

			// Walks children last to first so each intermediate child's end line is the start line
			// of the branch after it. The last one takes this element's end-tag line. Example: if
			// at line 2, else at line 5, end tag at line 7 gives else end 7 and if end 5.
			for (int i = pseudo.ChildPseudoElementList.Count - 1; i >= 0; i--)
			{
				PseudocodeElement child =
					(PseudocodeElement)pseudo.ChildPseudoElementList[i];
				
				if (this.pvm.IsIntermediateElement(child.CodeElement.Type))
				{
					child.ContainsEndTag = true;
					child.EndTagLineNum = currentLineNum;
					currentLineNum = child.LineNumber;
				}
			}
		}

		/// <summary>
		/// Get tabs for paragraph indentation
		/// </summary>
		/// <param name="tabNum">number of indentation</param>
		/// <param name="rtfSyntax">whether it will be displayed with rtf syntax or not</param>
		/// <returns>tabs where each indentation has tab spaces (2)</returns>
		private string GetTabs(int tabNum, bool rtfSyntax)
		{
			string tab = "";

			// Zero or negative indent gives an empty string. Each level adds one rtf tab code, or
			// two spaces in bare text.
			if (tabNum > 0)
			{
				// append 2 tab spaces for each paragraph indentation
				for (int i = tabNum; i > 0; i--)
				{
					if (rtfSyntax)
					{
						tab += RtfWriterSyntax.Tab;
					}
					else
					{
						tab += "  ";
					}
				}
			}

			return tab;
		}

		/// <summary>
		/// Validates text using a simple encoding method
		/// </summary>
		/// <param name="text">The text can be either keyword, or text box content</param>
		/// <returns>validated text</returns>
		private string ValidateText(string text)
		{
			string validatedText = text;
			// characters {, } and \, can cause problem in displaying text
			// so we have to encode those characters as follows

			if (validatedText.Contains(@"\"))
			{
				// Backslashes must be escaped first. Otherwise the backslashes added for braces
				// below would be doubled again.
				validatedText =
					validatedText.Replace(@"\", @"\\");
			}
			if (validatedText.Contains("{"))
			{
				validatedText =
					validatedText.Replace("{", "\\{");
			}
			if (validatedText.Contains("}"))
			{
				validatedText =
					validatedText.Replace("}", "\\}");
			}

			// this converts from unicode to ascii
			validatedText =
				EncodeNonAsciiCharacters(validatedText);

			return validatedText;
		}
	}
}
