/*
 * Image work: signature images from text, thumbnails at given sizes, and compression that defaults
 * to size 200 with cropping.
 */
using System.IO;

namespace WebCommonCtrls
{
    public interface ILFImageService
    {
        string GenerateSignatureFromText(SignatureParameter sigPara);

        string GenerateThumbnail(string source, int thumbnailWidth, int thumbnailHeight);

        byte[] GenerateThumbnailData(byte[] bytes, int thumbnailWidth, int thumbnailHeight);

        byte[] CompressImage(Stream inputStream, int? size = 200, bool crop = true);
    }
}
