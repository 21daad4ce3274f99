/*
 * Checks GameData's row classes against integer values saved with PlayerPrefs and against given
 * times. The constructor resets Engine and puts three items into GameData.Instance, which
 * DailyRewardInfo and EventInfo.Reward read. Event builds an EventInfo with a kill_count>=10
 * condition and a reward of 5 gem. Conditions are strings of key, operator and number, and event
 * windows are parsed from the time_start text.
 */
using System;
using UnityEngine;
using Xunit;
using jalriNor.Datas.Sqlites.Orm;
using jalriNor.Excel;

// The game's data rows, read against saved values and GameData's tables.
public class GameDataTests
{
    private const string Start = "2026-03-01 10:00:00";
    private GameData data;

    public GameDataTests()
    {
        Engine.Reset();
        data = GameData.Instance;
        // Weapon_Axe has count 1 and so counts as held, while Paint_Red and gem keep count 0,
        // which the reward tests below rely on.
        data.itemInfos.Add(new ItemInfo() { ID = "Weapon_Axe", name = "Axe", icon = "axe", count = 1 });
        data.itemInfos.Add(new ItemInfo() { ID = "Paint_Red", name = "Red", icon = "red" });
        data.itemInfos.Add(new ItemInfo() { ID = "gem", name = "Gem", icon = "gem_icon" });
    }

    /// <summary>
    /// Every event built here shares the condition and the reward; only the id, start text and
    /// hours change.
    /// </summary>
    private static EventInfo Event(string id, string timeStart, int hours)
    {
        return new EventInfo() { ID = id, time_start = timeStart, time = hours, condition = "kill_count>=10", reward_id = "gem", reward_count = 5 };
    }

    [Fact]
    public void AchievementIsDoneOnceTheSavedValueMeetsItsCondition()
    {
        AchievementInfo achievement = new AchievementInfo() { condition = "kill_count >= 10" };
        // Init must run before IsDone, because it takes the condition string, here written with
        // spaces around the operator.
        achievement.Init();
        PlayerPrefs.SetInt("kill_count", 9);
        // The >= comparison is inclusive: 9 fails and 10 passes.
        Assert.False(achievement.IsDone());
        PlayerPrefs.SetInt("kill_count", 10);
        Assert.True(achievement.IsDone());
    }

    [Fact]
    public void ConditionsThatFailOrDoNotParse()
    {
        PlayerPrefs.SetInt("kill_count", 5);
        // With kill_count at 5, 5 < 3 is false, and the key may also stand on the right, giving 3
        // != 5 as true. The key coins was never saved, so coins>=1 fails.
        Assert.False(GameContextBoolExpression.Get("kill_count<3").Value());
        Assert.True(GameContextBoolExpression.Get("3!=kill_count").Value());
        Assert.False(GameContextBoolExpression.Get("coins>=1").Value());
        // An unknown operator leaves the achievement not done rather than throwing. An event
        // condition with no operator, however, makes IsDone throw FormatException.
        AchievementInfo achievement = new AchievementInfo() { condition = "kill_count about 3" };
        achievement.Init();
        Assert.False(achievement.IsDone());
        EventInfo info = Event("e1", Start, 48);
        info.condition = "kill_count";
        Assert.Throws<FormatException>(delegate() { info.IsDone(); });
    }

    [Fact]
    public void DailyChallengeCountsTheGainSinceReset()
    {
        DailyChallengeInfo challenge = new DailyChallengeInfo() { target_key = "wins", target_value = 5, is_rewarded = true };
        PlayerPrefs.SetInt("wins", 12);
        // Reset stores the current 12 as its base and clears is_rewarded. Done means the gain
        // reaches target_value: 16 is a gain of 4, 17 a gain of 5.
        challenge.Reset();
        Assert.False(challenge.is_rewarded);
        PlayerPrefs.SetInt("wins", 16);
        Assert.False(challenge.IsDone());
        PlayerPrefs.SetInt("wins", 17);
        Assert.True(challenge.IsDone());
    }

    [Fact]
    public void DailyRewardGivesTheSecondRewardForAWeaponOrPaintAlreadyHeld()
    {
        // Weapon_Axe is held, so the second reward is given: 50 gem with gem_icon. Paint_Red has
        // count 0 and gets the first reward, and its icon stays axe because the row's own icon
        // field is returned, not the item's.
        DailyRewardInfo reward = new DailyRewardInfo() { reward_id = "Weapon_Axe", reward_count = 1, icon = "axe", reward_id2 = "gem", reward_count2 = 50, icon2 = "gem_icon" };
        Assert.Equal("gem", reward.GetRewardId());
        Assert.Equal(50, reward.GetRewardCount());
        Assert.Equal("gem_icon", reward.GetRewardIcon());
        reward.reward_id = "Paint_Red";
        Assert.Equal("Paint_Red", reward.GetRewardId());
        Assert.Equal(1, reward.GetRewardCount());
        Assert.Equal("axe", reward.GetRewardIcon());
    }

