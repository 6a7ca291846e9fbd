/*
 * Plain data holder for one row built by CaseProcessor.BuildCaseInfoList: the element Id, its kind
 * as a CaseTypes value, the text read from it, and the flags and extra text set when the row is
 * created. Each property reads and writes its backing field directly, with no checks.
 */
using System;


namespace CaseUpdate
{
    #region Public Classes

    public class ElementCaseInfo
    {
        #region Properties

        public CaseTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool UpdateText
        {
            get { return updateText; }
            set { updateText = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Holds a level name for room and space rows, and is otherwise empty.
        /// </summary>
        public string AdditionalInfo
        {
            get { return additionalInfo; }
            set { additionalInfo = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string FixedText
        {
            get { return fixedText; }
            set { fixedText = value; }
        }

        public bool Matched
        {
            get { return matched; }
            set { matched = value; }
        }

        #endregion
        #region Private Fields

        private CaseTypes type;
        private bool updateText;
        private int id;
        private string additionalInfo;
        private string text;
        private string fixedText;
        private bool matched;

        #endregion
    }

    #endregion
}
