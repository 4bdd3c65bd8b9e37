/*
 * Captures a rendered WPF element as a bitmap image and writes it to a file.
 * CaptureScreenShotByControl renders the element at its current on-screen size and passes the
 * pixels to SaveUsingBitmapTargetRenderer, which creates any missing folder and saves through the
 * caller's encoder. Nothing is written if the element is null, the name is empty, or either size
 * is zero.
 */
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace TELVANOR.TDLControl.Common
{
    public static class CaptureScreenShot
    {
        private static int dpi = 96;

        public static void CaptureScreenShotByControl(string fileName, FrameworkElement UIElement, BitmapEncoder encoder)
        {
            if (UIElement != null && !string.IsNullOrEmpty(fileName))
            {
                // Casting truncates, so an ActualHeight of 99.7 gives 99 pixels.
                int height = (int)UIElement.ActualHeight;
                int width = (int)UIElement.ActualWidth;

                if (height > 0 && width > 0)
                {
                    // At 96 dpi one pixel matches one device-independent unit, so the bitmap has
                    // the element's layout size.
                    var renderTargetBitmap = new RenderTargetBitmap(width, height, dpi, dpi, System.Windows.Media.PixelFormats.Pbgra32);
                    renderTargetBitmap.Render(UIElement);

                    SaveUsingBitmapTargetRenderer(fileName, renderTargetBitmap, encoder);
                }
            }
        }

        private static void SaveUsingBitmapTargetRenderer(string fileName, RenderTargetBitmap renderTargetBitmap, BitmapEncoder bitmapEncoder)
        {
            string directoryName = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(directoryName) && !string.IsNullOrEmpty(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            var bitmapFrame = BitmapFrame.Create(renderTargetBitmap);
            // The frame is added to the caller's encoder, so each capture needs a fresh encoder.
            bitmapEncoder.Frames.Add(bitmapFrame);

            // File.Create replaces an existing file of the same name.
            using (FileStream fileStream = File.Create(fileName))
            {
                bitmapEncoder.Save(fileStream);
            }
        }
    }
}
