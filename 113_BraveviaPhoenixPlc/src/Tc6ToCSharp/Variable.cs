using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>Scan levels of a network; a pou may name several ("Normal|Idle").</summary>
    [Flags]
    public enum NetworkLevel
    {
        Idle = 1,
        Normal = 2,
        Critical = 4,
        Realtime = 8
    }

    /// <summary>Read/write access of a referenced path; Default is a path that may only be written.</summary>
    [Flags]
    public enum PlcIO
    {
        Default = 0,
        W = 1,
        R = 2,
        RW = 3
    }

    public enum PlcLevel
    {
        Idle,
        Normal,
        Critical,
        Realtime
    }

    /// <summary>Where a referenced path lives: the G tree, the UI, another PLC file's globals, or nowhere known.</summary>
    public enum Prefix
    {
        G,
        PLC,
        UI,
        InValid
    }

    public enum CompileFlag
    {
        Error,
        Warning
    }

    /// <summary>
    /// A name the generated code uses. Pre gives its kind (local, in, out, Global, Refer, accessor, localized) and the
    /// member names: DeclareName "Pre_Name", and the private fields "pre_Name" (+ "_In", "_Flag") of the scan-level
    /// Input classes, which the monitor reads by these names.
    /// </summary>
    public class Variable
    {
        public Variable(string name, string pre)
        {
            Name = name;
            Pre = pre;
        }

        public string Name { get; set; }

        public string Pre { get; set; }

        /// <summary>Full C# type name, e.g. System.Double.</summary>
        public string Type { get; set; }

        /// <summary>Initial value as C# source.</summary>
        public string Value { get; set; }

        /// <summary>Arguments of a localized text with ${path} placeholders.</summary>
        public string PlaceHoldString { get; private set; }

        public string DeclareName
        {
            get { return string.IsNullOrEmpty(Pre) ? Name : Pre + "_" + Name; }
        }

        public string DeclareFieldName
        {
            get { return "_" + DeclareName; }
        }

        public string PrivateDeclareName
        {
            get { return (Pre ?? string.Empty).ToLower() + "_" + Name; }
        }

        public string PrivateDeclareName_In
        {
            get { return PrivateDeclareName + "_In"; }
        }

        public string PrivateDeclareName_Flag
        {
            get { return PrivateDeclareName + "_Flag"; }
        }

        /// <summary>How the generated code reads or writes the variable.</summary>
        public virtual string CallName
        {
            get { return DeclareName; }
        }

        /// <summary>Brings the initial value into C# form for its type; a value that does not fit is an error.</summary>
        public void CheckValue()
        {
            switch (Type)
            {
                case "System.Boolean":
                    bool b;
                    if (!bool.TryParse(Value, out b))
                        throw new VariableException(null, string.Format("变量{0}的初始值{1}无效", Name, Value), Name, CompileFlag.Error);
                    Value = b ? "true" : "false";
                    break;
                case "System.Double":
                    double d;
                    if (!double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        throw new VariableException(null, string.Format("变量{0}的初始值{1}无效", Name, Value), Name, CompileFlag.Error);
                    Value = d.ToString("R", CultureInfo.InvariantCulture) + "D";
                    break;
                case "System.String":
                    if (Value.Length < 2 || !(Value.StartsWith("\"") && Value.EndsWith("\"")))
                        Value = "\"" + Value.Trim('\'').Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                    break;
            }
        }

        /// <summary>
        /// A string literal is read from the PLC's resources in the current language; "a ${path} b" becomes the format
        /// text "a {0} b" with the path's value as argument.
        /// </summary>
        public void LocalizeStringValue(Pou pou = null)
        {
            if (Type != "System.String" || Value == null || Value.Length <= 2 || !Value.StartsWith("\""))
                return;
            string text = Value;
            if (text.Contains("${"))
            {
                PlaceHoldString = string.Join(", ", Regex.Matches(text, @"\$\{([^\$]*)\}").Cast<Match>()
                    .Select(m => string.Format("PLC.GetPhoenixObject(\"{0}\")", PLC.TransferToPrefix_G(m.Groups[1].Value))));
                text = PLC.RegexReplace(text);
            }
            Value = Compiler.AddLocalizedString(text);
        }
    }

    [Serializable]
    internal class VariableException : ApplicationException
    {
        public VariableException(Pou pou, string message, string name, CompileFlag flag)
            : base(message)
        {
            PouName = pou == null ? string.Empty : pou.PouName;
            Name = name;
            Flag = flag;
        }

        public string PouName { get; set; }

        public string Name { get; set; }

        public CompileFlag Flag { get; set; }

        public override string ToString()
        {
            return string.Format("FileName: {0}.plc, Module: {1}, Variable: {2}, {3}:{4}", Program.FileName, PouName, Name, Flag, Message);
        }
    }

    [Serializable]
    internal class UnkownException : ApplicationException
    {
        public UnkownException(string message, CompileFlag flag)
            : base(message)
        {
            Flag = flag;
        }

        public CompileFlag Flag { get; set; }

        public override string ToString()
        {
            return string.Format("FileName: {0}.plc, {1}:{2}", Program.FileName, Flag, Message);
        }
    }
}
