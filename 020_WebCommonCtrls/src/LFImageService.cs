/*
 * Renders signature text as a centered black italic PNG returned as a data URI, and turns uploaded
 * images into PNG thumbnails or square, resized PNG bytes. GenerateSignatureFromText gets a font
 * from a static private font collection that is loaded on first use and shared by all instances.
 * _ComputeOffsetsAndNewFont then measures the text on a scratch bitmap, swaps in a smaller font
 * when the text is too wide, and computes centering offsets before drawing. _ConvertToBase64
 * produces the data URI. GenerateThumbnail accepts such a URI, and CompressImage center-crops to a
 * square before scaling.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;

namespace WebCommonCtrls
{
    public class LFImageService : ILFImageService
    {
        /// <summary>
        /// Guards the one-time creation of _collectionCache so that concurrent first calls do not
        /// build the collection twice.
        /// </summary>
        private static object _locker = new object();

        public string GenerateSignatureFromText(SignatureParameter sigPara)
        {
            var textFont = _GenerateFont(sigPara.DefaultFontSize, sigPara.Font);
            var textBrushColor = System.Drawing.Color.Black;
            float x = 0.0f, y = 0.0f;

            // The font is passed by ref because the method may dispose it and substitute a smaller
            // one; the using below then disposes whichever font is current.
            _ComputeOffsetsAndNewFont(ref x, ref y, ref textFont, sigPara);

            using (Image img = new Bitmap(sigPara.ImageWidth, sigPara.ImageHeight))
            {
                using (textFont)
                using (var context = Graphics.FromImage(img))
                using (var textBrush = new SolidBrush(textBrushColor))
                {
                    context.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    context.DrawString(sigPara.Text, textFont, textBrush, new PointF(x, y));
                    context.Save();
                }

                return _ConvertToBase64(img);
            }
        }

        private void _ComputeOffsetsAndNewFont(ref float x, ref float y, ref Font font, SignatureParameter sigPara)
        { 
            using (Image imgTemp = new Bitmap(sigPara.ImageWidth, sigPara.ImageHeight))
            {
                using (var contextTemp = Graphics.FromImage(imgTemp))
                {
                    var strSize = contextTemp.MeasureString(sigPara.Text, font);

                    // Scales the size by ImageWidth over the measured width using integer
                    // division, e.g. width 300, size 40, measured 400.7 gives 300*40/400 = 30. The
                    // text is then re-measured with the new font.
                    if (strSize.Width >= sigPara.ImageWidth)
                    {
                        //compute new font
                        var newFontSize = (int)Math.Floor((double)(sigPara.ImageWidth * sigPara.DefaultFontSize / (int)strSize.Width));
                        // The caller's reference is replaced, so the old font must be disposed
                        // here or it would leak.
                        var oldFont = font;
                        font = _GenerateFont(newFontSize, sigPara.Font);
                        oldFont.Dispose();

                        using (var contextTemp2 = Graphics.FromImage(imgTemp))
                            strSize = contextTemp2.MeasureString(sigPara.Text, font);
                    }

                    //compute new offsets
                    x = (sigPara.ImageWidth - strSize.Width) / 2.0F;
                    // Centers the measured box, e.g. a 300x100 image and 290x40 text give x=5 and
                    // y=30. A box larger than the image yields a negative offset.
                    y = (sigPara.ImageHeight - strSize.Height) / 2.0F;
                }
            }
        }

        /// <summary>
        /// Static, so every instance reuses the same loaded font files after the first call.
        /// </summary>
        private static PrivateFontCollection _collectionCache { get; set; }

        /// <summary>
        /// Each path starts with a backslash because it is appended directly to the assembly
        /// directory without a separator.
        /// </summary>
        private const string _FontAlexBrush = @"\Content\Fonts\AlexBrush\AlexBrush-Regular.ttf";
        private const string _FontDashley = @"\Content\Fonts\dashley\Dashley.ttf";
        private const string _FontGrazinao = @"\Content\Fonts\graziano\Graziano.ttf";
        private const string _FontKristi = @"\Content\Fonts\kristi\Kristi.ttf"; 

        private Font _GenerateFont(int fontSize, TextFont textFont)
        {
            lock (_locker)
            {
                if (_collectionCache == null)
                {
                    _collectionCache = new PrivateFontCollection();

                    // CodeBase is a URI, so its path is unescaped before taking the directory that
                    // holds the Content folder.
                    var uri = new UriBuilder(Assembly.GetExecutingAssembly().GetName().CodeBase);
                    var path = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));

                    _collectionCache.AddFontFile(path + _FontAlexBrush);
                    _collectionCache.AddFontFile(path + _FontDashley);
                    _collectionCache.AddFontFile(path + _FontGrazinao);
                    _collectionCache.AddFontFile(path + _FontKristi);
                }
            }

            // Matches the family name against the enum value's text. When nothing matches, the
            // first family in the collection is used instead.
            var ff = _collectionCache.Families
                                        .FirstOrDefault(f => f.Name.Equals(textFont.ToString()));
            if (ff == null)
                ff = _collectionCache.Families.ElementAt(0);

            // The int size is in points, the default unit of this constructor, and the style is
            // always italic.
            return new Font(ff, fontSize, FontStyle.Italic);
        }

        private string _ConvertToBase64(Image image)
        {
            var imageReturnString = string.Empty;

            using (var memoryStream = new MemoryStream())
            {
                image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                memoryStream.Position = 0;
                imageReturnString = Convert.ToBase64String(memoryStream.ToArray());

                // GenerateThumbnail splits input on the comma after this prefix.
                return string.Format("data:image/png;base64,{0}", imageReturnString);
            }
        }

        public string GenerateThumbnail(string source, int thumbnailWidth, int thumbnailHeight)
        {
            if (string.IsNullOrEmpty(source))
                return null;

            try
            {
                // Takes the base64 payload after the first comma. Input without a comma, or
                // invalid base64, throws here; the exception is logged and null is returned.
                var first = source.Split(',')[1];
                return string.Format("data:image/png;base64,{0}", Convert.ToBase64String(this.GenerateThumbnailData(Convert.FromBase64String(first), thumbnailWidth, thumbnailHeight)));
            }
            catch (Exception exception)
            {
                ApplicationLoggerExtensions.Logger.HandleEvent(exception, LogPolicy.GeneralError, false);
                return null;
            }
        }

        public byte[] GenerateThumbnailData(byte[] bytes, int thumbnailWidth, int thumbnailHeight)
        {
            using (var memoryStream = new MemoryStream(bytes))
            using (var outputMemory = new MemoryStream())
            using (var image = Image.FromStream(memoryStream))
            {
                // GetThumbnailImage requires an abort callback, and this one never aborts. The
                // output is exactly the requested width and height, with no aspect ratio kept.
                var callback = new Image.GetThumbnailImageAbort(this._ThumbnailCallback);
                using (var thumbnail = image.GetThumbnailImage(thumbnailWidth, thumbnailHeight, callback, new IntPtr()))
                    thumbnail.Save(outputMemory, System.Drawing.Imaging.ImageFormat.Png);
                return outputMemory.ToArray();
            }
        }

        public byte[] CompressImage(Stream inputStream, int? size = 200, bool crop = true)
        {
            using (var outputMemory = new MemoryStream())
            {
                // img is reassigned after cropping and resizing, and the finally block disposes
                // whichever image is current. size must be non-null, since .Value is read below.
                var img = Image.FromStream(inputStream);
                try
                {
                if (crop && img.Height != img.Width)
                {
                    int croppedX = 0;
                    int croppedY = 0;
                    // The square side is the shorter edge, and the longer edge is offset to center
                    // it, e.g. 400x300 gives the region (50, 0, 300, 300).
                    int croppedWidth = (img.Height < img.Width) ? img.Height : img.Width;

                    if (img.Height < img.Width)
                        croppedX = (img.Width - img.Height) / 2;
                    else if (img.Width < img.Height)
                        croppedY = (img.Height - img.Width) / 2;

                    var cropped = this.CropImage(img, new Rectangle(croppedX, croppedY,
                                                                   croppedWidth, croppedWidth));
                    img.Dispose();
                    img = cropped;
                }

                // Only the width is checked because a cropped image is square. With crop off, a
                // non-square image is still stretched to size x size.
                if (img.Width != size.Value)
                {
                    var resized = this.ResizeImage(img, size.Value);
                    img.Dispose();
                    img = resized;
                }

                img.Save(outputMemory, System.Drawing.Imaging.ImageFormat.Png);
                
                return outputMemory.ToArray();
                }
                finally
                {
                    img.Dispose();
                }
            }
        }

        protected Image CropImage(Image img, Rectangle cropArea)
        {
            // Copies into a Bitmap so Clone can cut out the area; the temporary copy is disposed
            // once Clone returns.
            using (var bmpImage = new Bitmap(img))
                return bmpImage.Clone(cropArea,
                                        bmpImage.PixelFormat);
        }

        protected Image ResizeImage(Image srcImage, int size)
        {
            // The caller owns and must dispose the returned bitmap.
            var destImage = new Bitmap(size, size);
            using (var graphic = Graphics.FromImage((Image)destImage))
            {
                graphic.SmoothingMode = SmoothingMode.AntiAlias;
                graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphic.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphic.DrawImage(srcImage, new Rectangle(0, 0, size, size));
            }

            return destImage;
        }

        private bool _ThumbnailCallback()
        {
            return false;
        }
    }

    /// <summary>
    /// Immutable input for GenerateSignatureFromText: canvas size, starting font size, text and the
    /// font choice that is matched by name.
    /// </summary>
    public class SignatureParameter
    {
        public int ImageWidth { get; private set; }

        public int ImageHeight { get; private set; }

        public int DefaultFontSize { get; private set; }

        public string Text { get; private set; }

        public TextFont Font { get; private set; }

        public SignatureParameter(int imageWidth, int imageHeight, int defaultFontSize, string text, TextFont font)
        {
            ImageWidth = imageWidth;
            ImageHeight = imageHeight;
            DefaultFontSize = defaultFontSize;
            Text = text;
            Font = font;
        }
    }
}
