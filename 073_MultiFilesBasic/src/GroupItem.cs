/*
 * Holds a named group of at most two file indexes plus a work area number. AddFirstFile starts a
 * group and AddSecondFile completes it, Reset empties it, and DeepCopy yields an independent copy.
 */
namespace MultiFilesBasic
{
    public class GroupItem
    {
        public GroupItem()
        {
            // Sharing Reset gives a new item the same empty state as a reset one.
            Reset();
        }
        #region 属性
        private int filesNumber;
        public int FilesNumber
        {
            get { return filesNumber; }
        }

        private int workArea;
        public int WorkArea
        {
            get { return workArea; }
            set { workArea = value; }
        }

        private string groupName;
        public string GroupName
        {
            get { return groupName; }
        }

        private int[] fileIndex;
        /// <summary>
        /// sample:
        ///         fileIndex[0]=5
        ///         fileIndex[1]=4
        ///     ==> results:
        ///         workArea==0存放：
        ///               fileSet[5]
        ///               fileSet[4]
        /// </summary>
        public int[] FileIndex
        {
            get { return fileIndex; }
        }
        #endregion 属性

        public bool IsEmpty()
        {
            return filesNumber == 0;
        }

        public void Reset()
        {
            groupName = "";
            filesNumber = 0;
            workArea = 0;
            // A new array is allocated rather than cleared, so an array obtained earlier through
            // FileIndex keeps its values.
            fileIndex = new int[2];
        }

        /// <summary>
        /// Overwrites the name and slot 0 but leaves slot 1 and WorkArea as they were; the count
        /// becomes one even after a second file.
        /// </summary>
        public void AddFirstFile(string groupName, int fileIndex)
        {
            this.groupName = groupName;
            this.fileIndex[0] = fileIndex;
            filesNumber = 1;
        }

        /// <summary>
        /// Expects AddFirstFile to have run first; the count is set to two, not incremented.
        /// </summary>
        public void AddSecondFile(int fileIndex)
        {
            this.fileIndex[1] = fileIndex;
            filesNumber = 2;
        }

        public GroupItem DeepCopy()
        {
            return new GroupItem
            {
                groupName = this.groupName,
                filesNumber = this.filesNumber,
                workArea = this.workArea,
                fileIndex = (int[])this.fileIndex.Clone()
            };
        }
    }
}
