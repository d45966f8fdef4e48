/*
 * Captures content from the clipboard or a data object in up to four formats (HTML, RTF, Unicode
 * text, bitmap), saves it as a binary clip file with bitmaps in image files beside it, and loads
 * it back. Each constructor resets the path fields with initClipData, then fills the clip with
 * populateClip (clipboard or data object) or openClip (file). ClipInfo holds the name, the label,
 * the list of formats present and a size entry for each format, while ClipData holds the content
 * itself. saveClip and openClip must read and write the same field order: header strings, format
 * count, then one record per format. Formats is filled from index 0 with no gaps, and the first
 * null entry ends the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing.Imaging;

namespace BriefClips
{
    public class ClipInfo
    {
        public string Name;    // to be used as file name
        public string Label;
        /// <summary>
        /// Filled from index 0 in the order of SupportedFormats. saveClip counts entries up to the
        /// first null, so a null in the middle would cut off the formats after it.
        /// </summary>
        public string[] Formats;
        /// <summary>
        /// Sizes[i] describes Formats[i], because populateClip and openClip pass the same index to
        /// populateSize.
        /// </summary>
        public ClipDataSize[] Sizes;

        public ClipInfo()
        {
            Name = "";
            Label = "";
            Formats = new string[Clip.NUMSUPPORTEDFORMATS];
            Sizes = new ClipDataSize[Clip.NUMSUPPORTEDFORMATS];
        }

        /// <summary>
        /// Builds new arrays the same length as the source's and copies each element, so replacing
        /// an entry in the copy leaves the source's arrays unchanged.
        /// </summary>
        public ClipInfo(ClipInfo ci)
        {
            Name = ci.Name;
            Label = ci.Label;

            Formats = new string[ci.Formats.Length];
            Sizes = new ClipDataSize[ci.Sizes.Length];

            for (int i=0; i<ci.Formats.Length; i++)
            {
                Formats[i] = ci.Formats[i];
                Sizes[i] = ci.Sizes[i];
            }
        }

        /// <summary>
        /// Stores one size for the format at index num: width and height for a bitmap, the string
        /// length in dataSize for HTML and RTF, and the string length in chars for Unicode text;
        /// for example, text "hello" gives chars 5. Any other format leaves the entry untouched,
        /// and data must match the format's type or the cast throws.
        /// </summary>
        public void populateSize(int num, string format, object data)
        {
            if (format == DataFormats.Bitmap) 
            {
                Bitmap bmp = (Bitmap)data;
                Sizes[num].bmpDimentions = new Size(bmp.Size.Width, bmp.Size.Height);
            }
            if (format == DataFormats.Html) 
            { 
                string html = (string)data;
                Sizes[num].dataSize = html.Length;
            }
            if (format == DataFormats.Rtf)
            {
                string rtf = (string)data;
                Sizes[num].dataSize = rtf.Length;
            }
            if (format == DataFormats.UnicodeText)
            {
                string text = (string)data;
                Sizes[num].chars = text.Length;
            }

        }

    } // end of ClipInfo class
    public class Clip
    {
        /// <summary>
        /// Assigned only in the constructors. It is true when at least one supported format was
        /// found, or when openClip finished reading the file.
        /// </summary>
        readonly public bool Valid;

        private ClipInfo _clInfo;
        private ClipData _clData;
        private string _clPath;
        private string _clDir;
        private string _clFileNameExt;
        private string _clFileName;
        private DateTime _timestamp;

        // clipboard formats supported by clips
        public readonly static string[] SupportedFormats = {DataFormats.Html, DataFormats.Rtf,  DataFormats.UnicodeText, DataFormats.Bitmap}; 
        /// <summary>
        /// Must equal the length of SupportedFormats, because it sizes ClipInfo's arrays and bounds
        /// the loop in populateClip.
        /// </summary>
        public readonly static int NUMSUPPORTEDFORMATS = 4;

        // image formats in which to save clips
        readonly public static int NUMGRAPHICFORMATS = 9;
        /// <summary>
        /// picext and picformats run in parallel: index j pairs an extension with its ImageFormat,
        /// and saveClip indexes both, plus opts.ImageClipFileFormatSave, with the same j.
        /// </summary>
        readonly public static string[] picext = {".bmp",".jpg",".gif",".png",".tiff", ".wmf", ".exif", ".emf", ".ico"};
        readonly public static ImageFormat[] picformats =  {ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Png, ImageFormat.Tiff, ImageFormat.Wmf, ImageFormat.Exif, ImageFormat.Emf, ImageFormat.Icon};

        /// <summary>
        /// Returns a new array in the same order as picformats.
        /// </summary>
        public static ImageFormat[] GetSupportedImageFileFormats()
        {
            ImageFormat[] imfts = new ImageFormat[NUMGRAPHICFORMATS];

            imfts[0] = ImageFormat.Bmp;
            imfts[1] = ImageFormat.Jpeg;
            imfts[2] = ImageFormat.Gif;
            imfts[3] = ImageFormat.Png;
            imfts[4] = ImageFormat.Tiff;
            imfts[5] = ImageFormat.Wmf;
            imfts[6] = ImageFormat.Exif;
            imfts[7] = ImageFormat.Emf;
            imfts[8] = ImageFormat.Icon;


            return imfts;
        }

        /// <summary>
        /// Reads whatever the clipboard holds right now. Valid is false if none of the four
        /// supported formats is present.
        /// </summary>
        public Clip()
        {
            Valid = false;
            initClipData();
            // The clipboard's own data object is read directly, through the same IDataObject
            // calls as a caller-supplied DataObject.
            Valid = populateClip(Clipboard.GetDataObject());
        }
        
        public Clip(DataObject data)
        {
            Valid = false;
            initClipData();
            Valid = populateClip(data);
        }

        /// <summary>
        /// Sets the file name fields before openClip runs. _clDir stays empty here, and Valid is
        /// false when the file or its bitmap file is missing.
        /// </summary>
        public Clip(string fileName)
        {
            Valid = false;
            initClipData();
            _clPath = fileName;
            _clFileNameExt = Path.GetFileName(_clPath);
            _clFileName = Path.GetFileNameWithoutExtension(_clPath);
            _clInfo = new ClipInfo();
            _clData = new ClipData();
            Valid = openClip(fileName);
        }

        /// <summary>
        /// Checks the formats in SupportedFormats order. j counts entries in Formats and k counts
        /// entries in Sizes, and both advance once per present format, so they stay equal. For
        /// example, text plus a bitmap gives Formats[0] UnicodeText and Formats[1] Bitmap, with the
        /// rest null.
        /// </summary>
        private bool populateClip(IDataObject data)
        {
            bool validData = false;
            initClipData();
            _clInfo = new ClipInfo();
            _clData = new ClipData();

            for (int i=0, j=0, k=0; i < NUMSUPPORTEDFORMATS; i++)
            {
                if (data.GetDataPresent(SupportedFormats[i])) 
                {
                    _clInfo.Formats[j++] = SupportedFormats[i];
                    if (SupportedFormats[i] == DataFormats.Bitmap) 
                    {
                        // Builds the clip's own Bitmap from the clipboard image instead of storing
                        // the clipboard object itself.
                        _clData.bmp = new Bitmap((Bitmap)data.GetData(DataFormats.Bitmap));
                        _clInfo.populateSize(k++, SupportedFormats[i], _clData.bmp);
                    }
                    if (SupportedFormats[i] == DataFormats.Html) 
                    {                        
                        // The unmodified clipboard HTML is kept as raw HTML and is also passed to
                        // SetData. GetData(Html) on a Clip returns ParsedHtml instead.
                        _clData.SetRawHtml((string)data.GetData(DataFormats.Html));
                        _clData.SetData(DataFormats.Html, _clData.GetRawHtml());
                        _clInfo.populateSize(k++, SupportedFormats[i], _clData.Html);
                    }
                    if (SupportedFormats[i] == DataFormats.Rtf) 
                    {
                        _clData.Rtf = (string)data.GetData(DataFormats.Rtf);
                        _clInfo.populateSize(k++, SupportedFormats[i], _clData.Rtf);
                    }
                    if (SupportedFormats[i] == DataFormats.UnicodeText) 
                    {
                        _clData.UnicodeText = (string)data.GetData(DataFormats.UnicodeText) ;
                        _clInfo.populateSize(k++, SupportedFormats[i], _clData.UnicodeText);
                    }

                    validData = true;
                }
            }
            if (validData)
            {
                _timestamp = DateTime.Now;
                // The name is built from the capture time only when something was captured.
                // openClip later rebuilds _timestamp from this name.
                _clInfo.Name = Timestamp.CCYYMMDDHHMMSSMMM(_timestamp);
            }
            return validData;
        }

        /// <summary>
        /// Returns a copy, so callers cannot replace entries in this clip's arrays.
        /// </summary>
        public ClipInfo getClipInfo()
        {
            ClipInfo ci = new ClipInfo(_clInfo);
            return ci;
        }
        
        public void ToClipboard()
        {
            _clData.ToClipboard(_clInfo.Formats);
        }

        /// <summary>
        /// Resets only the path strings, not _clInfo or _clData.
        /// </summary>
        private void initClipData()
        {
            _clPath = "";
            _clDir = "";
            _clFileName = "";
            _clFileNameExt = "";
        }

        public string getName()
        {
            return _clInfo.Name;
        }

        public object GetData(string format)
        {
            if (format == DataFormats.Html)
                return getParsedHTML();
            else
                return _clData.GetData(format);
        }

        public string getParsedHTML()
        {
            return _clData.ParsedHtml;
        }

        public string getLabel()
        {
            return _clInfo.Label;
        }
        public void setLabel(string label)
        {
            _clInfo.Label = label;
        }
        public string getPath()
        {
            return _clPath;
        }

        /// <summary>
        /// Writes in this order: "CLIPFILE", name, label, timestamp text, format count, then each
        /// format's name and its content. BinaryWriter writes every string length-prefixed in
        /// UTF-16. Exceptions from file I/O propagate to the caller; otherwise the result is true.
        /// </summary>
        public bool saveClip(string fileName, AppOptions opts)
        {
            _clPath = fileName;
            _clDir = Path.GetDirectoryName(_clPath)+Path.DirectorySeparatorChar;
            _clFileNameExt = Path.GetFileName(_clPath);
            _clFileName = Path.GetFileNameWithoutExtension(_clPath);

            // File.Create replaces any existing file with the same path.
            FileStream fs = File.Create(_clPath);
            BinaryWriter bw = new BinaryWriter(fs, Encoding.Unicode);
            bw.Write("CLIPFILE");
            bw.Write(_clInfo.Name);
            bw.Write(_clInfo.Label);

            bw.Write(_timestamp.ToString());

            int i = 0;
            int nf = 0;
            // Counts formats up to the first null; this count is what openClip reads as n_formats.
            for (i = 0; i < _clInfo.Formats.Length; i++)
            {
                if (_clInfo.Formats[i] == null)
                    break;

                nf++;
            }

            bw.Write(nf);
            for (i=0; i<nf; i++)
            {
                bw.Write(_clInfo.Formats[i]);
                if (_clInfo.Formats[i] == DataFormats.Bitmap && _clData.bmp != null)
                {
                    //save bitmap for each desired format
                    string bmpFilenameWithExt =  _clFileName + ".bmp";
                    // The clip file stores only the .bmp name. openClip looks for that file next
                    // to the clip, so the .bmp, index 0, is written whatever its option.
                    bw.Write(bmpFilenameWithExt);

                    //copy bitmap of clip to save
                    Bitmap original = new Bitmap(_clData.bmp);
                    for (int j = 0; j < NUMGRAPHICFORMATS; j++)
                    {
                        // One flag is written for each of the nine image formats, including index
                        // 0, and openClip reads exactly nine booleans back.
                        bw.Write(opts.ImageClipFileFormatSave[j]);
                        if (j == 0 || opts.ImageClipFileFormatSave[j])
                        {
                            
                            FileInfo f = new FileInfo(_clDir + _clFileName + picext[j]);
                            // An image file that already exists is left as it is, so saving again
                            // does not rewrite it.
                            if (f.Exists == false)
                            {
                                // JPEG and PNG go through ImageProcessing, which applies the
                                // quality and interlacing options. Every other extension is saved
                                // with the ImageFormat at the same index.
                                switch (picext[j])
                                {

                                    case ".jpg":
                                        ImageProcessing.SaveImageAsJpeg(original, _clDir + _clFileName + picext[j],
                                        opts.JpegQuality,
                                        opts.JpegInterlaced);

                                        break;
                                    case ".png":
                                        ImageProcessing.SaveImageAsPng(original, _clDir + _clFileName + picext[j],
                                        opts.PngInterlaced);
                                        break;
                                    default:
                                        original.Save(_clDir + _clFileName + picext[j], Clip.picformats[j]);
                                        break;

                                }
                            }
                        }
                    }
                    original.Dispose();
                } /* end of Bitmap processing */
                else if (_clInfo.Formats[i] != DataFormats.Bitmap)
                {
                    if (_clInfo.Formats[i] == DataFormats.Html)
                    {
                        bw.Write(_clData.GetRawHtml());
                    }

                    // For HTML this is the second string, after the raw HTML, and openClip expects
                    // the same order.
                    bw.Write((string)_clData.GetData(_clInfo.Formats[i]));
                }
            }
            bw.Close();
            fs.Close();
            return true;
        }

        /// <summary>
        /// Returns false when the clip file or its bitmap file is missing. Otherwise it reads the
        /// fields in the order saveClip writes them, and a file in any other layout throws on read.
        /// </summary>
        public bool openClip(string fileName)
        {
            if (File.Exists(fileName) == false)
                return false;

            FileStream fs = File.OpenRead(fileName);
            BinaryReader br = new BinaryReader(fs, Encoding.Unicode);

            string signature = br.ReadString();
            _clInfo.Name = br.ReadString();
            _clInfo.Label = br.ReadString();

            string timestamp_s = br.ReadString();
            // The stored timestamp text is read only to move past it; _timestamp is parsed from
            // the name.
            _timestamp = Timestamp.datetimeFromCCYYMMDDHHMMSSMMM(_clInfo.Name);

            int n_formats = br.ReadInt32();

            for (int i = 0; i < n_formats; i++ )
            {
                _clInfo.Formats[i] = br.ReadString();

                if (_clInfo.Formats[i] == DataFormats.Bitmap)
                {
                    // The bitmap's file name is resolved against the clip file's own directory.
                    string bmpFileName = Path.GetDirectoryName(fileName)+Path.DirectorySeparatorChar+br.ReadString();
                    if (File.Exists(bmpFileName) == false)
                    {
                        br.Close();
                        fs.Close();
                        return false;
                    }
                    Bitmap bmp = (Bitmap)Image.FromFile(bmpFileName);
                    _clData.SetData(DataFormats.Bitmap, bmp);
                    bmp.Dispose();
                    _clInfo.populateSize(i, _clInfo.Formats[i], _clData.bmp);
                    // The nine save flags are read only to skip past them, so the next format
                    // record starts at the right place.
                    for (int fmt = 0; fmt < NUMGRAPHICFORMATS; fmt++)
                    {
                        br.ReadBoolean();
                    }
                }
                else            // all other formats than bitmap
                {
                    if (_clInfo.Formats[i] == DataFormats.Html)
                    {
                        string s = br.ReadString(); // raw HTML
                        _clData.SetRawHtml(s);
                    }

                    string s1 = br.ReadString();
                    _clData.SetData(_clInfo.Formats[i], s1);
                    // Index i works for both arrays because the formats were written from index 0
                    // with no gaps.
                    _clInfo.populateSize(i, _clInfo.Formats[i], s1);
                }
            }
            br.Close();
            fs.Close();
            return true;
        }

    } // end of Clip class
}
