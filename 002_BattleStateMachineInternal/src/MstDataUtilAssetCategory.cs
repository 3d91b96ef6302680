/// <summary>
/// Answers asset-category questions for UI. Titles come from the AssetCategoryM master data on
/// MasterDataMng, matched by id string, while icon sprite names and count units come from two fixed
/// arrays indexed by category number. String overloads parse to int, and int overloads format to
/// string, before delegating. The _Nosy methods ask MstDataUtilSoul whether a category is the soul
/// category. If so, they take the name or icon of the soul named by the unique id instead of the
/// category's own.
/// </summary>
public class MstDataUtilAssetCategory : MstDataUtilBase<MstDataUtilAssetCategory> {
    /// <summary>
    /// Indexed directly by category id and valid for 0 to 15; an id outside that range throws
    /// IndexOutOfRangeException, and categories without an icon give an empty string.
    /// </summary>
    private static string[] icon_names = new string[] {string.Empty,
                                                       string.Empty,
                                                       "Common02_LB_Stone", //精霊石
                                                       "Common02_LB_Link", //絆
                                                       "Common02_LB_Chip", //かけら
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty
    };
    
    /// <summary>
    /// Same indexing as icon_names. Example: GetAssetCategoryUnit("11") parses to 11 and returns
    /// "枚"; id 3 returns an empty string.
    /// </summary>
    private static string[] unit_names = new string[] {string.Empty,
                                                       "体", // 「1体」ってので使われる
                                                       "個",
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       "個",
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       string.Empty,
                                                       "枚",
                                                       "個",
                                                       "個",
                                                       "個",
                                                       string.Empty
    };

    /// <summary>
    /// Linear scan returning the first category whose id string equals id, or null when none
    /// matches.
    /// </summary>
    public GameWebAPI.RespDataMA_GetAssetCategoryM.AssetCategoryM GetAssetCategoryMById(string id)
    {
        foreach (var category in MasterDataMng.Instance().RespDataMA_AssetCategoryM.assetCategoryM) {
            if (category.assetCategoryId == id) {
                return category;
            }
        }
        return null;
    }

    public string GetAssetCategoryTitleById(string id)
    {
        // Reads assetTitle straight off the lookup result, so an unknown id throws
        // NullReferenceException here.
        return GetAssetCategoryMById(id).assetTitle;
    }
    
    public string GetAssetCategoryTitleById(int id)
    {
        // The int is formatted with ToString, so it only matches ids stored in that form, e.g. 3
        // matches "3" but not "03".
        return GetAssetCategoryTitleById(id.ToString());
    }

    //--------------------------------------------------
    //アイテムアイコン ファイル名取得
    public string GetAssetCategoryIconName(int id)
    {
        return icon_names[id];
    }

    public string GetAssetCategoryIconName(string id)
    {
        // int.Parse throws FormatException for a non-numeric id and OverflowException for a value
        // outside the int range.
        return GetAssetCategoryIconName(int.Parse(id));
    }
    public string GetAssetCategoryUnit(string id)
    {
        return GetAssetCategoryUnit(int.Parse(id));
    }
    public string GetAssetCategoryUnit(int id)
    {
        return unit_names[id];
    }

    //category が Soul なら ソウル、そうじゃないならcategoryから名前を取得する
    public string GetTitleById_Nosy(string categoryId, string uniqueID)
    {
        return GetTitleById_Nosy(int.Parse(categoryId), int.Parse(uniqueID));
    }

    public string GetTitleById_Nosy(int categoryId, int uniqeID)
    {
        var soulInstance =  MstDataUtilSoul.Instance;
        string result = string.Empty;
        
        // For non-soul categories the unique id is ignored and the category's own title is
        // returned.
        if (soulInstance.IsCategoryIsSoul(categoryId) == true) {
            result = soulInstance.GetSoulNameById(uniqeID);
        } else {
            result = GetAssetCategoryTitleById(categoryId);
        }
        
        return result;
    }
    public string GetIconNameOrPath_Nosy(string categoryId,string uniqueID)
    {
        return GetIconNameOrPath_Nosy(int.Parse(categoryId), int.Parse(uniqueID));
    }
    public string GetIconNameOrPath_Nosy(int categoryId,int uniqeID)
    {
        var soulInstance = MstDataUtilSoul.Instance;
        string result = "";

        if (soulInstance.IsCategoryIsSoul(categoryId) == true)
        {
            result = soulInstance.GetSoulIconName(uniqeID);
        }else{
            result = GetAssetCategoryIconName(categoryId);
        }

        return result;
    }
}
