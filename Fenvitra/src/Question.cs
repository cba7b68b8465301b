using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;

namespace Fenvitra
{
    /// <summary>
    /// Represents a question. A question has a text and a list of answers
    /// </summary>
    [Serializable()]
    public class Question
    {

        string text;
        
        /// <summary>
        /// The question as text
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// OptionalField lets data saved without this field still deserialize. The field is then
        /// null.
        /// </summary>
        [OptionalField()]
        string imageFilename;

        /// <summary>
        /// Associate an image with this question
        /// </summary>
        public string ImageFilename
        {
            get { return imageFilename; }
            set { imageFilename = value; }
        }
        /// <summary>
        /// Answers are kept in the order they were added. The indexes used by GetAnswer and IndexOf
        /// follow that order.
        /// </summary>
        ArrayList answers = new ArrayList();

        /// <summary>
        /// The count of the answers to this question
        /// </summary>
        public int AnswersCount
        {
            get { return answers.Count; }
        }

        /// <summary>
        /// Constructor for class Question
        /// </summary>
        public Question()
        {
        }

        /// <summary>
        /// Add an answer to this question
        /// </summary>
        public void AddAnswer(QuestionAnswer answer)
        {
            answers.Add(answer);
        }

        /// <summary>
        /// Remove an answer for this qestion
        /// </summary>
        public void RemoveAnswer(QuestionAnswer answer)
        {
            // Removes only the first occurrence. Nothing happens if the answer is absent.
            answers.Remove(answer);
        }

        /// <summary>
        /// Returns an answer
        /// </summary>
        public QuestionAnswer GetAnswer(int index)
        {
            // An index out of range returns null instead of throwing.
            if ((index >= 0) && (index < answers.Count))
                return (QuestionAnswer)answers[index];
            return null;
        }

        /// <summary>
        /// Returns the index within the answers of this answer
        /// </summary>
        public int IndexOf(QuestionAnswer answer)
        {
            // Compares references, so an equal but separate answer object is not found.
            for (int i = 0; i < answers.Count; i++)
                if (answers[i] == answer)
                    return i;
            return -1;
        }
    }

    /// <summary>
    /// Represents an answer
    /// </summary>
    [Serializable()]
    public class QuestionAnswer
    {
        string text;
        
        /// <summary>
        /// The answer as text
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        QuestionComment comment;

        /// <summary>
        /// A comment to this answer
        /// </summary>
        public QuestionComment Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        bool correctAnswer;

        /// <summary>
        /// Whether this answer is correct or not
        /// </summary>
        public bool CorrectAnswer
        {
            get { return correctAnswer; }
            set { correctAnswer = value; }
        }

        /// <summary>
        /// The associated image filename of given answer
        /// </summary>
        [OptionalField()]
        string imageFilename;

        public string ImageFilename
        {
            get { return imageFilename; }
            set { imageFilename = value; }
        }

        
        /// <summary>
        /// Constructor for QuestionAnswer
        /// </summary>
        public QuestionAnswer(string text, QuestionComment comment, bool correctAnswer)
        {
            this.text = text;
            this.comment = comment;
            this.correctAnswer = correctAnswer;
        }
    }
}
