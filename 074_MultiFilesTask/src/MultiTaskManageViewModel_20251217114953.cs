/*
 * Lazily creates and returns shared view-model objects for several task types. Each task type has
 * one default Instance plus a per-channel table, MultiTaskManageViewModelDic, keyed by channel
 * index. Static members of a generic class are separate for each type argument, so a Task view
 * model and a LabelTask view model never share an Instance or a table. The name passed to each
 * constructor encodes the task type and, for per-channel objects, the channel number. A similar
 * proxy returns one shared glass-count view model.
 */
using MultiFilesBasic;
using System.Threading.Tasks;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl;
using Bravevia.Phoenix.MotionControl.Channel;

namespace MultiFilesTask
{
    /// <summary>
    /// Static entry points only. The created objects are kept in the static Instance and
    /// MultiTaskManageViewModelDic members, so they last as long as those statics.
    /// </summary>
    public class MultiTaskManageProxy
    {
        /// <summary>
        /// Created on first read and then reused. This getter does not consult
        /// MultiTaskManageViewModelDic, so it is not the object that GetMultiTaskManageViewModel(0)
        /// builds, which is named "..._Ch0".
        /// </summary>
        public static MultiTaskManageViewModel<MultiFilesBasic.Task> MultiTaskManageViewModel
        {
            get
            {
                if (MultiTaskManageViewModel<MultiFilesBasic.Task>.Instance == null)
                {
                    MultiTaskManageViewModel<MultiFilesBasic.Task>.Instance = new MultiTaskManageViewModel<MultiFilesBasic.Task>("MultiTaskManageViewModel");
                }

                return MultiTaskManageViewModel<MultiFilesBasic.Task>.Instance;
            }
        }

        /// <summary>
        /// 有多通道上料时，请调用此方法
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public static MultiTaskManageViewModel<MultiFilesBasic.Task> GetMultiTaskManageViewModel(int channelIndex = 0)
        {
            // Creates the channel's entry on its first request and returns the stored object
            // afterwards. For example, channelIndex 1 first creates
            // "MultiTaskManageViewModel_Ch1", and later calls with 1 return that same object.
            if (!MultiTaskManageViewModel<MultiFilesBasic.Task>.MultiTaskManageViewModelDic.ContainsKey(channelIndex))
            {
                MultiTaskManageViewModel<MultiFilesBasic.Task>.MultiTaskManageViewModelDic.Add(channelIndex, new MultiTaskManageViewModel<MultiFilesBasic.Task>("MultiTaskManageViewModel_Ch" + channelIndex.ToString()));
            }

            return MultiTaskManageViewModel<MultiFilesBasic.Task>.MultiTaskManageViewModelDic[channelIndex];
        }

        /// <summary>
        /// Label-cut counterpart of MultiTaskManageViewModel, with its own Instance because the
        /// type argument differs.
        /// </summary>
        public static MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask> MultiTaskManageLabelCutViewModel
        {
            get
            {
                if (MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask>.Instance == null)
                {
                    MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask>.Instance = new MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask>("MultiTaskManageLabelCutViewModel");
                }

                return MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask>.Instance;
            }
        }
        /// <summary>
        /// 有多通道上料时，请调用此方法
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public static MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask> GetMultiTaskManageLabelCutViewModel(int channelIndex = 0)
        {
            // Same per-channel rule, with names such as "MultiTaskManageLabelCutViewModel_Ch0".
            if (!MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask>.MultiTaskManageViewModelDic.ContainsKey(channelIndex))
            {
                MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask>.MultiTaskManageViewModelDic.Add(channelIndex, new MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask>("MultiTaskManageLabelCutViewModel_Ch" + channelIndex.ToString()));
            }

            return MultiTaskManageViewModel<MultiFilesBasic.LabelCutTask>.MultiTaskManageViewModelDic[channelIndex];
        }

