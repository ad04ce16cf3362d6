/*
 * Integer constants 1 to 4 naming native ad template kinds; the class holds no state.
 */
using UnityEngine;

namespace BeldeRio
{
	public class TalsaTorTemplate
	{
		/**
	 	* icon template
	 	*/
		public const int ICON = 1;

		/**
	 	* native template (feed template)
	 	*/
		public const int FEED = 2;

		public const int SIMPLE_FEED = 3;
		
		public const int BOTTOM_INSTALL = 4;
		public TalsaTorTemplate ()
		{
		}
	}
}
