/*
 * Pairs a colour string with a start and an end integer value, with no check that the start lies
 * below the end.
 */
using System;

namespace Priretia.Entities.Flex
{
	[Serializable]
	public class ActivitySetting
	{
		private int _startValue;
		private int _endValue;
		private string _color = string.Empty;

		/// <summary>
		/// Private, so outside code has to supply the colour and the range through the other
		/// constructor.
		/// </summary>
		private ActivitySetting() 
		{
		}
		public ActivitySetting(string color, int startvalue, int endvalue )
		{
			_color = color;
			_startValue = startvalue;
			_endValue = endvalue;
		}

		public string Color
		{
			get{return _color;}
			set{_color = value;}
		}

		public int StartValue
		{
			get{return _startValue;}
			set{_startValue = value;}
		}

		public int EndValue
		{
			get{return _endValue;}
			set{_endValue = value;}
		}
	}
}
