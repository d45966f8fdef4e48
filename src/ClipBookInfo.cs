/*
 * Plain holder for one clipbook's name, label, file path and count, set to empty strings and zero
 * by its constructor.
 */
namespace BriefClips
{
    public class ClipbookInfo
    {
        public string Name;

        public string Label;

        public string PathFileNameExt;

        public int Count;

        public ClipbookInfo()
        {
            this.Name = "";
            this.Label = "";
            this.PathFileNameExt = "";
            this.Count = 0;
        }
    }
}
