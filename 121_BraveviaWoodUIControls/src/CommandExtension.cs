/*
 * Lets XAML bind a command by name: the positional argument becomes Member, and ProvideValue
 * returns whatever command VMCommands resolves for that name, either cached or a fresh
 * placeholder.
 */
using System;
using System.Windows.Markup;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// 命令绑定用的CommandExtension.
    /// </summary>
    /// <example>
    ///     <MenuItem Header="清屏" Command="{uc:Command 清屏}"/>
    /// </example>
    public class CommandExtension : MarkupExtension
    {
        public CommandExtension(string member)
        {
            Member = member;
        }

        public string Member { get; set; }

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            return VMCommands.ProvidValue(Member);
        }
    }
}
