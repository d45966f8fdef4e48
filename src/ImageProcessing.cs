using System;
using System.Text;
using System.Drawing.Imaging;
using System.Drawing;

namespace BriefClips

{
    public class ImageProcessing
    {
        /// <summary>
        /// Saves a JPEG with the given quality and scan method. The image is copied first, so the
        /// caller's bitmap is only read and never disposed here.
        /// </summary>
        public static void SaveImageAsJpeg(Bitmap original, string targetFile, long quality, bool interlaced )
        {
            Bitmap src = new Bitmap(original);
            // Get an ImageCodecInfo object that represents the JPEG codec.
            ImageCodecInfo imageCodecInfo = GetEncoder(ImageFormat.Jpeg);

            // Create an Encoder object based on the GUID

            // for the Quality parameter category.
            System.Drawing.Imaging.Encoder myEncoder =
                System.Drawing.Imaging.Encoder.Quality;

            // Create an EncoderParameters object.
            // An EncoderParameters object has an array of EncoderParameter
            // objects. In this case, there are two
            // EncoderParameter objects in the array.
            System.Drawing.Imaging.Encoder myEncoder2 =
                System.Drawing.Imaging.Encoder.ScanMethod;

            // The count passed here must match the number of Param entries filled below.
            EncoderParameters myEncoderParameters = new EncoderParameters(2);

            EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, quality);
            EncoderParameter myEncoderParameter2;
            myEncoderParameter2 = new EncoderParameter(myEncoder2, (long)(interlaced ? EncoderValue.ScanMethodInterlaced : EncoderValue.ScanMethodNonInterlaced));
            myEncoderParameters.Param[0] = myEncoderParameter;
            myEncoderParameters.Param[1] = myEncoderParameter2;
            try
            {
                src.Save(targetFile,imageCodecInfo, myEncoderParameters);
            }
            finally
            {
                src.Dispose();
            }
            src = null;
        }

        /// <summary>
        /// Saves a PNG with a fixed compression value and the chosen scan method, working on a copy
        /// of the caller's bitmap.
        /// </summary>
        public static void SaveImageAsPng(Bitmap original, string targetFile, bool interlaced)
        {
            Bitmap src = new Bitmap(original);
            // Get an ImageCodecInfo object that represents the PNG codec.
            ImageCodecInfo imageCodecInfo = GetEncoder(ImageFormat.Png);

            // Create an Encoder object based on the GUID

            // for the Compression parameter category.
            System.Drawing.Imaging.Encoder myEncoder =
                System.Drawing.Imaging.Encoder.Compression;

            // Create an EncoderParameters object.
            // An EncoderParameters object has an array of EncoderParameter
            // objects. In this case, there are two
            // EncoderParameter objects in the array.
            System.Drawing.Imaging.Encoder myEncoder2 =
                System.Drawing.Imaging.Encoder.ScanMethod;

            EncoderParameters myEncoderParameters = new EncoderParameters(2);

            EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, (long) 2);
            EncoderParameter myEncoderParameter2;
            myEncoderParameter2 = new EncoderParameter(myEncoder2, (long)(interlaced ? EncoderValue.ScanMethodInterlaced : EncoderValue.ScanMethodNonInterlaced));
            myEncoderParameters.Param[0] = myEncoderParameter;
            myEncoderParameters.Param[1] = myEncoderParameter2;
            try
            {
                src.Save(targetFile, imageCodecInfo, myEncoderParameters);
            }
            finally
            {
                src.Dispose();
            }
            src = null;
        }

        /// <summary>
        /// Returns null when no installed encoder matches the format. The Save calls above then
        /// receive a null codec.
        /// </summary>
        public static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

    }
}
