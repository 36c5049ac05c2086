/*
 * Holds an ordered list of column names for a profile and exposes it as IList<string>, passing
 * every call to an inner List<string>. Each method that changes the list also sets the owning
 * profile's Changed flag, so edits made through this collection mark the profile as modified.
 * Reads, searches, copying and enumeration leave the flag alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MitaLor
{
    public class DataTypeColumns : IList<string>
    {
        /// <summary>
        /// This is the profile whose Changed flag is raised on each change to the list. It is not
        /// null-checked, so a null parent makes the first change throw.
        /// </summary>
        private IProfile _parent;
        private List<string> _columns;

        public DataTypeColumns( IProfile parent )
        {
            _parent = parent;
            _columns = new List<string>();
        }

		/// <summary>
		/// Copies the given names, in order, into a list sized to fit them. Inserting at index 0 of
		/// the empty list is the same as appending them all. Building the list this way does not
		/// touch the parent's Changed flag.
		/// </summary>
		public DataTypeColumns( IProfile parent, params string[] columns )
		{
			_parent = parent;
			_columns = new List<string>( columns.Length );
			_columns.InsertRange( 0, columns );
		}

        #region IList<string> Members

        public int IndexOf( string item )
        {
            return _columns.IndexOf( item );
        }

        public void Insert( int index, string item )
        {
            _columns.Insert( index, item );
            _parent.Changed = true;
        }

        public void RemoveAt( int index )
        {
            _columns.RemoveAt( index );
            _parent.Changed = true;
        }

        public string this[int index]
        {
            get
            {
                return _columns[index];
            }
            set
            {
                _columns[index] = value;
                _parent.Changed = true;
            }
        }

        #endregion

        #region ICollection<string> Members

        public void Add( string item )
        {
            _columns.Add( item );
            _parent.Changed = true;
        }

        public void Clear()
        {
            _columns.Clear();
            _parent.Changed = true;
        }

        public bool Contains( string item )
        {
            return _columns.Contains( item );
        }

        public void CopyTo( string[] array, int arrayIndex )
        {
            _columns.CopyTo( array, arrayIndex );
        }

        public int Count
        {
            get { return _columns.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove( string item )
        {
            _parent.Changed = true;
            return _columns.Remove( item );
        }

        #endregion

        #region IEnumerable<string> Members

        /// <summary>
        /// Returns the inner list's own enumerator, so adding or removing columns during a foreach
        /// over this collection makes the enumerator throw, as List&lt;T&gt; does.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            return _columns.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _columns.GetEnumerator();
        }

        #endregion
    }
}
