/*
 * Loads an image file through System.Drawing and scales it to the control's set Height or Width,
 * keeping its aspect ratio. It then converts the result into a WPF bitmap and assigns it to
 * Source. Setting ImagePath resolves the value through Phoenix.GetObject and, when that yields
 * something, loads its string form as a file path. SetSource can also be called directly with a
 * path.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Controls;
using System;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Bravevia.Wood.UI.Controls
{
    public class CustomImage : System.Windows.Controls.Image
    {
        /// <summary>
        /// ImagePath用于直接拖拽组件，显示图片
        /// </summary>     
        private string imagePath;
        public string ImagePath
        {
            get { return imagePath; }
            set {
                imagePath = value;
                //使用Phoenix提供的拼接路径方法
                var objPath = Phoenix.Framework.Phoenix.GetObject(imagePath);
                if (objPath != null)
                {
                    SetSource(objPath.ToString());
                }
            }
        }

        bool isDisposed = false;

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);
        public CustomImage() :base(){}

        /// <summary>
        /// 重写Image控件赋值，封装创建图片drawingcontext系列方法
        /// </summary>
        /// <param name="filePath"></param>
        public void SetSource(string filePath)
        {
            System.Drawing.Image sourceImage = System.Drawing.Image.FromFile(filePath);
            //按比例进行图片缩放
            int imageWidth, imageHeight;
            InitializeImageSize(sourceImage, out imageWidth, out imageHeight);
            System.Drawing.Bitmap resizedBitmap = new System.Drawing.Bitmap(sourceImage, imageWidth, imageHeight);
            //初始化 BitmapSource 由GDI类型的图片资源转换为WPF图像资源
            IntPtr bitmapHandle = resizedBitmap.GetHbitmap();
            BitmapSource bitmapSource;
            try
            {
                bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(bitmapHandle, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(bitmapHandle);
            }
            // The frozen source is copied into a WriteableBitmap. The System.Drawing images are no
            // longer needed after the conversion, so they are disposed before Source is assigned.
            bitmapSource.Freeze();
            WriteableBitmap bitmap = new WriteableBitmap(bitmapSource);
            sourceImage.Dispose();
            resizedBitmap.Dispose();
            //控件Image对象赋值
            this.Source = bitmap;
        }

        /// <summary>
        /// Height takes precedence over Width. An unset dimension is NaN, which double.Equals
        /// treats as equal to NaN. Example: a 400x200 file with Height 100 gives ratio 2 and a
        /// 200x100 bitmap; with only Width 100 it gives 100x50; with neither set it stays 400x200.
        /// </summary>
        private void InitializeImageSize(System.Drawing.Image sourceImage, out int imageWidth, out int imageHeight)
        {
            int width = sourceImage.Width;
            int height = sourceImage.Height;
            float ratio = (float)width / (float)height;
            if (!this.Height.Equals(double.NaN))
            {
                imageHeight = Convert.ToInt32(this.Height);
                imageWidth = Convert.ToInt32(ratio * imageHeight);
            }
            else if (!this.Width.Equals(double.NaN))
            {
                imageWidth = Convert.ToInt32(this.Width);
                imageHeight = Convert.ToInt32(imageWidth / ratio);
            }
            else
            {
                imageWidth = sourceImage.Width;
                imageHeight = sourceImage.Height;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            isDisposed = true;
            if (disposing)
            {
            }
        }
    }
}
