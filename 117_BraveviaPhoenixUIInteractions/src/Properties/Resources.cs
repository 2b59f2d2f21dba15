/*
 * Gives typed, read-only access to the localized strings of this assembly's Resources resource
 * file. A single ResourceManager is created on first use and shared by every property. Each
 * property asks it for the string stored under a key equal to the property's own name, using the
 * culture held in Culture. Because Culture is static, setting it changes the language of every
 * later read for all callers.
 */
namespace Bravevia.Phoenix.UI.Interactions.Properties
{
    /// <summary>
    /// Strings of Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Backing field for ResourceManager; it stays null until the first string is read.
        /// </summary>
        static System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// The base name must match the embedded resource's full name, that is, the namespace plus
        /// the file name without its extension. If it does not match, GetString throws
        /// MissingManifestResourceException instead of returning text.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first access and then reused, so every property shares
                // the same manager.
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Bravevia.Phoenix.UI.Interactions.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Null by default, in which case ResourceManager uses the current UI culture of the
        /// calling thread and falls back to the neutral resources when no satellite assembly
        /// matches.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property calls GetString on every read and caches nothing here. An unknown key
        /// makes GetString return null rather than throw, so the literal must match the resource
        /// entry's name exactly.
        /// </summary>
        internal static string ActionException => ResourceManager.GetString("ActionException", Culture);
        internal static string AllFile => ResourceManager.GetString("AllFile", Culture);
        internal static string BindingPathIsNull => ResourceManager.GetString("BindingPathIsNull", Culture);
        internal static string CallLuaFunctionException => ResourceManager.GetString("CallLuaFunctionException", Culture);
        internal static string DynamicBindingBehaviorEventNotExist => ResourceManager.GetString("DynamicBindingBehaviorEventNotExist", Culture);
        internal static string DynamicBindingBehaviorEventNotSet => ResourceManager.GetString("DynamicBindingBehaviorEventNotSet", Culture);
        internal static string DynamicBindingBehaviorExOfSourceNotExist => ResourceManager.GetString("DynamicBindingBehaviorExOfSourceNotExist", Culture);
        internal static string DynamicBindingBehaviorOfPathIsNull => ResourceManager.GetString("DynamicBindingBehaviorOfPathIsNull", Culture);
        internal static string DynamicBindingBehaviorOfPropertyIsNull => ResourceManager.GetString("DynamicBindingBehaviorOfPropertyIsNull", Culture);
        internal static string DynamicBindingBehaviorOfSourceIsNull => ResourceManager.GetString("DynamicBindingBehaviorOfSourceIsNull", Culture);
        internal static string EmptyPage => ResourceManager.GetString("EmptyPage", Culture);
        internal static string EventCallLuaFunctionBehaviorException => ResourceManager.GetString("EventCallLuaFunctionBehaviorException", Culture);
        /// <summary>
        /// The property name and the key literal are independent: renaming the property alone is
        /// safe, while changing the literal needs the resource entry renamed to match.
        /// </summary>
        internal static string ExsitEqualXpageName => ResourceManager.GetString("ExsitEqualXpageName", Culture);
        internal static string FailedToBuildPage => ResourceManager.GetString("FailedToBuildPage", Culture);
        internal static string FileDialogError => ResourceManager.GetString("FileDialogError", Culture);
        internal static string FileNotExist => ResourceManager.GetString("FileNotExist", Culture);
        internal static string FilterTypeError => ResourceManager.GetString("FilterTypeError", Culture);
        internal static string FunctionNotExist => ResourceManager.GetString("FunctionNotExist", Culture);
        internal static string GetOwnerPageParameterError => ResourceManager.GetString("GetOwnerPageParameterError", Culture);
        internal static string GetOwnerWindowParameterError => ResourceManager.GetString("GetOwnerWindowParameterError", Culture);
        internal static string HaveDialogNotOprete => ResourceManager.GetString("HaveDialogNotOprete", Culture);
        internal static string HotKeyMulitiParameterBehavior_NullKey => ResourceManager.GetString("HotKeyMulitiParameterBehavior_NullKey", Culture);
        internal static string IntervalAndKeyIsNull => ResourceManager.GetString("IntervalAndKeyIsNull", Culture);
        internal static string InvaildEventPath => ResourceManager.GetString("InvaildEventPath", Culture);
        internal static string InvalidLuaTable => ResourceManager.GetString("InvalidLuaTable", Culture);
        internal static string LoadUIConfigException => ResourceManager.GetString("LoadUIConfigException", Culture);
        internal static string MenuNotFound => ResourceManager.GetString("MenuNotFound", Culture);
        internal static string NotContainerG => ResourceManager.GetString("NotContainerG", Culture);
        internal static string NotWinFormController => ResourceManager.GetString("NotWinFormController", Culture);
        internal static string PageBuildFailed => ResourceManager.GetString("PageBuildFailed", Culture);
        internal static string PathBindingException => ResourceManager.GetString("PathBindingException", Culture);
        internal static string PathBinding_Error => ResourceManager.GetString("PathBinding_Error", Culture);
        internal static string PathEmpty => ResourceManager.GetString("PathEmpty", Culture);
        internal static string PathIsNotExist => ResourceManager.GetString("PathIsNotExist", Culture);
        internal static string PathMayBeError => ResourceManager.GetString("PathMayBeError", Culture);
        internal static string PleaseCloseKey => ResourceManager.GetString("PleaseCloseKey", Culture);
        internal static string PowerClculationConvertConvertParameterIsNull => ResourceManager.GetString("PowerClculationConvertConvertParameterIsNull", Culture);
        internal static string PowerClculationConvertValueTypeError => ResourceManager.GetString("PowerClculationConvertValueTypeError", Culture);
        internal static string PowerClculationConvertValueTypeShouldBeDourble => ResourceManager.GetString("PowerClculationConvertValueTypeShouldBeDourble", Culture);
        internal static string UpdateError => ResourceManager.GetString("UpdateError", Culture);
        /// <summary>
        /// Some keys start with a lower-case letter. ResourceManager lookup is case-sensitive
        /// unless IgnoreCase is set, so each literal must keep the exact case of its entry.
        /// </summary>
        internal static string xpageIsNull => ResourceManager.GetString("xpageIsNull", Culture);
        internal static string xxIsInvailed => ResourceManager.GetString("xxIsInvailed", Culture);
        internal static string xxPageNamePropertyIsNull => ResourceManager.GetString("xxPageNamePropertyIsNull", Culture);
        internal static string xxPathBinding => ResourceManager.GetString("xxPathBinding", Culture);
        internal static string xxXPageIsNull => ResourceManager.GetString("xxXPageIsNull", Culture);
        internal static string xxxException => ResourceManager.GetString("xxxException", Culture);
        internal static string xxxxIsInvaild => ResourceManager.GetString("xxxxIsInvaild", Culture);
        internal static string xxxxIsNull => ResourceManager.GetString("xxxxIsNull", Culture);
        /// <summary>
        /// The returned text is used as it is; whether any of these strings hold format
        /// placeholders is decided in the resource file, not here.
        /// </summary>
        internal static string xxxxnotExsit => ResourceManager.GetString("xxxxnotExsit", Culture);
    }
}
