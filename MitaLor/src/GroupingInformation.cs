/*
 * Tracks which grouping a view uses, the value chosen within it, and the groupings it may switch
 * to. Assigning either setting raises the parent profile's Changed flag.
 */
using System;
using System.Collections.Generic;
using AwarenessTechnologies.WebWatcher;

namespace MitaLor
{
	[Serializable]
    public class GroupingInformation
    {
		private Grouping _CurrentGrouping = 0;
        private IProfile _parent;
		private string _currentValue;
		
		public List<Grouping> AvailableGroupings = null;
		/// <summary>
		/// Accepts only values that are in AvailableGroupings and ignores any other without error;
		/// the flag is raised either way.
		/// </summary>
		public Grouping CurrentGrouping
		{
			get 
			{
				return _CurrentGrouping;
			}
			set
			{
				if (_parent != null) 
					_parent.Changed = true;
				if (AvailableGroupings.Contains(value))
					_CurrentGrouping = value;
			}
		}

		public string CurrentValue
		{
			get 
			{ 
				return _currentValue; 
			}
			set 
			{	
				if (_parent != null) 
					_parent.Changed = true;
				_currentValue = value; 
			}
		}

		public GroupingInformation(Grouping grouping, IEnumerable<Grouping> availableGroupings)
		{
			AvailableGroupings = new List<Grouping>(availableGroupings);
			CurrentValue = null;
			CurrentGrouping = grouping;
		}
		
		/// <summary>
		/// The parent is attached only after the chained constructor has run, so its setter calls
		/// set no flag during construction. That constructor fills AvailableGroupings before
		/// setting CurrentGrouping, so the setter's membership check has a list to search.
		/// </summary>
		public GroupingInformation(IProfile parent, Grouping grouping, IEnumerable<Grouping> availableGroupings) : this(grouping, availableGroupings)
		{
			this._parent = parent;
		}
    }
}
