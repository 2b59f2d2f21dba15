using System;
using ICSharpCode.Core;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Editor;

namespace ZuaEditor
{
	/// <summary>
	/// Offers the go-to-definition entry only with no selection, a caret on a word other than
	/// "function", and a '(' after that word.
	/// </summary>
	public class SearchDefineMenuItemEvaluator : IConditionEvaluator
    {
        public bool IsValid(object parameter, Condition condition)
        {
            bool flag = true;

            ITextEditor obj = SD.GetActiveViewContentService<ITextEditor>();
            if (obj == null)
            {
                flag = false;
            }

            if (flag)
            {
                string text = obj.SelectedText;

                if (obj.SelectionStart >= 0)
                {
                    if (text.Length <= 0)
                    {
                        int start = obj.SelectionStart;
                        text = DocumentUtilities.GetWordAt(obj.Document, obj.SelectionStart);

                        if (!string.IsNullOrWhiteSpace(text) && !text.Equals("function"))
                        {
                            if (!text.Equals("function"))
                            {
                                // Scans forward over letters, digits and whitespace; for example
                                // "foo (" passes and "foo.bar(" fails.
                                int index = start;
                                // '\0' stands for the end of the document.
                                char ch = index < obj.Document.TextLength ? obj.Document.GetCharAt(index) : '\0';
                                while (index < obj.Document.TextLength)
                                {
                                    if (!Char.IsLetterOrDigit(ch) && !Char.IsWhiteSpace(ch))
                                    {
                                        break;
                                    }

                                    index++;
                                    ch = index < obj.Document.TextLength ? obj.Document.GetCharAt(index) : '\0';
                                }

                                if (!ch.Equals('('))
                                {
                                    flag = false;
                                }
                            }
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else
                {
                    flag = false;
                }
            }

            return flag;
        }
    }
}
