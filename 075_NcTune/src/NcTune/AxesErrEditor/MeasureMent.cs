/*
 * Holds one row of axis error data: a nominal position and the forward and reverse measured
 * values, each stored rounded to six decimals. The deviations and the reverse gap are not stored
 * as inputs; their getters recompute them from the raw fields on every read. Each setter of the
 * three inputs marks which displayed columns changed and raises notifications for itself and its
 * dependent values. It then asks the singleton AxesErrEditorViewModel to check the row by Index
 * and to refresh its average backlash. The string indexer lets callers reach the three inputs by
 * name.
 */
using System;
using System.ComponentModel;

namespace NcTune.AxesErrEditor
{
	/// <summary>
	/// 测量。存储targetPosition和positiveMeasurement和negativeMeasurement
	/// </summary>
	public class MeasureMent : INotifyPropertyChanged
	{
		internal double nominal; // 标称值
		internal double positive; // 正向值
		double positiveErr; // 正向偏差
		internal double negative; // 反向值
		double negativeErr; // 反向偏差
		double reverseGap; // 反向间隙
		int index;// 序号
		
		/// <summary>
		/// The input setters only ever set these modify flags to true, and only when a value
		/// differs; no code in this class resets them.
		/// </summary>
		bool isPositiveModify;
		bool isNegativeModify;
		
		bool isNominalModify;
		bool isPositiveErrModify;
		bool isNegativeErrModify;
		bool isReverseGapModify;

        public double Nominal
        {
            get { return Math.Round(nominal, 6); }
            set
            {
                // Compares the stored rounded field with the unrounded incoming value, so stored
                // 1.0 and incoming 1.0000001 count as a change even though 1.0 is stored again.
                if (nominal != value)
                {
                    IsNominalModify = true;
                    IsPositiveErrModify = true;
                    IsNegativeErrModify = true;
                }
                nominal = Math.Round(value, 6);
                // PositiveErr and NegativeErr have no setters, so their notifications are raised
                // here for bindings to read them again.
                OnPropertyChanged("Nominal");
                OnPropertyChanged("PositiveErr");
                OnPropertyChanged("NegativeErr");
                // Runs after the field is assigned, so the view model sees the new value; Index is
                // one-based because the constructor adds 1.
                AxesErrEditorViewModel.Instance.CheckData(Index);
                AxesErrEditorViewModel.Instance.OnPropertyChanged("AverageBackLash");
            }
        }

        public double Positive
        {
            get { return Math.Round(positive, 6); }
            set
            {
                if (positive != value)
                {
                    IsPositiveModify = true;
                    IsPositiveErrModify = true;
                    IsReverseGapModify = true;
                }
                positive = Math.Round(value, 6);
                OnPropertyChanged("Positive");
                OnPropertyChanged("PositiveErr");
                OnPropertyChanged("ReverseGap");
                AxesErrEditorViewModel.Instance.CheckData(Index);
                AxesErrEditorViewModel.Instance.OnPropertyChanged("AverageBackLash");
            }
        }

        public double PositiveErr
        {
            get
            {
                // Reading also writes the cached field; positive 10.004 with nominal 10 gives
                // 0.004.
                positiveErr = positive - nominal;
                return Math.Round(positiveErr, 6);
            }
        }

        public double Negative
        {
            get { return Math.Round(negative, 6); }
            set
            {
                if (negative != value)
                {
                    IsNegativeModify = true;
                    IsNegativeErrModify = true;
                    IsReverseGapModify = true;
                }
                negative = Math.Round(value, 6);
                OnPropertyChanged("Negative");
                OnPropertyChanged("NegativeErr");
                OnPropertyChanged("ReverseGap");
                AxesErrEditorViewModel.Instance.CheckData(Index);
                AxesErrEditorViewModel.Instance.OnPropertyChanged("AverageBackLash");
            }
        }

        public double NegativeErr
        {
            get
            {
                // Mirrors PositiveErr for the reverse direction: negative 10.010 with nominal 10
                // gives 0.010.
                negativeErr = negative - nominal;
                return Math.Round(negativeErr, 6);
            }
        }

        public double ReverseGap
        {
            get
            {
                // Recomputes the deviations from the raw fields, as the PositiveErr and NegativeErr
                // getters do. Nominal cancels out: positive 10.004, negative 10.010, nominal 10
                // gives 0.010 - 0.004 = 0.006.
                positiveErr = positive - nominal;
                negativeErr = negative - nominal;
                reverseGap = negativeErr - positiveErr;
                return Math.Round(reverseGap, 6);
            }
        } // 反向间隙使用偏差值之差计算好一些

        /// <summary>
        /// 序号
        /// </summary>
        public int Index
		{
			get { return index; }
			set
			{
				// The flag setters notify on every assignment, but Index skips notification when
				// the value is unchanged.
				if (value == index)
					return;
				index = value;
				OnPropertyChanged("Index");
			}
		}

		public bool IsPositiveModify
		{
			get { return isPositiveModify; }
			set
			{
				isPositiveModify = value;
				OnPropertyChanged("IsPositiveModify");
			}
		}

		public bool IsNegativeModify
		{
			get { return isNegativeModify; }
			set
			{
				isNegativeModify = value;
				OnPropertyChanged("IsNegativeModify");
			}
		}

		public bool IsNominalModify
		{
			get { return isNominalModify; }
			set
			{
				isNominalModify = value;
				OnPropertyChanged("IsNominalModify");
			}
		}

		public bool IsPositiveErrModify
		{
			get { return isPositiveErrModify; }
			set
			{
				isPositiveErrModify = value;
				OnPropertyChanged("IsPositiveErrModify");
			}
		}

		public bool IsNegativeErrModify
		{
			get { return isNegativeErrModify; }
			set
			{
				isNegativeErrModify = value;
				OnPropertyChanged("IsNegativeErrModify");
			}
		}

		public bool IsReverseGapModify
		{
			get { return isReverseGapModify; }
			set
			{
				isReverseGapModify = value;
				OnPropertyChanged("IsReverseGapModify");
			}
		}

		/// <summary>
		/// 模数。主要用于判断小数位数
		/// </summary>
		public double Modulus { get; set; }

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="index">序号,从0起始</param>
		/// <param name="modules"></param>
		public MeasureMent(int index, double modules)
		{
			// Assigns the raw fields directly, so construction sets no modify flags, raises no
			// measurement notifications and never calls the view model; row 0 gets Index 1.
			Modulus = modules;
			Index = index + 1;
			nominal = 0.0;
			positive = 0.0;
			negative = 0.0;
		}
		/// <summary>
		/// 只更新Nominal、POS和NEG的值，偏差值与反向间隙等属性动态计算
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public double this[string name]
		{
			get
			{
				switch (name)
				{
					case "Nominal":
						return Nominal;
					case "Positive":
						return Positive;
					case "Negative":
						return Negative;

					default:
						// Unknown names read as NaN, and the setter below ignores them without
						// error.
						return double.NaN;
				}
			}
			set
			{
				switch (name)
				{
					case "Nominal":
						Nominal = value;
						break;
					case "Positive":
						Positive = value;
						break;
					case "Negative":
						Negative = value;
						break;
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public void OnPropertyChanged(string propertyName)
		{
			// Raises the event only when a handler is attached.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
