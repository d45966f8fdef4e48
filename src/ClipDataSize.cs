/*
 * Groups a clip's size figures: character count, bitmap dimensions and data size.
 */
using System.Drawing;

namespace BriefClips
{
    public struct ClipDataSize
     {
         public int chars;
         public Size bmpDimentions;
         public int dataSize;
     }
}
