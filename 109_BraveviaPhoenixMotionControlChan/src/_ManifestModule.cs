using System.Reflection;

[assembly:AssemblyTitle("Bravevia.Phoenix.MotionControl.Channel")]
[assembly:AssemblyProduct("Bravevia.Phoenix.MotionControl.Channel")]
[assembly:AssemblyDescription("Bravevia.Phoenix.MotionControl.Channel")]
[assembly:AssemblyDefaultAlias("Bravevia.Phoenix.MotionControl.Channel.dll")]
[assembly:AssemblyVersion("2.788.4.0")]
