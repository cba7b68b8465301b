/*
 * Holds a serializable name and text pair whose values can be replaced after construction.
 */
using System;

namespace Fenvitra
{
    [Serializable]
    public class QuestionComment
    {
        private string name;
        private string text;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public QuestionComment(string name, string text)
        {
            this.name = name;
            this.text = text;
        }

        /// <summary>
        /// String conversion yields only the name, leaving the text out.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
