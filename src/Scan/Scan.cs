using System.Collections.Generic;

namespace LANTERIX.Scan
{
    /// <summary>
    /// One scanned page together with the file and ordering data used when sorting multipage
    /// documents.
    /// </summary>
    public class Scan
    {
        private System.Drawing.Bitmap image;
        /// <summary>
        /// The full scanned bitmap image.
        /// </summary>
        public System.Drawing.Bitmap Image
        {
            get { return image; }
            set { image = value; }
        }
        private System.Drawing.Bitmap thumb;
        /// <summary>
        /// If this bitmap image is set the thumb will be set as an image in an imagelist.
        /// </summary>
        public System.Drawing.Bitmap Thumb
        {
            get { return thumb; }
            set { thumb = value; }
        }
        private string filename;
        /// <summary>
        /// The filename contains the integrel filename on disc
        /// </summary>
        public string FileName
        {
            get { return filename; }
            set { filename = value; }
        }
        private System.DateTime scanneddate;
        /// <summary>
        /// The date the scan is read by twain
        /// </summary>
        public System.DateTime ScannedDate
        {
            get { return scanneddate; }
            set { scanneddate = value; }
        }
        /// <summary>
        /// Indicates whether this scan is deleted after multipage sorting
        /// </summary>
        private bool deleted = false;
        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }
        /// <summary>
        /// Indicates that the combi of this scan and the next is a doc
        /// </summary>
        private bool partofdoc = false;
        public bool PartOfDocument
        {
            get { return partofdoc; }
            set { partofdoc = value; }
        }
        /// <summary>
        /// A Master index identifies all scans on a folder that belong to the same scanning group/master file
        /// </summary>
        private int masterindex;
        public int MasterIndex
        {
            get { return masterindex; }
            set { masterindex = value; }
        }
        /// <summary>
        /// Pagenr one is the first page. We need PageNr to create a new order for multipage doc's
        /// </summary>
        private int pagenr;
        public int PageNr
        {
            get { return pagenr; }
            set { pagenr = value; }
        }
        /// <summary>
        /// It could be that scans are not loaded on the accpath folder or that scannings are the output of an external sourc.
        /// This parameter identifies the scan (within a set by filename)
        /// </summary>
        private int orgscannr;
        public int OrgScanNr
        {
            get { return orgscannr; }
            set { orgscannr = value; }
        }
        /// <summary>
        /// Only Image is set. PageNr and MasterIndex start at 0 and ScannedDate at
        /// DateTime.MinValue.
        /// </summary>
        public Scan(System.Drawing.Bitmap image)
        {
            Image = image;
        }
    }
    /// <summary>
    /// Keeps scans in the order they were added.
    /// </summary>
    public class Batch
    {
        private List<Scan> list;

        public Batch()
        {
            list = new List<Scan>();
        }
        public void Add(System.Drawing.Bitmap image)
        {
            list.Add(new Scan(image));
        }
        public List<Scan> List()
        {
            // This is the internal list itself, so changes made through it change the batch.
            return list;
        }
    }
}
