// Plain stand-in of the game's server: the present box, its receive history and the player's holdings.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static partial class Server
    {
        private const int PRIZE_PAGE_SIZE = 100;

        private static void RegisterPrize()
        {
            apis["PR_PrizeData"] = p =>
            {
                int page = Math.Max(1, Int(p, "page"));
                return new Dictionary<string, object>
                {
                    { "prizeTotalCount", state.prizes.Count.ToString() },
                    { "prizeData", state.prizes.Skip((page - 1) * PRIZE_PAGE_SIZE).Take(PRIZE_PAGE_SIZE).Select(PrizeView).ToArray() },
                };
            };
            // receiveType 1 takes the whole page, 2 the ids listed; a present over the holding limit stays.
            apis["PR_PrizeReceiveIds"] = p =>
            {
                List<string> ids = new List<string>();
                for (int i = 0; p["receiveIds"] != null && i < p["receiveIds"].Count; i++)
                {
                    ids.Add((string)p["receiveIds"][i]);
                }
                int page = Math.Max(1, int.TryParse(Str(p, "page"), out int n) ? n : 1);
                IEnumerable<Prize> wanted = (Int(p, "receiveType") == 1)
                    ? state.prizes.Skip((page - 1) * PRIZE_PAGE_SIZE).Take(PRIZE_PAGE_SIZE)
                    : state.prizes.Where(prize => ids.Contains(prize.receiveId));
                List<string> received = new List<string>();
                foreach (Prize prize in wanted.ToArray().Where(prize => !IsLimitOver(prize)))
                {
                    Credit(prize);
                    state.prizes.Remove(prize);
                    prize.updateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    state.prizeHistory.Insert(0, prize);
                    received.Add(prize.receiveId);
                }
                return new Dictionary<string, object> { { "prizeReceiveIds", received.ToArray() } };
            };
            apis["PR_PrizeReceiveHistory"] = p => new Dictionary<string, object> { { "prizeReceiveHistory", state.prizeHistory.Take(PRIZE_PAGE_SIZE).ToArray() } };
            apis["PlayerInfo"] = p => new Dictionary<string, object>
            {
                { "playerInfo", new Dictionary<string, object>
                    {
                        { "nickname", state.player.nickname }, { "stone", state.player.stone }, { "point", state.player.point },
                        { "tip", state.player.tip }, { "meat", state.player.meat },
                    } },
            };
            apis["UserSoulData"] = p => new Dictionary<string, object>
            {
                { "userSoulData", state.player.souls.Select(s => new Dictionary<string, object> { { "soulId", s.Key }, { "num", s.Value } }).ToArray() },
            };
            apis["UserMonsterList"] = p => new Dictionary<string, object> { { "userMonsterList", state.player.monsters.ToArray() } };
            apis["MyPageData"] = p => new Dictionary<string, object> { { "prizeNum", state.prizes.Count } };
        }

        private static Dictionary<string, object> PrizeView(Prize prize)
        {
            return new Dictionary<string, object>
            {
                { "receiveId", prize.receiveId }, { "assetCategoryId", prize.assetCategoryId }, { "assetValue", prize.assetValue },
                { "assetNum", prize.assetNum }, { "message", prize.message }, { "receiveLimitTime", prize.receiveLimitTime },
                { "isAssetNumLimitOver", IsLimitOver(prize) ? 1 : 0 },
            };
        }

        private static bool IsLimitOver(Prize prize)
        {
            return prize.assetCategoryId == "1" && state.player.monsters.Count + int.Parse(prize.assetNum) > state.player.monsterMax;
        }

        private static void Credit(Prize prize)
        {
            int num = int.Parse(prize.assetNum);
            Player player = state.player;
            switch (prize.assetCategoryId)
            {
            case "1":
                for (int i = 0; i < num; i++)
                {
                    player.monsters.Add(new UserMonster { userMonsterId = NextId(), monsterId = prize.assetValue });
                }
                break;
            case "2":
                player.stone += num;
                break;
            case "3":
                player.point += num;
                break;
            case "4":
                player.tip += num;
                break;
            case "6":
                player.items[prize.assetValue] = (player.items.TryGetValue(prize.assetValue, out int items) ? items : 0) + num;
                break;
            case "13":
                player.meat += num;
                break;
            case "14":
                player.souls[prize.assetValue] = (player.souls.TryGetValue(prize.assetValue, out int souls) ? souls : 0) + num;
                break;
            }
        }

        /// <summary>Puts presents in the box, as the game's operators would.</summary>
        public static void AddPrizes(int count, string assetCategoryId, string assetValue, string assetNum)
        {
            lock (gate)
            {
                for (int i = 0; i < count; i++)
                {
                    state.prizes.Add(new Prize
                    {
                        receiveId = NextId().ToString(), assetCategoryId = assetCategoryId, assetValue = assetValue, assetNum = assetNum,
                        message = "Gift " + (i + 1), receiveLimitTime = "2027-12-31 23:59:59",
                    });
                }
            }
        }
    }
}
