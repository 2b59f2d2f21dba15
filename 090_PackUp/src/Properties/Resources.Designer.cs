namespace PackUp.Properties
{
	/// <summary>
	///   一个强类型的资源类，用于查找本地化的字符串等。
	/// </summary>
	// 此类是由 StronglyTypedResourceBuilder
	// 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
	// 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
	// (以 /str 作为命令选项)，或重新生成 VS 项目。
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}
		
		/// <summary>
		///   返回此类使用的缓存的 ResourceManager 实例。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PackUp.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   使用此强类型资源类，为所有资源查找
		///   重写当前线程的 CurrentUICulture 属性。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		/// <summary>
		///   查找 System.Drawing.Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Close {
			get {
				object obj = ResourceManager.GetObject("Close", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   查找类似 程序已启动 的本地化字符串。
		/// </summary>
		internal static string Err_HasStartedOne {
			get {
				return ResourceManager.GetString("Err_HasStartedOne", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 环境或源文件中同时存在Config.cfg与Assets.cfg。 The error message of multi config.cfg and assets.cfg. 的本地化字符串。
		/// </summary>
		internal static string Err_MultiConfigAndAssets {
			get {
				return ResourceManager.GetString("Err_MultiConfigAndAssets", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 无效的资源文件: 的本地化字符串。
		/// </summary>
		internal static string Ex_InvalidFile {
			get {
				return ResourceManager.GetString("Ex_InvalidFile", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 语言资源文件读取异常，打包将排除以下语言: 的本地化字符串。
		/// </summary>
		internal static string Ex_LanguageFileEx {
			get {
				return ResourceManager.GetString("Ex_LanguageFileEx", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 必须选择打包目录！ 的本地化字符串。
		/// </summary>
		internal static string Ex_PackDirIllogicality {
			get {
				return ResourceManager.GetString("Ex_PackDirIllogicality", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 名称不能为空！ 的本地化字符串。
		/// </summary>
		internal static string Ex_PackupNameEmpty {
			get {
				return ResourceManager.GetString("Ex_PackupNameEmpty", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 软件目录{0}不存在! 的本地化字符串。
		/// </summary>
		internal static string Ex_SoftDirNotExist {
			get {
				return ResourceManager.GetString("Ex_SoftDirNotExist", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 高级 &gt;&gt; 的本地化字符串。
		/// </summary>
		internal static string Form_btn_Advanced {
			get {
				return ResourceManager.GetString("Form_btn_Advanced", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 浏览... 的本地化字符串。
		/// </summary>
		internal static string Form_btn_Browse {
			get {
				return ResourceManager.GetString("Form_btn_Browse", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 取消 的本地化字符串。
		/// </summary>
		internal static string Form_btn_Close {
			get {
				return ResourceManager.GetString("Form_btn_Close", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 完成 的本地化字符串。
		/// </summary>
		internal static string Form_btn_Finish {
			get {
				return ResourceManager.GetString("Form_btn_Finish", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 打包 的本地化字符串。
		/// </summary>
		internal static string Form_btn_Packup {
			get {
				return ResourceManager.GetString("Form_btn_Packup", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 软件安装前，检查操作系统是否符合。 的本地化字符串。
		/// </summary>
		internal static string Form_chk_CheckEnv {
			get {
				return ResourceManager.GetString("Form_chk_CheckEnv", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 打包完成后点击完成时打开输出文件夹位置 的本地化字符串。
		/// </summary>
		internal static string Form_chk_Complate {
			get {
				return ResourceManager.GetString("Form_chk_Complate", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 软件只能运行一个实例 的本地化字符串。
		/// </summary>
		internal static string Form_chk_Exclusive {
			get {
				return ResourceManager.GetString("Form_chk_Exclusive", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 打包完成后点击完成时打开输出文件夹位置 的本地化字符串。
		/// </summary>
		internal static string Form_chk_IsOpenBagDirectory {
			get {
				return ResourceManager.GetString("Form_chk_IsOpenBagDirectory", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 安装界面支持多语言选择。
		/// </summary>
		internal static string Form_chk_Language {
			get {
				return ResourceManager.GetString("Form_chk_Language", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 保留厂家参数。 的本地化字符串。
		/// </summary>
		internal static string Form_chk_reservedManufacturer {
			get {
				return ResourceManager.GetString("Form_chk_reservedManufacturer", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 保留用户参数。 的本地化字符串。
		/// </summary>
		internal static string Form_chk_reservedUser {
			get {
				return ResourceManager.GetString("Form_chk_reservedUser", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 打包完成后点击完成时创建桌面快捷方式 的本地化字符串。
		/// </summary>
		internal static string Form_chk_Shortcut {
			get {
				return ResourceManager.GetString("Form_chk_Shortcut", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 安装程序后立即启动程序。 的本地化字符串。
		/// </summary>
		internal static string Form_chk_StartUp {
			get {
				return ResourceManager.GetString("Form_chk_StartUp", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 更新 的本地化字符串。
		/// </summary>
		internal static string Form_cmb_Frash {
			get {
				return ResourceManager.GetString("Form_cmb_Frash", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 机床参数 的本地化字符串。
		/// </summary>
		internal static string Form_cmb_MachineParam {
			get {
				return ResourceManager.GetString("Form_cmb_MachineParam", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 无 的本地化字符串。
		/// </summary>
		internal static string Form_cmb_None {
			get {
				return ResourceManager.GetString("Form_cmb_None", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 转接参数 的本地化字符串。
		/// </summary>
		internal static string Form_cmb_TransParam {
			get {
				return ResourceManager.GetString("Form_cmb_TransParam", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 高级 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_AdvancedSetting {
			get {
				return ResourceManager.GetString("Form_lbl_AdvancedSetting", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 自动启动： 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_AutoStart {
			get {
				return ResourceManager.GetString("Form_lbl_AutoStart", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 选择语言： 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_Language {
			get {
				return ResourceManager.GetString("Form_lbl_Language", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 机床系列： 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_Machine {
			get {
				return ResourceManager.GetString("Form_lbl_Machine", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 机型： 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_machineModelLabel {
			get {
				return ResourceManager.GetString("Form_lbl_machineModelLabel", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 其它 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_Other {
			get {
				return ResourceManager.GetString("Form_lbl_Other", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 打包名称： 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_PackName {
			get {
				return ResourceManager.GetString("Form_lbl_PackName", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 安装参数（对用户不可见） 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_Param {
			get {
				return ResourceManager.GetString("Form_lbl_Param", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 处理中... 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_Processing {
			get {
				return ResourceManager.GetString("Form_lbl_Processing", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 显示高级选项 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_ShowAdvanced {
			get {
				return ResourceManager.GetString("Form_lbl_ShowAdvanced", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 选择软件： 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_SoftWare {
			get {
				return ResourceManager.GetString("Form_lbl_SoftWare", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 待打包配置信息缺失， 请确认关键参数是否填写正确或选择正确的机床系列是否正确！ 的本地化字符串。
		/// </summary>
		internal static string Form_lbl_Tips {
			get {
				return ResourceManager.GetString("Form_lbl_Tips", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 数控打包工具V1.0 的本地化字符串。
		/// </summary>
		internal static string Form_Title {
			get {
				return ResourceManager.GetString("Form_Title", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 正在压缩打包信息... 的本地化字符串。
		/// </summary>
		internal static string Info_Compress {
			get {
				return ResourceManager.GetString("Info_Compress", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 正在复制到. 的本地化字符串。
		/// </summary>
		internal static string Info_Copying {
			get {
				return ResourceManager.GetString("Info_Copying", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 正在生成打包配置信息。 的本地化字符串。
		/// </summary>
		internal static string Info_CreatingConfigFile {
			get {
				return ResourceManager.GetString("Info_CreatingConfigFile", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 正在删除 的本地化字符串。
		/// </summary>
		internal static string Info_Delete {
			get {
				return ResourceManager.GetString("Info_Delete", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 打包成功。 的本地化字符串。
		/// </summary>
		internal static string Info_PackCompleted {
			get {
				return ResourceManager.GetString("Info_PackCompleted", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 开始打包... 的本地化字符串。
		/// </summary>
		internal static string Info_Packing {
			get {
				return ResourceManager.GetString("Info_Packing", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 打包成功！ 的本地化字符串。
		/// </summary>
		internal static string Info_PackUpSucceed {
			get {
				return ResourceManager.GetString("Info_PackUpSucceed", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 正在执行打包后处理程序阶段 的本地化字符串。
		/// </summary>
		internal static string Info_RunAfterPackup {
			get {
				return ResourceManager.GetString("Info_RunAfterPackup", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 正在执行打包前处理程序阶段 的本地化字符串。
		/// </summary>
		internal static string Info_RunBeforePackup {
			get {
				return ResourceManager.GetString("Info_RunBeforePackup", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 正在复制压缩文件. 的本地化字符串。
		/// </summary>
		internal static string Info_ZipFile {
			get {
				return ResourceManager.GetString("Info_ZipFile", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 打包正在进行中，如果中途取消打包，会导致文件不完整。`n`n确认要中断打包吗？ 的本地化字符串。
		/// </summary>
		internal static string Msg_CancelPackUp {
			get {
				return ResourceManager.GetString("Msg_CancelPackUp", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 配置初始化异常：{0}。 的本地化字符串。
		/// </summary>
		internal static string Msg_ConfigInitError {
			get {
				return ResourceManager.GetString("Msg_ConfigInitError", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 输出路径不能为空。 的本地化字符串。
		/// </summary>
		internal static string Msg_DestFilePathEmpty {
			get {
				return ResourceManager.GetString("Msg_DestFilePathEmpty", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 不能超过 .NET 程序集名称的无效字符。 的本地化字符串。
		/// </summary>
		internal static string Msg_InvalidChar {
			get {
				return ResourceManager.GetString("Msg_InvalidChar", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 机型不能为空！ 的本地化字符串。
		/// </summary>
		internal static string Msg_MachineModelEmpty {
			get {
				return ResourceManager.GetString("Msg_MachineModelEmpty", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 机型名称不能为空！ 的本地化字符串。
		/// </summary>
		internal static string Msg_NameEmpty {
			get {
				return ResourceManager.GetString("Msg_NameEmpty", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 打包名称不能为空。 的本地化字符串。
		/// </summary>
		internal static string Msg_PackUpNameEmpty {
			get {
				return ResourceManager.GetString("Msg_PackUpNameEmpty", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 进程处理错误!{0} 的本地化字符串。
		/// </summary>
		internal static string Msg_ProcessError {
			get {
				return ResourceManager.GetString("Msg_ProcessError", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 软件根目录不能为空。 的本地化字符串。
		/// </summary>
		internal static string Msg_SoftPathEmpty {
			get {
				return ResourceManager.GetString("Msg_SoftPathEmpty", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 警告 的本地化字符串。
		/// </summary>
		internal static string Msg_WarningTitle {
			get {
				return ResourceManager.GetString("Msg_WarningTitle", resourceCulture);
			}
		}
		
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 Bitmap 类型的本地化资源。
		/// </summary>
		internal static System.Drawing.Bitmap Open {
			get {
				object obj = ResourceManager.GetObject("Open", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
