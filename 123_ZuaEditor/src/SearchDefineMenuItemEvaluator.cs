/*
 * Menu condition that holds only when an editor is active, nothing is selected, the caret position
 * is not negative and the word at the caret is non-blank and not "function". Scanning forward from
 * the caret past letters, digits and whitespace must also reach an opening parenthesis. It
 * therefore accepts a caret on "print" in "print (x)" and rejects one on a plain variable.
 */
using System;
using ICSharpCode.Core;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Editor;

namespace ZuaEditor
{
	public class SearchDefineMenuItemEvaluator : IConditionEvaluator
    {
        public bool IsValid(object parameter, Condition condition)
        {
            bool valid = true;

            ITextEditor editor = SD.GetActiveViewContentService<ITextEditor>();
            if (editor == null)
            {
                valid = false;
            }

            if (valid)
            {
                string word = editor.SelectedText;

                if (editor.SelectionStart >= 0)
                {
                    // A non-empty selection turns the item off; only the caret position is
                    // checked.
                    if (word.Length <= 0)
                    {
                        int start = editor.SelectionStart;
                        word = DocumentUtilities.GetWordAt(editor.Document, editor.SelectionStart);

                        if (!string.IsNullOrWhiteSpace(word) && !word.Equals("function"))
                        {
                            if (!word.Equals("function"))
                            {
                                // The scan stops at the first character that is neither a letter,
                                // a digit nor whitespace, and that character must be '('. For
                                // example, "foo (1)" passes, while "foo.bar" stops at '.'. An
                                // underscore also stops the scan, and running to the end of the
                                // text yields '\0'.
                                int index = start;
                                char ch = index < editor.Document.TextLength ? editor.Document.GetCharAt(index) : '\0';
                                while (index < editor.Document.TextLength)
                                {
                                    if (!Char.IsLetterOrDigit(ch) && !Char.IsWhiteSpace(ch))
                                    {
                                        break;
                                    }

                                    index++;
                                    ch = index < editor.Document.TextLength ? editor.Document.GetCharAt(index) : '\0';
                                }

                                if (!ch.Equals('('))
                                {
                                    valid = false;
                                }
                            }
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                    else
                    {
                        valid = false;
                    }
                }
                else
                {
                    valid = false;
                }
            }

            return valid;
        }
    }
}
