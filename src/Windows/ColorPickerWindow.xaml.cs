/*
 * Returns the colour of the pixel clicked in PreviewImage through PickedColor, then closes with a
 * true DialogResult.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TaskOrganizer.Windows
{
    /// <summary>
    /// Interaction logic for ColorPickerWindow.xaml
    /// </summary>
    public partial class ColorPickerWindow : Window
    {
        public Color PickedColor { get; set; }
        public ColorPickerWindow()
        {
            InitializeComponent();
        }
        private void Image_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            
            /// get the pixel at the mouse position from the image
            var bs = this.PreviewImage.Source as BitmapSource;
            // Crops a 1×1 region at the mouse position, truncated to whole pixels, in the image's
            // own coordinates.
            var cb = new CroppedBitmap(bs, new Int32Rect((int)System.Windows.Input.Mouse.GetPosition(this.PreviewImage).X, (int)System.Windows.Input.Mouse.GetPosition(this.PreviewImage).Y, 1, 1));
            byte[] pixels = new byte[4];
            try {
                cb.CopyPixels(pixels, 4, 0);
                // Reads the bytes as blue, green, red, the order of 32-bit BGR formats; alpha is
                // ignored.
                PickedColor = Color.FromRgb(pixels[2], pixels[1], pixels[0]);
            }
            catch { }
            // DialogResult is set to true even when copying the pixel threw, and in that case
            // PickedColor keeps its earlier value.
            this.DialogResult = true;
        }
    }
}
