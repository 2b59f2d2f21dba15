/*
 * Reads and writes translation tables as Excel workbooks through ClosedXML. Export writes one
 * sheet whose first row holds "Key" followed by one language tag per collection, and whose
 * following rows hold each key with its per-language values. Import reads every worksheet laid out
 * that way back into one collection per language column. Text passes through ConvertToExcel on
 * export and ConvertFromExcel on import, and malformed input in either direction throws an
 * exception, most of them carrying localized messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ClosedXML.Excel;
using ICSharpCode.Core;

namespace Localizer.Model
{
    public class ExcelIOServiceImpl : IResourceIOService
    {
        public ExcelIOServiceImpl() { }

        private static ExcelIOServiceImpl instance;
        /// <summary>
        /// Created on first access and then reused by Corpus and MatchReport.
        /// </summary>
        public static ExcelIOServiceImpl Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ExcelIOServiceImpl();
                }

                return instance;
            }
        }

        /// <summary>
        /// Adds one more apostrophe before a value that starts with one, so "'abc" is written as
        /// "''abc". Other text, and null, pass through unchanged.
        /// </summary>
        public string ConvertToExcel(string input)
        {
            if (input == null)
            {
                return null;
            }

            var sb = new System.Text.StringBuilder(input);
            if (input.StartsWith("'"))
            {
                sb.Insert(0, '\'');
            }

            return sb.ToString();
        }

        /// <summary>
        /// Turns each line feed into CRLF, so "a\nb" becomes "a\r\nb", matching the line endings
        /// ResxIOServiceImpl produces on import.
        /// </summary>
        public string ConvertFromExcel(string input)
        {
            if (input == null)
            {
                return null;
            }
            return input.Replace("\n", "\r\n");
        }

        /// <summary>
        /// Null or empty input throws an exception with no message. Columns follow the dictionary's
        /// enumeration order, and rows follow the order of the key set built first.
        /// </summary>
        public void Export(Dictionary<string, ResourceCollection> collections, string filePath)
        {
            //试列的集合为空
            if (collections == null || collections.Count == 0)
            {
                throw new Exception();
            }

            //取所有Key（有的Key不一定在所有语言中出现）
            HashSet<string> keysSet = new HashSet<string>();
            foreach (var collection in collections)
            {
                foreach (var key in collection.Value.Resources.Keys)
                {
                    if (!keysSet.Contains(key))
                    {
                        keysSet.Add(key);
                    }
                }
            }

            using (var workbook = new XLWorkbook())
            {
                var currentSheet = workbook.AddWorksheet("StringResources");
                int current_row = 1;
                int current_column = 1;
                currentSheet.Cell(current_row, current_column).SetDataType(XLDataType.Text);
                currentSheet.Cell(current_row, current_column).Value = "Key";
                current_column++;

                //生成表头
                foreach (var collection in collections)
                {
                    currentSheet.Cell(current_row, current_column).SetDataType(XLDataType.Text);
                    currentSheet.Cell(current_row, current_column).Value = collection.Key;
                    current_column++;
                }
                current_row++;

                //遍历key
                foreach (var key in keysSet)
                {
                    current_column = 1;
                    //第一列Key
                    currentSheet.Cell(current_row, current_column).SetDataType(XLDataType.Text);
                    currentSheet.Cell(current_row, current_column).Value = this.ConvertToExcel(key);
                    current_column++;

                    //Key的值
                    foreach (var collection in collections)
                    {
                        // A language that lacks the key leaves its cell blank but still advances
                        // the column, so later values stay under their own header.
                        if (collection.Value.Resources.ContainsKey(key))
                        {
                            currentSheet.Cell(current_row, current_column).SetDataType(XLDataType.Text);
                            currentSheet.Cell(current_row, current_column).Value = this.ConvertToExcel(collection.Value.Resources[key]);
                        }
                        current_column++;
                    }
                    current_row++;
                }

                workbook.SaveAs(filePath);
            }
        }

        /// <summary>
        /// Reads each worksheet on its own and skips any sheet with no used rows. All language
        /// columns from all sheets are then combined into one dictionary keyed by language tag.
        /// </summary>
        public Dictionary<string, ResourceCollection> Import(string filePath)
        {
            if (!new FileInfo(filePath).Exists)
            {
                throw new Exception(string.Format(ResourceService.GetString("NcConfig.Localizer.FileNotExist"), filePath));
            }

            var collections = new List<ResourceCollection>();
            using (var workbook = new XLWorkbook(filePath))
            {
                foreach (var worksheet in workbook.Worksheets)
                {
                    var currentCollections = new List<ResourceCollection>();

                    //读取表头行
                    using (var headerRows = worksheet.RowsUsed(XLCellsUsedOptions.AllContents).GetEnumerator())
                    {
                        if (!headerRows.MoveNext())
                        {
                            continue;
                        }

                        // The first used header cell is taken as the key column's header and
                        // skipped. Each later used header cell starts a language collection whose
                        // Source records the sheet and cell address. The i-th language collection
                        // is filled from column 2+i.
                        using (var headerCellEnumerator = headerRows.Current.CellsUsed().GetEnumerator())
                        {
                            // A header row with no used cell throws LackKey.
                            if (!headerCellEnumerator.MoveNext())
                            {
                                //表头为空
                                throw new Exception(ResourceService.GetString("NcConfig.Localizer.LackKey"));
                            }

                            //构造collections对象
                            while (headerCellEnumerator.MoveNext())
                            {
                                var currentCell = headerCellEnumerator.Current;
                                var position = worksheet.Name
                                    + ":"
                                    + currentCell.Address;
                                var collection = new ResourceCollection()
                                {
                                    LanguageTag = currentCell.Value.ToString(),
                                    Source = new Locator(FormatType.Excel, filePath, position),
                                };
                                currentCollections.Add(collection);
                            }
                        }

                        //读取翻译
                        ResourceCollection[] currentCollectionsArray = currentCollections.ToArray();
                        int currentColumnCount = currentCollectionsArray.Length;

                        #region 判空检查
                        // A header holding only the key column throws, since no language column
                        // would receive values.
                        if (currentColumnCount == 0)
                        {
                            throw new Exception(ResourceService.GetString("NcConfig.Localizer.LackLanguageTag"));
                        }
                        #endregion

                        while (headerRows.MoveNext())
                        {
                            var rowItem = headerRows.Current;
                            var key = rowItem.Cell(1).Value.ToString();
                            string value = null;
                            // A row with an empty key is skipped only when all its language cells
                            // are empty too; any filled cell in that row throws, naming the row's
                            // first cell.
                            if (string.IsNullOrEmpty(key))
                            {
                                for (int columnIndex = 0; columnIndex < currentColumnCount; columnIndex++)
                                {
                                    int cellIndex = 2 + columnIndex;
                                    value = rowItem.Cell(cellIndex).Value.ToString();
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        string currentCellPosition = worksheet.Name
                                            + ":"
                                            + rowItem.FirstCell().Address;
                                        throw new Exception(
                                            string.Format(
                                                ResourceService.GetString(
                                                    "NcConfig.Localizer.PositionLackKey"
                                                    ), currentCellPosition)
                                            );
                                    }
                                }
                                continue;
                            }
                            for (int columnIndex = 0; columnIndex < currentColumnCount; columnIndex++)
                            {
                                int cellIndex = 2 + columnIndex;
                                // Empty cells become null, which keeps a missing translation
                                // distinct from an empty string. Filled cells get CRLF line
                                // endings.
                                if (rowItem.Cell(cellIndex).IsEmpty())
                                {
                                    value = null;
                                }
                                else
                                {
                                    value = rowItem.Cell(cellIndex).Value.ToString();
                                    value = this.ConvertFromExcel(value);
                                }
                                // A second row with the same key throws, before anything from that
                                // row is added to the first language column.
                                if (currentCollectionsArray[columnIndex].Resources.ContainsKey(key))
                                {
                                    //key重复
                                    string currentCellPosition = worksheet.Name
                                        + ":"
                                        + headerRows.Current.FirstCell().Address;
                                    throw new Exception(
                                        string.Format(
                                            ResourceService.GetString(
                                                "NcConfig.Localizer.PositionKeyAlreadyExist"
                                                ),
                                            currentCellPosition,
                                            key
                                            )
                                        );
                                }
                                currentCollectionsArray[columnIndex].Resources.Add(key, value);
                            }
                        }

                        for (int columnIndex = 0; columnIndex < currentColumnCount; columnIndex++)
                        {
                            collections.Add(currentCollectionsArray[columnIndex]);
                        }
                    }
                }
            }

            // The same language tag in two worksheets, or twice in one header row, throws
            // LanguageTagRepeat.
            var collectionDic = new Dictionary<string, ResourceCollection>();
            foreach (var localItem in collections)
            {
                //检查是否存在重名语言标识
                if (collectionDic.ContainsKey(localItem.LanguageTag))
                {
                    throw new Exception(
                        ResourceService.GetString(
                            "NcConfig.Localizer.LanguageTagRepeat")
                        );
                }
                collectionDic.Add(localItem.LanguageTag, localItem);
            }

            return collectionDic;
        }
    }
}
