/*
 * Keeps an ordered set of clips in a linked list, with a current-node cursor that name lookups
 * reuse and move. Most per-clip operations go through findClip. It returns at once when the cursor
 * already holds the requested name; otherwise it scans from the first node and leaves the cursor
 * on the match. Saving writes a binary index file with the clipbook's name, label, clip count, and
 * each clip's name, label and path. Each clip writes its own file into a folder named after the
 * index file, and opening reads the index back to rebuild clips from the stored paths. A changed
 * flag is set by edits and cleared by saving, construction and Clear.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;     // For DataObject
using System.IO;                // For file functions
using System.Text;

namespace BriefClips
{
    /// <summary>Contains a list of Clips, any individual Clip of which may be easily accessed.</summary>
    public class Clipbook
    {
        /// <summary>
        /// Clips in user order; saving writes them and opening restores them in this order.
        /// </summary>
        private LinkedList<Clip> _clips;
        /// <summary>
        /// Cursor on the most recently found or added clip, or null; removal, moves and initData
        /// reset it.
        /// </summary>
        private LinkedListNode<Clip> _CurClip;

        /// <summary>
        /// Folder beside the clipbook file, named after the file without its extension, that holds
        /// each clip's file; set to null once removal empties it.
        /// </summary>
        string clipDir; // "c:\users\me\my clippings.cp\MyClippings\"
        string _Name; // _Name
        string _label; // clipbook's Label from clipbook creator / editor
        DateTime _timestamp; // reference timestamp / creation time

        string _cbPathFileNameExt; // "c:\users\me\my clippings.cp"
        string _cbDir; // "c:\users\me\"
        string _cbFileNameExt; // "my clippings.cp"
        string _cbFileName; // "my clippings"
        /// <summary>
        /// True while there are edits not yet written by saveClipbook.
        /// </summary>
        bool changed;

        /// <summary>
        /// Expects a current clip, and moves it one step whatever the offset's size. It inserts a
        /// new node holding the same clip after the next node or before the previous one, then
        /// removes the old node. Example: A,B,C with B current and offset 1 gives A,C,B; at either
        /// end of the list nothing moves. The changed flag is left alone.
        /// </summary>
        public void moveClip(int posOffset)
        {
            LinkedListNode<Clip> lnNew = new LinkedListNode<Clip>(_CurClip.Value);
            string curName = _CurClip.Value.getName();
            if (posOffset > 0 && _CurClip.Next != null)
            {
                _clips.AddAfter(_CurClip.Next, lnNew);
                _clips.Remove(_CurClip);
            }
            else if (posOffset < 0 && _CurClip.Previous != null)
            {
                _clips.AddBefore(_CurClip.Previous, lnNew);
                _clips.Remove(_CurClip);
            }
            // The old node is gone, so the cursor is cleared and findClip scans to find the clip's
            // new node by name.
            _CurClip = null;
            findClip(curName);
            return;
        }

        public Clipbook()
        {
            _clips = new LinkedList<Clip>();
            initData();
            changed = false;
        }
        public Clipbook(string fileName)
        {
            _clips = new LinkedList<Clip>();
            // A file that does not exist leaves the new clipbook's defaults in place.
            initData();
            // Replaces the default name and label with the stored ones and appends the stored
            // clips; a missing file returns without changes.
            openClipbook(fileName);
            changed = false;
        }

        /// <summary>
        /// Resets name, label and path fields and the cursor, taking the default name from the
        /// current time; the clip list and clipDir are not touched.
        /// </summary>
        void initData()
        {
            this._timestamp = System.DateTime.Now;
            this._Name = Timestamp.CCYYMMDDHHMMSSMMM(this._timestamp);
            this._label = "";
            this._cbPathFileNameExt = "";
            this._cbDir = "";
            this._cbFileNameExt = "";
            this._cbFileName = "";
            this._CurClip = null;
            this.changed = false;
        }

        public void Clear()
        {
            _clips.Clear();
            initData();
        }

        /// <summary>Returns a structure containing the clipbook's information.</summary>
        public ClipbookInfo getClipbookInfo()
        {
            ClipbookInfo cbInfo = new ClipbookInfo();
            cbInfo.Count = this._clips.Count;
            cbInfo.Name = this._Name;
            cbInfo.Label = this._label;
            cbInfo.PathFileNameExt = this._cbPathFileNameExt;
            return cbInfo;
        }

        /// <summary>Returns an array of structures containing information from each Clip contained in the Clipbook.</summary>
        public ClipInfo[] getClipsInfo()
        {
            ClipInfo[] ci = new ClipInfo[Count()];
            LinkedList<Clip>.Enumerator enC = _clips.GetEnumerator();
            // The first MoveNext puts the enumerator on the first clip; on an empty list the array
            // is empty and the loop never reads Current.
            enC.MoveNext();
            for (int i = 0; i < ci.Length; i++)
            {
                ci[i] = enC.Current.getClipInfo();
                enC.MoveNext();
            }
            return ci;
        }

        public ClipInfo getClipInfo(string clipName)
        {
            // Also moves the cursor to the found clip as a side effect.
            if (findClip(clipName))
            {
                return _CurClip.Value.getClipInfo();
            }
            return null; // clipName not found in clips list
        }
        
        /// <summary>Returns a string containing the clipbook's timestamp-based default name (in turn obtained from Timestamp.CCYYMMDDHHMMSSMMM();"CCYYMMDDHHMMSSMMM").</summary>
        public string getName()
        {
            return this._Name;
        }

        /// <summary>Returns a string containing the clipbook's user-applied label (empty if none).</summary>
        public string getLabel()
        {
            return this._label;
        }

        /// <summary>Sets the clipbook's "label" property.</summary>
        public void setLabel(string label, bool bChanged)
        {
            // Passing false sets the label without marking the clipbook as having unsaved changes.
            _label = label;
            if (bChanged) { this.changed = true; }
        }

        /// <summary>Adds the clipboard's current contents to the clipbook (into a new Clip). Returns the new Clip's information, or null upon failure.</summary>
        public ClipInfo addClip()
        {
            Clip c = new Clip();
            // Only a Valid clip is appended and made current; otherwise the list and flag stay
            // unchanged and null is returned.
            if (c.Valid)
            {
                _clips.AddLast(c);
                _CurClip = _clips.Last;
                this.changed = true;
                return _CurClip.Value.getClipInfo();
            }
            return null;
        }

        public ClipInfo addClip(DataObject dataObj)
        {
            // Same steps as the parameterless overload, but the clip is built from the given data
            // object.
            Clip c = new Clip(dataObj);
            if (c.Valid)
            {
                _clips.AddLast(c);
                _CurClip = _clips.Last;
                this.changed = true;
                return _CurClip.Value.getClipInfo();
            }
            return null;
        }

        /// <summary>
        /// Removes specified clip from the clipbook.
        /// If (opts.OnClipDelete == DeleteBehavior.Ask) we should have already
        /// asked the user about it
        /// </summary>
        public Boolean removeClip(string ClipName, AppOptions opts)
        {
            // Copied to a local so that a Yes answer upgrades to DeleteFile for this call only,
            // leaving the options unchanged.
            DeleteBehavior deleteAsk = opts.OnClipDelete;
            if (findClip(ClipName))
            {
                _clips.Remove(_CurClip);
                // The removed clip is no longer current, so a later lookup scans the list.
                _CurClip = null;
                // The prompt is shown only when the option is Ask.
                if (deleteAsk == DeleteBehavior.Ask
                                    && _cbDir != null
                                    && MessageBox.Show("Would you like to delete Clip files for this Clip?", "Delete Clip files?", MessageBoxButtons.YesNo)==DialogResult.Yes)
                {
                    deleteAsk = DeleteBehavior.DeleteFile;
                }
                if (deleteAsk == DeleteBehavior.DeleteFile
                                    && clipDir != null)
                {
                    // Deletes every file named after the clip with any extension, such as the
                    // ".cli" file that saveClipbook writes.
                    string[] clipFiles = Directory.GetFiles(clipDir, ClipName + ".*");
                    foreach (string eachclipFile in clipFiles)
                    {
                        File.Delete(@eachclipFile);
                    }
                    string[] anyFiles = Directory.GetFiles(@clipDir);
                    // When the folder is empty or holds only Thumbs.db, that file and the folder
                    // are deleted. Setting clipDir to null makes later removals skip file deletion
                    // until a save sets it again.
                    if (anyFiles == null || anyFiles.Length == 0 || anyFiles.Length == 1 && Path.GetFileName(anyFiles[0]) == "Thumbs.db")
                    {
                        if (anyFiles.Length == 1 && Path.GetFileName(anyFiles[0]) == "Thumbs.db")
                        {
                            File.Delete(this.clipDir + "Thumbs.db");
                        }
                        Directory.Delete(@clipDir, true);
                        clipDir = null;
                    }
                }
                // A clipbook that already has a file path is saved again at once, so its index no
                // longer lists the removed clip.
                if (_cbPathFileNameExt != null && _cbPathFileNameExt != "")
                {
                    saveClipbook(_cbPathFileNameExt, opts);
                }
                return true;
            }
            return false;
        }

        /// <summary>Returns the number of Clips contained in the Clipbook.</summary>
        public int Count()
        {
            return _clips.Count;
        }

        private Boolean validateFileName(string FileName)
        {
            // Rejects an empty name, one over 255 characters, or one starting with a dot.
            if (FileName.Length == 0 || FileName.Length > 255 || FileName[0] == '.')
            {
                return false;
            }
            char[] BadChars = Path.GetInvalidFileNameChars();
            if (FileName.IndexOfAny(BadChars) != -1)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>Places clip's data in the system clipboard.</summary>
        public void copyClipToClipboard(string ClipName)
        { 
            if (findClip(ClipName))
            {
                _CurClip.Value.ToClipboard();
            }
        }

        private Boolean findClip(string strClipName)
        {
            Boolean bFound = false;
            // Fast path: the cursor already holds the requested clip, so no scan is needed.
            if (_CurClip != null && _CurClip.Value.getName() == strClipName)
            {
                return(true);
            }
            else
            {
                LinkedListNode<Clip> foundNode = _clips.First;
                // Runs Count times. After a match foundNode stops advancing, so later passes match
                // the same node and the first clip with that name wins. Example: names X,Y,Y yield
                // the first Y. With no match the cursor is left as it was.
                for (int i = 0, c = _clips.Count; i < c; i++)
                {
                    if (foundNode.Value.getName() == strClipName)
                    {
                        _CurClip = foundNode;
                        bFound = true;
                    }
                    else
                    {
                        foundNode = foundNode.Next;
                    }
                }
            }
            return(bFound);
        }
        
        public void setClipLabel(string ClipName, string ClipLabel)
        {

            if (findClip(ClipName))
            {
                _CurClip.Value.setLabel(ClipLabel);
                this.changed = true;
            }
        }
        
        /// <summary>Returns the specified clip's data in the specified format, or null upon failure.</summary>
        public object getClipData(string strClipName, string format)
        {
            if (findClip(strClipName))
            {                
                return _CurClip.Value.GetData(format);
            }
            return null;
        }

        /// <summary>Saves clip contents to disk.</summary>
        public bool saveClipbook(string FileName, AppOptions opts)
        {
            // Saving also adopts FileName as the clipbook's current path, which removeClip later
            // reuses.
            this._cbPathFileNameExt = FileName;
            this._cbDir = Path.GetDirectoryName(this._cbPathFileNameExt)+Path.DirectorySeparatorChar;
            this._cbFileNameExt = Path.GetFileName(FileName);
            this._cbFileName = Path.GetFileNameWithoutExtension(FileName);
            FileStream fs = File.Create(this._cbPathFileNameExt);
            // Strings are written length-prefixed in UTF-16, so openClipbook must read them with
            // the same encoding.
            BinaryWriter bw = new BinaryWriter(fs, Encoding.Unicode);
            // Header string; openClipbook reads it and discards it.
            bw.Write("CLIPBOOK");
            bw.Write(this._Name);
            bw.Write(this._label);
            bw.Write(_clips.Count);
            // The clip folder is created only when there are clips to store.
            if (_clips.Count > 0)
            {
                clipDir = Path.GetDirectoryName(this._cbPathFileNameExt) + Path.DirectorySeparatorChar.ToString() + this._cbFileName + Path.DirectorySeparatorChar;
                if (!Directory.Exists(clipDir))
                {
                    Directory.CreateDirectory(clipDir);
                }
            }

            for (LinkedListNode<Clip> currClip = this._clips.First; currClip != null; currClip = currClip.Next)
            {
                bw.Write(currClip.Value.getName());
                bw.Write(currClip.Value.getLabel());
                // Each clip saves itself into clipDir as its name plus ".cli"; its path is written
                // only after saveClip returns.
                currClip.Value.saveClip(clipDir + currClip.Value.getName() + ".cli", opts);
                bw.Write(currClip.Value.getPath());
            }
            // Trailer with the current clip's name and label, or two empty strings; openClipbook
            // reads past both.
            if (_CurClip != null)
            {
                bw.Write(_CurClip.Value.getName());
                bw.Write(_CurClip.Value.getLabel());
            }
            else
            {
                bw.Write("");
                bw.Write(""); // last Clip's label
            }
            bw.Close();
            fs.Close();
            
            changed = false;

            return true;
        }

        /// <summary>Loads clipbook from disk.</summary>
        public bool openClipbook(string fileName)
        {
            if (!File.Exists(fileName)) { return false; }

            this._cbPathFileNameExt = fileName;
            this._cbDir = Path.GetDirectoryName(this._cbPathFileNameExt) + Path.DirectorySeparatorChar;
            this._cbFileNameExt = Path.GetFileName(this._cbPathFileNameExt);
            this._cbFileName = Path.GetFileNameWithoutExtension(this._cbPathFileNameExt);
            // Derived the same way saveClipbook builds the clip folder, so removals after opening
            // find the clip files.
            this.clipDir = this._cbDir + this._cbFileName + Path.DirectorySeparatorChar;

            FileStream fs = File.OpenRead(_cbPathFileNameExt);
            BinaryReader br = new BinaryReader(fs, Encoding.Unicode);
            br.ReadString(); // fileIdentifier
            this._Name = br.ReadString(); // Clipbook.getName (previously "timestamp")
            this._label = br.ReadString(); // _label
            // Stored names and labels are read only to advance the stream, and each clip is
            // rebuilt from its path. Clips that are not Valid are skipped, so Count can be lower
            // than the stored count, and the cursor ends on the last clip loaded.
            int clipEntries = br.ReadInt32();
            for (int i = 0; i < clipEntries; i++)
            {
                br.ReadString(); // EachClip.getName()
                br.ReadString(); // EachClip.getLabel()
                string path = br.ReadString();
                Clip thisClip = new Clip(path);
                if (thisClip.Valid)
                {
                    _clips.AddLast(thisClip);
                    this._CurClip = this._clips.Last;
                }
            }
            // Consumes the trailer of current-clip name and label.
            br.ReadString();
            br.ReadString();
            br.Close();
            fs.Close();
            return true;
        }

        public bool isChanged()
        {
            return this.changed;
        }

        /// <summary>
        /// Lets callers mark the clipbook as saved or unsaved directly.
        /// </summary>
        public void setChanged(bool Changed) {
            this.changed = Changed;
        }

    }
}
