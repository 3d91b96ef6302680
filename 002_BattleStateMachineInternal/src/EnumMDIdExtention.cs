/*
 * Turns a MASTER_DATA_ID into the name of its master data table through a fixed lookup that
 * GetTableName rebuilds on every call. Names are listed once in an array, and a second array pairs
 * each id with a name by array index. This lets several ids share one table: MONSTER, MONSTERS and
 * MONSTERG all give "monster_m". The lookup compares id values and never uses the enum member's
 * name.
 */
using System.Linq;
using UnityEngine;
using MASTER_DATA_ID = MasterDataMng.MASTER_DATA_ID;

// .Nameだと、難読化されてしまい、格納テーブルの識別ができないので、別でテーブル。
// 本来、enumのID値に対して、文字列のかい離があってはならないが後方互換使用目的ということで。
internal static class EnumMDIdExtention
{
    /// <summary>
    /// One id-to-name pair; GetTableName searches an array of these by id.
    /// </summary>
    private struct TabaleNameMap
    {
        public MASTER_DATA_ID id;
        public string         name;

        public TabaleNameMap(
            MASTER_DATA_ID id,
            string name)
        {
            this.id = id;
            this.name = name;
        }
    }
	
	public static string GetTableName(this MasterDataMng.MASTER_DATA_ID mdId)
	{
	    // The map below refers to these names by position, so inserting or reordering entries here
	    // shifts which table each id receives; appending at the end leaves existing indexes as
	    // they are.
	    string[] strTableNames = {
	        "asset_category_m",
	        "monster_m",
	        "monster_evolution_m",
	        "monster_experience_m",
	        "skill_m",
	        "skill_detail_m",
	        "monster_evolution_route_m",
	        "soul_m",
	        "monster_resistance_m",
	        "monster_tribe_m",
	        "monster_grow_step_m",
	        "facility_m",
	        "facility_upgrade_m",
	        "facility_meat_field_m",
	        "facility_warehouse_m",
	        "facility_exp_up_m",
	        "facility_restaurant_m",
	        "facility_house_m",
	        "facility_condition_m",
	        "code_m",
	        "message_m",
	        "world_area_m",
	        "world_stage_m",
	        "world_dungeon_m",
	        "tips_m",
	        "help_category_m",
	        "help_m",
	        "tutorial_navi_m",
	        "monster_trance_m",
	        "monster_tribe_trance_m",
            "item_m",
            "world_dungeon_reward_m",
        };
        // Each id must appear here exactly once for the lookup below to succeed. Example:
        // WORLD_DNG uses index 23, which is "world_dungeon_m".
        var mapTabLeName = new[]
        {
            new TabaleNameMap(MASTER_DATA_ID.ASSET_CATEGORY, strTableNames[0]),
            new TabaleNameMap(MASTER_DATA_ID.MONSTER, strTableNames[1]),
            new TabaleNameMap(MASTER_DATA_ID.MONSTERS, strTableNames[1]),
            new TabaleNameMap(MASTER_DATA_ID.MONSTERG, strTableNames[1]),
            new TabaleNameMap(MASTER_DATA_ID.MONSTER_EVOLUTION, strTableNames[2]),
            new TabaleNameMap(MASTER_DATA_ID.MONSTER_EXPERIENCE, strTableNames[3]),
            new TabaleNameMap(MASTER_DATA_ID.SKILL, strTableNames[4]),
            new TabaleNameMap(MASTER_DATA_ID.SKILL_DETAIL, strTableNames[5]),
            new TabaleNameMap(MASTER_DATA_ID.MONSTER_EVOLUTION_ROUTE, strTableNames[6]),
            new TabaleNameMap(MASTER_DATA_ID.SOUL, strTableNames[7]),
            new TabaleNameMap(MASTER_DATA_ID.RESISTANCE, strTableNames[8]),
            new TabaleNameMap(MASTER_DATA_ID.TRIBE, strTableNames[9]),
            new TabaleNameMap(MASTER_DATA_ID.GROWSTEP, strTableNames[10]),
            new TabaleNameMap(MASTER_DATA_ID.FACILITY, strTableNames[11]),
            new TabaleNameMap(MASTER_DATA_ID.FACILITY_UPGRADE, strTableNames[12]),
            new TabaleNameMap(MASTER_DATA_ID.FACILITY_MEAT, strTableNames[13]),
            new TabaleNameMap(MASTER_DATA_ID.FACILITY_WAREHOUSE, strTableNames[14]),
            new TabaleNameMap(MASTER_DATA_ID.FACILITY_EXPUP, strTableNames[15]),
            new TabaleNameMap(MASTER_DATA_ID.FACILITY_RESTAURANT, strTableNames[16]),
            new TabaleNameMap(MASTER_DATA_ID.FACILITY_HOUSE, strTableNames[17]),
            new TabaleNameMap(MASTER_DATA_ID.FACILITY_CONDITION, strTableNames[18]),
            new TabaleNameMap(MASTER_DATA_ID.CODE_MASTER, strTableNames[19]),
            new TabaleNameMap(MASTER_DATA_ID.MESSAGE_MASTER, strTableNames[20]),
            new TabaleNameMap(MASTER_DATA_ID.WORLD_AREA, strTableNames[21]),
            new TabaleNameMap(MASTER_DATA_ID.WORLD_STAGE, strTableNames[22]),
            new TabaleNameMap(MASTER_DATA_ID.WORLD_DNG, strTableNames[23]),
            new TabaleNameMap(MASTER_DATA_ID.TIPS, strTableNames[24]),
            new TabaleNameMap(MASTER_DATA_ID.HELP_CATEGORY, strTableNames[25]),
            new TabaleNameMap(MASTER_DATA_ID.HELP, strTableNames[26]),
            new TabaleNameMap(MASTER_DATA_ID.TUTORIAL_NAVI_MASTER, strTableNames[27]),
            new TabaleNameMap(MASTER_DATA_ID.TRANCE, strTableNames[28]),
            new TabaleNameMap(MASTER_DATA_ID.TRIBE_TRANCE, strTableNames[29]),
            new TabaleNameMap(MASTER_DATA_ID.ITEM, strTableNames[30]),
            new TabaleNameMap(MASTER_DATA_ID.WORLD_DUNGEON_REWARD, strTableNames[31]),
        };

        // Single throws InvalidOperationException when no entry or more than one entry carries
        // mdId, so an id without an entry raises an exception here rather than returning a name.
        string tableName = mapTabLeName.Single(x => x.id == mdId).name;

        // Logs the searched id when the matched name is null or empty, then returns that name
        // unchanged.
        if ( string.IsNullOrEmpty(tableName) )
        {
            Debug.LogError("TabaleName is not found. Search Key ::: " + mdId);
        }
        return tableName;
	}
}
