/*
 * Parses customization pages from an XML stream into the shared static CustomPagesInfo.PageList.
 * GetCustPageList walks forward to the end tag named by endElement, gathering Condition and
 * ComplexCondition elements into a pending list. When it meets a Page element it passes the reader
 * and that list to CreateCustPages, which consumes the page through its closing tag; the pending
 * list then starts empty again. Page indexes come from a static counter that keeps rising across
 * calls.
 */
using Packup.Library.Condition;
using Packup.Library.Entity;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Packup.Library
{
	public class CustPageHelper
	{
        /// <summary>
        /// Shared by all callers; GetCustPageList recreates it and its PageList when either is
        /// null, before CreateCustPages appends pages to it.
        /// </summary>
        public static CustomizePagesInfo CustomPagesInfo { get; set; } = new CustomizePagesInfo();
        /// <summary>
        /// Index for the next finished page; raised only when a Page end tag is reached and never
        /// reset, so three pages read over two calls get 0, 1 and 2.
        /// </summary>
        private static int pageIndex = 0;

        private const string CUST_PAGE_NAME = "Page";
        private const string CUST_PAGE_LIST_NAME = "List";
        private const string CUST_PAGE_OPTION_NAME = "Option";
        private const string CUST_PAGE_DROPDOWN_NAME = "DropDown";
        private const string CUST_PAGE_ITEM_NAME = "Item";
        private const string CUST_PAGE_TEXT_NAME = "Text";
        private const string CUST_PAGE_DESCRIPTION_NAME = "Description";
        private const string CUST_PAGE_KEY_NAME = "Key";
        private const string CUST_CONDITION_NAME = "Condition";
        private const string CUST_COMPLEXCONDITION_NAME = "ComplexCondition";

        /// <summary>
        /// Reads until an end tag whose LocalName equals endElement, or until the stream ends.
        /// Conditions seen before a Page attach to that page; conditions after the last page stay
        /// in the local list only.
        /// </summary>
        public static void GetCustPageList(XmlReader reader, string endElement)
        {
            ICondition tempCondition = null;
            List<ICondition> currentConditions = new List<ICondition>();

            if (CustomPagesInfo == null) CustomPagesInfo = new CustomizePagesInfo();

            if (CustomPagesInfo.PageList == null) CustomPagesInfo.PageList = new List<CustomizePage>();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                            case (CUST_CONDITION_NAME):
                            tempCondition = Condition.Condition.Read(reader);
                            currentConditions.Add(tempCondition);
                            break;
                            case (CUST_COMPLEXCONDITION_NAME):
                            tempCondition = Condition.Condition.ReadComplexCondition(reader);
                            currentConditions.Add(tempCondition);
                            break;
                            case (CUST_PAGE_NAME):
                            CreateCustPages(reader, currentConditions);
                            // A new list rather than Clear(), because the page just created keeps
                            // a reference to the list passed in.
                            currentConditions = new List<ICondition>();
                            break;
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == endElement)
                {
                    // Only the end tag with the given name stops the loop; other end tags pass
                    // through.
                    break;
                }
            }
        }

        /// <summary>
        /// Expects the reader on a Page start tag: its Text and Description attributes are read,
        /// then List, Option and DropDown containers are filled from Item elements until a Page end
        /// tag, where the page is added to CustomPagesInfo.PageList and returned.
        /// </summary>
        public static CustomizePage CreateCustPages(XmlReader reader, List<ICondition> currentConditions)
        {
            CustomizePage tempPage = new CustomizePage();

            tempPage.List = new List<CustomizeList>();
            tempPage.Options = new List<CustomizeOption>();
            tempPage.DropDowns = new List<CustomizeDropDown>();

            // Items wait here until a container end tag moves them in, so an Item placed before a
            // List start tag still ends up in that List.
            List<CustomizeItem> tempItems = new List<CustomizeItem>();

            // One working instance per container kind, replaced after each is stored so the stored
            // object is not changed further.
            CustomizeList currentList = new CustomizeList();
            CustomizeOption currentOption = new CustomizeOption();
            CustomizeDropDown currentDropDown = new CustomizeDropDown();

            tempPage.Index = pageIndex;

            tempPage.conditions = currentConditions;

            tempPage.Text = reader.GetAttribute(CUST_PAGE_TEXT_NAME);
            tempPage.Description = reader.GetAttribute(CUST_PAGE_DESCRIPTION_NAME);

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {

                    // A Page start tag met inside the page overwrites the Text and Description
                    // read above.
                    if (reader.Name == CUST_PAGE_NAME)
                    {
                        tempPage.Text = reader.GetAttribute(CUST_PAGE_TEXT_NAME);
                        tempPage.Description = reader.GetAttribute(CUST_PAGE_DESCRIPTION_NAME);
                    }

                    // A start tag only resets the container's item list and reads its Text and
                    // Key; its items arrive at the end tag.
                    if (reader.Name == CUST_PAGE_LIST_NAME)
                    {
                        currentList.Items = new List<CustomizeItem>();
                        currentList.Text = reader.GetAttribute(CUST_PAGE_TEXT_NAME);
                        currentList.Key = reader.GetAttribute(CUST_PAGE_KEY_NAME);
                    }

                    if (reader.Name == CUST_PAGE_OPTION_NAME)
                    {
                        currentOption.Items = new List<CustomizeItem>();
                        currentOption.Text = reader.GetAttribute(CUST_PAGE_TEXT_NAME);
                        currentOption.Key = reader.GetAttribute(CUST_PAGE_KEY_NAME);
                    }

                    if (reader.Name == CUST_PAGE_DROPDOWN_NAME)
                    {
                        currentDropDown.Items = new List<CustomizeItem>();
                        currentDropDown.Text = reader.GetAttribute(CUST_PAGE_TEXT_NAME);
                        currentDropDown.Key = reader.GetAttribute(CUST_PAGE_KEY_NAME);
                    }

                    if (reader.Name == CUST_PAGE_ITEM_NAME)
                    {
                        CustomizeItem tempItem = new CustomizeItem();

                        var innerText = reader.GetAttribute(CUST_PAGE_TEXT_NAME);
                        var key = reader.GetAttribute(CUST_PAGE_KEY_NAME);

                        tempItem.Key = key;
                        tempItem.Text = innerText;

                        tempItems.Add(tempItem);
                    }


                }

                // Example: a List with Key a holding Items x and y adds one list a with items x
                // and y to the page, then fresh instances and an empty tempItems are set up.
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name == CUST_PAGE_LIST_NAME)
                    {
                        currentList.Items.AddRange(tempItems);
                        tempPage.List.Add(currentList);
                        tempItems = new List<CustomizeItem>();
                        currentList = new CustomizeList();
                    }

                    if (reader.Name == CUST_PAGE_OPTION_NAME)
                    {
                        currentOption.Items.AddRange(tempItems);
                        tempPage.Options.Add(currentOption);
                        tempItems = new List<CustomizeItem>();
                        currentOption = new CustomizeOption();
                    }

                    if (reader.Name == CUST_PAGE_DROPDOWN_NAME)
                    {
                        currentDropDown.Items.AddRange(tempItems);
                        tempPage.DropDowns.Add(currentDropDown);
                        tempItems = new List<CustomizeItem>();
                        currentDropDown = new CustomizeDropDown();
                    }

                    if (reader.Name == CUST_PAGE_NAME)
                    {
                        CustomPagesInfo.PageList.Add(tempPage);
                        pageIndex++;
                        return tempPage;
                    }

                }
            }
            // Reached only when the stream runs out before a Page end tag; the page is then
            // neither added to PageList nor counted.
            return tempPage;

        }




    }
}
