/*
 * Keeps the list of drill points and shows it six per page through one shared instance. Setting a
 * write-only bool property to true adds, deletes, edits, clears or pages. Each action rebuilds
 * CurPageDrillCuttingDatas and PageNumber, and every list change is saved. CurDrillCuttingData is
 * an editing buffer: selecting a row copies that row's values into it, and add and edit copy the
 * buffer back into the list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls
{
    public  class DrillCuttingModel : ObservableObject, INotifyPropertyChanged
    {
        private const string path = @"DrillCutting\DrillCutting.json";
        private const int perPageCount = 6;
        public List<DrillCuttingData> DrillCuttingDatas { get; set; } = null;
        public ObservableCollection<DrillCuttingData> CurPageDrillCuttingDatas { get; set; } = null;
        public DrillCuttingData CurDrillCuttingData { get; set; } = null;
        /// <summary>
        /// curPageIndex is zero-based. selectIndex is a row within the current page, not within the
        /// whole list, and -1 means nothing is selected.
        /// </summary>
        private int curPageIndex = 0;
        private int selectIndex = -1;
        private string pageNumber = string.Empty;
        public DrillCuttingModel()
        {
            DrillCuttingDatas = new List<DrillCuttingData>();
            CurPageDrillCuttingDatas = new ObservableCollection<DrillCuttingData>();
            CurDrillCuttingData = new DrillCuttingData();
            readData();
            UpdateDataGrid();
        }

        public static DrillCuttingModel Instance
        {
            get
            {
                return instance;
            }
        }

        public int SelectIndex
        {
            get => selectIndex;
            // Every set, even to the same value, copies the selected row into CurDrillCuttingData.
            // The value must be a valid row of the current page, or the indexer throws.
            set
            {
                selectIndex = value;
                UpdateCurDrillCuttingData();
                OnPropertyChanged("SelectIndex");
            }
        }

        /// <summary>
        /// Setting false does nothing, and there is no getter, so these properties act only as
        /// triggers.
        /// </summary>
        public bool AddDrill
        {
            set
            {
                if (value)
                {
                    addDrill();
                }
            }
        }

        public bool DeleteDrill
        {
            set
            {
                if (value)
                {
                    deleteDrill();
                }
            }
        }

        public bool EditDrill
        {
            set
            {
                if (value)
                {
                    editDrill();
                }
            }
        }

        public bool ClearDrill
        {
            set
            {
                if (value)
                {
                    clearDrill();
                }
            }
        }

        public bool LastPage
        {
            set
            {
                if (value)
                {
                    lastPage();
                }
            }
        }

        public bool NextPage
        {
            set
            {
                if (value)
                {
                    nextPage();
                }
            }
        }

        public string PageNumber
        {
            get
            {
                return pageNumber;
            }
            set
            {
                pageNumber = value;
                OnPropertyChanged("PageNumber");
            }
        }

        private void addDrill()
        {
            DrillCuttingData data = new DrillCuttingData();

            if(DrillCuttingDatas.Count < 1)
            {
                data.ID = 1;
            }
            else
            {
                // The new ID is one more than the highest existing ID: IDs 1, 2 and 5 give 6.
                data.ID = DrillCuttingDatas.OrderBy(i => i.ID).Last().ID + 1;
            }
            data.WorkCoorX = CurDrillCuttingData.WorkCoorX;
            data.WorkCoorY = CurDrillCuttingData.WorkCoorY;
            data.DrillSpeed = CurDrillCuttingData.DrillSpeed;
            data.TransitionSpeed = CurDrillCuttingData.TransitionSpeed;
            data.DrillToolIndex = CurDrillCuttingData.DrillToolIndex;
            

            DrillCuttingDatas.Add(data);

            // The new point is appended to the end of the list. When the shown page is already
            // full, move to the page that holds the new point so it can appear.
            if (CurPageDrillCuttingDatas.Count == perPageCount)
            {
                // Example: adding a 7th point while six are shown gives (7 - 1) / 6 = 1, the
                // second page. A page that is not full is already the last page.
                curPageIndex = (DrillCuttingDatas.Count - 1) / perPageCount;
            }
            UpdateDataGrid();
            SelectIndex = CurPageDrillCuttingDatas.Count - 1;
            saveData();
        }
        private void deleteDrill()
        {
            if (SelectIndex == -1)
            {
                return;
            }
            int curPageIndex_ID = SelectIndex;
            // The page row is turned into a whole-list index: row 2 on page index 1 is 2 + 1 * 6 =
            // 8.
            int wholeIndex_ID = curPageIndex_ID + curPageIndex * perPageCount;
            DrillCuttingDatas.RemoveAt(wholeIndex_ID);
            // With IDs numbered 1..n in list order, the removed point had ID wholeIndex_ID + 1.
            // Every later point therefore moves down by one: removing index 2 from IDs 1..5 leaves
            // 1, 2, 3, 4.
            foreach(DrillCuttingData data in DrillCuttingDatas)
            {
                if(data.ID > wholeIndex_ID)
                {
                    data.ID -= 1;
                }
            }
            // The page has not been rebuilt yet, so a count of 1 means the removal emptied it. In
            // that case the view steps back one page.
            if (CurPageDrillCuttingDatas.Count == 1 && curPageIndex > 0)
            {
                curPageIndex--;
            }
            UpdateDataGrid();

            if (CurPageDrillCuttingDatas.Count > 0)
            {
                // If the removed row was the last on its page, the selection moves up one row.
                // Otherwise the same row position now holds the next point.
                if (curPageIndex_ID == CurPageDrillCuttingDatas.Count)
                {
                    SelectIndex = CurPageDrillCuttingDatas.Count - 1;
                }
                else
                {
                    SelectIndex = curPageIndex_ID;
                }
            }
            else
            {
                // The field is set directly because the setter would index row -1 of an empty
                // page.
                selectIndex = -1;
            }
            saveData();
        }

        private void editDrill()
        {
            if (SelectIndex == -1)
            {
                return;
            }
            int curPageIndex_ID = SelectIndex;
            int wholeIndex_ID = SelectIndex + curPageIndex * perPageCount;
            DrillCuttingDatas[wholeIndex_ID].WorkCoorX = CurDrillCuttingData.WorkCoorX;
            DrillCuttingDatas[wholeIndex_ID].WorkCoorY = CurDrillCuttingData.WorkCoorY;
            DrillCuttingDatas[wholeIndex_ID].DrillSpeed = CurDrillCuttingData.DrillSpeed;
            DrillCuttingDatas[wholeIndex_ID].TransitionSpeed = CurDrillCuttingData.TransitionSpeed;
            DrillCuttingDatas[wholeIndex_ID].DrillToolIndex = CurDrillCuttingData.DrillToolIndex;

            // Rebuilding the page clears its collection. SelectIndex is therefore set again
            // afterwards to restore the row selection and refresh the buffer.
            UpdateDataGrid();

            SelectIndex = curPageIndex_ID;
            saveData();
        }

        private void clearDrill()
        {
            DrillCuttingDatas.Clear();
            CurPageDrillCuttingDatas.Clear();
            curPageIndex = 0;
            selectIndex = -1;
            saveData();
            PageNumber = "";
        }

        private void lastPage()
        {
            if (curPageIndex>0)
            {
                curPageIndex--;
                UpdateDataGrid();
            }
        }
        private void nextPage()
        {
            int perPageCount = 6;
            // The local 6 matches perPageCount. For example, 13 points give Ceiling(13 / 6.0) = 3
            // pages, so paging forward stops at index 2.
            int totalPage = (int)Math.Ceiling(DrillCuttingDatas.Count / (double)perPageCount);
            if (curPageIndex < totalPage-1)
            {
                curPageIndex++;
                UpdateDataGrid();
            }
        }
        private void UpdateDataGrid()
        {
            int nowPageBegin = curPageIndex * perPageCount;
            List<DrillCuttingData> dataList = DrillCuttingDatas.Skip(nowPageBegin).Take(perPageCount).ToList();
            CurPageDrillCuttingDatas.Clear();
            foreach (DrillCuttingData data in dataList)
            {
                CurPageDrillCuttingDatas.Add(data);
            }
            PageNumber = getPageNumber();
        }

        /// <summary>
        /// Values are copied rather than the object, so changes to the buffer reach the list only
        /// through addDrill or editDrill.
        /// </summary>
        private void UpdateCurDrillCuttingData()
        {
            CurDrillCuttingData.WorkCoorX = CurPageDrillCuttingDatas[selectIndex].WorkCoorX;
            CurDrillCuttingData.WorkCoorY = CurPageDrillCuttingDatas[selectIndex].WorkCoorY;
            CurDrillCuttingData.DrillSpeed = CurPageDrillCuttingDatas[selectIndex].DrillSpeed;
            CurDrillCuttingData.TransitionSpeed = CurPageDrillCuttingDatas[selectIndex].TransitionSpeed;
            CurDrillCuttingData.DrillToolIndex = CurPageDrillCuttingDatas[selectIndex].DrillToolIndex;

        }

        private string getPageNumber()
        {
            if (DrillCuttingDatas.Count == 0)
            {
                return "";
            }
            int totalPage = (int)Math.Ceiling(DrillCuttingDatas.Count / (double)perPageCount);
            return (curPageIndex + 1).ToString() + "/" + totalPage.ToString();
        }

        private void readData()
        {
            var savePath = ConfigPath.GetSavePath(path);
            var tempSavePath = savePath.Replace(".json", "_Temp.json");
            // saveData writes only the _Temp file, so a leftover temp file holds the newest data.
            // It is used only if it exists and reading it gave a list, and then it is moved over
            // the main file.
            DrillCuttingDatas = JsonSerialization.ReadFromJsonFile<List<DrillCuttingData>>(tempSavePath);

            if (File.Exists(tempSavePath) && DrillCuttingDatas != null)
            {
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }
                FileInfo fileInfo = new FileInfo(tempSavePath);
                fileInfo.MoveTo(savePath);
            }
            else
            {
                // Otherwise a leftover temp file is discarded, and the list is read from the path
                // ConfigPath.GetReadPath gives for the same relative file.
                if (File.Exists(tempSavePath))
                {
                    File.Delete(tempSavePath);
                }
                string readPath = ConfigPath.GetReadPath(path);
                DrillCuttingDatas = JsonSerialization.ReadFromJsonFile<List<DrillCuttingData>>(readPath);
            }

            // A missing or unreadable file leaves an empty list, so paging and editing start from
            // no points.
            if (DrillCuttingDatas == null)
            {
                DrillCuttingDatas = new List<DrillCuttingData>();
            }
        }
        private void saveData()
        {
            var savePath = ConfigPath.GetSavePath(path);
            // Every change goes only to the temp file. The main file is replaced the next time
            // readData runs, which happens in the constructor.
            JsonSerialization.WriteToJsonFile<List<DrillCuttingData>>(savePath.Replace(".json","_Temp.json"), DrillCuttingDatas);
        }
        private static DrillCuttingModel instance = new DrillCuttingModel();
    }
}