    [Fact]
    public void EventIsOpenForItsHoursShowsItsTextsAndRewardsOnce()
    {
        EventInfo info = Event("e1", Start, 48);
        DateTime start = DateTime.Parse(Start);
        Assert.True(info.IsAvailable(start.AddHours(1)));
        Assert.False(info.IsExpired(start.AddHours(1)));
        // Each text wraps its label in bracketed color tags, and the deadline falls 48 hours, two
        // days, after the start.
        Assert.Equal("[1F2C61]Start Time[-]: Mar.01", info.GetStartStr());
        Assert.Equal("[1F2C61]Deadline[-]: Mar.03", info.GetDeadlineStr());
        // The start is written from DateTime.UtcNow, so the overload without a time is checked
        // against the current time written in UTC.
        Assert.True(Event("e2", DateTime.UtcNow.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), 48).IsAvailable());

        PlayerPrefs.SetInt("kill_count", 3);
        Assert.Equal("kill_count", info.GetConditionKey());
        // Progress shows the saved value over the number in the condition, here 3 of 10.
        Assert.Equal("[decf9d](3/10)[-]", info.GetProgressStr());
        Assert.False(info.IsDone());
        PlayerPrefs.SetInt("kill_count", 10);
        Assert.True(info.IsDone());

        Assert.False(info.IsRewarded());
        // Reward returns the gem item with 5 added to its count of 0. The second call adds
        // nothing, so the count stays 5.
        ItemInfo item = info.Reward();
        Assert.Equal("Gem", item.name);
        Assert.Equal(5, item.count);
        Assert.True(info.IsRewarded());
        info.Reward();
        Assert.Equal(5, data.GetItemInfo("gem").count);
    }

    [Fact]
    public void EventWindowEdgesAndTextThatIsNoDate()
    {
        EventInfo info = Event("e1", Start, 48);
        DateTime start = DateTime.Parse(Start);
        // Before the start neither check holds. At exactly start plus 48 hours the event is no
        // longer available but not yet expired; one hour later it is expired.
        Assert.False(info.IsAvailable(start.AddMinutes(-1)));
        Assert.False(info.IsExpired(start.AddMinutes(-1)));
        Assert.False(info.IsAvailable(start.AddHours(48)));
        Assert.False(info.IsExpired(start.AddHours(48)));
        Assert.True(info.IsExpired(start.AddHours(49)));
        // A start text that is no date makes both checks false and both texts empty, with no
        // exception.
        info.time_start = "soon";
        Assert.False(info.IsAvailable(start.AddHours(1)));
        Assert.False(info.IsExpired(start.AddHours(49)));
        Assert.Equal(string.Empty, info.GetStartStr());
        Assert.Equal(string.Empty, info.GetDeadlineStr());
    }

    [Fact]
    public void FestivalCountsDownToTheEndOfItsLastEvent()
    {
        string now = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
        data.eventInfos.Add(Event("e1", now, 1));
        data.eventInfos.Add(Event("e2", now, 72));
        // Both events start now, and the countdown follows the last id in the list, not the later
        // end. With e1 last, under an hour remains and the text is 00:mm:ss. With e2 last, just
        // under 72 hours remain, which is 2 whole days.
        FestivalInfo festival = new FestivalInfo() { event_ids = "e2,e1" };
        Assert.Matches(@"^00:[0-5]\d:\d\d$", festival.GetTimeStr());
        festival.event_ids = "e1,e2";
        Assert.Equal("2 DAYS LEFT", festival.GetTimeStr());
    }

    [Fact]
    public void RowsAreEqualByIdAndDataIdIsTheId()
    {
        // One row of each type. A second instance is created from the same runtime type with
        // Activator, so both sides of Equals are the same class.
        IDataItem<string>[] rows = { new Bucks(), new CharacterInfo(), new CollectionInfo(), new DailyChallengeInfo(), new DailyRewardInfo(), new EventInfo(), new FestivalInfo(), new AchievementInfo(), new ItemInfo() };
        foreach (IDataItem<string> row in rows)
        {
            IDataItem<string> other = (IDataItem<string>)Activator.CreateInstance(row.GetType());
            row.DataId = "r1";
            other.DataId = "r1";
            Assert.Equal("r1", row.DataId);
            // Equality goes by DataId alone: the rows are equal at r1 and unequal once the other
            // becomes r2.
            Assert.True(row.Equals(other));
            other.DataId = "r2";
            Assert.False(row.Equals(other));
        }
    }
}
