/*
 * Reorders a Task's Files list in place by naming or coordinate rules. SortFilesSingleArea
 * classifies each name as front (positive flag), back (negative flag) or unrecognized, pairs front
 * and back files by the name left after cutting the flag, and writes the pairs and then the
 * unrecognized files back into Files. SortFilesDoubleArea runs that sort first, then splits the
 * result between two worktables and interleaves them. SortFilesInPairs interleaves files by their
 * two work coordinates, and OrderSortArea either sets AreaNumber by position or regroups files by
 * their existing AreaNumber. The reordering writes in the three sort methods run inside
 * Application.Current.Dispatcher.Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace MultiFilesBasic
{
    public static class TaskFilesSort
    {
        #region 排序辅助函数
        /// <summary>
        /// 判断是正面文件
        /// </summary>
        private static bool IsPositiveFile(Task task, string fileName, string posFlag, string negFlag, int flagPlace)
        {
            // posLenth always ends up equal to posFlag.Length, the number of characters compared
            // at the start or end of the name.
            int posLenth = 0;
            int.TryParse(posFlag.Length.ToString(), out posLenth);

            // With no front flag, a file counts as front when some other file's name equals it
            // once the back flag is removed. Example: with negFlag "_F", files "P01" and "P01_F"
            // make "P01" front, because "P01_F" minus "_F" is "P01".
            if (string.IsNullOrWhiteSpace(posFlag))
            {
                foreach (var t in task.Files)
                {
                    var name = System.IO.Path.GetFileNameWithoutExtension(t.Name);
                    if (name != fileName && name.Replace(negFlag, "").Equals(fileName))
                    {
                        return true;
                    }
                }
                return false;
            }




            // flagPlace 1 matches the flag at the end of the name and 2 at the start; any other
            // value gives false. The name must be strictly longer than the flag. Example: posFlag
            // "Z", flagPlace 1, name "P01Z": the last character is "Z", so the file is front.
            if (flagPlace == 1)//如果从右往左查找
            {
               if (fileName.Length > posLenth && fileName.Substring(fileName.Length-posLenth, posLenth) == posFlag)
               {
                   return true;
               }
            }
            else if (flagPlace == 2)
            {
               if (fileName.Length > posLenth && fileName.Substring(0,posLenth) == posFlag)
               {
                   return true;
               }
            }

            return false;
        }
        /// <summary>
        /// 判断是反面文件
        /// </summary>
        private static bool IsNegativeFile(Task task, string fileName, string posFlag, string negFlag, int flagPlace)
        {
            // Mirror of IsPositiveFile with the two flags swapped: with no back flag, a file is
            // back when another file's name minus the front flag equals it.
            int negLenth = 0;
            int.TryParse(negFlag.Length.ToString(), out negLenth);

            if (string.IsNullOrWhiteSpace(negFlag))
            {
                foreach (var t in task.Files)
                {
                    var name = System.IO.Path.GetFileNameWithoutExtension(t.Name);
                    if (name != fileName && name.Replace(posFlag, "").Equals(fileName))
                    {
                        return true;
                    }
                }
                return false;
            }


            if (flagPlace == 1)//如果从右往左查找
            {
               if (fileName.Length > negLenth && fileName.Substring(fileName.Length-negLenth, negLenth) == negFlag)
               {
                   return true;
               }
            }
            else if (flagPlace == 2)
            {
               if (fileName.Length > negLenth && fileName.Substring(0,negLenth) == negFlag)
               {
                   return true;
               }
            }

            return false;
        }
        #endregion

        #region 按照首尾字符进行单工作台排序
        /// <summary>
        /// 对刀路单工作台排序
        /// </summary>
        /// <param name="task">排序对象</param>
        /// <param name="negFlag">反面标志</param>
        /// <param name="posFlag">正面标志</param>
        /// <param name="flagPlace">标志位置</param>
        public static bool SortFilesSingleArea(Task task, string negFlag, string posFlag, int flagPlace)
        {
            // Returns false without reordering when the list is empty, when two front or two back
            // files share a head, or when a back file has no front file with the same head;
            // SortFilesDoubleArea stops when it gets false.
            int length = task.Files.Count;
            if (length <= 0)
                return false;

            List<FileItemWithHead> arrayNegativeListFiles = new List<FileItemWithHead>();
            List<FileItemWithHead> arrayPositiveListFiles = new List<FileItemWithHead>();
            List<FileItemWithHead> arrayUnrecognizedFile = new List<FileItemWithHead>(); //不能识别的文件



            Hashtable negativeTable = new Hashtable();
            Hashtable positiveTable = new Hashtable();

            for (int i = 0; i < length; i++)
            {
                string fileName = System.IO.Path.GetFileNameWithoutExtension(task.Files[i].Name);

                // Front is tested first, so a name that matches both flags is treated as front.
                if (IsPositiveFile(task,fileName, posFlag, negFlag, flagPlace))//根据头部或者尾部字符串进行正面刀方的鉴别
                {
                    string fileHead = "";
                    if (flagPlace == 1)//从右往左查找
                    {
                        // The head is the name with the flag cut off and serves as the pairing
                        // key. Example: posFlag "Z" gives head "P01" from "P01Z" with flagPlace 1
                        // and from "ZP01" with flagPlace 2. With a blank flag the whole name is
                        // the head, which equals the cut name of its partner.
                        fileHead = string.IsNullOrWhiteSpace(posFlag) ? fileName : fileName.Substring(0, fileName.Length - posFlag.Length);
                    }
                    else if (flagPlace == 2)//从左往右查找
                    {
                        fileHead = string.IsNullOrWhiteSpace(posFlag) ? fileName : fileName.Substring(posFlag.Length, fileName.Length - posFlag.Length);
                    }

                    // A repeated head aborts the whole sort with a warning, before anything is
                    // written, so Files keeps its original order.
                    if (!positiveTable.Contains(fileHead))
                    {
                        positiveTable.Add(fileHead, task.Files[i]);
                    }
                    else
                    {
                        Log.Warning(Localizer.LS("MultiFilesTask.SameFileHead", "存在相同的文件名称的刀路，请检查。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        return false;
                    }

                        FileItemWithHead fileItemWithHead;

                        fileItemWithHead.fileHead = fileHead;
                        fileItemWithHead.fileItem = task.Files[i];
                        arrayPositiveListFiles.Add(fileItemWithHead);

                    continue;
                }

                if (IsNegativeFile(task,fileName, posFlag, negFlag, flagPlace))//根据头部或者尾部字符串进行反面刀方的鉴别
                {
                    var fileHead = "";//收集文件头部
                    if (flagPlace == 1)//从右往左查找
                    {
                        fileHead = string.IsNullOrWhiteSpace(negFlag) ? fileName : fileName.Substring(0, fileName.Length - negFlag.Length);
                    }
                    else if (flagPlace == 2)//从左往右查找
                    {
                        fileHead = string.IsNullOrWhiteSpace(negFlag) ? fileName : fileName.Substring(negFlag.Length, fileName.Length - negFlag.Length);
                    }

                    if (!negativeTable.Contains(fileHead))//如果文件头部有任何重复，则报错
                    {
                        negativeTable.Add(fileHead, task.Files[i]);
                    }
                    else
                    {
                        Log.Warning(Localizer.LS("MultiFilesTask.SameFileHead", "存在相同的文件名称的刀路，请检查。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                        return false;
                    }


                        FileItemWithHead fileItemWithHead;

                        fileItemWithHead.fileHead = fileHead;
                        fileItemWithHead.fileItem = task.Files[i];
                        arrayNegativeListFiles.Add(fileItemWithHead);
                    continue;
                }

                // Names that match neither rule keep their full name as head and are only sorted,
                // never paired.
                FileItemWithHead unknownFileItemWithHead;
                unknownFileItemWithHead.fileHead = fileName;
                unknownFileItemWithHead.fileItem = task.Files[i];
                arrayUnrecognizedFile.Add(unknownFileItemWithHead);
            }

            //检查是否还有只有反面没有正面的刀路
            foreach (var negativeKey in negativeTable.Keys)
            {
                // Front files without a back partner are allowed, but every back head needs a
                // front head, because the write-back places a back file only in front of its own
                // front file.
                if (!positiveTable.Contains(negativeKey))
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.NoZFile", "存在只有反面没有正面的刀路，请检查。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return false;
                }
            }

            //按照文件前缀升序排列
            arrayPositiveListFiles.Sort((a, b) => a.fileHead.CompareTo(b.fileHead));
            // Both lists use the same head ordering, so back files appear in the same relative
            // order as the front files that own them; this lets the write-back consume the back
            // list with one running index.
            arrayNegativeListFiles.Sort((a, b) => a.fileHead.CompareTo(b.fileHead));
            // Unrecognized files are ordered by their full Name, extension included.
            arrayUnrecognizedFile.Sort((a, b) => a.fileItem.Name.CompareTo(b.fileItem.Name));




            //根据列表来排序文件
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // For each front file in head order, its back file, if any, is written first and
                // the front file right after it; once the front list is used up, unrecognized
                // files fill the remaining slots. Example: front P01Z and P02Z, back P02F, unknown
                // X give P01Z, P02F, P02Z, X. The three lists together hold exactly Files.Count
                // items, so every slot is filled once.
                int posFileIndex = 0;
                int negFileIndex = 0;
                int unknownFileIndex = 0;
                int curIndext = 0;

                //将不能识别的文件压入队列最后
                while (curIndext < task.Files.Count)
                {
                    if (posFileIndex < arrayPositiveListFiles.Count)
                    {
                        if (negativeTable.Contains(arrayPositiveListFiles[posFileIndex].fileHead))
                        {
                            task.Files[curIndext++] = arrayNegativeListFiles[negFileIndex++].fileItem;//处理反面文件
                        }
                        task.Files[curIndext++] = arrayPositiveListFiles[posFileIndex++].fileItem;//处理正面文件
                    }
                    else
                    {
                        task.Files[curIndext++] = arrayUnrecognizedFile[unknownFileIndex++].fileItem;//处理不能识别文件
                    }


                }


            }));
            return true;
        }

        #endregion

        #region 按照首尾字符进行双工作台排序
        /// <summary>
        /// 刀路文件按照双工作台方式排序，每个工作台先排正面刀路，再排背面刀路
        /// </summary>
        /// <param name="task">排序对象</param>
        /// <param name="negFlag">反面标志</param>
        /// <param name="posFlag">正面标志</param>
        /// <param name="flagPlace">标志位置</param>
        public static void SortFilesDoubleArea(Task task, string negFlag, string posFlag, int flagPlace)
        {
            // Returns silently on a null task, an empty list or a failed single-table sort; in the
            // last case the single sort has already shown its warning and Files keeps its order.
            if (task == null)
            {
                return;
            }

            if (task.Files.Count <= 0)
            {
                return;
            }

            if(!SortFilesSingleArea(task, negFlag, posFlag, flagPlace))//先进行单工作台排序
            {
                return;
            }

            #region 将排序好的刀路分配到1和2工作台队列
            var groupItem = new GroupItem();
            List<GroupItem> arrayFileGroupItem = new List<GroupItem>();//分组的队列
            List<FileItem> area1Files = new List<FileItem>();//存储将要送到工作台1文件的队列
            List<FileItem> area2Files = new List<FileItem>();//存储将要送到工作台2文件的队列
            int pointX = 0;
            int pointY = 0;
            for (var i = 0; i < task.Files.Count; i++)//定位各个组
            {
                // The group name is built with Replace, which removes the flag wherever it occurs
                // in the name, not only at the start or end. When both flags are set, the back
                // flag is checked first. Example: negFlag "F", posFlag "Z" turn "P01F" and "P01Z"
                // into "P01".
                var fileName = System.IO.Path.GetFileNameWithoutExtension(task.Files[i].Name);
                if(string.IsNullOrWhiteSpace(negFlag))
                {
                        if (fileName.Contains(posFlag))
                        {
                            fileName = fileName.Replace(posFlag,"");
                        }
                }
                else if (string.IsNullOrWhiteSpace(posFlag))
                {
                        if (fileName.Contains(negFlag))
                        {
                            fileName = fileName.Replace(negFlag, "");
                        }
                }
                else if (fileName.Contains(negFlag))
                {
                        fileName = fileName.Replace(negFlag, "");
                }
                else if(fileName.Contains(posFlag))
                {
                        fileName = fileName.Replace(posFlag, "");
                }


                // A group is up to two adjacent files with the same stripped name. When a new name
                // starts, the finished group goes to the table that has received fewer files so
                // far, or to table 1 on a tie. Example: groups of 2, 1 and 2 files go to table 1
                // (2), table 2 (1), then table 2 (3).
                if (groupItem.IsEmpty())
                {
                    groupItem.AddFirstFile(fileName, i);
                }
                else
                {
                    // The single-table sort put each back file directly before its front file, so
                    // a pair lands in one group; the cap of two starts a new group for a third
                    // file with the same name.
                    if (groupItem.GroupName == fileName && groupItem.FilesNumber < 2)//存在两个文件属于统一个组
                    {
                        groupItem.AddSecondFile(i);
                    }
                    else                                //属于不同组
                    {
                        if (pointX == pointY || pointX < pointY)
                        {
                            groupItem.WorkArea = 1;
                            pointX += groupItem.FilesNumber;
                        }
                        else
                        {
                            groupItem.WorkArea = 2;
                            pointY += groupItem.FilesNumber;
                        }

                        // A copy is stored because the same groupItem instance is reset and reused
                        // for the next group.
                        arrayFileGroupItem.Add(groupItem.DeepCopy());//拷贝成员完成组信息的拷贝
                        groupItem.Reset();//重置组信息为默认设置
                        groupItem.AddFirstFile(fileName, i);
                    }
                }
            }


            // A group is only closed when the next name begins, so the last open group is assigned
            // here with the same balancing rule.
            if (!groupItem.IsEmpty())//处理最后一组信息
            {
                if (pointX == pointY || pointX < pointY)
                {
                    groupItem.WorkArea = 1;
                    pointX += groupItem.FilesNumber;
                }
                else
                {
                    groupItem.WorkArea = 2;
                    pointY += groupItem.FilesNumber;
                }

                arrayFileGroupItem.Add(groupItem.DeepCopy());


                groupItem.Reset();
            }





            //跟据分组信息，将刀路分成两类，一类时工作台一的，一类工作台二的
            for (int i = 0; i < arrayFileGroupItem.Count; i++)
            {
                // Both files of a group go to the same table, take its AreaNumber and keep their
                // current order; groups stay in the order they were formed.
                if (arrayFileGroupItem[i].WorkArea == 1)
                {
                    FileItem theFileItem = task.Files[arrayFileGroupItem[i].FileIndex[0]];
                    theFileItem.AreaNumber = 1;
                    area1Files.Add(theFileItem);

                    if (arrayFileGroupItem[i].FilesNumber == 2)
                    {
                        theFileItem = task.Files[arrayFileGroupItem[i].FileIndex[1]];
                        theFileItem.AreaNumber = 1;
                        area1Files.Add(theFileItem);
                    }
                }
                else if (arrayFileGroupItem[i].WorkArea == 2)
                {
                    FileItem theFileItem = task.Files[arrayFileGroupItem[i].FileIndex[0]];
                    theFileItem.AreaNumber = 2;
                    area2Files.Add(theFileItem);

                    if (arrayFileGroupItem[i].FilesNumber == 2)
                    {
                        theFileItem = task.Files[arrayFileGroupItem[i].FileIndex[1]];
                        theFileItem.AreaNumber = 2;
                        area2Files.Add(theFileItem);
                    }
                }
            }

            #endregion

            #region 根据每个工作台队列数据进行排序，工作台一排在前面，工作台二则排在后面


            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // Each pass writes one file from table 1 and then one from table 2, so the result
                // alternates 1, 2, 1, 2, and the rest of the longer list runs at the end. Example:
                // table 1 [a, b, c] and table 2 [d] give a, d, b, c. Every file belongs to exactly
                // one group, so both lists together fill Files exactly.
                int curIndex = 0;
                int fileAreaIndex = 0;
                int fileAreaIndex2 = 0;
                while (curIndex < task.Files.Count)
                {
                    if (fileAreaIndex < area1Files.Count)
                    {
                        task.Files[curIndex++] = area1Files[fileAreaIndex++];//先添加area1的文件到task中
                    }

                    if (fileAreaIndex2 < area2Files.Count)
                    {
                        task.Files[curIndex++] = area2Files[fileAreaIndex2++];//后添加area2的文件到task中
                    }
                }
            }));

            #endregion
        }

        #endregion

        #region 配对排序
        /// <summary>
        /// 刀路文件按照配对方式进行排序，一个坐标系刀路排完后，就跟着另外一个工作台的刀路
        /// </summary>
        /// <param name="task">排序对象</param>
        /// <param name="sortType">排序类型,组合分为"G54G55"和"G55G54"两种</param>
        public static void SortFilesInPairs(Task task, string sortType)
        {
            if (task == null)
            {
                return;
            }

            // Any other value, including a different letter case, logs a warning and leaves Files
            // unchanged.
            if (!sortType.Equals("G54G55") && !sortType.Equals("G55G54"))
            {
                Log.Warning(Localizer.LS("MultiFilesTask.FalutParamInInvokeFunc", "内部函数调用中参数错误。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));   
                return;
            }

            int fileCount = task.Files.Count;
            // The first three characters name the coordinate placed first in each pair, the last
            // three the coordinate placed second.
            string sortType1 = sortType.Substring(0, 3);
            string sortType2 = sortType.Substring(3, 3);


            if (fileCount <= 0)
            {
                return;
            }

            List<FileItem> firstListFiles=new List<FileItem>();
            List<FileItem> secondListFiles=new List<FileItem>();

            #region 分列成两个子队列
            for (int i = 0; i < fileCount;i++)
            {
                // Each file's WorkCoor text must equal one of the two names; one file with another
                // coordinate aborts before any reordering.
                if (task.Files[i].WorkCoor.ToString().Equals(sortType1))
                {
                    firstListFiles.Add(task.Files[i]);
                }
                else if (task.Files[i].WorkCoor.ToString().Equals(sortType2))
                {
                    secondListFiles.Add(task.Files[i]);
                }
                else
                {
                    Log.Warning(Localizer.LS("MultiFilesTask.CheckWorkCoor", "请检查刀路文件的坐标系。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }
            }
            #endregion

            #region 根据规则进行排序
            // idiff tells which list has files left after pairing: negative means the second list
            // is longer, positive the first.
            int idiff = firstListFiles.Count - secondListFiles.Count;
            
            int iMinCount = Math.Min(firstListFiles.Count, secondListFiles.Count);
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // The first 2 × iMinCount slots alternate first and second list; the leftovers of
                // the longer list follow in their original order. Example: G54 files A1, A2, A3
                // and G55 file B1 with "G54G55" give A1, B1, A2, A3; the tail reads index j -
                // iMinCount, so j = 2 starts at A2.
                for (int i = 0; i < iMinCount; i++)
                {
                    task.Files[2 * i] = firstListFiles[i];
                    task.Files[2 * i + 1] = secondListFiles[i];
                }
                
                if (idiff<0)
                {
                    for (int j = 2 * iMinCount; j < fileCount; j++)
                    {
                        task.Files[j] = secondListFiles[j - iMinCount];
                    }
                }
                else if (idiff > 0)
                {
                    for (int j = 2 * iMinCount; j < fileCount; j++)
                    {
                        task.Files[j] = firstListFiles[j - iMinCount];
                    }
                }
            }));

            #endregion
        }
        #endregion
        #region 工作区排序
        /// <summary>
        /// 排序工作区域
        /// </summary>
        /// <param name="task">刀路的集合</param>
        /// <param name="isUpdateAreaNum">true,按照工作区域序号规则将刀路交替指定到1和2号工作区；false,单工作台直接交替调换工作区域 1-》2，2-》1</param>
        public static void OrderSortArea(Task task, bool isUpdateAreaNum)
        {
            
            // With true, AreaNumber comes purely from position, even indexes getting 1 and odd
            // indexes 2, and the list order is unchanged.
            if (isUpdateAreaNum)
            {
                if(task == null)
                {
                    return;
                }
                for(int i = 0; i < task.Files.Count;i++)
                {
                   task.Files[i].AreaNumber = (i % 2==0)?1:2;
                }
            }
            else
            {
                OrderSortAreaNotUpdateAreaNumber(task);
            }

        }
        /// <summary>
        /// 排序工作区域，所以需要重新进行索引排布
        /// </summary>
        private static void OrderSortAreaNotUpdateAreaNumber(Task task)
        {
            if (task == null)
            {
                return;
            }
            // ToArray takes snapshots before Clear; a deferred Where query would find an empty
            // list once it is cleared. Only files whose AreaNumber is 1 or 2 are collected.
            FileItem[] area1Files = task.Files.Where(t => t.AreaNumber == 1).ToArray();
            FileItem[] area2Files = task.Files.Where(t => t.AreaNumber == 2).ToArray();

            task.Files.Clear();
            // The larger of the two counts is used, so every file of the longer area is visited.
            int iQountArea1 = area1Files.Count() >= area2Files.Count() ? area1Files.Count() : area2Files.Count();
            // Files are rebuilt alternating area 1 and area 2, and Index is renumbered from 1 in
            // the new order. Example: area 1 [a, b] and area 2 [c] give a as 1, c as 2, b as 3.
            int iFileIndex = 1;
            for (int i = 0; i < iQountArea1; i++)
            {
                if (i < area1Files.Count())
                {
                    area1Files[i].Index = iFileIndex++;
                    task.Files.Add(area1Files[i]);
                }
                if (i < area2Files.Count())
                {
                    area2Files[i].Index = iFileIndex++;
                    task.Files.Add(area2Files[i]);
                }
            }
        }
        #endregion
    }
}
