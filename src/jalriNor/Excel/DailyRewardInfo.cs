/*
 * A daily reward row with a primary and an alternate reward. When reward_id contains Weapon or
 * Paint and GameData reports that item held, the alternate id, count and icon are returned instead
 * of the primary ones.
 */
using UnityEngine;
using jalriNor.Datas.Sqlites.Orm;

namespace jalriNor.Excel
{
	[System.Serializable]
	public class DailyRewardInfo : IDataItem<string>
	{
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(IsPrimaryKey=true)]
		public string id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string name;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string description;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string icon;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string icon2;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string reward_id;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int reward_count;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public string reward_id2;
		[jalriNor.Datas.Sqlites.Orm.Attributes.Column(Upgrade=true)]
		public int reward_count2;

		public override bool Equals(object obj)
		{
			return id.Equals(((DailyRewardInfo)obj).id);
		}

		[jalriNor.Datas.Sqlites.Orm.Attributes.Column( Ignore = true )]
		public virtual string DataId
		{
			get{ return this.id;}
			set{this.id= value;}
		}

		public string GetRewardId()
		{
			// The test is a case-sensitive substring match, so any id containing Weapon or Paint
			// qualifies, and owned means a count above zero. Example: reward_id Weapon_3 held once
			// returns reward_id2.
			if(reward_id.Contains("Weapon") || reward_id.Contains("Paint"))
			{
				if(GameData.Instance.GetItemInfo(reward_id).count >0)
				{
					return reward_id2;
				}
			}
			return reward_id;
		}

		public int GetRewardCount()
		{
			// Same test as GetRewardId, so the count switches together with the id.
			if(reward_id.Contains("Weapon") || reward_id.Contains("Paint"))
			{
				if(GameData.Instance.GetItemInfo(reward_id).count >0)
				{
					return reward_count2;
				}
			}
			return reward_count;
		}

		public string GetRewardIcon()
		{
			// Same test again, so the icon shown matches the id and count returned.
			if(reward_id.Contains("Weapon") || reward_id.Contains("Paint"))
			{
				if(GameData.Instance.GetItemInfo(reward_id).count >0)
				{
					return icon2;
				}
			}
			return icon;
		}
	}

}
