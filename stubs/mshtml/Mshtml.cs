// Stand-in for mshtml, Internet Explorer's COM document object model, which does not exist here:
// the interfaces IeWebHelper calls, and HTMLElement, a plain element to build a tree with.
using System.Collections.Generic;

namespace mshtml
{
    public interface IHTMLElement
    {
        string className { get; set; }

        object children { get; }
    }

    public interface IHTMLElementCollection
    {
        int length { get; }

        /// <summary>
        /// Gives the element at the position that name holds (an int), or null.
        /// </summary>
        object item(object name, object index);
    }

    public interface IHTMLWindow2
    {
    }

    public interface FramesCollection
    {
        int length { get; }

        object item(ref object pvarIndex);
    }

    public class HTMLElement : IHTMLElement
    {
        private readonly ElementCollection childElements = new ElementCollection();

        public HTMLElement(string className, params IHTMLElement[] children)
        {
            this.className = className;
            childElements.Elements.AddRange(children);
        }

        public string className { get; set; }

        public object children => childElements;

        private class ElementCollection : IHTMLElementCollection
        {
            public List<IHTMLElement> Elements { get; } = new List<IHTMLElement>();

            public int length => Elements.Count;

            public object item(object name, object index)
            {
                var position = name as int?;
                return position >= 0 && position < Elements.Count ? Elements[position.Value] : null;
            }
        }
    }
}
