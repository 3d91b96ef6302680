/*
 * Singleton holder for the current laboratory command object.
 */
using UnityEngine;
using static GameWebAPI;

/// <summary>
/// Laboratory情報
/// </summary>
public class LaboratoryAccessor : ClassSingleton<LaboratoryAccessor>
{
	public CMD_Laboratory laboratory { get; set; }
}
