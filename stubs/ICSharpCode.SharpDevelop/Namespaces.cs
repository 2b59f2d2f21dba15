// Namespaces of SharpDevelop that the add-ins import without naming a type from them.
namespace ICSharpCode.SharpDevelop.Project { internal static class NamespaceDoc { } }
namespace ICSharpCode.SharpDevelop.Dom { internal static class NamespaceDoc { } }
namespace ICSharpCode.SharpDevelop.Commands { internal static class NamespaceDoc { } }
namespace ICSharpCode.SharpDevelop.Widgets { internal static class NamespaceDoc { } }
