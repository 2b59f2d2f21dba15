using System;
using Bravevia.Phoenix.UI.Controls;
using System.Windows.Input;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// UI命令对象,用来动态的进行命令的UI绑定和执行。
    /// </summary>
    public class UICommand : ICommand
    {

        //------------------------
        // ExecuteFunc:
        // 命令一次性触发的动作,参考VMCommands里的完整命令示例
        // 你也可以通过VMCommands预先定义加载命令
        //------------------------
        public object ExecuteFunc { get; protected set; } = null;

        //------------------------
        // MouseUp:
        // 鼠标抬起按钮动作
        // 形式1:
        // MouseUpFunc = [===[   机构.伸(300)   ]===],
        // 形式2:
        // MouseUpFunc = { Func = [===[   机构.伸(300)   ]===] }
        // 形式3(默认):
        // _MouseUpFunc = [===[   机构.伸(300)   ]===],
        // MouseUpFunc = {
        //     IsDown = function(it)
        //         _MouseUpFunc(it.walker,'True')
        //     end
        // }
        //------------------------
        public object MouseUpFunc { get; protected set; } = null;
        //------------------------
        // MouseDown:
        // 鼠标按钮按下动作
        // 形式1:
        // MouseDownFunc = [===[   机构.伸(300)   ]===],
        // 形式2:
        // MouseDownFunc = { Func = [===[   机构.伸(300)   ]===] }
        // 形式3:
        // MouseDownFunc = {
        //     IsDown = function(it)
        //         MouseDownFunc(it.walker,'True')
        //     end
        // }
        //------------------------
        public object MouseDownFunc { get; protected set; } = null;

        /// <summary>
        /// Internal, so only code in this assembly can set or read it; UICommand itself neither
        /// reads nor changes it.
        /// </summary>
        internal bool IsMouseDownState = false;

        /// <summary>
        /// WPF checks CanExecute again when this event fires. A field-like event can only be raised
        /// inside UICommand, so derived commands cannot raise it themselves.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        //------------------------
        // CanExecute:
        // 决定命令按钮是否能被点击,通过布尔绑定改变
        // 形式1(默认):
        // IsPortButton = [===[   机构.伸(300)   ]===]
        // 形式2:
        // CanExecuteFunc = [===[   机构.伸(300)   ]===]
        //------------------------
        public virtual bool CanExecute(object parameter)
        {
            // VMCommands.ProvidValue returns a plain UICommand for names it does not know.
            // Returning false here leaves any button bound to such a name disabled. Text is also
            // "EMPTY", so IsEmpty is true for that fallback. Derived commands override these
            // members to supply the script-driven behaviour described above.
            return false;
        }

        //------------------------
        // Execute:
        // 命令一次性触发的动作
        // 形式1(默认):
        // ExecuteFunc = [===[   机构.伸(300)   ]===]
        // 形式2:
        // ExecuteFunc = {
        //     Click = function(it)
        //         机构.伸(300)
        //     end
        // }
        //------------------------
        /// <summary>
        /// 命令一次性触发的动作
        /// </summary>
        /// <param name="parameter">参数</param>
        public virtual void Execute(object parameter)
        {
            //默认的Commond.Excute 不执行任何动作
        }

        //------------------------
        // MouseDown:
        // 鼠标按钮按下和抬起动作
        // 形式1(默认):
        // MouseDown = [===[   机构.伸(300)   ]===]
        // 形式2:
        // MouseDown = {
        //     Click = function(it,excuteResult)
        //         机构.伸(300)
        //     end
        //     ,IsDowned = function(it)
        //         机构.伸(300)
        //     end
        // }
        //------------------------
        /// <summary>
        /// 鼠标按钮按下动作
        /// </summary>
        public virtual void MouseDown()
        {
            //默认的Commond.Excute 不执行任何动作
        }

        //------------------------
        // MouseUp:
        // 鼠标按钮按下和抬起动作
        // 形式1(默认):
        // MouseUp = [===[   机构.伸(300)   ]===]
        // 形式2:
        // MouseUp = {
        //     Click = function(it,excuteResult)
        //         机构.伸(300)
        //     end
        //     ,IsUped = function(it)
        //         机构.伸(300)
        //     end
        // }
        //------------------------
        /// <summary>
        /// 鼠标按钮抬起动作
        /// </summary>
        public virtual void MouseUp()
        {
            //默认的Commond.Excute 不执行任何动作
        }
        //------------------------
        // 控制按钮是否显示
        // 形式1(默认):
        // Visibility = [===[   机构.伸(300)   ]===]
        // 形式2:
        // VisibilityFunc = [===[   机构.伸(300)   ]===]
        //------------------------
        public virtual bool IsVisibility => true;

        //------------------------
        // 控制按钮上的文字
        // 形式1(默认):
        // Text = [===[   机构.伸(300)   ]===]
        // 形式2:
        // TextFunc = [===[   机构.伸(300)   ]===]
        //------------------------
        public virtual string Text => "EMPTY";

        /// <summary>
        /// 检查IsChecked函数返回true还是false拿到字符串,然后返回Text函数返回的结果
        /// </summary>
        public virtual ScriptItemState IsChecked => ScriptItemState.ENABLED;

        /// <summary>
        /// 翻页的临时载入按钮，当此按钮被设置为否的时候，点击此按钮会临时载入定义加载部分设置的新按钮
        /// </summary>
        public virtual bool IsPortButton => false;

        /// <summary>
        /// 如果["Text"]字段不是EMPTY,返回false,反之为true
        /// </summary>
        public bool IsEmpty => string.Compare(Text, "EMPTY") == 0;
    }

}
