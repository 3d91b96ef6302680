/*
 * Declares the guidance record and a static table of two entries; GuidancePriorityComparer orders
 * these records by their priority and id fields.
 */
using UnityEngine;

namespace GuidanceMaster {
	public sealed class GuidanceInfo {
		public int 	id;
		public string key;
		public int 	part;
		public int 	priority;
		public int 	condition;
	}

	public static class GuidanceParam {
		public static GuidanceInfo[] guidanceList = new GuidanceInfo[]
		{
			new GuidanceInfo{
				id			= 1,
				key			= "FIRST_PLAY",
				part		= 1,
				priority	= 10000,
				condition	= 1
			},
			new GuidanceInfo{
				id			= 2,
				key			= "BATTLE_LOSING",
				part		= 1,
				priority	= 1,
				condition	= 2
			},
		};
	}
}
