/*
 * Checks a script file for syntax errors by running the generated ZuaLexer and ZuaParser over its
 * text, starting from the chunk rule. Lexer and parser errors go into one shared list, in the
 * order they are reported, and are joined into a single message. Any exception while reading or
 * parsing is returned the same way, as false with the exception text.
 */
using Antlr4.Runtime;
using NcTools.ExternalLibrary;
using System;
using System.IO;
using System.Collections.Generic;
using Antlr4.Runtime.Atn;


namespace NcConfig.ConfigHelper
{
    public class CheckLuaFileGrammar
    {
        /// <summary>
        /// Records each parser syntax error as a "line N/ column M message" string; ErrorMessage is
        /// also the list the lexer listener appends to.
        /// </summary>
        public class ErrorListener : BaseErrorListener
        {
            public List<string> ErrorMessage = new List<string>();

            public override void SyntaxError(TextWriter output, IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
            {
                this.ErrorMessage.Add($"line {line}/ column {charPositionInLine} {msg}");
            }
        }

        /// <summary>
        /// Appends lexer errors to a list it does not own, so Check can pass in the parser
        /// listener's list and get one combined error log.
        /// </summary>
        private class LexerErrorListener : IAntlrErrorListener<int>
        {
            private readonly List<string> errors;

            public LexerErrorListener(List<string> errors)
            {
                this.errors = errors;
            }

            public void SyntaxError(TextWriter output, IRecognizer recognizer, int offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
            {
                this.errors.Add($"line {line}/ column {charPositionInLine} {msg}");
            }
        }

        public static bool Check(string file, out string message)
        {
            var result = true;
            message = string.Empty;
            try
            {
                var text = PathService.GetFileText(file);
                var listener = new ErrorListener();
                var zuaLexer = new ZuaLexer(CharStreams.fromstring(text));
                // Removing the default listeners stops ANTLR from also printing errors to the
                // console, so only the custom listeners record them.
                zuaLexer.RemoveErrorListeners();
                zuaLexer.AddErrorListener(new LexerErrorListener(listener.ErrorMessage));
                var commonTokenStream = new CommonTokenStream((ITokenSource)zuaLexer);
                var zuaParser = new ZuaParser((ITokenStream)commonTokenStream);
                zuaParser.RemoveErrorListeners();
                zuaParser.AddErrorListener(listener);
                zuaParser.chunk();
                if (listener.ErrorMessage.Count > 0)
                {
                    result = false;
                    message = string.Join(Environment.NewLine, listener.ErrorMessage);
                }
            }
            catch (System.Exception ex)
            {
                message = ex.Message;
                result = false;
            }

            return result;
        }
    }
}
