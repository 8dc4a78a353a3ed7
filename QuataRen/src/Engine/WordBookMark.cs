/*
 * Measures, and in part deletes, the Word elements that follow a bookmark start, up to a run
 * holding the marker text #configKey# and on to the bookmark's matching end.
 * FindBeyondContentLength walks forward one sibling or one paragraph at a time, calling itself,
 * until an element holds the marker. GetBeyondContentLength then measures that run and the content
 * between it and the bookmark end. Results travel in a Hashtable keyed by Constgs.WORD_LENGTH (an
 * int) and Constgs.WORD_ELEMENT (the run found, or null). Every length comes from
 * CalculateLengthGBK, which counts characters above 255 twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using A = DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Spreadsheet;


namespace QuataRen.Engine
{
    public static class WordBookMark
    {

        internal static Hashtable FindBeyondContentLength(
            BookmarkStart targetWordBooksStart,OpenXmlElement  currentWordBooksEnd, string configKey)
        {
            // This default of length 0 and no element is what comes back when the walk ends
            // without reaching a marker.
            Hashtable ht = new Hashtable();
            ht.Add(Constgs.WORD_LENGTH, 0);
            ht.Add(Constgs.WORD_ELEMENT, null);

            int currentLength = 0;

            OpenXmlElement wordBeforeBookmarkElement = null;
            // With no following sibling there is nothing further to search, so the default result
            // is returned.
            OpenXmlElement nextWord = currentWordBooksEnd.NextSibling();
            if (nextWord == null)
            {
                return ht;
            }



            // The marker is matched as the literal string <w:t>#key#</w:t>, so a w:t carrying
            // attributes, or marker text split across elements, is not found. The current element
            // is tried before its next sibling.
            if (currentWordBooksEnd.InnerXml.IndexOf(@"<w:t>#" + configKey + @"#</w:t>") != -1)
            {
                return GetBeyondContentLength(currentWordBooksEnd, wordBeforeBookmarkElement,targetWordBooksStart, currentLength);
            }
            if (nextWord.InnerXml.IndexOf(@"<w:t>#" + configKey + @"#</w:t>") != -1)
            {
                return GetBeyondContentLength(nextWord, wordBeforeBookmarkElement, targetWordBooksStart, currentLength);
            }

            // When the element after nextWord is a bookmark start or end, nextWord is measured as
            // it stands, without checking it for the marker.
            OpenXmlElement next2Word = nextWord.NextSibling();
            if (next2Word != null)//保证有下一个WORD
            {
                if (next2Word.LocalName == "bookmarkStart" || next2Word.LocalName == "bookmarkEnd")//是不是书签
                {
                    if (next2Word.LocalName == "bookmarkEnd" || next2Word.LocalName == "bookmarkStart")  //有最后一个书签
                    {
                        return GetBeyondContentLength(nextWord, wordBeforeBookmarkElement, targetWordBooksStart, currentLength);
                    }
                    else if (nextWord.LocalName == "commentRangeStart" || nextWord.LocalName == "commentRangeEnd")
                    {
                        return ht;
                    }
                    else
                    {
                        nextWord.Remove();
                        currentLength += CalculateLengthGBK(nextWord.InnerText);
                    }
                    return ht;
                }
            }

            //如果下一WORD 在 段下一个 新段中
            if (targetWordBooksStart.Parent.NextSibling() != null
                && targetWordBooksStart.Parent.NextSibling().OuterXml.IndexOf(@"<w:t>#" + configKey + @"#</w:t>") != -1)
            {
                // A run found in this paragraph is taken only if it holds the marker; else the next
                // paragraph is searched.
                ht = GetBeyondContentLength(nextWord, wordBeforeBookmarkElement, targetWordBooksStart, currentLength);
                if (ht[Constgs.WORD_ELEMENT] == null || ((OpenXmlElement)ht[Constgs.WORD_ELEMENT]).OuterXml.IndexOf(@"<w:t>#" + configKey + @"#</w:t>") == -1)
                {
                    if (next2Word != null)
                    {
                        ht = GetBeyondContentLength(next2Word, wordBeforeBookmarkElement, targetWordBooksStart, currentLength);
                    }
                    if (ht[Constgs.WORD_ELEMENT] == null || ((OpenXmlElement)ht[Constgs.WORD_ELEMENT]).OuterXml.IndexOf(@"<w:t>#" + configKey + @"#</w:t>") == -1)
                    {
                        // The next paragraph holds the marker, so on restart the first check
                        // matches it and GetBeyondContentLength searches inside it for the marker
                        // run.
                        ht = FindBeyondContentLength(targetWordBooksStart, targetWordBooksStart.Parent.NextSibling(), configKey);
                    }
                }
            }
            else
            {
                // The recursive call runs before anything here is removed, so siblings are removed
                // and counted from the far end back toward the bookmark.
                ht = FindBeyondContentLength(targetWordBooksStart,nextWord, configKey);
                if (nextWord.LocalName != "p" && nextWord.LocalName != "body")//如果是段属性就不处理了
                {
                    // nextWord is removed only while it still has a parent and is followed by
                    // something other than body or sectPr, so the element just before the section
                    // properties stays.
                    if (nextWord.Parent != null && nextWord.NextSibling() != null 
                        && nextWord.NextSibling().LocalName != "body" && nextWord.NextSibling().LocalName != "sectPr")
                    {
                        nextWord.Remove();
                    }

                    // A run found beside the bookmark start was measured from the start on; a marker
                    // run found deeper was not, so this sibling's text is added to its length.
                    if (ht[Constgs.WORD_ELEMENT] != null && ((OpenXmlElement)ht[Constgs.WORD_ELEMENT]).Parent != targetWordBooksStart.Parent)
                    {
                        // The detached nextWord keeps its children, so its text can still be
                        // measured after Remove.
                        ht[Constgs.WORD_LENGTH] = (int)ht[Constgs.WORD_LENGTH] + CalculateLengthGBK(nextWord.InnerText);
                    }
                }
            }


            return ht;
        }


        // 要截断
        private static Hashtable GetBeyondContentLength(OpenXmlElement beyondElement, OpenXmlElement beyondElementBeforeElement, BookmarkStart targetWordBooksStart, int currentLength)
        {
            // Both callers pass null and 0, so the result holds only what is measured here.
            Hashtable newHt = new Hashtable();
            newHt.Add(Constgs.WORD_LENGTH, 0);
            newHt.Add(Constgs.WORD_ELEMENT, null);

            // A run is measured without removing anything: its own text plus each sibling after
            // the bookmark start up to the bookmark end. Example: run text "ab中" gives 4 and one
            // sibling "xy" gives 2, so WORD_LENGTH is 6.
            if (beyondElement.LocalName == "r")//元素所在的节点就是要截取的word 
            {
                beyondElementBeforeElement = beyondElement;
                currentLength = CalculateLengthGBK(beyondElementBeforeElement.InnerText);
                currentLength += getBooksByeondContentLength(beyondElementBeforeElement, targetWordBooksStart, (string)targetWordBooksStart.Id);
            }
            else
            {
                // Otherwise the first descendant run containing marker text is located. found[0]
                // is that run, found[1] its depth below beyondElement (0 means a direct child),
                // and found[2] its index among its parent's children; removeBeyondContent then
                // deletes what follows it.
                Hashtable found = recursivelyGetbeyondElementBeforeElement(beyondElement, 0);
                beyondElementBeforeElement = (OpenXmlElement)found[0];
                currentLength += removeBeyondContent(beyondElementBeforeElement, beyondElement, (string)targetWordBooksStart.Id, (int)found[1], (int)found[2], 0);
            }
            newHt[Constgs.WORD_LENGTH] = currentLength;
            newHt[Constgs.WORD_ELEMENT] = beyondElementBeforeElement;
            return newHt;
        }


        /// <summary>
        /// 删除书签结束前超出的内容，返回删除内容的长度
        /// </summary>
        private static int removeBeyondContent(OpenXmlElement beyondElement, OpenXmlElement parentElement, string bookmarkId, int rPosition, int position, int currentLevel)
        {
            int length = 0;
            int currentPosition = 0;
            // The children are copied to a list first because elements are removed inside the
            // loop.
            List<OpenXmlElement> childElements = parentElement.ChildElements.ToList();
            foreach (OpenXmlElement _element in childElements)
            {
                // Only children at depth rPosition are acted on. Every shallower child is recursed
                // into, so the index rule applies under each parent at that depth, not only under
                // the marker run's parent.
                if (rPosition == currentLevel)
                {
                    if (currentPosition > position)
                    {
                        // Reaching the matching bookmark end ends the scan at this level and keeps
                        // every later sibling.
                        if (_element != null && _element.LocalName == Constgs.WORD_BOOKMARK_END)
                        {
                            BookmarkEnd bookmarkEnd = (BookmarkEnd)_element;
                            if ((string)bookmarkEnd.Id == bookmarkId)
                            {
                                return length;
                            }
                        }
                        // Bookmark starts and ends are kept and not counted, including those of
                        // other bookmarks.
                        if (_element != beyondElement && _element.LocalName != Constgs.WORD_BOOKMARK_START && _element.LocalName != Constgs.WORD_BOOKMARK_END)
                        {
                            _element.Remove();
                            length += CalculateLengthGBK(_element.InnerText);
                        }
                    }
                    else if (currentPosition == position)
                    {
                        // The marker run at the found index is counted but kept.
                        length += CalculateLengthGBK(_element.InnerText);
                    }
                }
                else
                {
                    length += removeBeyondContent(beyondElement, _element, bookmarkId, rPosition, position, currentLevel + 1);
                }
                currentPosition++;
            }
            return length;
        }


        /// <summary>
        /// Follows, at each level, the first child whose XML contains "&lt;w:t&gt;#", stopping at
        /// the first such run. Keys are 0 for the run, 1 for its depth and 2 for its index. With no
        /// match these hold null, the depth passed in, and 0. Any "#"-prefixed text matches here,
        /// not only the caller's key.
        /// </summary>
        private static Hashtable recursivelyGetbeyondElementBeforeElement(OpenXmlElement element, int rPosition)
        {
            Hashtable beyondHt = new Hashtable(3);
            beyondHt[0] = null;
            beyondHt[1] = rPosition;
            beyondHt[2] = 0;
            int CurrentPosition = 0;
            foreach (OpenXmlElement _element in element.ChildElements)
            {

                if (_element.OuterXml.IndexOf("<w:t>#") != -1)
                {
                    if (_element.LocalName == "r")
                    {
                        beyondHt[0] = _element;
                        beyondHt[1] = rPosition;
                        beyondHt[2] = CurrentPosition;
                    }
                    else
                    {
                        beyondHt = recursivelyGetbeyondElementBeforeElement(_element, rPosition + 1);
                    }
                    break;
                }
                CurrentPosition++;
            }
            return beyondHt;
        }


        /// <summary>
        ///检查到书签结束前的数据的长度
        /// </summary>
        /// <returns></returns>
        private static int getBooksByeondContentLength(OpenXmlElement beyondElement, OpenXmlElement element, string bookmarkId)
        {
            int length = 0;
            // The method recurses once per following sibling and sums from the last sibling back.
            // The walk stops at the end of the sibling list or at the bookmark end with the
            // matching Id, which is not counted.
            OpenXmlElement nextElement = element.NextSibling();
            if (nextElement == null)
            {
                return length;
            }
            if (nextElement != null && nextElement.LocalName == Constgs.WORD_BOOKMARK_END)
            {
                BookmarkEnd bookmarkEnd = (BookmarkEnd)nextElement;
                if ((string)bookmarkEnd.Id == bookmarkId)
                {
                    return length;
                }
            }
            length += getBooksByeondContentLength(beyondElement, nextElement, bookmarkId);
            // beyondElement is skipped so a marker run among these siblings is not counted twice,
            // since GetBeyondContentLength already adds its text.
            if (nextElement != beyondElement && nextElement.LocalName != Constgs.WORD_BOOKMARK_START && nextElement.LocalName != Constgs.WORD_BOOKMARK_END)
            {
                length += CalculateLengthGBK(nextElement.InnerText);
            }
            return length;
        }



        /// <summary>
        /// 计算内容的长度
        /// </summary>
        /// <returns></returns>
        static internal int CalculateLengthGBK(string content)
        {
            // A null or empty string counts 0.
            if (!string.IsNullOrEmpty(content))
            {
                int length = content.Length;
                for (int i = 0; i < content.Length; i++)
                {
                    // Each UTF-16 code unit above 255 counts twice: "ab中" has 3 units plus 1 for
                    // 中, giving 4. A character outside the BMP is two surrogate units and counts
                    // 4.
                    if (content[i] > 255)
                        length += 1;
                }
                return length;
            }

            return 0;
        }
    }
}
