/*
 * Bundles an exception with a tag string and a flag saying whether it is terminating, all three
 * supplied to the constructor. The constructor assigns them through the public property setters
 * rather than the fields. The terminating flag lives in the isTerminating field and is read and
 * written through IsTerminating. Each method and property accessor carries NoInlining, so the JIT
 * keeps every one as a separate call instead of folding it into its caller.
 */
using Microsoft.Win32.SafeHandles;
using Bravevia.Phoenix.Framework;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework
{
    public partial class ExceptionInfo
    {
        private Exception _exception;

        private string _tag;

        private StringBuilder messageBuilder;

        private bool isTerminating;

        /// <summary>
        /// Because the assignments go through the setters, any checks or side effects in those
        /// setters also apply to the values given here; isFatal becomes IsTerminating.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionInfo(Exception exception, string tag, bool isFatal)
        {
            Exception = exception;
            Tag = tag;
            IsTerminating = isFatal;
        }

        public Exception Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The flag is a plain field with no validation, so a later write through the public setter
        /// replaces the value passed to the constructor as isFatal.
        /// </summary>
        public bool IsTerminating
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reports the flag given at construction or through the setter.
                return isTerminating;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isTerminating = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToAsyncString(Exception ex, StringBuilder sb)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FormatMethodName(StringBuilder stringBuilder, TypeInfo declaringType)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FormatFileName(bool displayFilenames, StackFrame frame, StringBuilder stringBuilder)
        {

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormatParameters(StringBuilder stringBuilder, MethodBase method)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormatGenericArguments(StringBuilder stringBuilder, Type[] genericArguments)
        {
        }
    }
}
