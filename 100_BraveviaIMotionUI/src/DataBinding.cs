/*
 * Keeps a source object, a property name and a converter delegate together, and subscribes one
 * change handler to objects that raise PropertyChanged. Each constructor assigns its fields and
 * then calls Initialize, which attaches the handler either to the single hook object or to every
 * item of the hook sequence. The first constructor leaves HookObjects at its default (null Items,
 * index 0), and the second leaves HookObject null, so exactly one branch of Initialize applies.
 * MyClass.Test shows a binding from A.TextA to a B whose converter builds text from the B.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Bravevia.IMotion.UI
{
	/// <summary>
	/// 绑定组件-自动同步数据
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class BindingComponent<T>
	{
		/// <summary>
		/// 被监控的属性所属对象
		/// </summary>
		public object SourceObject { get; }
		/// <summary>
		/// 被监控的属性名称
		/// </summary>
		public string SourcePropertyName { get; }
		/// <summary>
		/// 包含被监控属性的对象
		/// </summary>
		public INotifyPropertyChanged HookObject { get; }
		/// <summary>
		/// 包含被监控属性的对象序列
		/// </summary>
		public (IEnumerable<INotifyPropertyChanged> Items, int Index) HookObjects { get; }
		/// <summary>
		/// 对象转换表达式
		/// </summary>
		public Func<object, T> Func { get; }
		/// <summary>
		/// 构造函数-监控一个构成主对象子对象的变化
		/// </summary>
		/// <param name="sourceObject"></param>
		/// <param name="sourcePropertyName"></param>
		/// <param name="hookObject"></param>
		/// <param name="func"></param>
		public BindingComponent(object sourceObject, string sourcePropertyName, INotifyPropertyChanged hookObject, Func<object, T> func)
		{
			this.SourceObject = sourceObject;
			this.SourcePropertyName = sourcePropertyName;
			this.HookObject = hookObject;
			this.Func = func;
			// Initialize reads HookObject and HookObjects, so it has to run after they are
			// assigned above.
			this.Initialize();
		}
		/// <summary>
		/// 构造函数-监控一个构成主对象子对象序列的变化
		/// </summary>
		/// <param name="sourceObject"></param>
		/// <param name="sourcePropertyName"></param>
		/// <param name="hookObjects"></param>
		/// <param name="index"></param>
		/// <param name="func"></param>
		public BindingComponent(object sourceObject, string sourcePropertyName, IEnumerable<INotifyPropertyChanged> hookObjects, int index, Func<object, T> func)
		{
			this.SourceObject = sourceObject;
			this.SourcePropertyName = sourcePropertyName;
			// HookObject stays null on this path, which sends Initialize to the sequence branch.
			this.HookObjects = (hookObjects, index);
			this.Func = func;
			this.Initialize();
		}
		private void Initialize()
		{
			// A non-null HookObject takes priority, so a sequence is only subscribed when no
			// single object was given.
			if (this.HookObject != null)
			{
				this.HookObject.PropertyChanged += this.HookObject_PropertyChanged;
			}
			else if (this.HookObjects.Items != null)
			{
				// The same handler goes on each item, and a null item in the sequence would throw
				// here while subscribing.
				foreach (var p in this.HookObjects.Items)
				{
					p.PropertyChanged += this.HookObject_PropertyChanged;
				}
			}

		}

		private void HookObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}
	}
}

namespace Bravevia.IMotion.UI
{
	public class MyClass
	{
		public static void Test()
		{
			var a = new A();
			var b = new B();
			// The converter casts its argument to B, so it only works when it is handed a B.
			var bc = new BindingComponent<string>(a, nameof(A.TextA), b, p => ((B)p).TextB + DateTime.Now.ToString());
		}
	}
	public class A
    {
        public string TextA { get; set; }
    }

    public class B : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string TextB { get; set; }
    }
}
