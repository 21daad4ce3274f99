using System.Collections.Generic;
using jalriNor.Excel;
using jalriNor.Unity;

/// <summary>
/// The game's tables, serialized in the scene.
/// </summary>
public class GameData : SingletonScript<GameData>
{
    public List<ItemInfo> itemInfos = new List<ItemInfo>();
    public List<EventInfo> eventInfos = new List<EventInfo>();

    public ItemInfo GetItemInfo(string id)
    {
        return itemInfos.Find(delegate(ItemInfo item) { return item.ID == id; });
    }

    /// <summary>
    /// Adds count to what the player holds, or sets it when add is false.
    /// </summary>
    public void UpdateItemInfo(string id, int count, bool add)
    {
        ItemInfo item = GetItemInfo(id);
        item.count = add ? item.count + count : count;
    }

    /// <summary>
    /// The events named in the festival's event_ids, comma separated, in that order.
    /// </summary>
    public List<EventInfo> GetEventInfos(FestivalInfo festival)
    {
        List<EventInfo> events = new List<EventInfo>();
        foreach (string id in festival.event_ids.Split(','))
        {
            EventInfo info = eventInfos.Find(delegate(EventInfo e) { return e.ID == id.Trim(); });
            if (info != null)
            {
                events.Add(info);
            }
        }
        return events;
    }
}
