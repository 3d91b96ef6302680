/*
 * Orders GuidanceInfo records for non-generic sorts, with higher priority first and ties broken by
 * lower id.
 */
using System;
using System.Collections;

internal class GuidancePriorityComparer : IComparer {
	public GuidancePriorityComparer() {
	}
	
	public int Compare(Object x, Object y) {
		return this.ComparePriority((GuidanceMaster.GuidanceInfo)x, (GuidanceMaster.GuidanceInfo)y);
	}
	private int ComparePriority(GuidanceMaster.GuidanceInfo info1, GuidanceMaster.GuidanceInfo info2)	{
		var ret = 0;
		// Example: FIRST_PLAY (priority 10000) sorts before BATTLE_LOSING (priority 1).
		if		( info1.priority > info2.priority) {ret = -1;}
		else if ( info1.priority == info2.priority) {
			if		(info1.id > info2.id) 	{ret = 1;}
			else if	(info1.id < info2.id)	{ret = -1;}
		} else if ( info1.priority < info2.priority) {ret = 1;}
		return ret;
	}
}
