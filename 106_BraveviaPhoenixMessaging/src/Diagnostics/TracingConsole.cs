/*
 * Writes trace messages to the console, filtered by a minimum level set at construction (Info by
 * default). Each level method drops the message when the configured level is above its own. It
 * then prints a colored category label, a gray line with the module name, and the message.
 */
using System;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
	internal class TracingConsole : ITracing
	{
		public TracingConsole(TracingLevel tracingLevel = TracingLevel.Info)
		{
			this.tracingLevel = tracingLevel;
		}

		public void Trace(string message)
		{
			// Filtering relies on TracingLevel values rising with severity; a configured level
			// above Error suppresses every method.
			if (tracingLevel > TracingLevel.Trace) return;
			Write("Trace", message, ConsoleColor.Cyan);
		}

		public void Info(string message)
		{
			if (tracingLevel > TracingLevel.Info) return;
			Write("Info", message, ConsoleColor.Blue);
		}

		public void Warning(string message)
		{
			if (tracingLevel > TracingLevel.Warning) return;
			Write("Warning", message, ConsoleColor.Yellow);
		}

		public void Error(string message)
		{
			Error(message, null);
		}

		public void Error(string message, Exception ex)
		{
			if (tracingLevel > TracingLevel.Error) return;
			// With an exception, its stack trace is appended after a comma; the exception's own
			// message is not included.
			Write("Error", ex == null ? message : message + "," + ex.StackTrace, ConsoleColor.Red);
		}

		private void Write(string category, string message, ConsoleColor color)
		{
			// The console color is process-wide; it is set back to gray after the label, so the
			// message text prints in gray.
			Console.ForegroundColor = color;
			Console.Write(category);
			Console.ForegroundColor = ConsoleColor.Gray;
			Console.Write(": Bravevia-Phoenix-Messaging-Diagnostics\n");
			Console.WriteLine(message);
		}

		private const string MODULE = "Bravevia-Phoenix-Messaging-Diagnostics";

		private readonly TracingLevel tracingLevel;
	}
}
