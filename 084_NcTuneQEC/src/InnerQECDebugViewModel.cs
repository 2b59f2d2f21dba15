/*
 * Backs the circular-test tuning screen for one channel, whose compensation parameters are kept as
 * four quadrant groups (horizontal and vertical, positive and negative). The constructor loads the
 * stored groups for the current radius and speed into a table. StartTestCommand copies the edited
 * table back into those groups, pushes them into the channel's QEC entries, starts the test and
 * polls on idle ticks through WaitTestFinished. Once the channel is idle and its program has
 * ended, WaitTestFinished collects roundness, per-angle errors and quadrant errors and sets
 * IsFinished. UpdateDataCommand saves the groups with those errors only after such a finished run,
 * and changing radius or speed clears IsFinished.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.QEC;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using NcTune.Delegate;
using ICSharpCode.SharpDevelop;
using ICSharpCode.Core;

namespace NcTune.QEC
{
	/// <summary>
	/// 循圆调试界面绑定数据
	/// </summary>
	public class InnerQECDebugViewModel : ViewModelBase
	{
		private Bravevia.Phoenix.MotionControl.QEC.QEC ownerQEC;
		private Channel ownerChannel;
		private QECStudy qecStudy;
		private QECAdjust qecAdjust;
		private QECAdjustParam adjustParam;
		/// <summary>
		/// Filled in place by qecStudy.GetParamGroup and overwritten from the table by
		/// UpdateParamGroup, so loading, starting a test and saving all read the same four objects.
		/// </summary>
		private QECParamGroup[] qecParamGroup = new QECParamGroup[4];   //横正  横负  纵正  纵负
        private const int QUADRANTS = 4;
        private string path = String.Empty; //IsQecOn点位
        private string rawPath = String.Empty;
        /// <summary>
        /// Written only by WaitTestFinished after a run and passed to SaveCurParamGroup, so a save
        /// carries the errors of the latest finished run.
        /// </summary>
        private double[] quadrantErrors = new double[]{-1, -1, -1, -1}; //初始化四象限误差（-1时为无效结果）
        private MemberAccessor dataAccessor;
        private WorkCoor workCoor;
		private Dictionary<double, double> circleErrs;
		private string resolution;
		private double roundness;
		/// <summary>
		/// Set by the channel's TaskEndedEx handler and cleared just before StartTest, so only a
		/// task end after the start counts.
		/// </summary>
		private bool runEnded; //本次循圆程序已结束
		//存储参数 表格界面绑定数据
		public ObservableCollection<QECDataEntity> QECDataCollection { get; set; } = new ObservableCollection<QECDataEntity>();
		#region Property
		/// <summary>
		/// 界面状态
		/// </summary>
		public ChannelState State
		{
			get
			{
				return ownerChannel.State;
			}
		}
		/// <summary>
		/// 本次循圆是否完成，为true时保存按钮可用
		/// </summary>
		public bool IsFinished { get; set; }
		/// <summary>
		/// 循圆测试半径
		/// </summary>
		public double TestRadius
		{
			get
			{
				return testRadius;
			}
			set
			{
				// A change smaller than 1e-9 is ignored. A real change clears IsFinished, so
				// results measured at the old radius cannot be saved under the new one, and it
				// reloads the stored groups for the new radius and speed pair.
				if (Math.Abs(testRadius - value) < 0.000000001)
				{
					return;
				}
				testRadius = value;
				IsFinished = false;
				UpdateDataCollection();
				RaisePropertyChanged(() => TestRadius);
			}
        }
		private double testRadius = UnitService.UnitSystem == UnitSystem.Imperial ? 5.08 : 5;
		/// <summary>
		/// 循圆速度
		/// </summary>
		public double TestSpeed
		{
			get
			{
				return testSpeed;
			}
			set
			{
				// Same rule as TestRadius: clears IsFinished and reloads the stored groups for the
				// new pair.
				if (Math.Abs(testSpeed - value) < 0.000000001)
				{
					return;
				}
				testSpeed = value;
				IsFinished = false;
				UpdateDataCollection();
				RaisePropertyChanged(() => TestSpeed);
			}
        }
		private double testSpeed = UnitService.UnitSystem == UnitSystem.Imperial ? 3048 : 3000;
		/// <summary>
		/// 采集数据
		/// </summary>
		public Dictionary<double, double> CircleErrs
		{
			get
			{
				return circleErrs;
			}
			set
			{
				circleErrs = value;
				RaisePropertyChanged(() => CircleErrs);
			}
		}
		/// <summary>
		/// 当前单位下的分辨率
		/// </summary>
		public string Resolution
		{
			get
			{
				return resolution;
			}
			set
			{
				resolution = value;
				RaisePropertyChanged(() => Resolution);
			}
		}
		/// <summary>
		/// 循圆补偿开关
		/// </summary>
		public object IsCompensationValid
		{
			get
			{
				// Returns null when the switch parameter has no accessor or the read fails, so the
				// bound control gets no value rather than an exception.
				if (dataAccessor == null)
				{
					return null;
				}
				object value;
				if (dataAccessor.GetMemberValue(out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				// The change notification is raised only after the write succeeds. Referenced
				// accessors are marked for saving only when the primary save succeeded, and their
				// own results are ignored.
				if (dataAccessor == null)
				{
					return;
				}
				if (!dataAccessor.SetMemberValue(value))
				{
					return;
				}
				RaisePropertyChanged(()=> IsCompensationValid);

				if (!DoSave(dataAccessor))
				{
					LogService.Log.Warning(string.Format("参数{0}无法保存！", path));
					return;
				}
				if (dataAccessor.RefAccessorList != null)
				{
					foreach (var refaccessor in dataAccessor.RefAccessorList)
					{
						DoSave(refaccessor);
					}
				}
			}
        }
		/// <summary>
		/// 当前圆度
		/// </summary>
		public double Roundness
		{
			get
			{
				return roundness;
			}
			set
			{
				roundness = value;
				RaisePropertyChanged(() => Roundness);
			}
		}
		/// <summary>
		/// 当前描述文本
		/// </summary>
		public string CurrentDescription
		{
			get
			{
				// Built on every read, so a language change only needs a notification for this
				// property to show the new text.
				return ResourceService.GetString("NcTune.QEC.Dec") + ResourceService.GetString(DescriptionKey);
			}
		}
		/// <summary>
		/// 当前描述KEY
		/// </summary>
		public string DescriptionKey
		{
			get
			{
				return descriptionKey;
			}
			set
			{
				// Blank keys are dropped and the previous description stays.
				if (string.IsNullOrWhiteSpace(value))
				{
					return;
				}
				descriptionKey = value;
				RaisePropertyChanged(() => DescriptionKey);
				RaisePropertyChanged(() => CurrentDescription);
			}
		}
		private string descriptionKey = "NcTune.QEC.DelayDes";
		//分辨率列表
		public List<string> ResolutionList { get; private set; }

		#endregion
		#region 命令
		private ICommand startTestCommand;
		/// <summary>
		/// 开始测试触发命令
		/// </summary>
		public ICommand StartTestCommand
		{
			get
			{
				// Created on first access and cached, so every binding shares one command
				// instance.
				return startTestCommand ?? (startTestCommand = new RelayCommand(() =>
				{
					#region 前置检查
					//将自动状态
					if (ownerChannel.Mode != "Auto" && !ModeManager.ToAuto(this.ownerChannel))
					{
						return;
					}
					//是否需要回零
					if (ownerChannel.NeedStartBackHome && !ownerChannel.IsHomed)
					{
						LogService.Log.Warning(ResourceService.GetString("NcTune.QEC.NeedIsHomed"));
						return;
					}
					//正在测试
					if (qecAdjust.IsTesting)
					{
						return;
					}
					//测试半径范围判断
					if (TestRadius < 0.5 - 0.000000001 || TestRadius > 10000 + 0.000000001)
					{
						LogService.Log.Warning(ResourceService.GetString("NcTune.QEC.TestRadiusError"));
						return;
					}
					//测试速度范围判断
					double maxVelocity = Math.Min(ownerChannel.Axes[qecStudy.HorizontalIndex].MaxVelocity, 
						 ownerChannel.Axes[qecStudy.VerticalIndex].MaxVelocity) * 60;
					if (TestSpeed < 1 - 0.000000001 || TestSpeed > maxVelocity + 0.000000001)
					{
						LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.QEC.TestSpeedError"), maxVelocity));
						return;
					}
					#endregion
                    // Pulls any edits from the table into qecParamGroup before they are written
                    // into the QEC entries.
                    UpdateParamGroup(); //获取最新参数
					if (qecParamGroup != null && qecParamGroup.Length >= QUADRANTS)
					{
						// Each axis owns two consecutive QEC entries, axis*2 and axis*2+1
						// (QUADRANTS/2 is 2). For example, horizontal 0 and vertical 1 give
						// {0,1,2,3}, while horizontal 1 and vertical 2 give {2,3,4,5}. Group i is
						// written to entry startIndexs[i].
						int[] startIndexs = new int[]{ qecStudy.HorizontalIndex * QUADRANTS / 2, qecStudy.HorizontalIndex * QUADRANTS / 2 + 1, 
						qecStudy.VerticalIndex * QUADRANTS / 2, qecStudy.VerticalIndex * QUADRANTS / 2 + 1 };
						for (int i = 0; i < QUADRANTS; i++)
						{
                            ownerQEC[startIndexs[i]].Delay = qecParamGroup[i].Delay;
							ownerQEC[startIndexs[i]].RiseType = qecParamGroup[i].RiseType;
							ownerQEC[startIndexs[i]].RiseTime = qecParamGroup[i].RiseTime;
							ownerQEC[startIndexs[i]].KeepTime = qecParamGroup[i].KeepTime;
							ownerQEC[startIndexs[i]].CompValue = qecParamGroup[i].CompValue;
							ownerQEC[startIndexs[i]].AttenuationCoeff = qecParamGroup[i].AttenuationCoeff;
							ownerQEC[startIndexs[i]].AttenuationTConst = qecParamGroup[i].AttenuationTConst;
							ownerQEC[startIndexs[i]].Save = true;   //采集前先保存一份（加载文件并修改内存数据）
						}
					}
                    //获取当前位置（工件坐标系位置）
					var wPos = workCoor.Current.WorkCoor;
					// The circle is centred on the current work position of the two test axes, and
					// the quadrant errors start at -1, the marker for no result.
					adjustParam = new QECAdjustParam
					{
						HorizontalIndex = qecStudy.HorizontalIndex,
						VerticalIndex = qecStudy.VerticalIndex,
						Abscissa = wPos[qecStudy.HorizontalIndex],
						Ordinate = wPos[qecStudy.VerticalIndex],
						TestRadius = TestRadius,
						TestSpeed = TestSpeed,
                        quadrantError = new double[]{ -1, -1, -1, -1 }  //重置为默认值则开始采集数据 （底层判断）
					};
					// Cleared before starting, so an earlier task end cannot make WaitTestFinished
					// collect at once.
					runEnded = false;
					qecAdjust.StartTest(adjustParam);
                    //开启监测
					Runtime.Instance.Application.MajorTimer.IdleTick += WaitTestFinished;
					//清除旧数据
					CircleErrs = new Dictionary<double, double>();
				}, () =>
				{
					// Starting is allowed only while the channel is Idle and no test is running.
					if (ownerChannel.State != ChannelState.Idle)
					{
						return false;
					}
					if(qecAdjust.IsTesting)
					{
						return false;
					}
					return true;
				}));
			}
		}

		private ICommand stopTestCommand;
		/// <summary>
		/// 停止测试触发命令
		/// </summary>
		public ICommand StopTestCommand
		{
			get
			{
				return stopTestCommand ?? (stopTestCommand = new RelayCommand(() =>
				{
					//结束测试（清除循圆缓冲区数据）
					if (!qecAdjust.IsTesting)
					{
						return;
					}
					// The idle-tick handler may still be subscribed. Once the channel is idle and
					// the run has ended, it unsubscribes and, because testing has stopped,
					// collects nothing.
					qecAdjust.StopTest();
					//清除旧数据
					CircleErrs = new Dictionary<double, double>();
				}, () =>
				{
					if (!qecAdjust.IsTesting)
					{
						return false;
					}
					return true;
				}));
			}
		}

		private ICommand increaseResolutionCommand;
		/// <summary>
		/// 增加分辨率触发命令
		/// </summary>
		public ICommand IncreaseResolutionCommand
		{
			get
			{
				return increaseResolutionCommand ?? (increaseResolutionCommand = new RelayCommand(() =>
				{
					// The can-execute check keeps the step inside the list. For example, "0.5" at
					// index 0 becomes "1", and at "20", the last entry, the command is disabled.
					int index = ResolutionList.IndexOf(Resolution);
					index++;
					Resolution = ResolutionList[index];
				}, () =>
				{
					if (ResolutionList.IndexOf(Resolution) + 1 >= ResolutionList.Count)
					{
						return false;
					}
					return true;
				}));
			}
		}

		private ICommand decreaseResolutionCommand;
		/// <summary>
		/// 减少分辨率
		/// </summary>
		public ICommand DecreaseResolutionCommand
		{
			get
			{
				return decreaseResolutionCommand ?? (decreaseResolutionCommand = new RelayCommand(() =>
				{
					// Mirror of the increase command: the can-execute check disables it at index
					// 0.
					int index = ResolutionList.IndexOf(Resolution);
					index--;
					Resolution = ResolutionList[index];
				}, () =>
				{
					if (ResolutionList.IndexOf(Resolution) - 1 < 0)
					{
						return false;
					}
					return true;
				}));
			}
		}

		private ICommand updateDataCommand;
		/// <summary>
		/// 更新数据库（循圆界面绑定存储的表格控件）
		/// </summary>
		public ICommand UpdateDataCommand
		{
			get
			{
				return updateDataCommand ?? (updateDataCommand = new RelayCommand(() =>
				{
                    #region 前置检查
					//将自动状态
					if (ownerChannel.Mode != "Auto" && !ModeManager.ToAuto(this.ownerChannel))
					{
						return;
					}
					//是否需要回零
					if (ownerChannel.NeedStartBackHome && !ownerChannel.IsHomed)
					{
						LogService.Log.Warning(ResourceService.GetString("NcTune.QEC.NeedIsHomed"));
						return;
					}
					//正在测试
					if (qecAdjust.IsTesting)
					{
						return;
					}
					#endregion
					// IsFinished is set only by WaitTestFinished and cleared by radius or speed
					// changes, so the saved quadrant errors belong to this radius and speed pair.
					if (!IsFinished)
					{
						LogService.Log.Warning(ResourceService.GetString("NcTune.QEC.SaveWarning"));
						return;
					}
					UpdateParamGroup();     //每次保存前获取最新参数
					// The groups and errors are stored under the current radius and speed, which
					// GetParamGroup later uses to load them.
					qecStudy.SaveCurParamGroup(TestRadius, TestSpeed, qecParamGroup, quadrantErrors);
					LogService.Log.Information(ResourceService.GetString("NcTune.QEC.SaveFinished"));
				}, () =>
				{
					if (ownerChannel.State != ChannelState.Idle)
					{
						return false;
					}
					if (qecAdjust.IsTesting)
					{
						return false;
					}
					return true;
				}));
			}
		}
		#endregion
		public InnerQECDebugViewModel(Channel channel)
		{
			ownerChannel = channel;
			// The constructor throws when the channel has no QEC module or no work coordinate
			// module, because every command depends on both.
			ownerQEC = channel.QEC as Bravevia.Phoenix.MotionControl.QEC.QEC;
			if(ownerQEC == null)
			{
				throw new Exception("通道中不存在循圆模块");
			}
			workCoor = channel.WorkCoor;
			if(workCoor == null)
			{
				throw new Exception("通道中不存在工件坐标系模块");
			}
			qecStudy = ownerQEC.Study;
			qecAdjust = ownerQEC.Adjust;
			circleErrs = new Dictionary<double, double>();
            
			// Registers 25.4 as the factor between mm/s and in/s, the unit given to the CompValue
			// rows.
			UnitService.AddUnitMap("mm/s", "in/s", 25.4);
			//设置分辨率
			SetResolution();
			//设置文件存储路径
			qecStudy.SetRecordFilePath(ownerQEC.QecDataPath);
			//获取存储数据 并刷新表格界面绑定数据
			UpdateDataCollection();
			//数据绑定
			path = Phoenix.Prefix_Sharp + channel.Name + ".QEC.IsQecOn";
			dataAccessor = Phoenix.GetAccessor(path);
            if(dataAccessor != null)
			{
				rawPath = dataAccessor.PhoenixPath_Raw;
			}
			else
			{
				LogService.Log.Warning("没有找到参数数据访问器： " + path);
			}
			// Removing before adding keeps a single subscription of this method even if it is
			// already attached.
			Phoenix.ValueChanged -= OnDataChanged;
			Phoenix.ValueChanged += OnDataChanged;
			//循圆完成后事件（主要是结束按钮自动开启）
			qecStudy.QECStudyFinished -= QecStudy_QECStudyFinished;
			qecStudy.QECStudyFinished += QecStudy_QECStudyFinished;
			//多语言支持
			SD.ResourceService.LanguageChanged -= ResourceService_LanguageChanged;
			SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
			channel.StateChanged -= (sender, args) =>
			{
				RaisePropertyChanged(() => State);
			};
			channel.StateChanged += (sender, args) =>
			{
				RaisePropertyChanged(() => State);
			};
			// The test's program starts on the channel's task thread, so the channel may still be idle
			// before it runs; the data is taken only once the program has ended.
			if (channel.Auto != null)
				channel.Auto.TaskEndedEx += autoType => runEnded = true;
		}
		private void ResourceService_LanguageChanged(object sender, EventArgs e)
		{
			RaisePropertyChanged(() => CurrentDescription);
		}

		#region PrivateMethod
		/// <summary>
		/// 所有象限循圆采集完成后赋值按钮可用
		/// </summary>
		private void QecStudy_QECStudyFinished()
		{
			//刷新表格数据
			UpdateDataCollection();
			//补偿开关可用及开关状态更新
			IsCompensationValid = ownerQEC.IsQecOn;
		}
		/// <summary>
		/// 获取以初始位置为起点的一个圆周数据
		/// </summary>
		private Pos2D[] GetCircleData(List<Pos2D> pos)
		{
			//查找经过中点并由左向右穿过 roundData坐标系中点的开始索引
			int start = 0;
			// This point lies one radius below the centre, at the bottom of the circle. For
			// example, with the centre at (0,0) and radius 10 it is (0,-10), and only points
			// within 5 of it are examined.
			Pos2D roundCenter = new Pos2D
			{
				LeftPos = adjustParam.Abscissa,
				RightPos = adjustParam.Ordinate - adjustParam.TestRadius
			};
			// The start index moves forward over near points left of the bottom point and stops at
			// the first near point at or right of it. If no near point lies right of it, the start
			// index stays on the last left one, or 0 if there are no near points.
			for (int i = start; i < pos.Count; i++)
			{
				if (GetDistance(pos[i], roundCenter) < adjustParam.TestRadius / 2)
				{
					if (pos[i].LeftPos < roundCenter.LeftPos)
					{
						start = i;
					}
					else
					{
						start = i;
						break;
					}
				}
			}
			//查找开始索引开始后续经过中点并由左向右穿过roundData坐标系中点的结束索引
			int end = start;
			// The end index becomes the last point from start onward that is near the bottom point
			// and left of it. If there is no such point, the end index stays at start and one
			// point is returned.
			for (int i = end; i < pos.Count; i++)
			{
				if (pos[i].LeftPos >= roundCenter.LeftPos || GetDistance(pos[i], roundCenter) >= adjustParam.TestRadius / 2)
				{
					continue;
				}
				if (pos[i].LeftPos < roundCenter.LeftPos)
				{
					end = i;
				}
				else
				{
					break;
				}
			}
			// Inclusive range, so the copy has end-start+1 points.
			int count = end - start + 1;
			Pos2D[] data = new Pos2D[count];
			pos.CopyTo(start, data, 0, count);
			return data;
		}

		/// <summary>
		/// Plain Euclidean distance between the two positions.
		/// </summary>
		private double GetDistance(Pos2D target, Pos2D center)
		{
			return Math.Sqrt(Math.Pow(target.LeftPos - center.LeftPos, 2) + Math.Pow(target.RightPos - center.RightPos, 2));
		}
        /// <summary>
		/// 处理轨迹数据获取最大误差
		/// </summary>
		/// <param name="circleData">某象限下以初始位置为起点的一个圆周数据</param>
		private Dictionary<double, double> GetErrData(Pos2D[] circleData)
		{
			Dictionary<double, double> result = new Dictionary<double, double>();

			// Errors are measured against the mean radius, not the commanded one, so a uniform
			// size offset does not show as error.
			double avgR = GetAvgRadius(circleData);
			Pos2D center = new Pos2D
			{
				LeftPos = adjustParam.Abscissa,
				RightPos = adjustParam.Ordinate
			};
			foreach (var cpos in circleData)
			{
				// The angle is in radians in (-π, π], measured from the horizontal axis around the
				// test centre.
				double angle = Math.Atan2(cpos.RightPos - adjustParam.Ordinate, cpos.LeftPos - adjustParam.Abscissa);
				// Converted from mm to the current unit and then scaled by 1000. For example, a
				// point at 5.002 mm with a mean radius of 5.000 gives 0.002 in metric, stored as
				// 2.
				double err = UnitService.MetricToSLU(GetDistance(cpos, center) - avgR, "mm");
                //相同角度保留误差最大值
				if (!result.ContainsKey(angle))
				{
					result.Add(angle, err * 1000);
				}
				else
				{
					// Keeps whichever error has the larger magnitude, with its sign.
					result[angle] = Math.Abs(result[angle]) > Math.Abs(err * 1000) ? result[angle] : err * 1000;
				}
			}
			return result;
		}
		/// <summary>
		/// 获取各点到原点距离的平均值
		/// </summary>
		private double GetAvgRadius(Pos2D[] circleData)
		{
			double total = 0;
			Pos2D converPos = new Pos2D()
			{
				LeftPos = adjustParam.Abscissa,
				RightPos = adjustParam.Ordinate
			};
			foreach (var cpos in circleData)
			{
				total += GetDistance(cpos, converPos);
			}
			// An empty array gives 0/0, which is NaN in double arithmetic.
			return total / circleData.Length;
		}
		/// <summary>
		/// 监测半径采集结束
		/// </summary>
		private void WaitTestFinished(object sender, EventArgs e)
		{
			// While the channel is paused or in any other state, or the program has not ended yet, the
			// handler stays subscribed and checks again on the next idle tick.
			if (ownerChannel.State != ChannelState.Idle || !runEnded)
			{
				//暂停等特殊情况下
				return; 
			}
			// Unsubscribed before the IsTesting check, so a test stopped by hand does not keep
			// polling.
			Runtime.Instance.Application.MajorTimer.IdleTick -= WaitTestFinished;   //只监测一次
			if (!qecAdjust.IsTesting)
			{
				return;
			}
            //停止采集、发送相关数据
			qecAdjust.StopTest();
            double roundness = 0;
            //获取象限循圆数据
			Pos2D[] horizPosData = qecAdjust.GetCircleData(ref adjustParam, ref roundness);
            for(int i = 0; i < QUADRANTS; i++)
			{
				// Copied out so a later save still has these values after adjustParam is replaced
				// by the next start.
				quadrantErrors[i] = adjustParam.quadrantError[i];
			}
            
			IsFinished = true;  //解除保存按钮禁用状态
            
			//处理循圆数据
			Roundness = roundness;
			CircleErrs = GetErrData(horizPosData);
		}
		/// <summary>
		/// 设置分辨率（存储数据均为国际单位mm）
		/// </summary>
		private void SetResolution()
		{
			// Both lists are ascending and start at the smallest step, so the increase command
			// moves to coarser values.
			if(UnitService.UnitSystem == UnitSystem.Metric)
			{
				ResolutionList = new List<string>{"0.5", "1", "2", "5", "10", "20"};
				Resolution = "0.5";
			}
			else
			{
				ResolutionList = new List<string>{"0.02", "0.04", "0.08", "0.4", "0.8", "1.6"};
				Resolution = "0.02";
			}
		}
        /// <summary>
        /// 更新存储数据，且刷新循圆界面表格备用参数数據。
        /// </summary>
		private void UpdateDataCollection()
		{
			try
			{
				// Fills qecParamGroup in place for the current radius and speed. On an error code
				// the table keeps its old rows.
				var code = qecStudy.GetParamGroup(TestRadius, TestSpeed, qecParamGroup);
				if(code != QECDATAINFO.NoError)
				{
					LogService.Log.Warning(ResourceService.GetString("NcTune.QEC.ReadFileError"));
					return;
				}
				if(qecParamGroup == null || qecParamGroup.Length < QUADRANTS)
				{
					return;
				}
				// Rebuilt as fourteen rows: seven positive, then seven negative. Positive pairs
				// group 0 with group 2, and negative pairs group 1 with group 3.
				QECDataCollection.Clear();
				//保存的键名依次为：正负  横纵  Delay  RiseType  RiseTime  KeepTime  CompValue AttenuationCoeff AttenuationTConst
				SetDataCollection("NcTune.QEC.Positive", qecParamGroup[0], qecParamGroup[2]);
				SetDataCollection("NcTune.QEC.Negative", qecParamGroup[1], qecParamGroup[3]);
			}
			catch (Exception ex)
			{
				LogService.Log.Warning("UpdateDataCollection异常：" + ex.Message);
			}
		}
		/// <summary>
		/// 将参数读取文件对应的正负方向参数代入到存储的组别参数中
		/// </summary>
		private void SetDataCollection(string direction, QECParamGroup horizontalParam, QECParamGroup verticalParam)
		{
			// The order of these seven rows matters, because SetParamGroupData reads them back by
			// position. Each row carries its own unit, type and range check.
			QECDataCollection.Add(new QECDataEntity(direction, "NcTune.QEC.Delay", "NcTune.QEC.DelayDes", horizontalParam.Delay,
							verticalParam.Delay, "ms", typeof(int), CheckType.Check_LE_GE, "0, 60000", this));
			QECDataCollection.Add(new QECDataEntity(direction, "NcTune.QEC.RiseType", "NcTune.QEC.RiseTypeDes", horizontalParam.RiseType,
							verticalParam.RiseType, "", typeof(int), CheckType.Check_Enum, "0,1,2", this));
			QECDataCollection.Add(new QECDataEntity(direction, "NcTune.QEC.RiseTime", "NcTune.QEC.RiseTimeDes", horizontalParam.RiseTime,
							verticalParam.RiseTime, "ms", typeof(int), CheckType.Check_LE_GE, "0, 60000", this));
			QECDataCollection.Add(new QECDataEntity(direction, "NcTune.QEC.KeepTime", "NcTune.QEC.KeepTimeDes", horizontalParam.KeepTime,
									verticalParam.KeepTime, "ms", typeof(int), CheckType.Check_LE_GE, "0, 60000", this));
			QECDataCollection.Add(new QECDataEntity(direction, "NcTune.QEC.CompValue", "NcTune.QEC.CompValueDes", horizontalParam.CompValue,
									verticalParam.CompValue, "mm/s", typeof(double), CheckType.Check_LE_GE, "0,10", this));
			QECDataCollection.Add(new QECDataEntity(direction, "NcTune.QEC.AttenuationCoeff", "NcTune.QEC.AttenuationCoeffDes", horizontalParam.AttenuationCoeff,
									verticalParam.AttenuationCoeff, "", typeof(double), CheckType.Check_LE_GE, "0.5, 1", this));
			QECDataCollection.Add(new QECDataEntity(direction, "NcTune.QEC.AttenuationTConst", "NcTune.QEC.AttenuationTConstDes", horizontalParam.AttenuationTConst,
													verticalParam.AttenuationTConst, "ms", typeof(double), CheckType.Check_L_GE, "0.1, 100", this));
		}
		/// <summary>
		/// 更新参数组信息（开始采集前调用）
		/// </summary>
		private void UpdateParamGroup()
		{
			// At least eight rows are needed. Otherwise the groups keep their loaded values.
			if (QECDataCollection.Count < QUADRANTS*2 || 
			qecParamGroup == null || qecParamGroup.Length < QUADRANTS)
			{
				return;
			}
            // Positive rows begin at 0 and negative rows at 7, matching the seven rows
            // SetDataCollection adds per direction.
            SetParamGroupData(0, 2, 0);   //正向
			SetParamGroupData(1, 3, 7);   //负向
		}

        private void SetParamGroupData(int horizontalIndex, int verticalIndex, int startIndex)
		{
			try
			{
				//参数组为四象限中的一个 且横纵数据均为参数组中的一个
				qecParamGroup[horizontalIndex].Delay = int.Parse(QECDataCollection[startIndex].HorizontalValue.ToString());
				qecParamGroup[verticalIndex].Delay = int.Parse(QECDataCollection[startIndex].VerticalValue.ToString());
				qecParamGroup[horizontalIndex].RiseType = int.Parse(QECDataCollection[++startIndex].HorizontalValue.ToString());
				qecParamGroup[verticalIndex].RiseType = int.Parse(QECDataCollection[startIndex].VerticalValue.ToString());
				qecParamGroup[horizontalIndex].RiseTime = int.Parse(QECDataCollection[++startIndex].HorizontalValue.ToString());
				qecParamGroup[verticalIndex].RiseTime = int.Parse(QECDataCollection[startIndex].VerticalValue.ToString());
				qecParamGroup[horizontalIndex].KeepTime = int.Parse(QECDataCollection[++startIndex].HorizontalValue.ToString());
				qecParamGroup[verticalIndex].KeepTime = int.Parse(QECDataCollection[startIndex].VerticalValue.ToString());
				qecParamGroup[horizontalIndex].CompValue = double.Parse(QECDataCollection[++startIndex].HorizontalValue.ToString());
				qecParamGroup[verticalIndex].CompValue = double.Parse(QECDataCollection[startIndex].VerticalValue.ToString());
				qecParamGroup[horizontalIndex].AttenuationCoeff = double.Parse(QECDataCollection[++startIndex].HorizontalValue.ToString());
				qecParamGroup[verticalIndex].AttenuationCoeff = double.Parse(QECDataCollection[startIndex].VerticalValue.ToString());
				qecParamGroup[horizontalIndex].AttenuationTConst = double.Parse(QECDataCollection[++startIndex].HorizontalValue.ToString());
				qecParamGroup[verticalIndex].AttenuationTConst = double.Parse(QECDataCollection[startIndex].VerticalValue.ToString());
			}
			catch (Exception ex)
			{
				LogService.Log.Warning("设置qecParamGroup异常："+ ex.Message);
			}
		}
		//循圆补偿开关数据改动检测
		private void OnDataChanged(object sender, EventArgs args)
		{
			var valueChangedArgs = args as Phoenix.ValueChangedEventArgs;
			// Only changes to the IsQecOn parameter raise a notification, so the switch follows
			// edits made outside this screen.
			if(valueChangedArgs != null && string.Equals(rawPath, valueChangedArgs.RawPath))
			{
				RaisePropertyChanged(() => IsCompensationValid);
			}
		}

		private bool DoSave(MemberAccessor accessor)
		{
			if (accessor == null)
			{
				return false;
			}
			// The return value is true even when no serializable object is found; only a null
			// accessor gives false.
			var serializable = SerializationService.GetSerializableObject(accessor);
			if(serializable != null)
			{
				serializable.Save = true;
			}
			
			return true;
		}
		#endregion
	}
}
