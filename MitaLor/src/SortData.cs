using System;

namespace MitaLor
{
    /// <summary>
    /// Sort column and direction of a view. Every edit sets the owning profile's Changed flag;
    /// the constructors do not.
    /// </summary>
    [Serializable]
    public class SortData
    {
        private IProfile _parent;
        private string _column = string.Empty;
        private bool _ascending = true;

        public SortData(IProfile parent)
        {
            _parent = parent;
        }

        public SortData(IProfile parent, string column, bool ascending)
        {
            _parent = parent;
            _column = column;
            _ascending = ascending;
        }

        public string Column
        {
            get { return _column; }
            set
            {
                _column = value;
                _parent.Changed = true;
            }
        }

        public bool Ascending
        {
            get { return _ascending; }
            set
            {
                _ascending = value;
                _parent.Changed = true;
            }
        }
    }
}
