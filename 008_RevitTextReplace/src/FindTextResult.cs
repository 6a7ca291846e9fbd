/*
 * Holds one search hit for the text replace: the element's Id and InstanceId, a type name, a
 * selection flag, an untyped parameter reference, and a local text override with its description.
 * Every member is a plain get/set pair except Description, whose setter can switch UseLocalText
 * on.
 */
using System;

namespace RevitTextReplace
{
    public class FindTextResult
    {
        /// <summary>
        /// Starts false and is set either directly through UseLocalText or as a side effect of
        /// assigning Description.
        /// </summary>
        private bool useLocalText = false;

        private string description = string.Empty;

        public string Description
        {
            get
            {
                return description;
            }
            // The test reads the stored description, not the incoming value. The first assignment
            // over the initial empty string leaves UseLocalText alone, while any assignment made
            // after a non-empty description is stored turns it on. For example, setting "A" then
            // "B" gives true.
            set
            {
                if (description != string.Empty)
                {
                    useLocalText = true;
                }

                description = value;
            }
        }

        public bool UseLocalText
        {
            get
            {
                return useLocalText;
            }
            set
            {
                useLocalText = value;
            }
        }

        private int id;

        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }


        private int instanceId;

        public int InstanceId
        {
            get
            {
                return instanceId;
            }
            set
            {
                instanceId = value;
            }
        }

        private string type;

        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        private bool selected;

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
            }
        }

        private string localText;

        public string LocalText
        {
            get
            {
                return localText;
            }
            set
            {
                localText = value;
            }
        }

        private object parameter;

        public object Parameter
        {
            get
            {
                return parameter;
            }
            set
            {
                parameter = value;
            }
        }

    }
}
