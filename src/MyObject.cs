/*
 * Base for named list items: Name can be set freely, and DefaultName gives each subclass the name
 * SourceList falls back to and adds suffixes to.
 */
using System;

namespace Telsavan
{
    [Serializable]
    public abstract class MyObject
    {
        protected string m_name;

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public abstract string DefaultName
        {
            get;
        }
    }
}
