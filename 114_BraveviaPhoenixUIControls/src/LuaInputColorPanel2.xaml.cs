/*
 * Lets the user pick one colour from a fixed palette of integer codes, with the list bound through
 * DataContext = this to ListSource. Each ColorEntity turns its code into a brush for display. The
 * Value getter returns the selected code, or 0 when nothing is selected. The Value setter selects
 * the entry with an equal code and moves focus to the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// LuaInputColorPanel2.xaml 的交互逻辑
    /// </summary>
    public partial class LuaInputColorPanel2 : UserControl, IInputPanel
    {
        /// <summary>
        /// The special code that ColorEntity draws as a transparent brush, the same number as the
        /// 0x04000000 it compares against.
        /// </summary>
        internal const int CLR_TRANSPARENT = 67108864;
        public LuaInputColorPanel2()
        {
            // DataContext and ListSource are set before InitializeComponent because ListSource is
            // a plain auto-property without change notification; bindings created by the XAML must
            // find the collection already there.
            this.DataContext = this;
            InitializeListSource();
            InitializeComponent();
            this.Loaded += (o, e) =>
                           {
                               // The list is made focusable only after loading, and then Selection
                               // moves keyboard focus into it.
                               list.Focusable = true;
                               Selection();
                           };

        }
        private void InitializeListSource()
        {
            // Codes keep red in bits 16-23, green in bits 8-15 and blue in bits 0-7, matching how
            // ColorBrush splits them; for example, 0x00A6CAF0 gives R 166, G 202, B 240.
            ListSource = new ObservableCollection<ColorEntity>();
            //16进制颜色值:
            //BLACK = RGB(0, 0, 0)
            ListSource.Add(new ColorEntity(0));
            //MAROON = RGB(128, 0, 0)
            ListSource.Add(new ColorEntity(0x00800000));
            //GREEN = RGB(0, 128, 0)
            ListSource.Add(new ColorEntity(0x00008000));
            //OLIVE = RGB(128, 128, 0)
            ListSource.Add(new ColorEntity(0x00808000));
            //NAVY = RGB(0, 0, 128)
            ListSource.Add(new ColorEntity(0x00000080));
            //PURPLE = RGB(128, 0, 128)
            ListSource.Add(new ColorEntity(0x00800080));
            //TEAL = RGB(0, 128, 128)
            ListSource.Add(new ColorEntity(0x00008080));
            //SILVER = RGB(192, 192, 192)
            ListSource.Add(new ColorEntity(0x00C0C0C0));
            //MONEYGREEN = RGB(192, 220, 192)
            ListSource.Add(new ColorEntity(0x00C0DCC0));
            //SKYBLUE = RGB(166, 202, 240)
            ListSource.Add(new ColorEntity(0x00A6CAF0));
            //CREAM = RGB(255, 251, 240)
            ListSource.Add(new ColorEntity(0x00FFFBF0));
            //MEDGRAY = RGB(160, 160, 164)
            ListSource.Add(new ColorEntity(0x00A0A0A4));
            //MIDGRAY = RGB(128, 128, 128)
            ListSource.Add(new ColorEntity(0x00808080));
            //RED = RGB(255, 0, 0)
            ListSource.Add(new ColorEntity(0x00FF0000));
            //GREEN = RGB(0, 255, 0)
            ListSource.Add(new ColorEntity(0x0000FF00));
            //YELLOW = RGB(255, 255, 0)
            ListSource.Add(new ColorEntity(0x00FFFF00));
            //BLUE = RGB(0, 0, 255)
            ListSource.Add(new ColorEntity(0x000000FF));
            //MAGENTA = RGB(255, 0, 255)
            ListSource.Add(new ColorEntity(0x00FF00FF));
            //CYAN = RGB(0, 255, 255)
            ListSource.Add(new ColorEntity(0x0000FFFF));
            //WHITE = RGB(255, 255, 255)
            ListSource.Add(new ColorEntity(0x00FFFFFF));
            //TRANSPARENT
            ListSource.Add(new ColorEntity(CLR_TRANSPARENT));
        }


        public object Value
        {
            get
            {
                // An empty selection reports 0, the same code as the first entry, so callers
                // cannot tell the two apart.
                if (this.list.SelectedItem == null)
                    return 0;

                return (this.list.SelectedItem as ColorEntity).ColorCode;
            }
            set
            {
                foreach (ColorEntity entity in ListSource)
                {
                    // value is converted with int.Parse: null throws NullReferenceException,
                    // non-integer text throws FormatException, and a code not in the palette
                    // leaves the selection as it was.
                    if (entity.ColorCode == int.Parse(value.ToString()))
                    {
                        this.list.SelectedItem = entity;
                        Selection();
                        return;
                    }
                }

            }
        }

        public void Selection()
        {
            this.list.Focus();
        }

        public ObservableCollection<ColorEntity> ListSource { get; set; }
    }

    public class ColorEntity
    {
        public ColorEntity(int code)
        {
            ColorCode = code;
        }

        public int ColorCode { get; set; }
        /// <summary>
        /// Builds a new brush on every read; System.Drawing.Color.FromArgb splits the int into
        /// bytes and alpha is forced to 255, so any top byte other than the transparent code is
        /// ignored.
        /// </summary>
        public Brush ColorBrush
        {
            get
            {
                int actual;
                if (int.TryParse(ColorCode.ToString(), out actual))
                {
                    // Compared before splitting, since the transparent code would otherwise
                    // produce opaque black.
                    if (ColorCode == 0x04000000)
                        return Brushes.Transparent;
                    var rgb = System.Drawing.Color.FromArgb(ColorCode);
                    var r = rgb.R;
                    var g = rgb.G;
                    var b = rgb.B;
                    return new SolidColorBrush(
                        Color.FromArgb(Convert.ToByte(255), Convert.ToByte(r), Convert.ToByte(g), Convert.ToByte(b)));
                }
                return Brushes.Black;
            }
        }
    }
}