        /// <summary>
        /// Label counterpart, created once on first read.
        /// </summary>
        public static MultiTaskManageViewModel<MultiFilesBasic.LabelTask> MultiTaskManageLabelViewModel
        {
            get
            {
                if (MultiTaskManageViewModel<MultiFilesBasic.LabelTask>.Instance == null)
                {
                    MultiTaskManageViewModel<MultiFilesBasic.LabelTask>.Instance = new MultiTaskManageViewModel<MultiFilesBasic.LabelTask>("MultiTaskManageLabelViewModel");
                }

                return MultiTaskManageViewModel<MultiFilesBasic.LabelTask>.Instance;
            }
        }
        /// <summary>
        /// 有多通道上料时，请调用此方法
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public static MultiTaskManageViewModel<MultiFilesBasic.LabelTask> GetMultiTaskManageLabelViewModel(int channelIndex = 0)
        {
            // Per-channel label view models, keyed and named by channel, for example
            // "MultiTaskManageLabelViewModel_Ch2".
            if (!MultiTaskManageViewModel<MultiFilesBasic.LabelTask>.MultiTaskManageViewModelDic.ContainsKey(channelIndex))
            {
                MultiTaskManageViewModel<MultiFilesBasic.LabelTask>.MultiTaskManageViewModelDic.Add(channelIndex, new MultiTaskManageViewModel<MultiFilesBasic.LabelTask>("MultiTaskManageLabelViewModel_Ch" + channelIndex.ToString()));
            }

            return MultiTaskManageViewModel<MultiFilesBasic.LabelTask>.MultiTaskManageViewModelDic[channelIndex];
        }

        /// <summary>
        /// Quad-saw counterpart, created once on first read.
        /// </summary>
        public static MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask> MultiTaskManageQuadSawViewModel
        {
            get
            {
                if (MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask>.Instance == null)
                {
                    MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask>.Instance = new MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask>("MultiTaskManageQuadSawViewModel");
                }

                return MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask>.Instance;
            }
        }
        /// <summary>
        /// 有多通道上料时，请调用此方法
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public static MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask> GetMultiTaskManageQuadSawViewModel(int channelIndex = 0)
        {
            // Per-channel quad-saw view models. Each index gets its own object on first request.
            if (!MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask>.MultiTaskManageViewModelDic.ContainsKey(channelIndex))
            {
                MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask>.MultiTaskManageViewModelDic.Add(channelIndex, new MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask>("MultiTaskManageQuadSawViewModel_Ch" + channelIndex.ToString()));
            }

            return MultiTaskManageViewModel<MultiFilesBasic.QuadSawTask>.MultiTaskManageViewModelDic[channelIndex];
        }

        /// <summary>
        /// Glass-cut has only the single shared Instance. This class offers no per-channel getter
        /// for it.
        /// </summary>
        public static MultiTaskManageViewModel<MultiFilesBasic.GlassCutTask> MultiTaskManageGlassCutViewModel
        {
            get
            {
                if (MultiTaskManageViewModel<MultiFilesBasic.GlassCutTask>.Instance == null)
                {
                    MultiTaskManageViewModel<MultiFilesBasic.GlassCutTask>.Instance = new MultiTaskManageViewModel<MultiFilesBasic.GlassCutTask>("MultiTaskManageGlassCutViewModel");
                }

                return MultiTaskManageViewModel<MultiFilesBasic.GlassCutTask>.Instance;
            }
        }
    }

    #region glassCount数量统计相关
    /// <summary>
    /// Gives access to one shared glass-count view model for SizeItem entries.
    /// </summary>
    public class MultiTaskGlassCountManageProxy
    {
        /// <summary>
        /// Created on first read under the name "MultiTaskGlassCountViewModel" and reused
        /// afterwards.
        /// </summary>
        public static MultiTaskGlassCountViewModel<SizeItem> MultiTaskGlassCountViewModel
        {
            get
            {
                if (MultiTaskGlassCountViewModel<SizeItem>.Instance == null)
                {
                    MultiTaskGlassCountViewModel<SizeItem>.Instance = new MultiTaskGlassCountViewModel<SizeItem>("MultiTaskGlassCountViewModel");
                }

                return MultiTaskGlassCountViewModel<SizeItem>.Instance;
            }
        }
    }
    #endregion
}
