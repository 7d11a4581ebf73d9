/*
 * Ends Internet Explorer processes and turns MSHTML collections into arrays or searches them.
 * CloseIeProcess finds every running process named "iexplore", leaves out those whose Id matches a
 * process the caller asked to keep, and kills the rest. CloseAllIes calls it with nothing to keep.
 * The element helpers read COM collections by index into typed arrays and drop items that are not
 * the expected interface. The child search walks element trees depth-first with a caller-supplied
 * predicate.
 */
namespace X.CommLib.Net.IeWebControls
{
    using System;
    using System.Linq;
    using System.Diagnostics;

    using mshtml;

    using System.Collections.Generic;
    using X.CommLib.Office;


    public static class IeWebHelper
    {

        /// <summary>
        /// 关闭所有浏览器
        /// </summary>
        public static void CloseAllIes()
        {
            // An empty keep list means no process is spared, so every "iexplore" process is
            // killed.
            CloseIeProcess(new Process[0]);
        }


        /// <param name="keepIes">The keep ies.</param>
        public static void CloseIeProcess(Process[] keepIes)
        {
            var keepProcesses = new Dictionary<int, Process>();
            // Keep entries are keyed by process Id, so the same process listed twice makes
            // Dictionary.Add throw ArgumentException. A null array throws from Array.ForEach.
            Array.ForEach(keepIes, process => keepProcesses.Add(process.Id, process));

            var processes = GetIeProcesses();

            // Matching is by Id, not by object reference, so a separately obtained Process object
            // for the same process still counts as kept.
            var killIes = processes.Where(process => !keepProcesses.ContainsKey(process.Id));


            // ToList runs the query once before killing, so every "iexplore" process is found
            // before the first Kill. A process that has exited by then is skipped.
            killIes.ToList().ForEach(process =>
            {
                try
                {
                    // Kill returns without waiting for the process to exit.
                    process.Kill();
                }
                catch (InvalidOperationException)
                {
                }
            });


        }

        #region -- 参照JsExecuter

        /// <summary>Copies the element array.</summary>
        /// <param name="collection">The collection.</param>
        /// <returns></returns>
        public static IHTMLElement[] CopyElementArray(IHTMLElementCollection collection)
        {
            if (collection == null)
            {
                return new IHTMLElement[0];
            }
            List<IHTMLElement> list = new List<IHTMLElement>();
            for (int index = 0; index < collection.length; index++)
            {


                // The index is passed as both the name and the index argument. Items that are null
                // or not IHTMLElement are dropped, so the result can be shorter than length.
                IHTMLElement item = collection.item(index, index) as IHTMLElement;
                if (item != null)
                {
                    list.Add(item);
                }
            }
            return list.ToArray();
        }

        public static IHTMLWindow2[] CopyElementArray(FramesCollection collection)
        {
            if (collection == null)
            {
                return new IHTMLWindow2[0];
            }
            List<IHTMLWindow2> list = new List<IHTMLWindow2>();
            for (int index = 0; index < collection.length; index++)
            {
                // The index is boxed into an object because item takes its argument by ref as a
                // variant.
                object frameIndex = index;
                IHTMLWindow2 item = collection.item(ref frameIndex) as IHTMLWindow2;
                if (item != null)
                {
                    list.Add(item);
                }
            }
            return list.ToArray<IHTMLWindow2>();
        }

        /// <summary>
        /// Each child is tested before its own descendants, and the first match is returned.
        /// Example: children A (with child A1) and B, where the predicate matches A1 and B. A
        /// recursive search returns A1; a non-recursive one returns B. A null element or
        /// non-collection children gives null.
        /// </summary>
        public static IHTMLElement FindHtmlElementChildren(IHTMLElement element, Predicate<IHTMLElement> predicate, bool recursive = false)
        {
            // The predicate is checked first, so a null predicate throws even when element is
            // null.
            if (predicate == null)
            {
                throw new ArgumentNullException("predicate", "没有定义比较函数");
            }
            IHTMLElementCollection htmlElementCollection = element?.children as IHTMLElementCollection;
            if (htmlElementCollection == null)
            {
                return null;
            }
            for (int i = 0; i < htmlElementCollection.length; i++)
            {
                IHTMLElement htmlElement = htmlElementCollection.item(i, i) as IHTMLElement;
                if (htmlElement != null)
                {
                    if (predicate(htmlElement))
                    {
                        return htmlElement;
                    }
                    if (recursive)
                    {
                        IHTMLElement htmlElementChildren = FindHtmlElementChildren(htmlElement, predicate, true);
                        if (htmlElementChildren != null)
                        {
                            return htmlElementChildren;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>递归方式获得这个元素的子节点</summary>
        /// <param name="element">The element.</param><param name="className">Name of the class.</param>
        /// <returns></returns>
        public static IHTMLElement FindHtmlElementChildrenByClassName(IHTMLElement element, string className)
        {
            // The match is on the whole className string, ignoring case, so an element
            // with several classes matches only if the full string equals className.
            return FindHtmlElementChildren(element, htmlElement => htmlElement.className.Same(className, true), true);
        }

        /// <summary>Lists the children.</summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static IHTMLElement[] HtmlElementChildren(IHTMLElement element)
        {
            // The element must not be null. If children is not an element collection, the result
            // is an empty array.
            return CopyElementArray(element.children as IHTMLElementCollection);
        }


        #endregion


        #region -- Private method



        private static IEnumerable<Process> GetIeProcesses()
        {
            // The name is matched without the ".exe" extension, on the local machine.
            return Process.GetProcessesByName("iexplore");
        }
        #endregion
    }
}
